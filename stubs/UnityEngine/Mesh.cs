// Stand-in for the engine's Mesh: keeps its vertices, draws nothing.
namespace UnityEngine
{
    public class Mesh : Object
    {
    }
}
