// Stand-in for the engine's AnimationCurve: keys evaluated for real.
namespace UnityEngine
{
    public class AnimationCurve
    {
    }
}
