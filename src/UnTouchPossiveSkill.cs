/*
 * Shows an untouchable effect with a flash and sound on a caster, and serves as the base for
 * PushBackPossiveSkill. The constructor builds the effect once, parents it to the caster and loads
 * a non-looping sound. Cast sets the effect's scale, restarts its animation and the flasher, and
 * plays the sound. Update, which subclasses extend, follows the level's pause state for the sound,
 * hides the effect by zero scale when its animation ends and steps the flasher. ResetStatus stops
 * and hides everything.
 */
using UnityEngine;

namespace QuavaVan {
    public class UnTouchPossiveSkill {
        public const float kTouchFlashTime0 = 0;
        public const float kTouchFlashTime1 = 0.5f;
        public const float kTouchFlashTime2 = 0.55f;
        public const int kTouchFlashCount = 3;
        Transform _caster;
        Transform TouchEffect;
        Animation _effectAni;

        protected Flasher _flasherUntouch;

        protected AudioSource UnTouchSkillSound;



        public static readonly Color Green = new Color(1f, 1f, 1f, 1f);
        public static readonly Color ColorSwitchOff_ut = new Color(1f, 1f, 1f, 0f);

        float effectScale = 0.5f; // TouchEffect的倍率
        string effectAnimation = "UnTouchAni"; // TouchEffect的动画名
        public UnTouchPossiveSkill(Transform caster) {
            this._caster = caster;

            TouchEffect = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Effect/Particle/UnTouchEffectSkill")) as GameObject).transform;
            _effectAni = TouchEffect.animation;
            TouchEffect.position = this._caster.position;
            TouchEffect.AddForwardAxis(10);
            // As a child of the caster the effect moves with it, so Update never sets its
            // position.
            TouchEffect.parent = this._caster;

            _flasherUntouch = new Flasher(TouchEffect.GetComponentInChildren<Renderer>(), Green,
                kTouchFlashTime0,
                kTouchFlashTime1, kTouchFlashTime2, 2,new Color?(ColorSwitchOff_ut));

            UnTouchSkillSound = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/Player/Characters/UntouchEffect")) as
                GameObject).GetComponent<AudioSource>();
            UnTouchSkillSound.loop = false;
        }

        public void Cast() {
            TouchEffect.localScale = Vector3.one * effectScale;
            bool fid = _effectAni.Play(effectAnimation);
            _flasherUntouch.Reset();
            _flasherUntouch.Run(kTouchFlashCount);
            if (!AudioGeneralLogicV2.IsAudioMuted())
            {
                UnTouchSkillSound.time = 0;
                UnTouchSkillSound.Play();
            }
        }


        /// <summary>
        /// Virtual so a subclass can call this and then run extra per-frame logic.
        /// </summary>
        public virtual void Update() {
            if (MonoBasicLevel.levelManager.isPausing()) {
                if (UnTouchSkillSound.isPlaying) {
                    UnTouchSkillSound.Pause();
                }
            }
            else {
                // A nonzero playback position means the clip stopped partway, so it is resumed
                // once the level is unpaused and audio is not muted.
                if (UnTouchSkillSound.time != 0f) {
                    if (!AudioGeneralLogicV2.IsAudioMuted())
                    {
                        if (!UnTouchSkillSound.isPlaying) {
                            UnTouchSkillSound.Play();
                        }
                    }
                }
            }
            if (!_effectAni.IsPlaying(effectAnimation)) {
                if (TouchEffect.localScale != Vector3.zero) {
                    TouchEffect.localScale = Vector3.zero;
                }
            }

            if (_flasherUntouch.IsRunning()) {
                _flasherUntouch.Update();
            }
            
        }

        public void Remove() {
            // The sound object outlives the effect by its clip length, so a playing clip can
            // finish.
            Object.Destroy(this.UnTouchSkillSound.gameObject, this.UnTouchSkillSound.clip.length);
            Object.Destroy(this.TouchEffect.gameObject);
        }

        /// <summary>
        /// Clears the flasher, sound and animation at once and hides the effect, leaving it ready
        /// for the next Cast.
        /// </summary>
        public void ResetStatus() {
            this._flasherUntouch.Reset();
            if (this.UnTouchSkillSound.isPlaying) {
                this.UnTouchSkillSound.Stop();
            }
            if (this._effectAni.IsPlaying(effectAnimation)) {
                this._effectAni.Stop();
            }
            this.TouchEffect.localScale = Vector3.zero;
        }

    }
}
