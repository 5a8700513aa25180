// Stand-in for the engine's Animator: keeps its parameters and state clock, moves nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
    }
}
