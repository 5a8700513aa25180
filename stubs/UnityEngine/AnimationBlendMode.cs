// Stand-in for the engine's AnimationBlendMode: the engine's values.
namespace UnityEngine
{
    public enum AnimationBlendMode
    {
        Blend = 0, Additive = 1
    }
}
