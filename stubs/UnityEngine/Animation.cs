// Stand-in for the engine's Animation: plays clips on its own clock, moves nothing.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
    }
}
