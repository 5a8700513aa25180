// Stand-in for the engine's Vector3: a value computed for real.
namespace UnityEngine
{
    public struct Vector3
    {
    }
}
