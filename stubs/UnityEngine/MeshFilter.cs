// Stand-in for the engine's MeshFilter: holds a mesh.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
    }
}
