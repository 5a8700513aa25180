// Stand-in for the engine's AsyncOperation: a level load (done at the end of the frame it was asked in).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        public bool isDone { get { return done; } internal set { done = value; } }

        public float progress { get { return done ? 1f : 0f; } }

        public bool allowSceneActivation { get; set; } = true;

        public int priority { get; set; }
    }
}
