// Stand-in for the engine's TrailRenderer: keeps its state, draws nothing.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
    }
}
