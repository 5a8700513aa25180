// Stand-in for the engine's Coroutine: a running coroutine, its stack of nested IEnumerators and what it waits for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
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
}
