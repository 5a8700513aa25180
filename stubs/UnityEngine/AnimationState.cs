// Stand-in for the engine's AnimationState: the clock of one clip in an Animation.
namespace UnityEngine
{
    public class AnimationState
    {
        // The clips live with the missing art: every clip is a placeholder of this length.
        internal const float PlaceholderLength = 1f;

        internal readonly Animation owner;
        private float clockTime;
        private bool playing;
        private float clockSpeed = 1f;
        // Seconds left before a state faded out by CrossFade stops; 0 when not fading out.
        internal float fadeOutLeft;

        internal AnimationState(Animation owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        internal AnimationState(Animation owner, AnimationState source) : this(owner, source.name)
        {
            clockTime = source.clockTime;
            playing = source.playing;
            clockSpeed = source.clockSpeed;
            fadeOutLeft = source.fadeOutLeft;
            weight = source.weight;
            layer = source.layer;
            blendMode = source.blendMode;
            wrapMode = source.wrapMode;
        }

        public string name { get; }
        public float length => PlaceholderLength;
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public WrapMode wrapMode { get; set; } = WrapMode.Default;

        public float time { get { owner.Sync(); return clockTime; } set { owner.Sync(); clockTime = value; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
        public float speed { get { owner.Sync(); return clockSpeed; } set { owner.Sync(); clockSpeed = value; } }
        public bool enabled { get { owner.Sync(); return playing; } set { owner.Sync(); playing = value; if (!value) fadeOutLeft = 0f; } }

        internal bool Playing => playing;

        internal void Start() { playing = true; fadeOutLeft = 0f; }

        internal void Stop() { playing = false; clockTime = 0f; fadeOutLeft = 0f; }

        // Moves the clock on by dt seconds; a clip that plays once stops and rewinds at its end.
        internal void Advance(float dt)
        {
            if (!playing) return;
            clockTime += dt * clockSpeed;
            WrapMode mode = wrapMode == WrapMode.Default ? owner.wrapMode : wrapMode;
            bool once = mode == WrapMode.Default || mode == WrapMode.Once;
            if (once && (clockSpeed >= 0f ? clockTime >= length : clockTime <= 0f)) Stop();
            if (fadeOutLeft > 0f)
            {
                fadeOutLeft -= dt;
                if (fadeOutLeft <= 0f) Stop();
            }
        }
    }
}
