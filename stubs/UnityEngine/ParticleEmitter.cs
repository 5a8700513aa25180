// Stand-in for the engine's ParticleEmitter: keeps its state, emits nothing visible.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
    }
}
