// Stand-in for the engine's SpriteRenderer: keeps its state, draws nothing.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
    }
}
