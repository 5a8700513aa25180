/*
 * Plays a one-shot visual, flash and sound effect that follows a caster transform. The constructor
 * loads and positions the effect and a non-looping audio source once. Cast restarts the animation,
 * flasher and sound and shows the effect at its normal scale. Update, called every frame, pauses
 * or resumes the sound with the level's pause state, hides the effect by zero scale once its
 * animation ends, advances the flasher and moves the effect to the caster.
 */
using UnityEngine;

namespace QuavaVan {
    public class MTPossiveSkill {
       
        public const float kMTFlashTime0 = 0f;
        public const float kMTFlashTime1 = 1.5f;
        public const float kMTFlashTime2 = 0.52f;
        public const int kMTFlashCount = 3;
        
        Transform _caster;
        Transform MTEffect;
        Animation _effectAni;

        protected Flasher _flasherMT;

        protected AudioSource _audioMT;

        public static readonly Color Green = new Color(1f, 1f, 1f, 1f);
        public static readonly Color ColorSwitchOff = new Color(1f, 1f, 1f, 0f);

        float effectScale = 0.8f; // MTEffect的倍率
        string effectAnimation = "MTEffectAni"; // MTEffect的动画名
        private bool isCasting;
        public MTPossiveSkill(Transform caster, int hpCombo) {
            _caster = caster;
            
            MTEffect = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Effect/Particle/MTEffect")) as GameObject).transform;
            _effectAni = MTEffect.animation;
            MTEffect.position = this._caster.position;
            MTEffect.AddForwardAxis(1);

            // Flash brightness grows with hpCombo: hpCombo 2 gives a target colour of (3, 3, 3,
            // 1).
            Color targetColor = new Color((float)hpCombo+1, (float)hpCombo+1, (float)hpCombo+1, 1);
            _flasherMT = new Flasher(MTEffect.Find("P003").GetComponentInChildren<Renderer>(), targetColor,
                kMTFlashTime0,
                kMTFlashTime1, kMTFlashTime2, 2, new Color?(ColorSwitchOff));
            MTEffect.Find("P003").GetComponentInChildren<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");

            _audioMT = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/Player/Characters/MTEffect")) as
                GameObject).GetComponent<AudioSource>();
            _audioMT.loop = false;
            this.isCasting = false;
        }

        public void Cast() {
            MTEffect.localScale = Vector3.one * effectScale;
            bool fid = _effectAni.Play(effectAnimation);
            _flasherMT.Reset();
            _flasherMT.Run(kMTFlashCount);
            if (!AudioGeneralLogicV2.IsAudioMuted())
            {
                _audioMT.time = 0;
                _audioMT.Play();
            }

            this.isCasting = true;
        }

        public void Update() {
            if (MonoBasicLevel.levelManager.isPausing()) {
                if (_audioMT.isPlaying) {
                    _audioMT.Pause();
                }
            }
            else {
                // A nonzero playback position is treated as a clip stopped partway, so it is
                // resumed after a pause unless audio is muted.
                if (_audioMT.time != 0f) {
                    if (!AudioGeneralLogicV2.IsAudioMuted())
                    {
                        if (!_audioMT.isPlaying) {
                            _audioMT.Play();
                        }
                    }
                }
            }
            
            // The effect is kept and only hidden, so the next Cast can show it again by restoring
            // the scale.
            if (!_effectAni.IsPlaying(effectAnimation)) {
                if (MTEffect.localScale != Vector3.zero) {
                    MTEffect.localScale = Vector3.zero;
                }
            }

            if (_flasherMT.IsRunning()) {
                _flasherMT.Update();
            }

            if (MTEffect != null) {
                // The effect is not parented to the caster, so its position is copied here every
                // frame.
                MTEffect.position = this._caster.position;
            }
        }

        public void Remove() {
            // The audio object is destroyed only after the clip's length, so a sound that is
            // already playing can finish.
            Object.Destroy(this._audioMT.gameObject, this._audioMT.clip.length);
            Object.Destroy(this.MTEffect.gameObject);
        }

        public bool IsCasting() {
            return this.isCasting;
        }

    }
}
