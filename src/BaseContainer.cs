/*
 * A breakable container in the level. It can fall from a start height and bounce to rest, and it
 * takes hits into a health value. When its health reaches zero it explodes and scatters its item
 * ids as new drops. The public constructors run Initialize before they set the item list and
 * shadow. Each frame the movement update handles falling and the expiry flash, while the other
 * update follows the battle pause with the sound and counts down an optional self-destruct timer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
    public class BaseContainer : BaseStaticObject, IAttackeeV2, IRatioAttackee {
        protected const float DropStartHeight = 780f;
        /// <summary>
        /// Falling speed loses Gravity each second. A landing faster than 100 units per second
        /// downward bounces back at a fifth of that speed.
        /// </summary>
        protected const float Gravity = 4000f;
        protected const float MinBounceSpeed = -100f;
        protected const float BounceDamping = 0.2f;
        private const string ExplodeParticlePath = "Effect/PureParticle/ContainerExplodeParticle";

        protected Flasher hitFlasher;
        protected XPer health;
        protected List<int> dropItems;
        protected AudioSource explodeSound;
        protected bool isDropping;
        protected float verticalSpeed;
        private ShadowParticle shadow;
        private GameObject explodeParticle;
        protected bool hasSelfDestructTimer;
        protected Flasher expireFlasher;
        /// <summary>
        /// Each landing takes one, and the container stops once the count reaches zero, so at most
        /// two bounces happen.
        /// </summary>
        protected int remainingBounces = 3;
        /// <summary>
        /// This counts down only while hasSelfDestructTimer is set. The large default keeps the
        /// expiry flash from starting on a container without a timer.
        /// </summary>
        private float selfDestructCountdown = 999999f;

        protected BaseContainer(
            Transform transform, 
            int staticObjectId, 
            int uid, 
            int configId, 
            int dropSubGroupId, 
            bool isOnLand) : base(transform, staticObjectId, uid, configId, dropSubGroupId) {
            
            isDropping = isOnLand;
            // Initialize sets dropItems to null, so the constructors that chain here assign the
            // item list only afterwards.
            Initialize();
        }

        public BaseContainer(
            Transform transform, 
            int staticObjectId, 
            int uid, 
            int configId, 
            List<int> items, 
            int dropSubGroupId, 
            bool isOnLand) : this(
                transform, 
                staticObjectId, 
                uid, 
                configId, 
                dropSubGroupId, 
                isOnLand) {
            // The list reference is kept, not copied, and DropItems empties it.
            dropItems = items;
            shadow = MonoBasicLevel.levelManager.arns().pl(vvy, 1f, false, 1f, 0f, 2f);
        }

        public BaseContainer(
            Transform transform, 
            int staticObjectId, 
            int uid, 
            int configId, 
            List<int> items, 
            int dropSubGroupId, 
            bool isOnLand, 
            float selfDestructTimer) : this(
                transform, 
                staticObjectId, 
                uid, 
                configId, 
                items, 
                dropSubGroupId, 
                isOnLand) {
            // Unlike SetSelfDestructTimer, this sets the timer without checking the value. Zero or
            // less makes the container self-destruct on its next update.
            hasSelfDestructTimer = true;
            selfDestructCountdown = selfDestructTimer;
        }

        /// <summary>
        /// Builds health, the hit and expire flashers and the explosion sound, and lifts a dropping
        /// container to its start height.
        /// </summary>
        /// <summary>
        /// The health a container placed by the stage starts with, instead of its own.
        /// </summary>
        public int __nce43ee4403938454977cd110() {
            return GetObjID();
        }

        public void SetInitialSetHpValue(float hp) {
            health.SetCur(hp);
        }

        protected void Initialize() {
            dropItems = null;
            health = new XPer(
                StaticObjectData.iwd(vvz), 
                false, 
                new System.Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
            // The hit flasher is started with aozw(1) on each counted hit and the expire flasher
            // with aozw(9) near expiry. Both advance only through mo in the per-frame update.
            hitFlasher = new Flasher(
                vvy.GetComponentInChildren<Renderer>(), StaticObjectData.ivy, 
                0.04f, 
                0.04f, 
                0.04f, 
                1);
            expireFlasher = new Flasher(
                vvy.GetComponentInChildren<Renderer>(), 
                StaticObjectData.ivz, 
                0.125f, 
                0f, 
                0.125f, 
                2);

            // GetSoundPath is virtual and runs during base construction, so an override sees no
            // fields a derived constructor sets. An empty path leaves explodeSound null, and every
            // later use checks for that.
            string explodeSoundPath = GetSoundPath();
            if (!string.IsNullOrEmpty(explodeSoundPath)) {
                explodeSound = ((GameObject) Object.Instantiate(
                    AssetBundleManager.abl().apbh(explodeSoundPath))).GetComponent<AudioSource>();
                explodeSound.loop = false;
            }
            if (isDropping) {
                vwc = false;
                vvy.aopu(DropStartHeight);
                verticalSpeed = 0f;
            }
        }

        public virtual string GetSoundPath() {
            return "Audio/Sound/Item/ItemExplode";
        }

        protected override void __nca6c6588fa01171b20074034() {
        }

        /// <summary>
        /// Example: a landing at -600 bounces back up at 120. A later landing at -80 is slower than
        /// MinBounceSpeed, so the container stops.
        /// </summary>
        protected override void __n4e399d0536e9eb556ea05e7c() {
            if (isDropping) {
                verticalSpeed -= Time.deltaTime * Gravity;
                // The ground line is z times LevelConstants.agxh, and the container moves only
                // while it is above that line.
                if (vvy.position.y > vvy.position.z * LevelConstants.agxh) {
                    vvy.aopu(verticalSpeed * Time.deltaTime);
                }
                if (vvy.position.y <= vvy.position.z * LevelConstants.agxh) {
                    remainingBounces--;
                    if (verticalSpeed > MinBounceSpeed || remainingBounces <= 0) {
                        vvy.aopr(vvy.position.z * LevelConstants.agxh);
                        isDropping = false;
                        vwc = true;
                    } else {
                        verticalSpeed = -verticalSpeed * BounceDamping;
                        // The container is placed one unit above the ground, so the next update
                        // moves it instead of counting another landing.
                        vvy.aopr(vvy.position.z * LevelConstants.agxh + 1f);
                    }
                }
            } else {
                // The flash starts once 2.25 s or less remain on the timer, and never while
                // falling.
                if (selfDestructCountdown <= 2.25f) {
                    if (!expireFlasher.aozx()) {
                        expireFlasher.aozw(9);
                    }
                }
            }
        }

        public override bool __nab897fbdedfa502b2d839b6a() {
            // This is the same check the hit handler uses to ignore further hits and to start the
            // explosion.
            return health.arek();
        }

        public override void __nc555eab45d08845ae9f10d45() {
            base.__nc555eab45d08845ae9f10d45();
            if (explodeSound != null) {
                // Pause the sound if the battle is paused
                if (MonoBasicLevel.levelManager.arpa()) {
                    if (explodeSound.isPlaying) {
                        explodeSound.Pause();
                    }
                } else if (explodeSound.time != 0f && !explodeSound.isPlaying && !AudioGeneralLogicV2.IsSoundMute()) {
                    explodeSound.Play();
                }
            }
            // After the countdown runs out, SelfDestruct runs on every update and the return skips
            // the flashers.
            if (hasSelfDestructTimer) {
                if (selfDestructCountdown > 0f) {
                    selfDestructCountdown -= Time.deltaTime;
                } else {
                    SelfDestruct();
                    return;
                }
            }
            hitFlasher.mo();
            expireFlasher.mo();
        }

        protected virtual void PlayExplodeEffect() {
            MonoBasicLevel.levelManager.arns().pn(vvy.position);
            explodeParticle = (GameObject) Object.Instantiate(
                AssetBundleManager.abl().apbh(ExplodeParticlePath));
            explodeParticle.transform.position = vvy.position;
            explodeParticle.transform.aopy(30f);
            explodeParticle.transform.aopu(80f);

            explodeParticle.renderer.materials[0].renderQueue = 3100;
        }

        protected virtual void DropItems() {
            if (dropItems == null) {
                return;
            }
            // One item drops exactly at the container. With several items, each is offset by a
            // random point within 100 units on x and z, and y is kept.
            if (dropItems.Count == 1) {
                MonoBasicLevel.levelManager.arnq().ahip(vvy.position, dropItems[0]);
            } else {
                for (int i = 0; i < dropItems.Count; i++) {
                    Vector2 v = Random.insideUnitCircle * 100f;
                    MonoBasicLevel.levelManager.arnq().ahip(
                        new Vector3(vvy.position.x + v.x, vvy.position.y, 
                            vvy.position.z + v.y), dropItems[i]);
                }
            }
            dropItems.Clear();
        }

        public override void __n064b59039fc2d97b04d82933() {
            if (shadow != null) {
                shadow.zf();
                shadow = null;
            }
            if (explodeSound != null) {
                // Destroy the sound container
                Object.Destroy(explodeSound.gameObject, explodeSound.clip.length);
                explodeSound = null;
            }
            base.__n064b59039fc2d97b04d82933();
        }

        /// <summary>
        /// Every path returns true. Hits are ignored while falling or once health is gone.
        /// Otherwise the hit flash plays, and damage counts only when vwd is true.
        /// </summary>
        public bool __nccbc7e295b64b8522d1a9776(ICollision attacker, AttackData attackData) {
            float baseAttack = DataLogicV2.abif(this, attackData);
            if (isDropping) {
                return true;
            }
            if (health.arek()) {
                return true;
            }
            hitFlasher.aozw(1);
            if (vwd) {
                health.acpn(baseAttack);
                // Later hits stop at the health check above, so the explosion, sound, drops and
                // task report happen only on the killing hit.
                if (health.arek()) {
                    PlayExplodeEffect();
                    if (!AudioGeneralLogicV2.IsSoundMute() && explodeSound != null) {
                        explodeSound.Play();
                    }
                    if (vwd) {
                        DropItems();
                    }
                    TaskGeneralLogic.aamt(TaskType.KILL, 1012);
                }
            }
            return true;
        }

        public float __nd243d708714f4b44c7bcd4db() {
            return health.GetCurrent();
        }

        public bool __n9b72cde5046c103643401df8() {
            return true;
        }

        public void __nd7fc808ff16cc2c88d1d4116() {
        }

        public void SelfDestruct() {
            // Only the health is zeroed here. The explosion, sound, drops and task report of the
            // hit path do not run.
            health.SetCur(0f);
        }

        public void SetSelfDestructTimer(float selfDestructTimer) {
            // A value of zero or less is ignored and leaves any running timer unchanged.
            if (selfDestructTimer > 0f) {
                hasSelfDestructTimer = true;
                selfDestructCountdown = selfDestructTimer;
            }
        }
    }
}
