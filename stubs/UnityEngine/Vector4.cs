// Stand-in for the engine's Vector4: a value computed for real.
namespace UnityEngine
{
    public struct Vector4
    {
    }
}
