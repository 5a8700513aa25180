// Stand-in for the engine's SphereCollider: a sphere that Physics tests against.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
    }
}
