// Stand-in for the engine's WaitForSeconds: a coroutine goes on once the game's time has moved on by the seconds.
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
