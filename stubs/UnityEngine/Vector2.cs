// Stand-in for the engine's Vector2: a value computed for real.
namespace UnityEngine
{
    public struct Vector2
    {
    }
}
