// Stand-in for the engine's RenderTexture: a blank render target.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
    }
}
