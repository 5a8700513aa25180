// Stand-in for the engine's Collider: a shape that can be switched off or made a trigger; no physics runs.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }
}
