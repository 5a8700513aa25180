using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Text typed on the touch keyboard, for the pages that take it (the friend and community
    /// searches, the chat window, the community set-up): Open brings the keyboard up on a text, and
    /// Update, once a frame, hands what is typed to the page until the keyboard is done or gone.
    /// </summary>
    public class KeyboardTyping
    {
        private TouchScreenKeyboard _keyboard;
        private Action<string> _typed;

        public void Open(string text, TouchScreenKeyboardType type, bool multiline, Action<string> typed)
        {
            _typed = typed;
            _keyboard = TouchScreenKeyboard.Open(text, type, false, multiline, false, false);
        }

        /// <summary>
        /// Whether the keyboard was up this frame (the page then takes no taps).
        /// </summary>
        public bool Update()
        {
            if (_keyboard == null)
            {
                return false;
            }
            _typed(_keyboard.text);
            if (_keyboard.done || !_keyboard.active)
            {
                _keyboard = null;
            }
            return true;
        }
    }
}
