/*
 * Holds the player for continueTime. Begin calls SetInAirFloating and Mobilize, plays the explode
 * sound unless spatial audio is muted, and opens the halt particle. Each update advances the
 * particle until death removes the buff. With isEffect false, no sound or particle is made and
 * only the state calls run. End calls Mobilize and gets rid of the particle, while Destroy calls
 * Mobilize and Remove.
 */
using UnityEngine;

namespace QuavaVan
{
    public class ImprisonBuff : BasePlayerBuff
    {
        protected AudioSource _efAudioSrc;

        protected NPC370HaltParticle _npc370HltParticle;

        public ImprisonBuff(BasicPlayer player, float continueTime, bool isEffect) : base(continueTime, player, 32)
        {
            if (isEffect)
            {
                // The sound is made here but only played in Begin, and only when spatial audio is
                // not muted.
                _efAudioSrc = (Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/Player/Weapons/FreezeExplode")) as GameObject).GetComponent<AudioSource>();
                _efAudioSrc.loop = false;
                // The halt particle is given the same continueTime, and it is tied to the player's
                // hips.
                _npc370HltParticle = new NPC370HaltParticle(player.GetPLHips(), continueTime);
            }
            else
            {
                _efAudioSrc = null;
                _npc370HltParticle = null;
            }
        }

        public override void Begin()
        {
            player.SetInAirFloating();
            player.Mobilize();
            if (!AudioGeneralLogicV2.IsMuteSpat())
            {
                if (_efAudioSrc != null)
                {
                    _efAudioSrc.Play();
                }
            }
            if (_npc370HltParticle != null)
            {
                _npc370HltParticle.setHaltParticleOpen();
            }
        }

        protected override void OnUpdate()
        {
            if (player.IsDead())
            {
                Remove();
                return;
            }
            // The particle is null when the buff was built without the effect, or after End.
            if (_npc370HltParticle != null)
            {
                _npc370HltParticle.update();
            }
        }

        public override void End()
        {
            player.Mobilize();
            if (_npc370HltParticle != null)
            {
                // Hidden, then its objects destroyed, as the buff lets it go.
                _npc370HltParticle.setHaltParticleHide();
                _npc370HltParticle.destroy();
                _npc370HltParticle = null;
            }
        }

        public override void Destroy()
        {
            // Destroy does not hide or destroy the halt particle itself; it only calls Mobilize
            // and then Remove.
            player.Mobilize();
            Remove();
        }

        /// <summary>
        /// Pausing only pauses the explode sound, and only while it is playing.
        /// </summary>
        public override void OnPause()
        {
            SoundOnPause();
        }

        private void SoundOnPause()
        {
            if (_efAudioSrc != null && _efAudioSrc.isPlaying)
            {
                _efAudioSrc.Pause();
            }
        }
    }
}
