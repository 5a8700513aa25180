// Stand-in for the engine's legacy ParticleAnimator: keeps its settings, moves nothing.
namespace UnityEngine
{
    public class ParticleAnimator : Component
    {
        public bool autodestruct { get; set; }
        public Vector3 worldRotationAxis { get; set; }
        public Vector3 force { get; set; }
        public Color[] colorAnimation { get; set; } = { Color.white, Color.white, Color.white, Color.white, Color.white };
    }
}
