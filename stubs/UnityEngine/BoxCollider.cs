// Stand-in for the engine's BoxCollider: a box that Physics tests against.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
    }
}
