// Stand-in for the engine's Mesh: keeps its vertices, uvs, normals and triangles; draws nothing.
using System;

namespace UnityEngine
{
    public class Mesh : Object
    {
        // The arrays go in and out as copies, as in the engine, so a mesh copied by Instantiate can share them.
        private Vector3[] vertexArray = new Vector3[0];
        private Vector2[] uvArray = new Vector2[0];
        private Vector3[] normalArray = new Vector3[0];
        private int[] triangleArray = new int[0];

        public Vector3[] vertices { get { return (Vector3[])vertexArray.Clone(); } set { vertexArray = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
        public Vector2[] uv { get { return (Vector2[])uvArray.Clone(); } set { uvArray = (Vector2[])(value ?? new Vector2[0]).Clone(); } }
        public Vector3[] normals { get { return (Vector3[])normalArray.Clone(); } set { normalArray = (Vector3[])(value ?? new Vector3[0]).Clone(); } }

        public int[] triangles
        {
            get { return (int[])triangleArray.Clone(); }
            set
            {
                int[] t = value ?? new int[0];
                foreach (int i in t)
                    if (i < 0 || i >= vertexArray.Length) throw new ArgumentException("Mesh.triangles: some indices are referencing out of bounds vertices.");
                triangleArray = (int[])t.Clone();
            }
        }

        public int vertexCount => vertexArray.Length;

        public Bounds bounds
        {
            get
            {
                if (vertexArray.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
                Bounds b = new Bounds(vertexArray[0], Vector3.zero);
                foreach (Vector3 v in vertexArray) b.Encapsulate(v);
                return b;
            }
        }
    }
}
