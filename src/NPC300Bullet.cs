/*
 * Flies an NPC bullet from a raised spawn point to a fixed ground target on a timed arc, turning
 * the model along its path and exploding on arrival. The constructor computes the flight time from
 * the launch height, the ground distance and a launch angle read from radius in degrees. It also
 * sets the speeds that land the bullet on the target when that time ends. UpdatePosition spends
 * the time each frame and calls HandleExplode once it falls below zero, while
 * HandleAngularVelocity animates the fire sprite UVs separately. HandleExplode sets the dead flag
 * that CheckToBeDeleted reports, and DestroySelf frees the sound after its clip length and the
 * shadow.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;

    using UnityEngine;

    public class NPC300Bullet : BaseDynamicObject, IAttackerV2
    {
        /// <summary>
        /// Same value that the constructor passes as a literal entity type to the base constructor.
        /// </summary>
        private const int typeEntityDataNPCThrowAttacker = 0x20001900;
        private const float smokeInterval = 0.01f;
        private bool dead;
        protected float distance = 0.2f;
        protected float explosionDamage = 3f;
        protected float targetDistanceX;
        protected float targetDistanceZ;
        /// <summary>
        /// Remaining flight time in seconds, counted down in UpdatePosition.
        /// </summary>
        protected float velocity;
        protected float velocityX;
        /// <summary>
        /// Speed along world z despite its name; paired with velocityX for travel over the ground.
        /// </summary>
        protected float velocityY;
        /// <summary>
        /// Height above the ground line, added to the ground y each frame.
        /// </summary>
        protected float verticalLocalPosition;
        protected float verticalSpeedV;
        private float weaponAtk;
        private float weaponForce;

        private BaseNPC weaponOwner;
        private Mesh fireStarMesh;
        private float smokeTime;
        private int frameCount;
        protected ShadowParticle throwShadow;
        protected AudioSource explodeClip;


        public NPC300Bullet(GameObject gameObject, float initialX, float initialV, float initialY, float radius,
            int super, int targetX, int targetZ, float atk, float force, BaseNPC owner)
            : base(gameObject, 0x20001900, initialX, initialY, super, false, false)
        {
            this.dead = false;
            this.targetDistanceX = targetX;
            this.targetDistanceZ = targetZ;
            this.weaponAtk = atk;
            this.weaponForce = force;
            // Starts initialV above the ground line; UpdatePosition later rebuilds y from the same
            // two parts.
            this.transform.position = new Vector3(initialX, initialY * LevelConstants.Z_X_RATIO + initialV, initialY);

            float xyDistanceToTarget =
                Mathf.Sqrt(((this.transform.position.x - this.targetDistanceX) *
                            (this.transform.position.x - this.targetDistanceX)) +
                           ((this.transform.position.z - this.targetDistanceZ) *
                            (this.transform.position.z - this.targetDistanceZ)));
            this.verticalLocalPosition = initialV;
            // Flight time T = sqrt((2h + 2·tan(radius°)·d) / 2000), with radius read as degrees; a
            // larger angle or a longer ground distance makes T longer. Example: h = 100 and d = 0
            // give T ≈ 0.316.
            this.velocity = Mathf.Sqrt((2 * this.verticalLocalPosition +
                                   2 * Mathf.Tan(radius * Mathf.Deg2Rad) * xyDistanceToTarget) /
                                  2000);
            // These speeds cover the x and z gaps in exactly T seconds.
            this.velocityX = (this.targetDistanceX - this.transform.position.x) / this.velocity;
            this.velocityY = (this.targetDistanceZ - this.transform.position.z) / this.velocity;
            // Makes h + vT − 1000T² = 0, so the arc height reaches zero at T under the 2000
            // gravity applied in UpdatePosition.
            this.verticalSpeedV = -this.verticalLocalPosition / this.velocity - -1000 * this.velocity;

            if (targetX > initialX)
            {
                this.transform.FlipX(-this.transform.localScale.z);
            }

            // Initial tilt by the launch angle, applied after any flip.
            this.transform.AppendEulerAngleZ(-radius);
            this.weaponOwner = owner;

            this.fireStarMesh = this.transform.Find("Fire").GetComponent<MeshFilter>().mesh;
            this.smokeTime = 0f;
            this.frameCount = 0;

            this.throwShadow = MonoBasicLevel.levelManager.GetShadowManager().AddShadow(this.transform, 0.6f, false, 1f, 0f, 2f);
            this.explodeClip = ((UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().AssetBundleLoad("Audio/Sound/NPC/NPCThrowExplode")) as GameObject).GetComponent<AudioSource>());
            this.explodeClip.loop = false;
        }

        private static readonly Vector2[] uvs = new Vector2[]
                                                {
                                                    new Vector2(0, 0.14453125f), new Vector2(0.3671875f, 0.51953125f),
                                                    new Vector2(0.3671875f, 0.14453125f),
                                                    new Vector2(0, 0.51953125f), new Vector2(0, 0.5234375f),
                                                    new Vector2(0.3984375f, 1), new Vector2(0.3984375f, 0.5234375f),
                                                    new Vector2(0, 1)
                                                };
        protected override void HandleAngularVelocity()
        {
            this.smokeTime += Time.deltaTime;
            if (this.smokeTime >= smokeInterval)
            {
                this.smokeTime = 0;
                // Wraps over uvs.Length / 4 = 2 frames.
                this.frameCount = (this.frameCount + 1) % (NPC300Bullet.uvs.Length / 4);
                var uvs = this.fireStarMesh.uv;
                // Overwrites only the first four mesh UVs with the current frame's set.
                for (int i = 0; i < 4; i++)
                {
                    uvs[i] = NPC300Bullet.uvs[(this.frameCount * 4) + i];
                }
                this.fireStarMesh.uv = uvs;
            }
        }

        protected void HandleExplode()
        {
            int[] enemyType = !this.weaponOwner.CheckFriendlyAttackV2() ? EntityData.player2 : EntityData.enemyAndNpc;
            // Opposing side is chosen from the owner's CheckFriendlyAttackV2, and only attack
            // interactions are queried, not block.
            List<ICollision> collisions = InteractiveManager.GetCollisionAABB_List(this, enemyType,
                                                                                            new[] {
                                                                                                InteractionClassifier.
                                                                                                    attack
                                                                                            });

            // Snaps to the ground line for the current depth before the effects play.
            this.transform.SetPositionY(this.transform.position.z * LevelConstants.Z_X_RATIO);
            MonoBasicLevel.levelManager.GetShadowManager().RemoveShadow(this.transform.position);
            MonoBasicLevel.levelManager.GetInteractiveCameraManager().AddShake(this.distance, this.explosionDamage);
            if (!AudioGeneralLogicV2.IsMuted())
            {
                this.explodeClip.Play();
            }
            // Flags the bullet for deletion; the sound survives because DestroySelf delays
            // destroying its object.
            this.dead = true;
        }

        protected override void UpdatePosition()
        {
            this.velocity -= Time.deltaTime;
            if (this.velocity < 0.0)
            {
                // Perform explode when reached the target
                this.HandleExplode();
            }
            else
            {
                // Positions before the move, used to work out this frame's travel direction.
                float localPositionX = this.transform.position.x;
                float localPositionY = this.transform.position.y;

                this.transform.AppendPositionX(this.velocityX * Time.deltaTime);
                this.transform.AppendPositionZ(this.velocityY * Time.deltaTime);
                // Height moves with the speed from the start of the frame, and gravity is applied
                // to the speed afterwards.
                this.verticalLocalPosition += this.verticalSpeedV * Time.deltaTime;
                this.verticalSpeedV += -2000f * Time.deltaTime;
                this.transform.SetPositionY((this.transform.position.z * LevelConstants.Z_X_RATIO) +
                                            this.verticalLocalPosition);

                float diffPositionX = this.transform.position.x - localPositionX;
                float diffPositionY = this.transform.position.y - localPositionY;
                // Slope of this frame's step in x and y, in degrees; it is negated and passed to
                // AppendEulerAngleZ each frame.
                float angleZ = Mathf.Atan(diffPositionY / diffPositionX) * Mathf.Rad2Deg;
                this.transform.AppendEulerAngleZ(-angleZ);
            }
            // Keeps the explosion sound in step with the level pause state, whether or not the
            // bullet is still flying.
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
                    this.explodeClip.Play();
                }
            }
        }

        /// <summary>
        /// Sets the deletion flag; MarkForPlayerDestroy routes here.
        /// </summary>
        public void MarkForOldDestroy()
        {
            this.dead = true;
        }

        public override bool CheckToBeDeleted()
        {
            return this.dead;
        }

        public override void DestroySelf()
        {
            // Delays destroying the sound object by the clip length, so a playing explosion can
            // finish.
            UnityEngine.Object.Destroy(this.explodeClip.gameObject, this.explodeClip.clip.length);
            if (this.throwShadow != null)
            {
                this.throwShadow.DestroySelf();
                this.throwShadow = null;
            }
            base.DestroySelf();
        }

        public override void FixedUpdatePosition()
        {
            base.FixedUpdatePosition();
        }

        public override void MarkForPlayerDestroy()
        {
            this.MarkForOldDestroy();
        }

        public override int __n2b4c342f5433ebe591a1da77() => GetWeaponId();

        public override int GetWeaponId()
        {
            return 100;
        }

        public override float GetWeaponScaleV2()
        {
            return 0.8f;
        }

        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision collision) => CalAttackData(collision);

        public AttackData CalAttackData(ICollision collision)
        {
            Vector3 position = collision.GetPosition();
            // Flat weaponAtk damage, with weaponForce in the fifth argument. Facing comes from the
            // model's z scale, and Atan2(0, dx) gives 0 for targets to the right and π for targets
            // to the left.
            return DataLogicV2.FillAttackInfo(new AttackData(this.GetWeaponOwner(), weaponAtk, this.transform.localScale.z < 0.0, true, weaponForce,
                                                             Mathf.Atan2(0.0f, position.x - this.transform.position.x), AttackData.AttackFeature.NONE,
                                                             AttackData.AttackType.IMPACT, AttackData.AttackSource.NONE,
                                                             AttackData.AttackRange.LONG, AttackData.AttackMode.SOLID,
                                                             AttackData.AttackLevel.LIGHT));
        }

        public override IEntity GetWeaponOwner()
        {
            return this.weaponOwner;
        }
    }
}
