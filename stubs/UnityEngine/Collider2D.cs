// Stand-in for the engine's Collider2D: the base of the 2D shapes; the shape itself lives with the missing
// scene, so a bare Collider2D holds no point.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public virtual bool OverlapPoint(Vector2 point) => false;
    }
}
