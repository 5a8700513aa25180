// Stand-in for the engine's ParticleAnimator: keeps its settings.
namespace UnityEngine
{
    public class ParticleAnimator : Component
    {
    }
}
