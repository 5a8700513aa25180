/*
 * Moves an NPC bullet, launched from a height, toward a ground target along a path tilted by a
 * fixed angle. It animates a fire sprite and explodes when it drops below the ground line or
 * touches an opposing collider. The constructor derives a fall time from the launch height and
 * sets the horizontal speeds so the bullet covers the gap to the target in that time.
 * UpdatePosition adds gravity each frame and rotates the vertical and depth speeds by the fixed
 * angle before moving. Explosion, the dead flag and delayed sound cleanup work as in the thrown
 * projectile, but damage is a flat weaponAtk.
 */
namespace QuavaVan
{
    using System.Collections.Generic;

    using UnityEngine;

    public class NPC270Bullet : BaseDynamicObject, IAttackerV2, IBlockee
    {
        /// <summary>
        /// Same value that the constructor passes as a literal entity type to the base constructor.
        /// </summary>
        private const int typeEntityDataNPCThrowAttacker = 0x20001600;
        private const float gravity = -2000f;
        /// <summary>
        /// Seconds between fire-sprite UV frames in HandleAngularVelocity.
        /// </summary>
        private const float smokeInterval = 0.01f;
        private const float angle = 1.58f;
        private bool dead;
        protected float distance = 0.2f;
        protected AudioSource explodeClip;
        protected float explosionDamage = 3f;
        protected float targetDistanceX;
        protected float targetDistanceY;
        protected float targetDistanceZ;
        /// <summary>
        /// Speed along the tilted depth axis; UpdatePosition rotates it together with velocityY
        /// into world y and z.
        /// </summary>
        protected float velocityV;
        protected float velocityX;
        /// <summary>
        /// Starts at 0 and gains −2000 per second; it is the speed along the tilted vertical axis,
        /// not the world y speed.
        /// </summary>
        protected float velocityY;
        private float weaponAtk;
        private float weaponHalfRadius;
        private BaseNPC weaponOwner;
        private ShadowParticle fireShadow;
        private Mesh fireStarMesh;
        private float smokeTime;
        private int frameCount;

        public NPC270Bullet(
            GameObject gameObject,
            float initialX,
            float initialV,
            float initialY,
            int super,
            int targetX,
            int targetZ,
            float atk,
            float halfRadius,
            BaseNPC owner)
            : base(gameObject, 0x20001600, initialX, initialY, super, false, false)
        {
            // When the owner's GetField returns true, the bullet is scaled up by 30%.
            if (owner.GetField()) this.transform.localScale *= 1.3f;
            this.dead = false;
            this.weaponAtk = atk;
            this.targetDistanceZ = targetZ;
            this.targetDistanceY = this.targetDistanceZ * LevelConstants.Z_X_RATIO;
            this.explodeClip =
                ((UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().AssetBundleLoad("Audio/Sound/NPC/NPCThrowExplode")) as
                 GameObject).GetComponent<AudioSource>());
            this.explodeClip.loop = false;
            this.weaponHalfRadius = halfRadius;
            this.targetDistanceX = targetX;
            // The bullet starts initialV above the ground line for its depth.
            this.transform.position = new Vector3(initialX, initialY * LevelConstants.Z_X_RATIO + initialV, initialY);
            var cos = Mathf.Cos(0.43633232f);
            var sin = Mathf.Sin(0.43633232f);
            var vz = initialV * cos;
            // Offset along the tilted axes for the launch height; the start point used for aiming
            // is shifted by this offset, and only vz feeds the fall time.
            var vector = new Vector3(0f, -vz * cos, vz * sin);
            var tempVector = this.transform.position + vector;
            var v1x = this.targetDistanceX - tempVector.x;
            var v1y = -vz;
            // Dividing the depth gap by cos turns the world z distance into a distance along the
            // tilted depth axis.
            var v1z = (this.targetDistanceZ - tempVector.z) / cos;
            // Fall time from rest over vz under gravity 2000: t = sqrt(2·vz / 2000), with Abs
            // handling the sign. Example: vz = 40 gives t = sqrt(0.04) = 0.2 seconds.
            var t = Mathf.Sqrt(2 * Mathf.Abs(v1y / -2000f));
            // The horizontal speeds cover the remaining gaps in t seconds; the vertical speed
            // starts at zero and comes only from gravity.
            this.velocityX = v1x / t;
            this.velocityY = 0f;
            this.velocityV = v1z / t;
            if (targetX > initialX) this.transform.FlipX(-this.transform.localScale.z);
            this.weaponOwner = owner;
            this.fireShadow = MonoBasicLevel.levelManager.GetShadowManager()
                                            .AddShadow(this.transform, 1f, false, 1f, 0f, 2f);
            // The Fire child's mesh is kept so HandleAngularVelocity can swap its UVs frame by
            // frame.
            this.fireStarMesh = this.transform.Find("Fire").GetComponent<MeshFilter>().mesh;
            this.smokeTime = 0f;
            this.frameCount = 0;
            // Owners whose entity type matches this data value get the alternate bullet UVs.
            if (EntityClassifier.IsData(owner.GetEntityType(), 0x30001B00))
            {
                // Replaces the whole UV array of the Bullet mesh, so that mesh needs exactly four
                // vertices for the assignment to take effect.
                this.transform.Find("Bullet").GetComponent<MeshFilter>().mesh.uv = uvsOldBullet;
            }
        }

        /// <summary>
        /// Two frames of four UVs each for the Fire mesh; HandleAngularVelocity steps through them
        /// four at a time.
        /// </summary>
        private static readonly Vector2[] uvs = new Vector2[]
                                                {
                                                    new Vector2(0, 0.14453125f), new Vector2(0.3671875f, 0.51953125f),
                                                    new Vector2(0.3671875f, 0.14453125f),
                                                    new Vector2(0, 0.51953125f), new Vector2(0, 0.5234375f),
                                                    new Vector2(0.3984375f, 1), new Vector2(0.3984375f, 0.5234375f),
                                                    new Vector2(0, 1)
                                                };

        /// <summary>
        /// A single set of four UVs for the Bullet mesh.
        /// </summary>
        private static readonly Vector2[] uvsOldBullet = new[]
                                                        {
                                                            new Vector2(0.40234375f, 0.671875f),
                                                            new Vector2(0.77734375f, 1f),
                                                            new Vector2(0.77734375f, 0.671875f),
                                                            new Vector2(0.40234375f, 1f),
                                                        };
        protected override void HandleAngularVelocity()
        {
            this.smokeTime += Time.deltaTime;
            if (this.smokeTime >= smokeInterval)
            {
                this.smokeTime = 0;
                // Wraps over uvs.Length / 4 frames, which is 2 here, so the fire alternates
                // between the two frames.
                this.frameCount = (this.frameCount + 1) % (NPC270Bullet.uvs.Length / 4);
                var uvs = this.fireStarMesh.uv;
                // Only the first four mesh UVs are overwritten; any others keep their values.
                for (int i = 0; i < 4; i++)
                {
                    uvs[i] = NPC270Bullet.uvs[(this.frameCount * 4) + i];
                }
                this.fireStarMesh.uv = uvs;
            }
            // The angle comes from the ratio of the tilted vertical speed to velocityX, converted
            // to degrees, negated and passed to AppendEulerAngleZ every frame.
            this.transform.AppendEulerAngleZ(-Mathf.Atan(this.velocityY / this.velocityX) * Mathf.Rad2Deg);
        }

        protected void HandleExplode(BasicPlayer playerEntity)
        {
            // Opposing side is player2 unless CheckFriendlyAttackV2 is true, in which case it is
            // enemies and NPCs.
            int[] enemyType = !this.weaponOwner.CheckFriendlyAttackV2() ? EntityData.player2 : EntityData.enemyAndNpc;
            List<ICollision> collisions = InteractiveManager.GetCollisionAABB_List(this, enemyType,
                                                                                            new[] {
                                                                                                InteractionClassifier.
                                                                                                    attack,
                                                                                                InteractionClassifier.
                                                                                                    block
                                                                                            });
        }

        protected void PerfromExplode()
        {
            this.HandleExplode(MonoBasicLevel.levelManager.GetMainPlayer());
            // The dead check keeps the ground snap, shadow removal, shake and sound to a single
            // run.
            if (!this.CheckToBeDeleted())
            {
                this.transform.SetPositionY(this.transform.position.z * LevelConstants.Z_X_RATIO);
                MonoBasicLevel.levelManager.GetShadowManager().RemoveShadow(this.transform.position);
                MonoBasicLevel.levelManager.GetInteractiveCameraManager().AddShake(this.distance,
                                                                                   this.explosionDamage);
                if (!AudioGeneralLogicV2.IsMuted())
                {
                    this.explodeClip.Play();
                }
                this.dead = true;
            }
        }

        protected bool IsOutOfSpace()
        {
            var position = this.transform.position;
            // True once the bullet's y falls below the ground line derived from its current z.
            return position.y < this.transform.position.z * LevelConstants.Z_X_RATIO;
        }

        protected bool IsBulletIntersectsWithCollision()
        {
            var enemyType = !this.weaponOwner.CheckFriendlyAttackV2() ? EntityData.player2 : EntityData.enemyAndNpc;
            // Any opposing collider returned here counts as contact and triggers the explosion on
            // this frame.
            List<ICollision> collisions = CollisionManager.GetComponent((ICollision)this, enemyType, 5);
            return collisions.Count > 0;
        }

        protected override void UpdatePosition()
        {
            // Impact is checked before moving, so the bullet explodes at the position reached on
            // the previous frame.
            if (this.IsOutOfSpace() || this.IsBulletIntersectsWithCollision())
                this.PerfromExplode();
            else
            {
                var cos = Mathf.Cos(0.43633232f);
                var sin = Mathf.Sin(0.43633232f);
                // Gravity acts only on the tilted vertical speed; velocityV stays constant for the
                // whole flight.
                this.velocityY += -2000f * Time.deltaTime;
                var a1 = velocityX;
                // Rotates the pair (velocityY, velocityV) by the fixed angle into world y (a2) and
                // world z (a3), so falling in the tilted frame also changes depth; x is not
                // rotated.
                var a2 = cos * this.velocityY + sin * this.velocityV;
                var a3 = -sin * this.velocityY + cos * this.velocityV;
                this.transform.AppendPositionX(a1 * Time.deltaTime);
                // The world y step is passed to aopu, scaled by the frame time.
                this.transform.aopu(a2 * Time.deltaTime);
                this.transform.AppendPositionZ(a3 * Time.deltaTime);
            }
            // Keeps the explosion sound in step with the level pause state, whether or not the
            // bullet has exploded.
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
                    // again, unless audio is muted.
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
            // Delays destroying the sound object by the clip length, so a playing explosion can
            // finish.
            UnityEngine.Object.Destroy(this.explodeClip.gameObject, this.explodeClip.clip.length);
            if (this.fireShadow != null)
            {
                this.fireShadow.DestroySelf();
                this.fireShadow = null;
            }
            base.DestroySelf();
        }

        public override void FixedUpdatePosition()
        {
            base.FixedUpdatePosition();
        }

        public override void MarkForPlayerDestroy()
        {
            // Sets the same deletion flag as MarkForDestroy and PerfromExplode.
            this.dead = true;
        }
        public override int __n2b4c342f5433ebe591a1da77() => GetWeaponId();

        public override int GetWeaponId()
        {
            return 100;
        }

        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision collision) => CalAttackData(collision);

        public AttackData CalAttackData(ICollision collision)
        {
            Vector3 position = collision.GetPosition();
            // Damage is weaponAtk regardless of distance, with weaponHalfRadius in the fifth
            // argument. The direction flag follows the model's facing (negative z scale), and
            // Atan2(0, dx) gives 0 for targets to the right and π for targets to the left.
            return DataLogicV2.FillAttackInfo(new AttackData(this.GetWeaponOwner(), weaponAtk, this.transform.localScale.z < 0.0, true, weaponHalfRadius,
                                                             Mathf.Atan2(0.0f, position.x - this.transform.position.x), AttackData.AttackFeature.NONE,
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
            // A block always stops this bullet at once.
            return true;
        }

        public float GetHitStiffTimeScale()
        {
            return 0.2f;
        }

        public void MarkForDestroy()
        {
            this.dead = true;
        }
    }
}
