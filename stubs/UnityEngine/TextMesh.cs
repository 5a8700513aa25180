// Stand-in for the engine's TextMesh: keeps its text and settings, draws nothing.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text { get; set; } = "Hello World";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public TextAnchor anchor { get; set; } = TextAnchor.UpperLeft;
        public Color color { get; set; } = Color.white;
        public bool richText { get; set; } = true;
    }
}
