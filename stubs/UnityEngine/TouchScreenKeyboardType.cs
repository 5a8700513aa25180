// Stand-in for the engine's TouchScreenKeyboardType: the engine's values.
namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
        Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress
    }
}
