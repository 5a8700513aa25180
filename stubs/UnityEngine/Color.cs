// Stand-in for the engine's Color: a value computed for real.
namespace UnityEngine
{
    public struct Color
    {
    }
}
