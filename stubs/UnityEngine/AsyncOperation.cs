// Stand-in for the engine's AsyncOperation: a level load (done at the end of the frame it was asked in).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        public float progress { get { return isDone ? 1f : 0f; } }
    }
}
