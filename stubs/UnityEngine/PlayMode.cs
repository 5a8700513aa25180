// Stand-in for the engine's PlayMode: the engine's values.
namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0, StopAll = 4
    }
}
