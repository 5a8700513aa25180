// Stand-in for the engine's GUIText: keeps its text, draws nothing.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text { get; set; }
    }
}
