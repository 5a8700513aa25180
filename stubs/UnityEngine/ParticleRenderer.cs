// Stand-in for the engine's ParticleRenderer: keeps its state, draws nothing.
namespace UnityEngine
{
    public class ParticleRenderer : Renderer
    {
    }
}
