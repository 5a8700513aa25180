// Stand-in for the engine's Color32: a value computed for real.
namespace UnityEngine
{
    public struct Color32
    {
    }
}
