// Stand-in for the engine's GradientColorKey: a value computed for real.
namespace UnityEngine
{
    public struct GradientColorKey
    {
    }
}
