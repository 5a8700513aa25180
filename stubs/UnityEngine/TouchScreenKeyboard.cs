// Stand-in for the engine's TouchScreenKeyboard: a keyboard with no device behind it.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
    }
}
