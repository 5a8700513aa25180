// Stand-in for the engine's SkinnedMeshRenderer: keeps its state, draws nothing.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
