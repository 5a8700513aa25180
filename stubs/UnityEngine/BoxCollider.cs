// Stand-in for the engine's BoxCollider: a box that keeps its size; no physics runs.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }
}
