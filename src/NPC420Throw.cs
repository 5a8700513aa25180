/*
 * Drives a thrown impact that lands at a grid column and row, plays its flash and stone effects on
 * creation, and resolves the impact once. _Tick1 counts m_lifeTime down from 1.1 seconds. The
 * first tick below 0.54 calls HitSomething, which queries collisions and plays an impact flash and
 * sound, and a later tick below zero sets the dead flag. The sound is paused and resumed with the
 * level. GetAttackData scales power and resist linearly between the inner and outer values by the
 * target's distance from the impact point.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC420Throw : BaseDynamicObject, IAttackerV2, IRemover
    {
        private const int AOI_LAYER = 536886784;
        /// <summary>
        /// Seconds from creation until the object is flagged dead.
        /// </summary>
        private const float AOI_LIFETIME = 1.1f;
        /// <summary>
        /// Remaining-time threshold for the impact: with 1.1 seconds in total, the impact happens
        /// 0.56 seconds in.
        /// </summary>
        private const float AOI_DEAD_TIME = 0.54f;

        private bool m_IsDead;
        private BaseNPC m_Caster;
        /// <summary>
        /// Guards HitSomething so the impact resolves only once.
        /// </summary>
        private bool m_IsHited;
        protected float m_lifeTime;
        protected readonly float m_impactRadius;
        protected readonly float m_innerPower;
        protected readonly float m_outerPower;
        protected readonly float m_innerResist;
        protected readonly float m_outerResist;
        protected AudioSource m_impactSound;

        public NPC420Throw(GameObject go, int col, int row, int layer, BaseNPC caster, float impactRadius, 
            float innerPower, float outerPower, float innerResist, float outerResist)
            : base(go, AOI_LAYER, col, row, layer, false, false)
        {
            this.m_IsDead = false;
            this.m_Caster = caster;
            this.m_impactRadius = impactRadius;
            this.m_outerPower = outerPower;
            this.m_innerPower = innerPower;
            this.m_innerResist = innerResist;
            this.m_outerResist = outerResist;

            this.m_lifeTime = AOI_LIFETIME;
            // Ground-level position: y is row * Z_Y_RATIO with no extra height, unlike the stone
            // and tombstone.
            Vector3 position = new Vector3(col, row * LevelConstants.Z_Y_RATIO, row);
            this.transform.position = position;
            MonoBasicLevel.levelManager.GetShadowPS().PlayNPC420Flash(position);

            MonoBasicLevel.levelManager.GetShadowPS().PlayNPC420Stone(position);
            this.m_impactSound = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/Player/Weapons/FreezeExplode") as GameObject) as GameObject).GetComponent<AudioSource>();
            this.m_impactSound.loop = false;

        }

        protected override void _Tick0()
        {
        }

        protected void HitSomething()
        {
            this.m_IsHited = true;

            InteractiveManager.GetCollisions(
                this,
                new int[]
                {
                    536872960,
                    536877824,
                    537920512,
                    537920768,
                    537921024,
                    537919744
                }, new int[]
                {
                    49
                });
            List<ICollision> cols = InteractiveManager.GetCollisions(this, new int[]
                {
                    1073741824
                }, new int[]
                {
                    1
                });
            MonoBasicLevel.levelManager.GetFx().PlayNPC420Flash(transform.position);
            if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
            {
                this.m_impactSound.Play();
            }
        }

        protected override void _Tick1()
        {
            // Update Playing State
            if (MonoBasicLevel.levelManager.IsPaused())
            {
                if (m_impactSound.isPlaying)
                {
                    m_impactSound.Pause();
                }
            }
            else
            {
                if (this.m_impactSound.time != 0f)
                {
                    if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                    {
                        if (!this.m_impactSound.isPlaying)
                        {
                            this.m_impactSound.Play();
                        }
                    }
                }
            }
            this.m_lifeTime -= Time.deltaTime;
            // Because of the else-if, the tick that triggers the impact never also sets the dead
            // flag; death comes on a later tick once the remaining time is negative.
            if (this.m_lifeTime < AOI_DEAD_TIME && !this.m_IsHited)
            {
                this.HitSomething();
            }
            else if (this.m_lifeTime < 0)
            {
                this.m_IsDead = true;
            }
        }

        public override bool IsDead()
        {
            return this.m_IsDead;
        }

        public override void Destroy()
        {
            base.Destroy();
            // The sound object is removed a clip length after the throw so the impact sound can
            // finish.
            UnityEngine.Object.Destroy(this.m_impactSound.gameObject, this.m_impactSound.clip.length);
        }

        public override float GetRadius()
        {
            return 1f;
        }

        public override IEntity GetEntityCaster()
        {
            return this.m_Caster;
        }

        public override int GetDamage()
        {
            // Returns the impact radius truncated to int.
            return (int)this.m_impactRadius;
        }

        public AttackData GetAttackData(ICollision target)
        {
            Vector3 targetPostion = target.GetPosition();
            float distanceX = targetPostion.x - this.transform.position.x;
            float distanceZ = targetPostion.z - this.transform.position.z;
            float innerPower = Mathf.Sqrt(distanceX * distanceX + distanceZ * distanceZ);
            // reductionRate = 1 - distance / radius, clamped at 0: it is 1 at the centre and 0 at
            // or beyond the radius.
            float reductionRate = 1 - innerPower / this.m_impactRadius;
            reductionRate = (reductionRate < 0 ? 0 : reductionRate);
            // Example: radius 200 and distance 50 give a rate of 0.75, so inner power 100 and
            // outer 20 give 20 + 80 * 0.75 = 80. Resist is blended the same way. Facing is left
            // when the target lies left of the impact.
            AttackData atkData = new AttackData(
                this.GetEntityCaster(),
                (m_innerPower - m_outerPower) * reductionRate + m_outerPower,
                (target.GetPosition().x - this.transform.position.x < 0),
                true,
                m_outerResist + (m_innerResist - m_outerResist) * reductionRate, 
                Mathf.Atan2(targetPostion.z - this.transform.position.z, targetPostion.x - this.transform.position.x),
                AttackData.AttackFeature.AF_NONE,
                AttackData.AttackType.AT_QTE,
                AttackData.AttackSource.AS_MONSTER_NEUTRAL,
                AttackData.AttackRange.AR_SMALL,
                AttackData.AttackMode.AM_DEADLY,
                AttackData.AttackLevel.AL_NORMAL);
            return DataLogicV2.getNewAttackData(atkData);
        }
    }

}
