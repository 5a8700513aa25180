// Stand-in for the engine's TextAlignment: the engine's values.
namespace UnityEngine
{
    public enum TextAlignment
    {
        Left, Center, Right
    }
}
