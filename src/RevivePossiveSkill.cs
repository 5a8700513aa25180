/*
 * Shows a revive animation, flash and sound on a caster and tracks whether a revive is in
 * progress. The constructor builds the effect once, parents it to the caster so it moves along,
 * and loads a non-looping sound. Cast shows and restarts everything and sets the reviving flag,
 * which only EndRevive clears. Update pauses the sound with the level, hides the effect when its
 * animation ends and steps the flasher. ResetStatus stops all three at once.
 */
using UnityEngine;

namespace QuavaVan {
    public class RevivePossiveSkill {
        public const float kReviveFlashTime0 = 0.2f;
        public const float kReviveFlashTime1 = 0.5f;
        public const float kReviveFlashTime2 = 0.35f;
        public const int kReviveFlashCount = 3;


        Transform _caster;
        Transform ReviveEffect;
        Animation _effectAni;

        protected Flasher _flasherRevive;
        bool isReviving;

        protected AudioSource _audioRevive;

        public static readonly Color White = new Color(1f, 1f, 1f, 1f);
        public static readonly Color ColorSwitchOff_rv = new Color(1f, 1f, 1f, 0f);
        
        float effectScale = 0.7f; // ReviveEffect的倍率
        string effectAnimation = "RebornSkillAni"; // ReviveEffect的动画名

        public RevivePossiveSkill(Transform caster) {
            this._caster = caster;

            ReviveEffect = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Effect/Particle/RebornSkillEffect")) as GameObject).transform;
            _effectAni = ReviveEffect.animation;
            ReviveEffect.position = _caster.position;
            ReviveEffect.AddForwardAxis(10);
            ReviveEffect.AddUpAxis(200);
            // Parenting after setting the world position keeps the offset and rotation and lets
            // the effect follow the caster without copying its position every frame.
            ReviveEffect.parent = _caster;
            
            _flasherRevive = new Flasher(ReviveEffect.GetComponentInChildren<Renderer>(), White,
                kReviveFlashTime0,
                kReviveFlashTime1, kReviveFlashTime2, 2, new Color?(ColorSwitchOff_rv));

            isReviving = false;

            _audioRevive = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/Player/Characters/ReviveEffect")) as
                GameObject).GetComponent<AudioSource>();
            _audioRevive.loop = false;
        }

        public void Cast() {
            ReviveEffect.localScale = Vector3.one * effectScale;
            bool fid = _effectAni.Play(effectAnimation);
            _flasherRevive.Reset();
            _flasherRevive.Run(kReviveFlashCount);
            if (!AudioGeneralLogicV2.IsAudioMuted())
            {
                _audioRevive.time = 0;
                _audioRevive.Play();
            }

            this.isReviving = true;
        }

        public void EndRevive() {
            this.isReviving = false;
        }

        public bool IsReviving() {
            return this.isReviving;
        }

        public void Update() {
            if (MonoBasicLevel.levelManager.isPausing()) {
                if (_audioRevive.isPlaying) {
                    _audioRevive.Pause();
                }
            }
            else {
                // A clip stopped partway is resumed after a pause only when audio is not muted and
                // isReviving is clear, so it stays silent during a revive.
                if (_audioRevive.time != 0f) {
                    if (!AudioGeneralLogicV2.IsAudioMuted())
                    {
                        if (!_audioRevive.isPlaying) {
                            if (!isReviving) {
                                _audioRevive.Play();
                            }
                        }
                    }
                }
            }

            if (!_effectAni.IsPlaying(effectAnimation)) {
                if (ReviveEffect.localScale != Vector3.zero) {
                    ReviveEffect.localScale = Vector3.zero;
                }
            }

            if (_flasherRevive.IsRunning()) {
                _flasherRevive.Update();
            }
        }

        public void Remove() {
            // Audio is destroyed only after its clip length, so a playing sound can finish.
            Object.Destroy(this._audioRevive.gameObject, this._audioRevive.clip.length);
            Object.Destroy(this.ReviveEffect.gameObject);
        }

        /// <summary>
        /// Restores the hidden idle look without touching isReviving, so callers clear that flag
        /// separately with EndRevive.
        /// </summary>
        public void ResetStatus() {
            this._flasherRevive.Reset();
            if (this._audioRevive.isPlaying) {
                this._audioRevive.Stop();
            }
            if (this._effectAni.IsPlaying(effectAnimation)) {
                this._effectAni.Stop();
            }
            this.ReviveEffect.localScale = Vector3.zero;
        }
    }
}
