// Stand-in for the engine's YieldInstruction: the base of what a coroutine waits for (run by StandIn.Frame).
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
