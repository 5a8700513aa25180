/*
 * A placed ice trap. For its first 2 s it does nothing; then, for up to 60 s, it checks each frame
 * for colliders on EntityData.nvh and explodes on the first check that finds any. The explosion
 * runs one InteractiveManager.nyy pass, swaps the ground effect for an explosion effect, calls
 * arnh().ajp and plays the freeze sound. If nothing arrives, the trap ends without exploding when
 * its time runs out.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC420Place : BaseDynamicObject, IAttackerV2, IWeaponSlower
    {
        private const int EntityFlags = 536886528;
        protected const float DefaultDuration = 2f;
        protected const float ActivationThreshold = 60f;
        private bool IsFinishedFlag;
        protected NPC420PlaceGroundEffectParticle GroundEffect;
        private BaseNPC Owner;
        private float TotalTime;
        private float RemainingTime;
        protected readonly float Element;
        protected readonly float Damage;
        protected readonly float Knockback;
        protected readonly float SlowDuration;
        protected readonly float SlowAmount;
        protected AudioSource sound = null;

        public NPC420Place(GameObject attackerPrefab, float centerX, float centerZ, int poolSize, BaseNPC baseNpc, float attackRatio, float attackPercentage, float attackFloatingTime, float attackSpeedDampRatio, float attackSpeedDampTime) : base(attackerPrefab, EntityFlags, centerX, centerZ, poolSize, true, false)
        {
            Owner = baseNpc;
            Element = attackRatio;
            Damage = attackPercentage;
            Knockback = attackFloatingTime;
            SlowDuration = attackSpeedDampTime;
            SlowAmount = attackSpeedDampRatio;
            IsFinishedFlag = false;
            // 2 + 60 = 62 s, so RemainingTime drops below ActivationThreshold after the first 2 s.
            TotalTime = 2f + ActivationThreshold;
            RemainingTime = TotalTime;
            GroundEffect = CreateGroundEffect(knf.position);
            sound = ((GameObject)GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/FreezeExplode"))).GetComponent<AudioSource>();
            sound.loop = false;
        }

        protected override void OnSpawn()
        {
        }

        protected override void OnUpdate()
        {
            // Sound handling matches the other attackers: the sound is paused while arpa() is
            // true, and a stopped sound is resumed only if it already has a playback time.
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (sound.isPlaying)
                {
                    sound.Pause();
                }
            }
            else
            {
                if (sound.time != 0f)
                {
                    if (!sound.isPlaying && !AudioGeneralLogicV2.IsSoundMute())
                    {
                        sound.Play();
                    }
                }
            }
            this.RemainingTime -= Time.deltaTime;
            if (this.RemainingTime < 0f && !IsFinishedFlag)
            {
                IsFinishedFlag = true;
            }
            else if (RemainingTime < ActivationThreshold)
            {
                // Once armed, HasTargets runs every frame, and one non-empty result is enough to
                // explode.
                if ((!HasTargets()))
                {
                    return;
                }
                Explode();
            }
            else
            {
                return;
            }
        }

        protected bool HasTargets()
        {
            System.Collections.Generic.List<ICollision> colls = CollisionManager.aphy(this, EntityData.nvh, 5);
            return colls.Count > 0;
        }

        protected void Explode()
        {
            // IsFinishedFlag is set first, so the trap ends after this frame's explosion.
            IsFinishedFlag = true;
            InteractiveManager.nyy(this, new int[] { 1073741824 }, new int[] { 1, 15 });
            // The ground effect is handed to pl with 54 and the field is cleared, so OnRelease
            // does not hand it over a second time.
            if (GroundEffect != null)
            {
                MonoBasicLevel.levelManager.arns().pl(54, (BaseParticle)GroundEffect);
                GroundEffect = null;
            }
            Vector3 position = knf.position;
            // The explosion effect comes from apam at the trap's position, and the returned
            // reference is not kept.
            NPC420PlaceEffectParticle effect = MonoBasicLevel.levelManager.arns().apam(position);
            MonoBasicLevel.levelManager.arnh().ajp(0.4f, 15f);

            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                sound.Play();
            }
        }

        public override bool IsFinished()
        {
            return IsFinishedFlag;
        }

        public override void OnLateUpdate()
        {
            base.OnLateUpdate();
        }

        public override void OnRelease()
        {
            base.OnRelease();
            if (GroundEffect != null)
            {
                MonoBasicLevel.levelManager.arns().pl(54, (BaseParticle)GroundEffect);
                GroundEffect = null;
            }
            // The sound object is destroyed one clip length after release, after the ground effect
            // has been handled.
            Object.Destroy(sound.gameObject, sound.clip.length);
        }

        public override int GetSecondaryElement()
        {
            return (int)this.Element;
        }

        public override float GetDamageRatio()
        {
            return 1f;
        }

        public override IEntity GetOwner()
        {
            return Owner;
        }

        public AttackData CreateAttack(ICollision a)
        {
            Vector3 position = a.__nbd4fc42a21f1f860a1030e6e();
            // Facing is true when the target lies at a smaller x than the trap. The angle runs
            // from the trap to the target in radians.
            return DataLogicV2.abif(new AttackData(GetOwner(), Damage, (a.__nbd4fc42a21f1f860a1030e6e().x - this.knf.position.x < 0 ? true : false), true, Knockback, Mathf.Atan2(position.z - this.knf.position.z, position.x - this.knf.position.x), AttackData.AttackFeature.ATK_FEATURE_NONE, AttackData.AttackType.ATK_TYPE_BRUTAL, AttackData.AttackSource.ATK_SOURCE_SKILL, AttackData.AttackRange.ATK_RANGE_LARGE, AttackData.AttackMode.ATK_MODE_OUTSIDEOFARMOR, AttackData.AttackLevel.ATK_LEVEL_2));
        }

        private NPC420PlaceGroundEffectParticle CreateGroundEffect(Vector3 position)
        {
            return MonoBasicLevel.levelManager.arns().apan(position);
        }

        /// <summary>
        /// The multiplier of 1 and the hit limit of 0 are fixed. Only the slow duration and amount
        /// come from the constructor, from attackSpeedDampTime and attackSpeedDampRatio.
        /// </summary>
        public float GetSpeedMultiplier()
        {
            return 1f;
        }

        public float GetSlowDuration()
        {
            return this.SlowDuration;
        }

        public float GetSlowAmount()
        {
            return this.SlowAmount;
        }

        public int GetHitLimit()
        {
            return 0;
        }

        // The slow's chance, duration, strength and count under the names the interactions call.
        public override float __n7fac881506fcb40e1779538a() => GetSpeedMultiplier();
        public override float __n8f11b05da785e43e713d0377() => GetSlowDuration();
        public override float __nc7b99f1c681eaad2096f54c0() => GetSlowAmount();
        public int __n0bccb20c1e6954898629a4af() => GetHitLimit();
    }
}
