// Stand-in for the engine's Plane: a value computed for real.
namespace UnityEngine
{
    public struct Plane
    {
    }
}
