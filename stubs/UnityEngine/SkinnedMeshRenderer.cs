// Stand-in for the engine's SkinnedMeshRenderer: keeps its mesh and materials, draws nothing.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        internal override Mesh BoundsMesh() => sharedMesh;

        // With no bones moving, the baked mesh is the shared mesh as it stands.
        public void BakeMesh(Mesh mesh)
        {
            Mesh source = sharedMesh ?? new Mesh();
            mesh.vertices = source.vertices;
            mesh.normals = source.normals;
            mesh.uv = source.uv;
            mesh.triangles = source.triangles;
        }
    }
}
