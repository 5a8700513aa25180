// Stand-in for the engine's Shader: a named shader, draws nothing.
namespace UnityEngine
{
    public class Shader : Object
    {
    }
}
