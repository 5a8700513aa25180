/*
 * Moves one shotgun pellet fired by an NPC. The constructor aims it and places it 150 units out
 * along its heading. Each _Tick1 then jitters it in place for the dead time, and after that flies
 * it in a straight line until its remaining time runs out or it touches a collider. Hitting or
 * timing out only sets the flag that IsDead reports, while the other members supply the attack
 * data, facing and radius that are read when a hit is resolved. Each pellet owns one AudioSource:
 * it starts when straight flight begins, pauses and resumes with the level, and is destroyed a
 * clip length after Destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC420ShotgunBullet : BaseDynamicObject, IAttackerV2
    {
        protected const int AOI_LAYER = 536887552;
        protected const float AOI_WIDTH = 150;
        protected const float AOI_HEIGHT = 150;
        protected const float LOW_BOUND_SCALE = 0.8f;
        /// <summary>
        /// Distance in world units that the pellet covers after the jitter phase; the lifetime
        /// turns it into seconds by dividing by the speed magnitude.
        /// </summary>
        private const int SPD_UPWARD = 1500;
        protected bool m_IsDead;
        protected Vector3 m_Position;
        /// <summary>
        /// Signed speed: a negative value fires leftward, and IsFaceLeft is exactly that sign test.
        /// </summary>
        protected float m_Speed;
        protected float m_Velocity_x;
        protected float m_velocity_z;
        protected float m_DeadTime;
        protected float m_Angle;
        protected float m_RemainTime;
        protected float m_lifeTime;
        protected float m_Power;
        protected float m_StiffTime;
        protected float m_Rotation;
        private BaseNPC m_Caster;
        private Transform m_Target;
        private readonly float m_Resist; 
        private readonly float m_Mimesis;
        protected AudioSource m_bulletSound;
        protected bool m_isHitSoundPlayed;

        public NPC420ShotgunBullet(
            GameObject obj,
            Vector3 position,
            int eid,
            float speed,
            float deadTime,
            float angle,
            float power,
            float stiffTime,
            float rotation,
            BaseNPC caster,
            float resist,
            float mimesis)
            : base(obj, AOI_LAYER, position.x, position.z, eid, false, false)
        {
            this.m_Position = position;
            this.m_Speed = speed;
            this.m_DeadTime = deadTime;
            this.m_Angle = angle;
            this.m_Power = power;
            this.m_StiffTime = stiffTime;
            this.m_Rotation = rotation;
            this.m_Caster = caster;
            this.m_Resist = resist;
            this.m_Mimesis = mimesis;

            // Lifetime is jitter time plus flight time. For example, speed -1000 and deadTime 0.5
            // give 0.5 + 1500 / 1000 = 2.0 seconds, with 1.5 seconds of straight flight covering
            // 1500 units.
            this.m_lifeTime = this.m_DeadTime + SPD_UPWARD / Mathf.Abs(this.m_Speed);
            this.m_RemainTime = this.m_lifeTime;
            this.m_IsDead = false;

            ShurikenParticleManager.SetRenderQueue(this.transform, 3100);

            // Set Arrow Shot Rotation and Scattering
            if (this.m_Speed < 0)
            {
                // Leftward shots use the given angle as yaw and tilt the three Scattering children
                // by +5 degrees, so angle 0 points along negative x.
                transform.SetLocalEulerAngleY(this.m_Angle);
                this.transform.Find("Scattering1").SetLocalEulerAngleZ(5f);
                this.transform.Find("Scattering2").SetLocalEulerAngleZ(5f);
                this.transform.Find("Scattering3").SetLocalEulerAngleZ(5f);
            }
            else
            {
                // Rightward shots mirror the yaw to 180 - angle and tilt the children by -5
                // degrees, so angle 0 gives yaw 180 and points along positive x.
                transform.SetLocalEulerAngleY(180 - this.m_Angle);
                this.transform.Find("Scattering1").SetLocalEulerAngleZ(-5f);
                this.transform.Find("Scattering2").SetLocalEulerAngleZ(-5f);
                this.transform.Find("Scattering3").SetLocalEulerAngleZ(-5f);
            }

            var angleScale = Mathf.Tan(25f * Mathf.Deg2Rad);
            // Pitch follows the sine of the yaw scaled by tan 25 degrees: a yaw of 90 gives
            // -atan(tan 25°) = -25 degrees, and a yaw of 0 or 180 gives no pitch.
            this.transform.SetLocalEulerAngleX(-Mathf.Atan(Mathf.Sin(this.transform.localEulerAngles.y * Mathf.Deg2Rad) * angleScale) * Mathf.Rad2Deg);

            // Velocity is derived from the yaw read back from the transform, so its magnitude is
            // always |speed|. Yaw 0 gives (-|speed|, 0) in x and z, and yaw 180 gives (+|speed|,
            // 0).
            this.m_Velocity_x = -Mathf.Abs(this.m_Speed) * Mathf.Cos(this.transform.localEulerAngles.y * Mathf.Deg2Rad);
            this.m_velocity_z = Mathf.Abs(this.m_Speed) * Mathf.Sin(this.transform.localEulerAngles.y * Mathf.Deg2Rad);

            // Update Arrow Position
            transform.SetPositionX(this.m_Position.x + 150f * this.m_Velocity_x / Mathf.Abs(this.m_Speed));
            // As with X above, the spawn point is offset 150 units along the unit heading velocity
            // / |speed|.
            transform.SetPositionZ(this.m_Position.z + 150f * this.m_velocity_z / Mathf.Abs(this.m_Speed));
            // Height must be set after Z, because it is derived from the already offset Z through
            // Z_Y_RATIO, plus 150.
            transform.SetPositionY(this.transform.position.z * LevelConstants.Z_Y_RATIO + 150f);

            this.m_bulletSound = (UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("Audio/Sound/NPC/ArrowShot")
                as GameObject) as GameObject).GetComponent<AudioSource>();
            this.m_bulletSound.loop = false;
            // Cleared here and set by _Tick1 on the first tick of straight flight.
            this.m_isHitSoundPlayed = false;
        }

        protected override void _Tick0()
        {
        }

        protected override void _Tick1()
        {
            // Update ArrowShotSound Playing State
            if (MonoBasicLevel.levelManager.IsPaused())
            {
                // While the level is paused, a playing sound is paused rather than stopped, so it
                // keeps its position.
                if (m_bulletSound.isPlaying)
                {
                    m_bulletSound.Pause();
                }
            }
            else
            {
                // On resume, only a source whose playback position is past zero is restarted, so a
                // sound that never started is not triggered here.
                if (this.m_bulletSound.time != 0f)
                {
                    if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                    {
                        if (!this.m_bulletSound.isPlaying)
                        {
                            this.m_bulletSound.Play();
                        }
                    }
                }
            }

            // Arrow Flying
            this.m_RemainTime -= Time.deltaTime;

            // Remaining time above lifeTime - deadTime means fewer than deadTime seconds have
            // passed, so the pellet wobbles randomly instead of advancing.
            if (this.m_RemainTime > this.m_lifeTime - this.m_DeadTime)
            {
                // Random.Range with integer bounds returns -100 to 99, used as a per-second jitter
                // speed; one vertical value drives both Y and Z.
                float arrowShot_horizontalSpeed = UnityEngine.Random.Range(-100, 100);
                float arrowShot_verticalSpeed = UnityEngine.Random.Range(-100, 100);
                this.transform.IncreaseLocalPositionX(arrowShot_horizontalSpeed * Time.deltaTime);
                this.transform.IncreaseLocalPositionY(arrowShot_verticalSpeed * Time.deltaTime);
                this.transform.IncreaseLocalPositionZ(arrowShot_verticalSpeed * Time.deltaTime * LevelConstants.Z_Y_RATIO);
            }
            else
            {
                // In straight flight, Y advances with Z scaled by Z_Y_RATIO, keeping height tied
                // to depth as in the constructor.
                this.transform.IncreaseLocalPositionX(m_Velocity_x * Time.deltaTime);
                this.transform.IncreaseLocalPositionY(m_velocity_z * Time.deltaTime * LevelConstants.Z_Y_RATIO);
                this.transform.IncreaseLocalPositionZ(m_velocity_z * Time.deltaTime);

                // Runs on the first flight tick only. The flag is set even when sound effects are
                // off, so the sound is not tried again later.
                if (this.m_isHitSoundPlayed == false)
                {
                    this.m_isHitSoundPlayed = true;
                    if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                    {
                        this.m_bulletSound.Play();
                    }
                }

                // With no time left and no contact, the pellet simply ends.
                if (this.m_RemainTime <= 0)
                {
                    this.HitSomething();
                }
                else
                {
                    // Target layers depend on whether the caster's parent is a player; the second
                    // layer list passed to GetCollisions is fixed to 1.
                    int[] TAR_LAYER = !this.m_Caster.IsParentPlayer() ?
                            EntityData.PLAYER_PET_MONSTER_NEUTRAL_QTE_YGGDRASIL_FETTER_LAYER :
                            EntityData.PLAYER_PET_MONSTER_NEUTRAL_QTE_YGGDRASIL_FETTER_NPC_LAYER;
                    List<ICollision> aoioCols = InteractiveManager.GetCollisions(this, TAR_LAYER, new int[] { 1 });
                    foreach (ICollision col in aoioCols)
                    {
                        if (col is BasicPlayer)
                        {
                            BasicPlayer player = col as BasicPlayer;
                            // Only players get their healing lowered, as by the boss's big shot,
                            // but a contact with any other collider still ends the pellet below.
                            player.uej(this.m_Resist, this.m_Mimesis);
                        }
                    }
                    if (aoioCols.Count > 0)
                    {
                        this.HitSomething();
                    }
                }
            }
        }

        public void HitSomething()
        {
            this.m_IsDead = true;
        }

        public override bool IsDead()
        {
            return m_IsDead;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void Destroy()
        {
            base.Destroy();
            // The sound object outlives the pellet by its clip length, so a clip that is playing
            // can finish.
            UnityEngine.Object.Destroy(this.m_bulletSound.gameObject, this.m_bulletSound.clip.length);
        }

        public override bool IsFaceLeft()
        {
            return this.m_Speed < 0;
        }

        /// <summary>
        /// Returns the stiff-time value truncated to int; GetDamage returns the same value.
        /// </summary>
        public override int GetBulletType()
        {
            return (int)this.m_StiffTime;
        }

        public override float GetRadius()
        {
            return LOW_BOUND_SCALE;
        }

        public override IEntity GetEntityCaster()
        {
            return this.m_Caster;
        }

        public override int GetDamage()
        {
            return (int)this.m_StiffTime;
        }

        public AttackData GetAttackData(ICollision target)
        {
            Vector3 targetPos = target.GetPosition();
            // The direction is the radian angle from the pellet to the target in the x-z plane,
            // Atan2(dz, dx): 0 for a target directly right and pi for one directly left. The data
            // passes through DataLogicV2.getNewAttackData before it is returned.
            return DataLogicV2.getNewAttackData(new AttackData(
                this.GetEntityCaster(),
                this.m_Power,
                this.IsFaceLeft(),
                true,
                this.m_Rotation,
                Mathf.Atan2(targetPos.z - this.transform.position.z, targetPos.x - this.transform.position.x),
                AttackData.AttackFeature.AF_NONE,
                AttackData.AttackType.AT_QTE,
                AttackData.AttackSource.AS_MONSTER_NEUTRAL,
                AttackData.AttackRange.AR_MIDDLE,
                AttackData.AttackMode.AM_DEADLY,
                AttackData.AttackLevel.AL_NORMAL));
        }

        /// <summary>
        /// True exactly when the pellet flies leftward, the same test as IsFaceLeft.
        /// </summary>
        public bool NotAllowBlock(ICollision target)
        {
            return this.IsFaceLeft();
        }
    }
}
