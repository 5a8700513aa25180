// Stand-in for the engine's Collider: a shape that Physics tests against.
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
