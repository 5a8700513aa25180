// Stand-in for the engine's AnimationClip: a clip placeholder with a length.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
    }
}
