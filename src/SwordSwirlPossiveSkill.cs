/*
 * Plays a sword fan particle burst above a transform, with a shared sound. Each Cast instantiates
 * a new particle object 80 units above the transform and restarts the sound unless audio is muted.
 * Update pauses and resumes that sound with the level's pause state, Stop halts it, and Remove
 * destroys the sound object after its clip length.
 */
using UnityEngine;

namespace QuavaVan {
    public class SwordSwirlPossiveSkill {
        Transform belongsTo;

        protected AudioSource UnTouchSkillSound;
        public SwordSwirlPossiveSkill(Transform belongsTo) {
            this.belongsTo = belongsTo;
            this.UnTouchSkillSound = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/Player/Characters/UntouchEffect")) as
                GameObject).GetComponent<AudioSource>();
            this.UnTouchSkillSound.loop = false;
        }

        public void Cast() {
            // Each Cast creates its own particle object, so overlapping casts each get a separate
            // burst.
            GameObject SwirlEffect =
                (UnityEngine.Object.Instantiate(
                    AssetBundleManager.Instance.LoadAsset("Effect/PureParticle/SwordFanParticle")) as
                    GameObject);
            SwirlEffect.transform.position = this.belongsTo.position + new Vector3(0, 80, 0);
            SwirlEffect.transform.renderer.materials[0].renderQueue = 3100;

            if (!AudioGeneralLogicV2.IsAudioMuted())
            {
                this.UnTouchSkillSound.time = 0;
                this.UnTouchSkillSound.Play();
            }
        }

        public void Update() {
            if (MonoBasicLevel.levelManager.isPausing()) {
                if (this.UnTouchSkillSound.isPlaying) {
                    this.UnTouchSkillSound.Pause();
                }
            }
            else {
                // A nonzero playback position marks a clip stopped partway, which is resumed once
                // the level is unpaused and audio is not muted.
                if (this.UnTouchSkillSound.time != 0f) {
                    if (!AudioGeneralLogicV2.IsAudioMuted())
                    {
                        if (!this.UnTouchSkillSound.isPlaying) {
                            this.UnTouchSkillSound.Play();
                        }
                    }
                }
            }
        }

        public void Remove() {
            Object.Destroy(this.UnTouchSkillSound.gameObject, this.UnTouchSkillSound.clip.length);
        }
        public void Stop() {
            if (this.UnTouchSkillSound.isPlaying) {
                this.UnTouchSkillSound.Stop();
            }
        }


    }
}
