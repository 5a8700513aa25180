// Stand-in for the engine's immediate-mode GUI: draws nothing and, with no pointer on it, is never clicked or typed in.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static void Label(Rect position, string text) { }

        public static void Label(Rect position, string text, GUIStyle style) { }

        public static bool Button(Rect position, string text) => false;

        public static bool Toggle(Rect position, bool value, string text) => value;

        public static string TextField(Rect position, string text) => text;

        public static string TextArea(Rect position, string text, int maxLength, GUIStyle style) =>
            text != null && maxLength >= 0 && text.Length > maxLength ? text.Substring(0, maxLength) : text;

        // The window's contents are laid out by its function; nothing drags it, so it stays where it is.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            func?.Invoke(id);
            return clientRect;
        }
    }
}
