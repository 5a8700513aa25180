// Stand-in for the engine's QueueMode: the engine's values.
namespace UnityEngine
{
    public enum QueueMode
    {
        CompleteOthers = 0, PlayNow = 5
    }
}
