// Stand-in for the engine's AnimationState: the clock of one clip in an Animation.
namespace UnityEngine
{
    public class AnimationState
    {
    }
}
