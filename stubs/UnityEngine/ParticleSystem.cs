// Stand-in for the engine's ParticleSystem: keeps its state, emits nothing visible.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
    }
}
