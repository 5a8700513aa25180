// Stand-in for the engine's legacy ParticleEmitter: keeps its emission settings, emits and draws nothing.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool enabled { get; set; } = true;
        public bool emit { get; set; } = true;
        public float minEmission { get; set; } = 50f;
        public float maxEmission { get; set; } = 50f;
        public float minSize { get; set; } = 0.1f;
        public float maxSize { get; set; } = 0.1f;
        public Vector3 worldVelocity { get; set; }
        public Vector3 rndVelocity { get; set; }

        // No particles are kept, so there are none to clear.
        public void ClearParticles() { }
    }
}
