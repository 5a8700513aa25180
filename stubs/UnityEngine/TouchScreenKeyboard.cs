// Stand-in for the engine's TouchScreenKeyboard: a keyboard with no device behind it; it stays open with the
// text it was opened with until a test or the host types or closes it.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        private TouchScreenKeyboard(string text) { this.text = text ?? string.Empty; }

        public string text { get; set; }
        public bool active { get; set; } = true;
        public bool done { get; set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection,
            bool multiline, bool secure, bool alert) => new TouchScreenKeyboard(text);
    }
}
