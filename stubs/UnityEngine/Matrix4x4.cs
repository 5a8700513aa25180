// Stand-in for the engine's Matrix4x4: a value computed for real.
namespace UnityEngine
{
    public struct Matrix4x4
    {
    }
}
