// Stand-in for the engine's MeshRenderer: keeps its materials and flags, draws nothing.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
