// Stand-in for the engine's GUIStyleState: keeps a state's text colour.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }
}
