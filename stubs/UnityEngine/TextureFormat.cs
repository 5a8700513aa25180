// Stand-in for the engine's TextureFormat: the engine's values.
namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5
    }
}
