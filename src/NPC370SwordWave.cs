/*
 * A wave attack launched by an NPC. It sets its heading and tilt once, then each frame steps its
 * transform by one of two velocities. It looks up colliders on a layer set picked from the owner
 * and sends each distinct target one interaction until its timer runs out. The constructor works
 * out the lifetime so that the two movement phases together cover TravelDistance, and OnUpdate is
 * the only place that counts it down and calls Expire. Two one-shot audio sources are made here:
 * the near sound plays at launch and the far sound on each new hit.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC370SwordWave : BaseDynamicObject, IAttackerV2, IDirectRatioAttacker
    {
        protected const int EntityFlags = 536880640;
        protected const float DamageRatio = 0.8f;
        protected bool IsFinishedFlag;
        protected Vector3 Origin;
        protected float Speed;
        protected float LateralSpeed;
        /// <summary>
        /// Offset and Threshold mark a window in seconds since launch. From 0.035 s to 0.6 s the
        /// wave uses its lateral velocities; outside that window it uses its main velocities.
        /// </summary>
        protected float Offset = 0.035f;
        protected float Threshold = 0.6f;
        protected float Angle;
        /// <summary>
        /// Counts down from Duration every frame, and Expire is called once it reaches zero.
        /// </summary>
        protected float Remaining;
        protected float Duration;
        private const int TravelDistance = 1000;
        protected float Damage;
        protected float Range;
        protected float ElementType;
        protected float Knockback;
        /// <summary>
        /// Holds the ids of everything already hit, so a target that overlaps the wave on many
        /// frames is hit only once per wave.
        /// </summary>
        protected System.Collections.Generic.HashSet<int> HitIds;
        protected AudioSource NearSound = null;
        protected AudioSource FarSound = null;
        protected float VelocityX;
        protected float VelocityZ;
        protected float LateralVelocityX;
        protected float LateralVelocityZ;
        private BaseNPC Owner;

        public NPC370SwordWave(GameObject effectPrefab, Vector3 position, int poolSize, float horMoveSpeed, float verMoveSpeed, float startZAngle, float attackRatio, float attackFloatingTime, float attackPercentage, float attackStunTime, BaseNPC baseNpc) : base(effectPrefab, EntityFlags, position.x, position.z, poolSize, false, false)
        {
            Origin = position;
            Speed = horMoveSpeed;
            LateralSpeed = verMoveSpeed;
            Angle = startZAngle;
            Damage = attackRatio;
            ElementType = attackFloatingTime;
            Knockback = attackPercentage;
            Range = attackStunTime;
            Owner = baseNpc;
            // The lateral window lasts Threshold − Offset = 0.565 s, so the main speed only has to
            // cover what is left of TravelDistance; the window is then added back on. For example,
            // horizontal 500 and vertical 200 give (1000 − 113) / 500 + 0.565 = 2.339 s, and 500 ×
            // 1.774 + 200 × 0.565 = 1000.
            Duration = (TravelDistance - (Threshold - Offset) * Mathf.Abs(verMoveSpeed)) / Mathf.Abs(horMoveSpeed) + (Threshold - Offset);
            Remaining = Duration;
            this.knf.position = position;
            IsFinishedFlag = false;
            // Render queue 3100 makes Unity draw every part of the wave after materials with lower
            // queue values.
            this.knf.Find("NPC_370Wave").renderer.materials[0].renderQueue = 3100;
            this.knf.Find("NPC_370Wave/Glow01").renderer.materials[0].renderQueue = 3100;
            this.knf.Find("NPC_370Wave/Glow02").renderer.materials[0].renderQueue = 3100;
            this.knf.Find("NPC_370Wave/Glow03").renderer.materials[0].renderQueue = 3100;
            this.knf.Find("NPC_370Wave/Flare").renderer.materials[0].renderQueue = 3100;
            this.knf.Find("NPC_370Wave/Smoke").renderer.materials[0].renderQueue = 3100;
            // A non-positive speed and a positive one set the heading through different helpers.
            // The positive path first passes the child's negated local y angle to aoqs.
            if (this.Speed <= 0f)
            {
                TransformExtension.aoqv(this.knf, this.Angle);
            }
            else
            {
                TransformExtension.aoqs(this.knf.Find("NPC_370Wave"), -this.knf.Find("NPC_370Wave").localEulerAngles.y);
                TransformExtension.aoqy(this.knf, this.Angle);
            }
            // The tilt follows the heading as −atan(sin(yaw) · tan 25°) in degrees. A yaw of 90
            // gives −25°, a yaw of 0 gives 0, and a yaw of 270 gives +25°.
            float y = Mathf.Tan((float)System.Math.PI * 25f / 180f);
            TransformExtension.aoqt(this.knf, -Mathf.Atan(Mathf.Sin(this.knf.localEulerAngles.y * ((float)System.Math.PI * 1f / 180f)) * y) * 57.29578f);
            // Both velocity pairs read the yaw after the rotations above, so they share the final
            // heading and differ only in speed. A yaw of 0 gives (−Speed, 0), and a yaw of 90
            // gives about (0, Speed).
            this.VelocityX = -this.Speed * Mathf.Cos(this.knf.localEulerAngles.y * ((float)System.Math.PI * 1f / 180f));
            this.VelocityZ = this.Speed * Mathf.Sin(this.knf.localEulerAngles.y * ((float)System.Math.PI * 1f / 180f));
            this.LateralVelocityX = -this.LateralSpeed * Mathf.Cos(this.knf.localEulerAngles.y * ((float)System.Math.PI * 1f / 180f));
            this.LateralVelocityZ = this.LateralSpeed * Mathf.Sin(this.knf.localEulerAngles.y * ((float)System.Math.PI * 1f / 180f));

            HitIds = new System.Collections.Generic.HashSet<int>();
            // Each sound gets its own instantiated object with looping turned off. Only the near
            // sound starts now, and only when sound is not muted.
            NearSound = ((GameObject)GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/FlySwordNearAttack"))).GetComponent<AudioSource>();
            NearSound.loop = false;
            FarSound = ((GameObject)GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/FlySwordFarAttackElect"))).GetComponent<AudioSource>();
            FarSound.loop = false;
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                NearSound.Play();
            }
        }

        protected override void OnSpawn()
        {
        }

        protected override void OnUpdate()
        {
            // While levelManager.arpa() is true, any playing sound is paused. Otherwise a stopped
            // source with a nonzero playback time is restarted, so a far sound that never started
            // stays silent.
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (NearSound.isPlaying)
                {
                    NearSound.Pause();
                }
                if (FarSound.isPlaying)
                {
                    FarSound.Pause();
                }
            }
            else
            {
                if (NearSound.time != 0f)
                {
                    if (!NearSound.isPlaying && !AudioGeneralLogicV2.IsSoundMute())
                    {
                        NearSound.Play();
                    }
                }
                if (FarSound.time != 0f)
                {
                    if (!FarSound.isPlaying && !AudioGeneralLogicV2.IsSoundMute())
                    {
                        FarSound.Play();
                    }
                }
            }

            // The window is measured on Remaining. With a Duration of 2.339, the lateral
            // velocities apply while Remaining is between 2.304 and 1.739.
            if ((this.Remaining <= this.Duration - Offset) && (this.Remaining >= this.Duration - Threshold))
            {
                TransformExtension.aopt(this.knf, this.LateralVelocityX * Time.deltaTime);
                TransformExtension.aopv(this.knf, this.LateralVelocityZ * Time.deltaTime);
                // aopr gets the new z scaled by LevelConstants.agxh, so it is computed only after
                // both steps of this frame.
                TransformExtension.aopr(this.knf, this.knf.position.z * LevelConstants.agxh);
            }
            else
            {
                TransformExtension.aopt(this.knf, this.VelocityX * Time.deltaTime);
                TransformExtension.aopv(this.knf, this.VelocityZ * Time.deltaTime);
                TransformExtension.aopr(this.knf, this.knf.position.z * LevelConstants.agxh);
            }
            // Returning after Expire skips the collision pass on the frame the timer runs out.
            Remaining -= Time.deltaTime;
            if (this.Remaining <= 0f)
            {
                Expire();
                return;
            }
            // The owner's __n025988bb70dbf30b6dc64ff8 result picks which of the two layer sets the
            // wave collides with.
            int[] layers = !this.Owner.__n025988bb70dbf30b6dc64ff8() ? EntityData.nvh : EntityData.nuz;
            System.Collections.Generic.List<ICollision> colls = CollisionManager.aphy(this, layers, 5);
            foreach (ICollision el in colls)
            {
                // A collider that is none of the four listed types keeps id 0, so all such
                // colliders share one slot in HitIds.
                int id = 0;
                if (el is BaseNPC)
                    id = (el as BaseNPC).__nce43ee4403938454977cd110();
                else if (el is BaseDynamicObject)
                    id = (el as BaseDynamicObject).__nce43ee4403938454977cd110();
                else if (el is BaseContainer)
                    id = (el as BaseContainer).__nce43ee4403938454977cd110();
                else if (el is BasicPlayer)
                    id = (el as BasicPlayer).__nce43ee4403938454977cd110();

                // The id is recorded before apis is called, so the same target is skipped on later
                // frames.
                if (!HitIds.Contains(id))
                {
                    if (!AudioGeneralLogicV2.IsSoundMute())
                    {
                        FarSound.Play();
                    }
                    HitIds.Add(id);
                    InteractiveManager.apis(this, el, new int[]
                {
                    1,
                    45
                });
                }
            }
        }

        public void Expire()
        {
            IsFinishedFlag = true;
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
            // Each audio object is destroyed one clip length later rather than at once, so a clip
            // started just before release can still play out.
            Object.Destroy(NearSound.gameObject, NearSound.clip.length);
            Object.Destroy(FarSound.gameObject, FarSound.clip.length);
            base.OnRelease();
        }

        public override int GetPrimaryElement()
        {
            return (int)this.ElementType;
        }

        public override float GetDamageRatio()
        {
            return 0.8f;
        }

        public override IEntity GetOwner()
        {
            return Owner;
        }

        public override int GetSecondaryElement()
        {
            return (int)this.ElementType;
        }

        public AttackData CreateAttack(ICollision a)
        {
            Vector3 position = a.__nbd4fc42a21f1f860a1030e6e();
            // The angle is Atan2 of the target's position minus the wave's, on the z and x axes,
            // in radians.
            return DataLogicV2.abif(new AttackData(GetOwner(), Damage, __n1f18d650d205d71d934c3646(), true, Knockback, Mathf.Atan2(position.z - this.knf.position.z, position.x - this.knf.position.x), AttackData.AttackFeature.ATK_FEATURE_NONE, AttackData.AttackType.ATK_TYPE_BRUTAL, AttackData.AttackSource.ATK_SOURCE_SKILL, AttackData.AttackRange.ATK_RANGE_MIDDLE, AttackData.AttackMode.ATK_MODE_OUTSIDEOFARMOR, AttackData.AttackLevel.ATK_LEVEL_2));
        }

        /// <summary>
        /// These three forward the interface members to IsTargetFacing, GetRange and
        /// GetDirectRatio.
        /// </summary>
        public bool __na37473f76d4814e67eb34285(ICollision a) => IsTargetFacing(a);
        public float __n43f49fdc2a29a7892a8ecf82() => GetRange();
        public float __ncbc2e44043c8b5adad4fc1a9() => GetDirectRatio();

        public bool IsTargetFacing(ICollision a)
        {
            return __n1f18d650d205d71d934c3646();
        }

        public float GetRange()
        {
            return this.Range;
        }

        public float GetDirectRatio()
        {
            return 0f;
        }
    }
}
