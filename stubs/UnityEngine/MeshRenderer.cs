// Stand-in for the engine's MeshRenderer: keeps its state, draws nothing.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
