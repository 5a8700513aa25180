// Stand-in for the engine's Ray: a value computed for real.
namespace UnityEngine
{
    public struct Ray
    {
    }
}
