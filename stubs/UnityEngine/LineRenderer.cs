// Stand-in for the engine's LineRenderer: keeps its state, draws nothing.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
    }
}
