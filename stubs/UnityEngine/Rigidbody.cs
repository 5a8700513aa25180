// Stand-in for the engine's Rigidbody: keeps its state; no simulation.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
    }
}
