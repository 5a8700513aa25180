/*
 * Sweeping flame beam anchored at the owner NPC's jaw. During a charge stage it runs
 * InteractiveManager.nyw with the pull angle every half second. After that, the beam swings its
 * horizontal angle across the pull arc and casts rays every half second until its last second. One
 * countdown, m_fLaser, drives both stages: UpdateBehaviour does the queries and turning, while
 * UpdateEffects switches the charge and beam particles and re-aims the transform each frame. The
 * pillar also answers the pull and attack interfaces, with distance-scaled damage and a pull that
 * lasts the charge time left. It ends when the countdown runs out or when Finish is called.
 */
namespace QuavaVan
{
    using UnityEngine;
    using System.Collections.Generic;

    public class NPC370FirePillar : BaseDynamicObject, IAttackerV2, IDirectRatioAttacker, IPuller
    {
        private const int ID = 536881152;

        private const float HIT_SIZE = 0.5f;

        private const float EFFECT_SIZE = 0.5f;

        private const float ATTACK_INTERVAL = 1.0f;
        
        //随时间改变值的状态列表
        private Vector3 m_v3LaserPos;
        /// <summary>
        /// Seconds at the start of m_fLaserDuration spent charging. Elapsed time below this value
        /// means the charge stage.
        /// </summary>
        private float m_fChargeTime;
        private float m_fSmallAttackRatio;
        private float m_fBigAttackRatio;
        private float m_fDamageRatio;
        private float m_fPullAngle;
        /// <summary>
        /// Degrees per second subtracted from m_fHorAngle while the beam fires. Its sign also sets
        /// IsFacingLeft.
        /// </summary>
        private float m_fAngularVelocity;
        private float m_fAttackFlyAngle;
        private float m_fStaggerValue;
        private float m_fPullStrength;

        private float m_fLaserDuration;
        /// <summary>
        /// Remaining lifetime in seconds, counted down from m_fLaserDuration. Elapsed time is
        /// m_fLaserDuration minus this value.
        /// </summary>
        private float m_fLaser;
        /// <summary>
        /// Current horizontal beam angle in degrees, fed to SetAngleY and to the raycast direction.
        /// </summary>
        private float m_fHorAngle;
        private float m_fPullCounter;
        private float m_fAttackCounter;
        private bool m_bLaserFired;
        private BaseNPC m_OwnerNPC;

        private float m_fTan;

        private Transform m_jaw;
        private Transform m_transReady;
        private Transform m_Laser;

        public NPC370FirePillar(GameObject p_Prefab, Vector3 p_v3Pos, int p_iCampID,
            float p_fChargeTime, float p_fSmallAttackRatio, float p_fBigAttackRatio,
            float p_fDamageRatio, float p_fPullAngle, float p_fAngularVelocity, float p_fAttackFlyAngle,
            float p_fStaggerValue, BaseNPC p_OwnerNPC, float p_fPullStrength)
            : base(p_Prefab, ID, p_v3Pos.x, p_v3Pos.z, p_iCampID, false, false)
        {
            //生成时初始化状态列表
            m_v3LaserPos = p_v3Pos;
            m_fChargeTime = p_fChargeTime;
            m_fSmallAttackRatio = p_fSmallAttackRatio;
            m_fBigAttackRatio = p_fBigAttackRatio;
            m_fDamageRatio = p_fDamageRatio;
            m_fPullAngle = p_fPullAngle;
            m_fAngularVelocity = p_fAngularVelocity;
            m_fAttackFlyAngle = p_fAttackFlyAngle;
            m_fStaggerValue = p_fStaggerValue;
            m_fPullStrength = p_fPullStrength;

            m_OwnerNPC = p_OwnerNPC;
            m_bLaserFired = false;

            // Charge time plus the time to sweep twice the pull angle. For example, charge 1, pull
            // angle 30 and velocity ±60 give 1 + 60/60 = 2 seconds.
            m_fLaserDuration = m_fChargeTime + 2f * m_fPullAngle / Mathf.Abs(m_fAngularVelocity);
            m_fLaser = m_fLaserDuration;
            m_fPullCounter = 0f;
            m_fAttackCounter = 0f;

            // Sets the start of the sweep. With positive velocity it goes from +pullAngle down to
            // -pullAngle, e.g. 30 to -30. With negative velocity and pull angle 30 it starts at
            // 150 and rises to 210.
            if (m_fAngularVelocity > 0)
            {
                m_fHorAngle = m_fPullAngle;
            }
            else
            {
                m_fHorAngle = 180 - m_fPullAngle;
            }

            // Fixed tangent, computed once, that UpdateEffects multiplies by sin of the horizontal
            // angle to tilt the beam.
            m_fTan = Mathf.Tan(0.43633232f);

            // The owner's transform must contain this exact child path. Every later reposition
            // reads m_jaw.position.
            m_jaw = m_OwnerNPC.GetEntityTransform().Find("BodyRoot/Body/FrontBody/Head/Jaw");
            // m_v3LaserPos is an offset added to the jaw position, both here and on every firing
            // frame.
            m_knRectTee.position = m_jaw.position + m_v3LaserPos;

            m_Laser = m_knRectTee.Find("NPC_370FlameShot");
            m_Laser.renderer.materials[0].renderQueue = 3100;
            m_Laser.Find("FireStarsTrail").renderer.materials[0].renderQueue = 3100;
            m_Laser.Find("Rays").renderer.materials[0].renderQueue = 3100;
            m_Laser.Find("Line").renderer.materials[0].renderQueue = 3100;
            m_Laser.Find("Smoke").renderer.materials[0].renderQueue = 3100;
            m_Laser.Find("Smoke02").renderer.materials[0].renderQueue = 3100;
            m_Laser.Find("Star").renderer.materials[0].renderQueue = 3100;

            // Released and stopped, so the beam effect starts hidden during the charge.
            ShurikenParticleManager.setRelease(m_Laser);
            ShurikenParticleManager.setStop(m_Laser);

            m_transReady = (GameObject.Instantiate(AssetBundleManager.getInstance().getObject("Effect/PureParticle/NPC_370FlameReady")) as GameObject).transform;
            m_transReady.renderer.materials[0].renderQueue = 3100;
            m_transReady.Find("Glow").renderer.materials[0].renderQueue = 3100;
            m_transReady.Find("Rays").renderer.materials[0].renderQueue = 3100;
            m_transReady.Find("Smoke").renderer.materials[0].renderQueue = 3100;
            m_transReady.Find("FireAura").renderer.materials[0].renderQueue = 3100;
            m_transReady.Find("Smoke02").renderer.materials[0].renderQueue = 3100;
            // The charge effect is placed once at the starting position. Unlike the beam, it is
            // not re-anchored later.
            m_transReady.position = m_knRectTee.position;
        }

        protected override void UpdateEffects()
        {
            if (m_transReady == null || m_Laser == null)
                return;

            if (MonoBasicLevel.levelManager.isPausingByNPCReview())
            {
                ShurikenParticleManager.setHibernate(m_transReady);
                ShurikenParticleManager.setHibernate(m_Laser);
            }
            else if (m_fLaserDuration - m_fLaser < m_fChargeTime)
            {
                ShurikenParticleManager.setGrowth(m_transReady);
                ShurikenParticleManager.setRelease(m_Laser);
                ShurikenParticleManager.setStop(m_Laser);
            }
            else
            {
                ShurikenParticleManager.setRelease(m_transReady);
                ShurikenParticleManager.setStop(m_transReady);

                // In the final second the beam particles are released, matching UpdateBehaviour,
                // which stops raycasting once 1 second or less remains.
                if (m_fLaser > 1)
                    ShurikenParticleManager.setGrowth(m_Laser);
                else
                    ShurikenParticleManager.setRelease(m_Laser);

                // Re-anchored every firing frame, so the beam follows the jaw as the owner moves
                // or animates.
                m_knRectTee.position = m_jaw.position + m_v3LaserPos;

                TransformExtension.SetAngleY(m_knRectTee, m_fHorAngle);
                // Tilt equals -atan(sin(h)·m_fTan) in degrees. It is 0 at h = 0 or 180, and its
                // size is largest at h = ±90.
                TransformExtension.SetAngleX(m_knRectTee, -Mathf.Atan(Mathf.Sin(m_fHorAngle * Mathf.Deg2Rad) * m_fTan) * Mathf.Rad2Deg);
            }
        }

        protected override void UpdateBehaviour()
        {
            m_fLaser -= Time.deltaTime;

            // Once the countdown is negative, the pillar only marks itself finished. Neither the
            // pull query nor the raycasts run again.
            if (m_fLaser < 0)
            {
                m_bLaserFired = true;
            }
            else
            {
                if (m_fLaserDuration - m_fLaser < m_fChargeTime)
                {
                    m_fPullCounter -= Time.deltaTime;

                    // m_fPullCounter starts at 0, so the first query runs on the first charge
                    // frame and then every 0.5 s.
                    if (m_fPullCounter < 0)
                    {
                        m_fPullCounter = 0.5f;
                        float fOffset = 0f;
                        float fMaxDistance = 9999f;
						float fPullAngle = m_fPullAngle * Mathf.Deg2Rad;
						List<ICollision> list_ = InteractiveManager.nyw(this, fPullAngle
							, fOffset, fMaxDistance, new int[] { 1073741824 }, new int[] { 47 });
                    }
                }
                else
                {
                    // Turns the beam by the velocity each frame. Over the 2·pullAngle/|velocity|
                    // firing time it moves by exactly 2·pullAngle.
                    m_fHorAngle -= m_fAngularVelocity * Time.deltaTime;

                    if (m_fLaser > 1)
                    {
                        m_fAttackCounter -= Time.deltaTime;

                        // Same 0.5 s cadence as the pull query, and the first cast happens on the
                        // first firing frame.
                        if (m_fAttackCounter < 0)
                        {
                            m_fAttackCounter = 0.5f;

                            // The ray length is ±9999 depending on the sweep direction.
                            float fOffset = IsFacingLeft() ? -9999 : 9999;
                            float fAngle = m_fHorAngle * Mathf.Deg2Rad;
                            // Reflects the angle across the vertical axis. For example, 30° (0.524
                            // rad) becomes π - 0.524 ≈ 2.618, and -30° becomes -π + 0.524 ≈
                            // -2.618. An angle of exactly 0 becomes -π.
                            if (fAngle > 0)
                            {
                                fAngle = Mathf.PI - fAngle;
                            }
                            else
                            {
                                fAngle = -Mathf.PI - fAngle;
                            }
							List<ICollision> listWall = InteractiveManager.GetRaycastHits(this, fAngle
								, fOffset, new int[] { 1073741824, 269484032 }, new int[] { 1, 45 });
						}
                    }
                }
            }
        }

        /// <summary>
        /// Ends the pillar early. IsFinished turns true even while charging or firing.
        /// </summary>
        public void Finish()
        {
            m_bLaserFired = true;
        }

        // The name the fox boss calls when it clears the earth burst.
        public override void destroyEffect() => Finish();

        public override bool IsFinished()
        {
            return m_bLaserFired;
        }

        public override void Activate()
        {
            base.Activate();
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Only the reference is cleared here. m_Laser is a child of m_knRectTee, while the
            // separately instantiated charge effect is destroyed explicitly below.
            m_Laser = null;

            if (m_transReady)
            {
                GameObject.Destroy(m_transReady.gameObject);
                m_transReady = null;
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
            return m_OwnerNPC;
        }

        public override bool IsFacingLeft()
        {
            // Facing comes only from the sweep direction: negative velocity means facing left.
            return m_fAngularVelocity < 0;
        }

        #region AttackerSidedly
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target) => CreateAttackData(target);

        public AttackData CreateAttackData(ICollision target)
        {
            Vector3 targetPos = target.GetPosition();

            return DataLogicV2.FinalizeAttackData(new AttackData(GetOwner(), m_fDamageRatio, IsFacingLeft(), true, m_fAttackFlyAngle, Mathf.Atan2(targetPos.z - m_knRectTee.position.z, targetPos.x - m_knRectTee.position.x)));
        }
        #endregion

        #region Puller
        public bool __na37473f76d4814e67eb34285(ICollision target) => IsAttackFromLeft(target);
        public float __n43f49fdc2a29a7892a8ecf82() => GetStaggerValue();
        public float __ncbc2e44043c8b5adad4fc1a9() => GetPullReductionRadious();
        public float GetPullRadius() => GetPullReductionRadious();

        public bool IsAttackFromLeft(ICollision target)
        {
            // The target is ignored; every target gets the same side as IsFacingLeft.
            return IsFacingLeft();
        }

        public float GetStaggerValue()
        {
            return m_fStaggerValue;
        }

        public float GetPullReductionRadious()
        {
            // Always 0, and GetPullRadius plus the obscured wrapper return this same value.
            return 0;
        }

        public float GetDamageByDistance(Vector3 target)
        {
            // The distance is clamped to 200..1000 and then mapped linearly from the big ratio to
            // the small ratio. For example, 600 gives t = 0.5, the midpoint. 100 gives the big
            // ratio and 1500 gives the small one.
            float relativeDistance = Vector3.Distance(m_knRectTee.position, target);
            relativeDistance = Mathf.Max(relativeDistance, 200);
            relativeDistance = Mathf.Min(relativeDistance, 1000);
            return Mathf.Lerp(m_fBigAttackRatio, m_fSmallAttackRatio, (relativeDistance - 200) / 800);
        }

        public float GetRemainingTime()
        {
            // Charge time minus elapsed time, floored at 0. For example, charge 1 s after 0.3 s
            // gives 0.7, and any firing-stage time gives 0.
            return Mathf.Max(m_fChargeTime - (m_fLaserDuration - m_fLaser), 0);
        }

        /// <summary>
        /// Declared with new, so this version is used only when called through an NPC370FirePillar
        /// reference. It returns the live transform position.
        /// </summary>
        public new Vector3 GetPosition()
        {
            return m_knRectTee.position;
        }

        public float GetPullStrength()
        {
            return m_fPullStrength;
        }

        // IPuller's form of the strength above: the pillar pulls alike at every position.
        public float GetPullForce(Vector3 position)
        {
            return GetPullStrength();
        }

        // The pull lasts the charge time left and draws toward the pillar's position.
        public float GetPullDuration()
        {
            return GetRemainingTime();
        }

        public Vector3 GetPullCenter()
        {
            return GetPosition();
        }
        #endregion
    }
}
