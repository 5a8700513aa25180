// Stand-in for the engine's GUIStyle: keeps its font and text settings, draws nothing.
namespace UnityEngine
{
    public class GUIStyle
    {
        public Font font { get; set; }
        public int fontSize { get; set; }
        public bool wordWrap { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }
}
