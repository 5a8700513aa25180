/*
 * Runs a pooled boss self-electrify effect made of a particle prefab and a looping electric sound,
 * both of which follow the level's node-time pause, plus a fade flash that starts once a countdown
 * runs low. The constructor fixes the playback speed, builds the fade flasher and instantiates the
 * audio source. Activate starts the sound, and OnUpdate pauses or resumes sound and particles each
 * frame while advancing the countdown. Deactivate rewinds and stops everything for reuse, and
 * OnDestroy frees the separately instantiated audio object.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BossSelfElectEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        /// <summary>
        /// OnUpdate starts the fade flash once the countdown is at or below this value.
        /// </summary>
        private const float CACHE_TIME_SEC = 0.33f;
        private const float LIFETIME_SEC = 1.0f;
        #endregion

        #region Fields
        protected Flasher m_fadeFlasher;

        protected AudioSource m_electAudio;

        #endregion Fields

        #region Ctor
        public BossSelfElectEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, LIFETIME_SEC), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            // Dividing by the playback speed keeps the countdown in step with the animation rate;
            // at speed 1 the countdown is left as it was.
            m_cachedTimeSec /= 1f;

            this.m_fadeFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.BOSS_SELF_ELECT_FADE_COLOR,
                0.34f,
                LIFETIME_SEC,
                0f,
                2,
                null,
                0f,
                true);

            // The sound lives on its own instantiated object, so OnDestroy has to release it
            // separately from the particle instance.
            this.m_electAudio = (GameObject.Instantiate(AssetBundleManager.GetInstance()
                .LoadAssetOnceSync("Audio/Sound/NPCEffect/ElectGeneral"))
                as GameObject).GetComponent<AudioSource>();
            m_electAudio.loop = true;
        }
        #endregion Ctor

        public override void OnUpdate()
        {
            if (this.enabled)
            {
                // While node time is paused, the particles freeze at speed 0 and the sound is
                // paused, which keeps its playback position.
                if (MonoBasicLevel.levelManager.IsNodeTimePause())
                {
                    ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];
                    if (prefab != null)
                    {
                        m_particleSystems[prefab].speed = 0;
                    }

                    if (m_electAudio.isPlaying)
                    {
                        m_electAudio.Pause(); ;
                    }
                }
                else
                {
                    ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];
                    if (prefab != null)
                    {
                        m_particleSystems[prefab].speed = 1;
                    }

                    // A paused clip keeps a non-zero time, while a stopped or never-started clip
                    // sits at 0, so only a sound that was playing before the pause is resumed
                    // here; if the game was muted at Activate, the sound is never started by this
                    // branch.
                    if (m_electAudio.time != 0f)
                    {
                        if (!AudioGeneralLogicV2.IsMute())
                        {
                            if (!m_electAudio.isPlaying)
                            {
                                m_electAudio.Play();
                            }
                        }
                    }
                }
                // Example: if the countdown starts at 1.0 s, at 60 fps it reaches 0.33 after about
                // 40 frames, and the flash starts on that frame.
                m_cachedTimeSec -= Time.deltaTime;
                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
                    // The check repeats every frame, so a finished flash is started again as long
                    // as the countdown stays below the threshold and the effect is enabled.
                    if (!this.m_fadeFlasher.IsFlashing())
                    {
                        this.m_fadeFlasher.StartFlash(1);
                    }
                }
                this.m_fadeFlasher.OnUpdate();
            }
        }

        public override void Activate(Vector3 position, bool isFacingLeft)
        {
            base.Activate(position, isFacingLeft);
            if (!AudioGeneralLogicV2.IsMute())
            {
                m_electAudio.Play();
            }
        }

        public override void Deactivate()
        {
            // A second Deactivate without a new activation throws.
            if (!this.enabled)
            {
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            // Rewinds the prefab's particle time so the next activation plays from its first
            // frame.
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_fadeFlasher.Stop();
            if (m_electAudio.isPlaying)
            {
                m_electAudio.Stop();
            }
        }

        /// <summary>
        /// Replaces the countdown, which moves the moment the fade begins.
        /// </summary>
        public void ResetCachedTimeSec(float cachedTimeSec)
        {
            this.m_cachedTimeSec = cachedTimeSec;
        }

        public override void OnDestroy()
        {
            if (this.m_electAudio != null)
            {
                this.m_electAudio.Stop();
                GameObject.Destroy(this.m_electAudio.gameObject);
            }
            base.OnDestroy();
        }
    }
}
