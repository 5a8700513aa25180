// Stand-in for the engine's Mathf: maths computed for real.
namespace UnityEngine
{
    public static class Mathf
    {
    }
}
