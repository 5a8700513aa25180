// Stand-in for the engine's Texture: a blank texture that keeps its size.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
