// Stand-in for the engine's AudioSource: keeps its clip, volume and play position on the real-time clock; plays nothing.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool playing;
        private float position;
        private float clockAt = Time.unscaledTime;
        // Seconds still to wait before a delayed start.
        private float delayLeft;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }

        public bool isPlaying { get { Sync(); return playing; } }

        public float time { get { Sync(); return position; } set { Sync(); position = Math.Max(0f, value); } }

        // Starts the clip, or goes on from where Pause left it.
        public void Play()
        {
            Sync();
            if (clip == null) return;
            playing = true;
            delayLeft = 0f;
        }

        // Starts after a delay counted in samples of the output rate.
        public void Play(ulong delay)
        {
            Play();
            if (playing) delayLeft = delay / (float)OutputSampleRate;
        }

        private const int OutputSampleRate = 44100;

        public void Pause() { Sync(); playing = false; }

        // Goes on from where Pause left it.
        public void UnPause() { Sync(); if (clip != null) playing = true; }

        public void Stop() { Sync(); playing = false; position = 0f; }

        // Nothing sounds, so every band holds silence.
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }

        // Audio runs on real time, not the game's scaled time; a clip that does not loop stops and rewinds at its end.
        private void Sync()
        {
            float now = Time.unscaledTime;
            if (now < clockAt) { clockAt = now; return; }
            float dt = now - clockAt;
            clockAt = now;
            if (!playing || dt <= 0f) return;
            float wait = Math.Min(delayLeft, dt);
            delayLeft -= wait;
            dt -= wait;
            if (dt <= 0f) return;
            float length = clip != null ? clip.length : 0f;
            position += dt;
            if (length <= 0f) { playing = false; position = 0f; }
            else if (position >= length)
            {
                if (loop) position %= length;
                else { playing = false; position = 0f; }
            }
        }
    }
}
