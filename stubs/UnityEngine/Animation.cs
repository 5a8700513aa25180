// Stand-in for the engine's Animation: plays its clips on its own clock (the game's Time), moves nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private List<AnimationState> states = new List<AnimationState>();
        private List<string> queued = new List<string>();
        // Instantiate copies the fields by reference: the id tells a copy to take its own states on first use.
        private int statesFor;
        private float clockAt = Time.time;

        public WrapMode wrapMode { get; set; } = WrapMode.Default;

        // A clip not heard of before is a placeholder of the default length.
        public AnimationState this[string name]
        {
            get
            {
                if (name == null) return null;
                Sync();
                foreach (AnimationState s in states) if (s.name == name) return s;
                AnimationState state = new AnimationState(this, name);
                states.Add(state);
                return state;
            }
        }

        public bool isPlaying
        {
            get
            {
                Sync();
                foreach (AnimationState s in states) if (s.Playing) return true;
                return false;
            }
        }

        public bool IsPlaying(string name) => name != null && this[name].Playing;

        // The default clip is set in the missing scene: Play() plays the first clip this animation knows of.
        public bool Play()
        {
            Sync();
            return states.Count > 0 && Play(states[0].name);
        }

        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);

        // Stops the other clips of the layer (or all) and starts this one; one already playing is not rewound.
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in states)
                if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) s.Stop();
            if (!state.Playing) state.Stop();
            state.Start();
            return true;
        }

        public void CrossFade(string animation) => CrossFade(animation, 0.3f, PlayMode.StopSameLayer);

        public void CrossFade(string animation, float fadeLength) => CrossFade(animation, fadeLength, PlayMode.StopSameLayer);

        // Starts this clip and lets the others of the layer (or all) play on until the fade is over.
        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null) return;
            foreach (AnimationState s in states)
            {
                if (s == state || !s.Playing || (mode != PlayMode.StopAll && s.layer != state.layer)) continue;
                if (fadeLength <= 0f) s.Stop();
                else if (s.fadeOutLeft <= 0f || s.fadeOutLeft > fadeLength) s.fadeOutLeft = fadeLength;
            }
            if (!state.Playing) state.Stop();
            state.Start();
        }

        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
        {
            if (queue == QueueMode.PlayNow) { CrossFade(animation, fadeLength); return this[animation]; }
            return Enqueue(animation);
        }

        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            if (queue == QueueMode.PlayNow) { Play(animation); return this[animation]; }
            return Enqueue(animation);
        }

        // A clip queued to complete the others starts when nothing else plays.
        private AnimationState Enqueue(string animation)
        {
            AnimationState state = this[animation];
            if (state == null) return null;
            queued.Add(animation);
            StartQueued();
            return state;
        }

        public void Stop()
        {
            Sync();
            queued.Clear();
            foreach (AnimationState s in states) s.Stop();
        }

        public void Stop(string name)
        {
            AnimationState state = this[name];
            if (state != null) state.Stop();
        }

        // Brings the clips up to the game's clock; a disabled or inactive animation lets the time pass unplayed.
        internal void Sync()
        {
            if (statesFor != GetInstanceID())
            {
                List<AnimationState> own = new List<AnimationState>();
                foreach (AnimationState s in states) own.Add(new AnimationState(this, s));
                states = own;
                queued = new List<string>(queued);
                statesFor = GetInstanceID();
            }
            float now = Time.time;
            if (now < clockAt) { clockAt = now; return; }
            float dt = now - clockAt;
            clockAt = now;
            if (dt <= 0f || !enabled || gameObject == null || !gameObject.activeInHierarchy) return;
            foreach (AnimationState s in states) s.Advance(dt);
            StartQueued();
        }

        private void StartQueued()
        {
            if (queued.Count == 0) return;
            foreach (AnimationState s in states) if (s.Playing) return;
            string next = queued[0];
            queued.RemoveAt(0);
            foreach (AnimationState s in states)
            {
                if (s.name != next) continue;
                s.Stop();
                s.Start();
            }
        }
    }
}
