// Stand-in for the engine's Random: seedable random numbers.
namespace UnityEngine
{
    public static class Random
    {
    }
}
