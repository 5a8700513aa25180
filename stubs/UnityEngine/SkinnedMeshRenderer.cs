// Stand-in for the engine's SkinnedMeshRenderer: keeps its mesh and materials, draws nothing.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        private Mesh skinnedMesh;

        // Missing art's skinned mesh is a blank mesh.
        public Mesh sharedMesh
        {
            get { return skinnedMesh ?? (gameObject.isPlaceholder ? (skinnedMesh = new Mesh()) : null); }
            set { skinnedMesh = value; }
        }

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
