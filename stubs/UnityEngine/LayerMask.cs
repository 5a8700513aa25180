// Stand-in for the engine's LayerMask: a value computed for real.
namespace UnityEngine
{
    public struct LayerMask
    {
    }
}
