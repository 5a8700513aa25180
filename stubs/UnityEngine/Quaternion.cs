// Stand-in for the engine's Quaternion: a value computed for real.
namespace UnityEngine
{
    public struct Quaternion
    {
    }
}
