// Stand-in for the engine's RaycastHit: a value computed for real.
namespace UnityEngine
{
    public struct RaycastHit
    {
    }
}
