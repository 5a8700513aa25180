// Stand-in for the engine's Input: there is no screen, keyboard or pad; touches, keys, buttons and axes
// are what a test or the host gives (the stand-in-only Set* calls). Touches, key-ups, button
// presses and typed text last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        static readonly HashSet<string> buttonsDown = new HashSet<string>();
        static readonly HashSet<string> buttonsUp = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string inputString = string.Empty;

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

        public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }

        public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

        // Stand-in only: a touch seen by the next frame (it lasts that frame).
        public static void SetTouch(Touch touch) { touches.Add(touch); }

        // Stand-in only: a key pressed (held until released) or released.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) keysHeld.Add(key);
            if (!down && keysHeld.Remove(key)) keysUp.Add(key);
        }

        // Stand-in only: a button pressed or released for the next frame.
        public static void SetButton(string buttonName, bool down) { (down ? buttonsDown : buttonsUp).Add(buttonName); }

        // Stand-in only: text the player types, read by the focused GUI text area in the next frame.
        public static void SetInputString(string text) { inputString = text; }

        // Stand-in only: an axis value, kept until changed.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void EndFrame()
        {
            touches.Clear();
            keysUp.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
            inputString = string.Empty;
        }

        internal static void Reset()
        {
            EndFrame();
            keysHeld.Clear();
            axes.Clear();
            mousePosition = default(Vector3);
            acceleration = default(Vector3);
        }
    }
}
