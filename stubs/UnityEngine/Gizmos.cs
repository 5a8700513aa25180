// Stand-in for the engine's Gizmos: keeps its colour, draws nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
    }
}
