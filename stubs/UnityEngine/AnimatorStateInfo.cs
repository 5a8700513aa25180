// Stand-in for the engine's AnimatorStateInfo: a value computed for real.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
