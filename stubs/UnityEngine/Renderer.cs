// Stand-in for the engine's Renderer: keeps its materials and flags, draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] shared = new Material[0];
        private Material[] instanced;
        // Instantiate copies the fields (and points references at the copies): the id tells a copy that the
        // instances are still the original's.
        private int instancedFor;
        private readonly MaterialPropertyBlock block = new MaterialPropertyBlock();
        private static Texture2D blankArt;
        internal static Texture2D BlankArt { get { if (!blankArt) blankArt = new Texture2D(512, 512); return blankArt; } }

        public bool enabled { get; set; } = true;

        // The order within its sorting layer; kept, nothing is drawn.
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { sharedMaterials = new[] { value }; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])(value ?? new Material[0]).Clone(); instanced = null; }
        }

        // As in the engine, reading material gives this renderer its own copies of the shared materials.
        public Material material
        {
            get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
            set { sharedMaterial = value; MarkInstanced(); }
        }

        public Material[] materials
        {
            get
            {
                if (instanced == null || instancedFor != GetInstanceID())
                {
                    // A renderer of missing art has one blank material; where it is art, with a blank atlas-sized texture.
                    if (shared.Length == 0) shared = new[] { new Material((Shader)null) { mainTexture = gameObject.isPlaceholder ? BlankArt : null } };
                    instanced = new Material[shared.Length];
                    for (int i = 0; i < shared.Length; i++) instanced[i] = shared[i] != null ? new Material(shared[i]) : null;
                    shared = (Material[])instanced.Clone();
                    instancedFor = GetInstanceID();
                }
                return (Material[])instanced.Clone();
            }
            set { sharedMaterials = value; MarkInstanced(); }
        }

        private void MarkInstanced()
        {
            instanced = (Material[])shared.Clone();
            instancedFor = GetInstanceID();
        }

        // The mesh's box in world space, or an empty box at the object when there is no mesh.
        public Bounds bounds
        {
            get
            {
                Mesh mesh = BoundsMesh();
                if (mesh == null || mesh.vertexCount == 0) return new Bounds(transform.position, Vector3.zero);
                Vector3[] vertices = mesh.vertices;
                Bounds b = new Bounds(transform.TransformPoint(vertices[0]), Vector3.zero);
                foreach (Vector3 v in vertices) b.Encapsulate(transform.TransformPoint(v));
                return b;
            }
        }

        internal virtual Mesh BoundsMesh() => GetComponent<MeshFilter>()?.sharedMesh;

        public void GetPropertyBlock(MaterialPropertyBlock properties) { properties.CopyFrom(block); }

        public void SetPropertyBlock(MaterialPropertyBlock properties) { block.CopyFrom(properties); }
    }
}
