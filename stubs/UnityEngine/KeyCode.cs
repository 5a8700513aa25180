// Stand-in for the engine's KeyCode: the keys that src/ reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Escape = 27, Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54,
        Alpha7 = 55, Alpha8 = 56, Alpha9 = 57, V = 118, Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259,
        Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265
    }
}
