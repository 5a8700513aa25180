// Stand-in for the engine's GUILayout: lays out and draws nothing.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
    }
}
