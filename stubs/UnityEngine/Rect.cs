// Stand-in for the engine's Rect: a value computed for real.
namespace UnityEngine
{
    public struct Rect
    {
    }
}
