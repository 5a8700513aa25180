// Stand-in for the engine's GradientAlphaKey: a value computed for real.
namespace UnityEngine
{
    public struct GradientAlphaKey
    {
    }
}
