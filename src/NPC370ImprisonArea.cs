/*
 * Shrinking ring around a fixed point. Its radius starts at the final distance and shrinks at
 * m_fSpeed toward the initial distance; when the lifetime runs out, IsFinished turns true. Each
 * frame UpdateBehaviour compares the main player's ground distance with the radius and calls
 * InteractiveManager.Interact when the player's side of the ring changes. UpdateEffects keeps
 * eight orbiting ball effects on the ring and flashes them during the last 0.6 seconds. A looping
 * seal sound pauses during an NPC review pause, and Cleanup stops and destroys it together with
 * the flashers and balls.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class NPC370ImprisonArea : BaseDynamicObject, IImprisoner
    {
        protected static readonly Color FlashColor = new Color(1f, 1f, 1f, 0.05f);

        private const int ID = 536880896;

        private const int SEAL_STATUS = 0;
        private const int INSIDE_CIRCLE_STATUS = 1;
        private const int OUTSIDE_CIRCLE_STATUS = 2;

        private const float SPEED_LIMIT = 1.4f;

        protected const float FlashThreshold = 0.6f;
        protected const float FlashInterval = 0.1f;
        protected const float DefaultFlashDelay = 0f;
        protected const int DefaultLoopCount = 1;

        private const int MAX_BALL_COUNT = 8;
        private const int ATTACK_ID_KILL = 70;

        private float m_fInitDistance;
        private float m_fFinalDistance;
        private float m_fSpeed;
        private float m_fMaxDistance;
        /// <summary>
        /// Current ring radius, used both for the player side test and for placing the balls.
        /// </summary>
        private float m_fCurDistance;
        /// <summary>
        /// Seconds left. It reaches zero at the same moment the radius reaches m_fInitDistance.
        /// </summary>
        private float m_fCurLifeTime;
        /// <summary>
        /// Which side of the ring the player was on last time, or SEAL_STATUS before the first
        /// check.
        /// </summary>
        private int m_iStatus;

        private bool m_Removable;
        private BaseNPC m_NPC370;

        private BaseShurikenParticle[] m_goLEDBalls; // 法阵圆圈会旋转的部分
        protected Flasher[] Flashers;
        protected AudioSource sealAudio;
        
        public NPC370ImprisonArea(GameObject p_PreFab, int p_iX, int p_iZ, int p_iCampID,
            float p_fInitDistance, float p_fFinalDistance, float p_fSpeed, float p_fMaxDistance, BaseNPC p_NPC370)
            : base(p_PreFab, ID, p_iX, p_iZ, p_iCampID, true, false)
        {
            m_fInitDistance = p_fInitDistance;
            m_fFinalDistance = p_fFinalDistance;
            m_fSpeed = p_fSpeed;
            m_fMaxDistance = p_fMaxDistance;
            m_NPC370 = p_NPC370;

            m_Removable = false;
            m_iStatus = SEAL_STATUS;
            // Example: final 500, initial 200 and speed 100 give a 3 s lifetime, over which the
            // radius shrinks 500 → 200.
            m_fCurDistance = m_fFinalDistance;
            m_fCurLifeTime = (m_fFinalDistance - m_fInitDistance) / m_fSpeed;
            m_goLEDBalls = new BaseShurikenParticle[MAX_BALL_COUNT];
            Flashers = new Flasher[MAX_BALL_COUNT];
            // The sound starts only if unmuted here. If it never plays, its time stays 0 and
            // UpdateBehaviour never starts it later.
            sealAudio = ((GameObject.Instantiate(AssetBundleManager.getInstance().getObject("Audio/Sound/NPC/NPC370/NPC370GirlSeal"))) as GameObject).GetComponent<AudioSource>();
            sealAudio.loop = true;
            if (!AudioGeneralLogicV2.isMute())
                sealAudio.Play();
        }

        protected override void UpdateEffects()
        {
            for (int count = 0; count < MAX_BALL_COUNT; count++)
            {
                BaseShurikenParticle stStoneParticle;
                // The balls are created lazily on the first update, each with its own Flasher at
                // the same index.
                if (m_goLEDBalls[count] == null)
                {
                    Vector3 v3Pos = m_knRectTee.position;
                    v3Pos.y = v3Pos.y + 70;
                    stStoneParticle = MonoBasicLevel.levelManager.GetEffectManager().PlayEffectAt(19, v3Pos);
                    Flashers[count] = new Flasher(stStoneParticle.GetFBX().renderer, FlashColor, FlashThreshold, FlashInterval, DefaultFlashDelay, 2);
                    stStoneParticle.GetFBX().renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
                    m_goLEDBalls[count] = stStoneParticle;
                }
                stStoneParticle = m_goLEDBalls[count];
                if (stStoneParticle == null)
                {
                    return;
                }
                // The fraction advances 0.5 × 1.4 = 0.7 turns per second, and count/8 spaces the
                // balls 45° apart. For example, ball 2 sits 90° ahead of ball 0.
                float fAngle = Time.time * 0.5f * SPEED_LIMIT + count * 1f / MAX_BALL_COUNT;
                Vector3 v3Vector = m_knRectTee.position + Quaternion.Euler(0, 360.0f * fAngle % 360, 0) * Vector3.right * m_fCurDistance;
                // Y is first set from z (the pseudo-3D mapping), then the ball's local Y is forced
                // to 70.
                v3Vector.y = v3Vector.z * LevelConstants.PSEUDO_3D_Y_PARAM;
                stStoneParticle.GetFBX().position = v3Vector;
                TransformExtension.SetLocalY(stStoneParticle.GetFBX(), 70);
                // Below 0.6 s of lifetime, each ball's flash is started once, after which it is
                // returned to the pool and then flashes every frame.
                if (m_fCurLifeTime < FlashThreshold)
                {
                    if (Flashers[count].IsFlashing())
                    {
                        Flashers[count].Flash();
                    }
                    else
                    {
                        Flashers[count].StartFlash(1);
                        if (m_goLEDBalls[count] != null)
                            m_goLEDBalls[count].RemoveFromPool();
                    }
                }
            }
        }

        protected override void UpdateBehaviour()
        {
            m_fCurDistance -= Time.deltaTime * m_fSpeed;
            m_fCurLifeTime -= Time.deltaTime;
            if (m_fCurLifeTime <= 0)
                m_Removable = true;

            float fDistance = 0;
            int curPlayerSeal = 0;
            BasicPlayer player = MonoBasicLevel.levelManager.GetMainPlayer();
            if (player != null)
            {
                if (player.IsHittable())
                {
                    Vector3 v3Pos = player.GetPosition();
                    // Ground distance on x-z to the center, with the center's coordinates
                    // truncated to ints.
                    fDistance = Vector2.Distance(new Vector2(v3Pos.x, v3Pos.z), new Vector2((int)m_knRectTee.position.x, (int)m_knRectTee.position.z));
                    //判定人物在不在法阵的外边
                    curPlayerSeal = fDistance > m_fCurDistance ? OUTSIDE_CIRCLE_STATUS : INSIDE_CIRCLE_STATUS;
                    bool playerCross = false;
                    // From SEAL_STATUS the first reading only records a side, so a player who
                    // starts inside or outside triggers nothing.
                    switch (m_iStatus)
                    {
                        case SEAL_STATUS:
                            break;
                        case INSIDE_CIRCLE_STATUS:
                            playerCross = curPlayerSeal == OUTSIDE_CIRCLE_STATUS;
                            break;
                        case OUTSIDE_CIRCLE_STATUS:
                            playerCross = curPlayerSeal == INSIDE_CIRCLE_STATUS;
                            break;
                    }
                    // A crossing also happens without the player moving. For example, a player
                    // standing 250 away is inside at radius 260 and outside once the radius
                    // shrinks to 249, which triggers the interaction.
                    m_iStatus = curPlayerSeal;
                    if (playerCross)
                    {
						InteractiveManager.Interact(this, player, new int[]{ 46 });
                    }
                }
            }

            // While paused, the sound is paused. Afterwards it is resumed only if it has played
            // before (time is not 0) and the game is not muted.
            if (MonoBasicLevel.levelManager.isPausingByNPCReview())
            {
                if (sealAudio.isPlaying)
                    sealAudio.Pause();
            }
            else if (sealAudio.time != 0)
            {
                if (!AudioGeneralLogicV2.isMute())
                {
                    if (!sealAudio.isPlaying)
                        sealAudio.Play();
                }
            }
        }

        public override bool IsFinished()
        {
            return m_Removable;
        }

        public override void Activate()
        {
            base.Activate();
        }

        public override void Cleanup()
        {
            base.Cleanup();

            if (sealAudio != null)
            {
                sealAudio.Stop();
                UnityEngine.Object.Destroy(sealAudio.gameObject);
            }

            for (int count = 0; count < MAX_BALL_COUNT; count++)
            {
                if (Flashers[count] != null)
                {
                    Flashers[count].Destroy();
                    Flashers[count] = null;
                }
                if (m_goLEDBalls[count] != null)
                {
                    // Each ball is detached before its delayed destroy.
                    m_goLEDBalls[count].GetFBX().parent = null;
                    m_goLEDBalls[count].DestroyWithDelay();
                }
            }
        }

        public override int GetHitLimit()
        {
            return 99999;
        }

        public override float GetDamageMultiplier()
        {
            return 1.0f;
        }

        public override IEntity GetOwner()
        {
            return m_NPC370;
        }

        public float GetMaxDistance()
        {
            return m_fMaxDistance;
        }

        /// <summary>
        /// Always true.
        /// </summary>
        public bool IsImprisonable()
        {
            return true;
        }

        // IImprisoner's duration and break check under its names.
        public float GetImprisonDuration() => GetMaxDistance();
        public bool CanBreakImprison() => IsImprisonable();
    }
}
