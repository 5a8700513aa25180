// Stand-in for the engine's yield instructions: what a coroutine waits for (run by StandIn.Frame).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeAt;
        internal int lastStepFrame = -1;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
