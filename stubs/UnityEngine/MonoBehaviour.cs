// Stand-in for the engine's MonoBehaviour: the game's scripts; messages are found by name (see Messages),
// Invoke / InvokeRepeating and coroutines are run by the frame entry (StandIn.Frame).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enableSent;

        public bool useGUILayout = true;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { StandIn.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { StandIn.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { StandIn.CancelInvoke(this, null); }

        public void CancelInvoke(string methodName) { StandIn.CancelInvoke(this, methodName); }

        public bool IsInvoking() { return StandIn.IsInvoking(this, null); }

        public bool IsInvoking(string methodName) { return StandIn.IsInvoking(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return StandIn.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Messages.Call(this, methodName, value, out bool found) as IEnumerator;
            if (!found) Debug.LogError("Coroutine '" + methodName + "' couldn't be started on " + name);
            return routine == null ? null : StandIn.StartCoroutine(this, routine, methodName);
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void StopCoroutine(string methodName) { StandIn.StopCoroutines(this, c => c.methodName == methodName); }

        public void StopCoroutine(IEnumerator routine) { StandIn.StopCoroutines(this, c => c.root == routine); }

        public void StopCoroutine(Coroutine routine) { StandIn.StopCoroutines(this, c => c == routine); }

        public void StopAllCoroutines() { StandIn.StopCoroutines(this, c => true); }
    }
}
