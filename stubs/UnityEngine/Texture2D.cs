// Stand-in for the engine's Texture2D: a blank texture that keeps its pixels.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
    }
}
