// Stand-in for the engine's ParticleSystem: emits and ages particles on the game's clock, draws nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            internal float remainingLifetime;

            public Color color { get; set; }
        }

        // The effect lives with the missing art: a placeholder system plays once for this long, and its
        // particles live as long.
        internal const float PlaceholderDuration = 1f;
        private const int MaxParticles = 1000;
        private const float Step = 0.1f;

        private List<Particle> particles = new List<Particle>();
        // Instantiate copies the fields by reference: the id tells a copy to take its own particles on first use.
        private int particlesFor;
        private bool playing = true;
        private bool paused;
        private float elapsed;
        private float toEmit;
        private float clockAt = Time.time;

        public float startDelay { get; set; }
        public float startLifetime { get; set; } = PlaceholderDuration;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;

        public bool isPlaying { get { Sync(); return playing && !paused; } }
        public bool isPaused { get { Sync(); return paused; } }
        public bool isStopped { get { Sync(); return !playing && !paused; } }
        public int particleCount { get { Sync(); return particles.Count; } }

        public bool IsAlive() { Sync(); return playing || particles.Count > 0; }

        /// <summary>
        /// Starts only this system, unlike Unity, whose Play also starts the child systems by
        /// default.
        /// </summary>
        public void Play()
        {
            Sync();
            if (!playing) { elapsed = 0f; toEmit = 0f; }
            playing = true;
            paused = false;
        }

        // Stops emitting; the particles already out live on.
        public void Stop() { Sync(); playing = false; paused = false; }

        public void Pause() { Sync(); paused = true; }

        public void Clear() { Sync(); particles.Clear(); }

        public void Clear(bool withChildren)
        {
            Clear();
            if (withChildren) foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>()) if (child != this) child.Clear();
        }

        public void Emit(int count)
        {
            Sync();
            for (int i = 0; i < count && particles.Count < MaxParticles; i++)
                particles.Add(new Particle { color = startColor, remainingLifetime = startLifetime });
        }

        // Runs the system on by t seconds at once and leaves it paused, as the engine does.
        public void Simulate(float t)
        {
            Sync();
            if (!playing) { playing = true; elapsed = 0f; toEmit = 0f; }
            paused = false;
            Run(t);
            paused = true;
        }

        public int GetParticles(Particle[] buffer)
        {
            Sync();
            int n = Math.Min(buffer.Length, particles.Count);
            for (int i = 0; i < n; i++) buffer[i] = particles[i];
            return n;
        }

        public void SetParticles(Particle[] buffer, int size)
        {
            Sync();
            particles.Clear();
            for (int i = 0; i < size && i < buffer.Length; i++) particles.Add(buffer[i]);
        }

        /// <summary>
        /// The system catches up only when one of its members is called. The time since the last
        /// call is run only if the object is active and the system is not paused at that moment, so
        /// an interval that ends while inactive or paused is dropped whole.
        /// </summary>
        private void Sync()
        {
            if (particlesFor != GetInstanceID()) { particles = new List<Particle>(particles); particlesFor = GetInstanceID(); }
            float now = Time.time;
            if (now < clockAt) { clockAt = now; return; }
            float dt = now - clockAt;
            clockAt = now;
            if (dt > 0f && !paused && gameObject != null && gameObject.activeInHierarchy) Run(dt * playbackSpeed);
        }

        // Ages the particles and emits new ones in short steps.
        private void Run(float dt)
        {
            while (dt > 0f)
            {
                float step = Math.Min(dt, Step);
                dt -= step;
                for (int i = particles.Count - 1; i >= 0; i--)
                {
                    Particle p = particles[i];
                    p.remainingLifetime -= step;
                    if (p.remainingLifetime <= 0f) particles.RemoveAt(i);
                    else particles[i] = p;
                }
                if (!playing) continue;
                elapsed += step;
                if (elapsed < startDelay) continue;
                if (elapsed >= startDelay + PlaceholderDuration) { playing = false; continue; }
                if (!enableEmission) continue;
                toEmit += emissionRate * step;
                int count = (int)toEmit;
                toEmit -= count;
                for (int i = 0; i < count && particles.Count < MaxParticles; i++)
                    particles.Add(new Particle { color = startColor, remainingLifetime = startLifetime });
            }
        }
    }
}
