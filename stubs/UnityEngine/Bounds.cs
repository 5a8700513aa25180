// Stand-in for the engine's Bounds: a value computed for real.
namespace UnityEngine
{
    public struct Bounds
    {
    }
}
