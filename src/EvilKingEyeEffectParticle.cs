/*
 * Attaches an eye marker to an NPC that grows in with an overshooting scale ease while shown. It
 * also makes the NPC pulse in a color through one flasher, and plays a single wave fade on the
 * marker's mesh when it closes. It is not a pooled particle: the owner calls Show, Close,
 * SetGlobalScale and OnUpdate directly and calls Destroy to remove the instantiated object. The
 * marker stays at zero scale unless it is showing or the closing wave is still running.
 */
using UnityEngine;

namespace QuavaVan
{
    public class EvilKingEyeEffectParticle
    {
        #region Constants
        private const float CACHE_TIME_SEC = 0.33f;

        private static readonly Color FLASH_ORIGIN_COLOR = new Color(1f, 1f, 1f, 0f);
        /// <summary>
        /// Every component, alpha included, is multiplied by 10, which gives values above 1.
        /// </summary>
        private static readonly Color FLASH_TARGET_COLOR = new Color(0.658f, 0f, 0.867f, 1f) * 10f;
        private const float FLASH_CACHE_TIME = 0.2f;
        private const float FLASH_LIFETIME = 1f;
        private const float FLASH_DELAY_TIME = 0f;
        /// <summary>
        /// A large repeat count keeps the owner pulsing until Close or Destroy stops it.
        /// </summary>
        private const int FLASH_TIMES = 999;

        private const float WAVE_CACHE_TIME = 0.2f;
        private const float WAVE_LIFETIME = 1f;
        private const float WAVE_DELAY_TIME = 0f;
        private const int WAVE_TIMES = 1;
        #endregion Constants

        #region Fields
        private BaseNPC m_owner;

        private GameObject m_instance;

        private Flasher m_waveFlasher;
        private Flasher m_flasher;

        private bool m_isShowing;
        private float m_timeElapsed;

        private float m_a = 5.0f;
        private float m_cuebeTime = .1f;
        private Vector3 m_targetScale;

        private float m_scaleEasingDuration = 0.5f;
        #endregion Fields

        #region Ctor
        public EvilKingEyeEffectParticle(BaseNPC owner)
        {
            this.m_owner = owner;

            this.m_instance = GameObject.Instantiate(
                AssetBundleManager.GetInstance().LoadAssetOnceSync("Effect/Particle/EvilKingsEyeEffect"))
                as GameObject;
            m_instance.transform.parent = owner.GetTransform();
            // Starts hidden; OnUpdate gives it a scale only while it is shown or the closing wave
            // is playing.
            m_instance.transform.localScale = Vector3.zero;
            m_instance.transform.localPosition = NPCData.GetDeadEyeOffset(m_owner.GetDeadEyeOffsetType());

            m_waveFlasher = new Flasher(m_instance.transform.GetComponent<MeshRenderer>(),
                FLASH_ORIGIN_COLOR,
                WAVE_CACHE_TIME, WAVE_LIFETIME, WAVE_DELAY_TIME, 2,
                null, 0f, true);
            m_flasher = new Flasher(m_owner.GetReferTransform(),
                FLASH_TARGET_COLOR,
                FLASH_CACHE_TIME, FLASH_LIFETIME, FLASH_DELAY_TIME, 2,
                null, 0f, true);
        }
        #endregion Ctor

        public void SetGlobalScale(Vector3 scale)
        {
            // Sets the target scale that the easing in OnUpdate multiplies.
            m_targetScale = scale;
        }

        #region OnUpdate
        public void OnUpdate()
        {
            // Once the owner's body is shown again, the marker closes itself, which stops the
            // pulse and starts the wave.
            if (m_owner.isBodyShow && m_isShowing)
            {
                Close();
            }

            m_flasher.OnUpdate();
            m_waveFlasher.OnUpdate();

            if (m_isShowing || m_waveFlasher.IsFlashing())
            {
                m_timeElapsed += Time.deltaTime;
                m_timeElapsed = m_timeElapsed > m_scaleEasingDuration ? m_cuebeTime : m_timeElapsed;
                // x runs from -1 at time 0 to 0 at the easing duration, and ((s+1)x+s)x²+1 goes
                // from 0 to 1; for example, at 0.25 s x is -0.5 and the factor is (−3+5)·0.25+1 =
                // 1.5, an overshoot before it settles.
                float x = m_timeElapsed / m_scaleEasingDuration - 1f;
                float s = m_a;

                Vector3 target = (((s + 1) * x + s) * x * x + 1f) * m_targetScale;
                m_instance.transform.localScale = target;
            }
            else
            {
                // Hides the marker once it is neither showing nor in its closing wave.
                m_instance.transform.localScale = Vector3.zero;
            }
        }
        #endregion OnUpdate

        public void Show()
        {
            m_isShowing = true;
            m_timeElapsed = 0;
            m_flasher.StartFlash(FLASH_TIMES);
            // Stopping the wave cancels a closing fade that may still be running from an earlier
            // Close.
            m_waveFlasher.Stop();
        }

        public void Close()
        {
            m_isShowing = false;
            m_flasher.Stop();
            // The wave keeps the marker scaled while it plays; after that, OnUpdate drops the
            // scale to zero.
            m_waveFlasher.StartFlash(1);
        }

        public void Destroy()
        {
            m_isShowing = false;
            m_flasher.Stop();
            m_waveFlasher.Stop();
            GameObject.Destroy(m_instance);
        }
    }
}
