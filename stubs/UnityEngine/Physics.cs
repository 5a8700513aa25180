// Stand-in for the engine's Physics: ray and overlap tests over the live colliders.
namespace UnityEngine
{
    public static class Physics
    {
    }
}
