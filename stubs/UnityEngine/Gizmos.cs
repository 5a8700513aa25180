// Stand-in for the engine's Gizmos: keeps its colour, draws nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
