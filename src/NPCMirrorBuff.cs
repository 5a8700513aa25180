/*
 * Runs a timed mirror state on an NPC that ends by shattering. When the remaining time reaches
 * zero, or when Shatter is called directly, jql.__n641ef384dbbd35bbdb32e748 runs. End then spawns
 * an effect at the NPC's position through arns().pn and plays the abandon sound.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCMirrorBuff : BaseNPCBuff
    {
        public NPCMirrorBuff(BaseNPC npc, int duration) : base(duration, npc, 6)
        {
        }

        protected override void OnUpdate()
        {
            if (this.GetRemainingTime() <= 0f)
            {
                this.Shatter();
            }
        }

        public void Shatter()
        {
            this.jql.__n641ef384dbbd35bbdb32e748();
            this.End();
        }

        public override void End()
        {
            MonoBasicLevel.levelManager.arns().pn(this.jql.__nbd4fc42a21f1f860a1030e6e());
            AudioSource audioSrc = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/ThrowAbandon")) as GameObject).GetComponent<AudioSource>();
            audioSrc.loop = false;
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                audioSrc.Play();
                // The object is destroyed after the clip's length, so the sound plays through
                // once.
                UnityEngine.Object.Destroy(audioSrc.gameObject, audioSrc.clip.length);
            }
        }
    }
}
