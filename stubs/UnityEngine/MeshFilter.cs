// Stand-in for the engine's MeshFilter: holds the mesh that its renderer would draw.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        private Mesh shared;
        private Mesh instanced;
        // Instantiate copies the fields: the id tells a copy that the instance is still the original's.
        private int instancedFor;

        public Mesh sharedMesh { get { return shared; } set { shared = value; instanced = null; } }

        // As in the engine, reading mesh gives this filter its own copy of the shared mesh.
        public Mesh mesh
        {
            get
            {
                if (instanced == null || instancedFor != GetInstanceID())
                {
                    instanced = shared != null ? (Mesh)Instantiate(shared) : new Mesh();
                    instancedFor = GetInstanceID();
                    shared = instanced;
                }
                return instanced;
            }
            set { shared = value; instanced = value; instancedFor = GetInstanceID(); }
        }
    }
}
