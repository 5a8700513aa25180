// Stand-in for the engine's Keyframe: a value computed for real.
namespace UnityEngine
{
    public struct Keyframe
    {
    }
}
