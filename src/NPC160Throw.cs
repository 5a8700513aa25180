/*
 * Simulates an NPC-thrown projectile that flies along a timed arc from its spawn point to a fixed
 * ground target, then explodes there once. The constructor solves for the flight time and the
 * per-axis speeds so that the arc height reaches zero exactly when that time runs out.
 * UpdatePosition spends the time frame by frame and calls PerfromExplode once it drops below zero.
 * PerfromExplode raises the dead flag that CheckToBeDeleted reports, and DestroySelf then releases
 * the explosion sound and the shadow. CalAttackData scales damage down linearly with the hit
 * entity's ground distance from the blast point.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class NPC160Throw : BaseDynamicObject, IAttackerV2, IBlockee
    {
        /// <summary>
        /// Same value that the constructor passes as a literal entity type to the base constructor.
        /// </summary>
        private const int typeEntityDataNPCThrowAttacker = 0x20001500;
        protected const float gravity = 30f;
        private bool dead;
        protected float distance = 0.2f;
        protected AudioSource explodeClip;
        protected float explosionDamage = 3f;
        protected float targetDistanceX;
        protected float targetDistanceZ;
        protected int throwAngularVel = 720;
        protected ShadowParticle throwShadow;
        /// <summary>
        /// Holds the remaining flight time in seconds, not a speed: the constructor sets it and
        /// UpdatePosition lowers it by the frame time.
        /// </summary>
        protected float velocity;
        protected float velocityV;
        protected float velocityX;
        /// <summary>
        /// Height above the ground line; the rendered y is the ground y (z times Z_X_RATIO) plus
        /// this value.
        /// </summary>
        protected float verticalLocalPosition;
        /// <summary>
        /// Rate of change of verticalLocalPosition, lowered by 2000 per second in UpdatePosition.
        /// </summary>
        protected float verticalSpeedV;
        protected float weaponAtk;
        protected float weaponForce;
        protected float weaponHalfRadius;
        protected BaseNPC weaponOwner;

        public NPC160Throw(GameObject gameObject, int initialX, int initialV, int initialY, int targetX, int targetZ,
            int super, float atk, float halfRadius, float force, BaseNPC owner) : base(gameObject, 0x20001500, initialX,
                                                                                       initialY, super, false, false)
        {
            // When the owner's GetField returns true, the projectile is scaled up by 30%.
            if (owner.GetField())
            {
                this.transform.localScale *= 1.3f;
            }
            this.dead = false;
            this.targetDistanceX = targetX;
            this.targetDistanceZ = targetZ;
            this.explodeClip =
                ((UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().AssetBundleLoad("Audio/Sound/NPC/NPCThrowExplode")) as
                 GameObject).GetComponent<AudioSource>());
            this.explodeClip.loop = false;
            // Starts on the ground line for its depth; the throw height is kept in
            // verticalLocalPosition and added back when UpdatePosition rebuilds y.
            this.transform.position = new Vector3(initialX, initialY * LevelConstants.Z_X_RATIO, initialY);
            this.throwShadow =
                MonoBasicLevel.levelManager.GetShadowManager().AddShadow(this.transform, 0.6f, false, 1f, 0f, 2f);
            float xyDistanceToTarget =
                Mathf.Sqrt(((this.transform.position.x - this.targetDistanceX) *
                            (this.transform.position.x - this.targetDistanceX)) +
                           ((this.transform.position.z - this.targetDistanceZ) *
                            (this.transform.position.z - this.targetDistanceZ)));
            this.verticalLocalPosition = initialV;
            // Flight time T in seconds for gravity 2000; the tangent term makes T longer as the
            // ground distance grows. Example: height 100 and distance 0 give T = sqrt(200 / 2000)
            // ≈ 0.316.
            this.velocity = Mathf.Sqrt(((2f * this.verticalLocalPosition) + (2f * Mathf.Tan(0.5235988f) * xyDistanceToTarget)) /
                                  2000f);
            // The horizontal speeds cover the x and z gaps in exactly T seconds, so the projectile
            // is over the target when the timer expires.
            this.velocityX = (this.targetDistanceX - this.transform.position.x) / this.velocity;
            this.velocityV = (this.targetDistanceZ - this.transform.position.z) / this.velocity;
            // Chosen so that h + vT − 1000T² = 0, meaning the height reaches zero at T under the
            // 2000 gravity used in UpdatePosition. With h = 100 and T ≈ 0.316, v = −316.2 + 316.2
            // = 0, a straight drop.
            this.verticalSpeedV = (-this.verticalLocalPosition / this.velocity) - (-1000f * this.velocity);
            // Mirrors the model when the target lies to the right of the spawn x.
            if (targetX > initialX)
            {
                this.transform.FlipX(-this.transform.localScale.z);
            }
            this.weaponAtk = atk;
            this.weaponHalfRadius = halfRadius;
            this.weaponForce = force;
            this.weaponOwner = owner;
        }

        protected override void HandleAngularVelocity()
        {
            this.transform.aoqv(this.throwAngularVel * Time.deltaTime);
        }

        protected void HandleExplode(BasicPlayer playerEntity)
        {
            // The opposing side comes from the owner: player2 when CheckFriendlyAttackV2 is false,
            // enemies and NPCs otherwise. The AABB query covers both attack and block
            // interactions.
            int[] enemyType = !this.weaponOwner.CheckFriendlyAttackV2() ? EntityData.player2 : EntityData.enemyAndNpc;
            List<ICollision> collisions = InteractiveManager.GetCollisionAABB_List(this, enemyType,
                                                                                            new[] {
                                                                                                InteractionClassifier.attack,
                                                                                                InteractionClassifier.block
                                                                                            });
        }

        protected void PerfromExplode()
        {
            // UpdatePosition keeps calling this every frame after the timer passes zero. The dead
            // check makes sure the ground snap, shadow removal, camera shake and sound happen only
            // once.
            this.HandleExplode(MonoBasicLevel.levelManager.GetMainPlayer());
            if (!this.CheckToBeDeleted())
            {
                // Snaps to the ground line before the throw explosion plays at this position.
                this.transform.SetPositionY(this.transform.position.z * LevelConstants.Z_X_RATIO);
                MonoBasicLevel.levelManager.GetShadowManager().RemoveShadow(this.transform.position);
                MonoBasicLevel.levelManager.GetInteractiveCameraManager().AddShake(this.distance,
                                                                                   this.explosionDamage);
                if (!AudioGeneralLogicV2.IsMuted())
                {
                    this.explodeClip.Play();
                }
                // Flags the projectile for deletion; the explosion sound keeps playing because
                // DestroySelf delays destroying its object by the clip length.
                this.dead = true;
            }
        }

        protected override void UpdatePosition()
        {
            this.velocity -= Time.deltaTime;
            if (this.velocity < 0.0)
            {
                // Perform explode when reached the target
                this.PerfromExplode();
            }
            else
            {
                this.transform.AppendPositionX(this.velocityX * Time.deltaTime);
                this.transform.AppendPositionZ(this.velocityV * Time.deltaTime);
                // Height moves with the speed from the start of the frame, and gravity is applied
                // to the speed only afterwards.
                this.verticalLocalPosition += this.verticalSpeedV * Time.deltaTime;
                this.verticalSpeedV += -2000f * Time.deltaTime;
                // Rebuilds y from the ground line at the new z plus the arc height, so moving in
                // depth also shifts the sprite vertically.
                this.transform.SetPositionY((this.transform.position.z * LevelConstants.Z_X_RATIO) +
                                            this.verticalLocalPosition);
            }
            // Keeps the explosion sound in step with the level pause state; this runs whether or
            // not the projectile is still in flight.
            if (MonoBasicLevel.levelManager.IsPaused())
            {
                if (this.explodeClip.isPlaying)
                {
                    // Pause 播放中
                    this.explodeClip.Pause();
                }
            }
            else if (this.explodeClip.time != 0f && !this.explodeClip.isPlaying)
            {
                // 已暂停
                if (!AudioGeneralLogicV2.IsMuted())
                {
                    // A stopped clip with a nonzero playhead is treated as paused and started
                    // again with Play, unless audio is muted.
                    this.explodeClip.Play();
                }
            }
        }

        public override bool CheckToBeDeleted()
        {
            return this.dead;
        }

        public override void DestroySelf()
        {
            // Destroys the sound object only after the clip length, so an explosion that is
            // already playing can finish.
            UnityEngine.Object.Destroy(this.explodeClip.gameObject, this.explodeClip.clip.length);
            if (this.throwShadow != null)
            {
                this.throwShadow.DestroySelf();
                // Cleared so that a repeated DestroySelf call skips the shadow.
                this.throwShadow = null;
            }
            base.DestroySelf();
        }

        /// <summary>
        /// Forwards to GetWeaponId, so both names return the same value.
        /// </summary>
        public override int __n2b4c342f5433ebe591a1da77() => GetWeaponId();

        public override int GetWeaponId()
        {
            // The force value doubles as the explosion's hit radius.
            return (int)this.weaponForce;
        }

        public override float GetWeaponScaleV2()
        {
            return 1f;
        }

        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision collision) => CalAttackData(collision);

        public AttackData CalAttackData(ICollision collision)
        {
            Vector3 position = collision.GetPosition();
            float dx = position.x - this.transform.position.x;
            float dy = position.z - this.transform.position.z;
            float distance = Mathf.Sqrt((dx * dx) + (dy * dy));
            // Linear falloff over weaponForce units: the ratio is 1 at the centre and 0 at or
            // beyond weaponForce, and it is clamped so it never goes below 0.
            float distanceRatio = 1f - (distance / this.weaponForce);
            distanceRatio = distanceRatio >= 0f ? distanceRatio : 0f;
            // Blends from weaponHalfRadius at the edge to weaponAtk at the centre. Example: force
            // 100, distance 25, atk 40 and halfRadius 10 give a ratio of 0.75 and 10 + 0.75 × 30 =
            // 32.5. At distance 150 the ratio clamps to 0 and the result is 10.
            float atk = this.weaponHalfRadius + (distanceRatio * (this.weaponAtk - this.weaponHalfRadius));
            // The direction flag is true when the hit entity's x is less than the blast point's x.
            return DataLogicV2.FillAttackInfo(new AttackData(this.GetWeaponOwner(), atk,
                                                             collision.GetPosition().x - this.transform.position.x <
                                                             0f, true, 0f, 0f, AttackData.AttackFeature.NONE,
                                                             AttackData.AttackType.IMPACT, AttackData.AttackSource.NONE,
                                                             AttackData.AttackRange.LONG, AttackData.AttackMode.SOLID,
                                                             AttackData.AttackLevel.LIGHT));
        }

        public override IEntity GetWeaponOwner()
        {
            return this.weaponOwner;
        }

        /// <summary>
        /// These forward to the named methods below, so either name gives the same behaviour.
        /// </summary>
        public bool __n1041c8358b05357711c5ed04() => ToBeBlockedImmediately();
        public float __n52ea4c3bb569c1f05997042a() => GetHitStiffTimeScale();
        public void __n8193d835eb3a0be71e44c520() => MarkForDestroy();

        public bool ToBeBlockedImmediately()
        {
            // A block always stops this projectile at once.
            return true;
        }

        public float GetHitStiffTimeScale()
        {
            return 0.2f;
        }

        public void MarkForDestroy()
        {
            // Sets the same flag that PerfromExplode checks, so a projectile marked here skips its
            // explosion effects.
            this.dead = true;
        }
    }
}
