// Stand-in for the engine's immediate-mode GUI: draws nothing and, with no pointer on it, is never clicked;
// a text area that a touch began in takes the focus and the text typed while it has it (Input.SetInputString).
namespace UnityEngine
{
    public static class GUI
    {
        static Rect? focused;

        public delegate void WindowFunction(int id);

        public static void Label(Rect position, string text) { }

        public static void Label(Rect position, string text, GUIStyle style) { }

        public static bool Button(Rect position, string text) => false;

        public static bool Toggle(Rect position, bool value, string text) => value;

        public static string TextField(Rect position, string text) => text;

        public static string TextArea(Rect position, string text, int maxLength, GUIStyle style)
        {
            // GUI places run from the screen's top, touches from its bottom.
            for (int i = 0; i < Input.touchCount; i++)
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                    focused = position.Contains(new Vector2(Input.GetTouch(i).position.x, Screen.height - Input.GetTouch(i).position.y)) ? position : focused == position ? null : focused;
            if (focused == position) text += Input.inputString;
            return text != null && maxLength >= 0 && text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        // The window's contents are laid out by its function; nothing drags it, so it stays where it is.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            func?.Invoke(id);
            return clientRect;
        }

        internal static void Reset() { focused = null; }
    }
}
