// Stand-in for the engine's MonoBehaviour: the game's scripts; messages are found by name (see Messages),
// Invoke and coroutines are run by the frame entry (StandIn.Frame).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enableSent;

        public void Invoke(string methodName, float time) { StandIn.AddInvoke(this, methodName, time); }

        public Coroutine StartCoroutine(IEnumerator routine) { return StandIn.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = Messages.Call(this, methodName, null, out bool found) as IEnumerator;
            if (!found) Debug.LogError("Coroutine '" + methodName + "' couldn't be started on " + name);
            return routine == null ? null : StandIn.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { StandIn.StopCoroutines(this, c => c.methodName == methodName); }

        public void StopCoroutine(IEnumerator routine) { StandIn.StopCoroutines(this, c => c.root == routine); }

        public void StopAllCoroutines() { StandIn.StopCoroutines(this, c => true); }
    }
}
