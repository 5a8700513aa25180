/*
 * A collectible item in the level. It builds a pickup sound, a shadow, an optional floating
 * particle and an expire flasher, then moves through the states Born, Idle and Removed. The
 * movement update counts down its lifetime, flashes the item in the last seconds and calls
 * Disappear when time is up. A pickup plays the sound and also calls Disappear. Removal is
 * reported through the Removed state, and the cleanup method frees the shadow, sound and particle.
 * Subclasses choose the particle path and the sound, and most add their effect after the base
 * pickup.
 */
using System.Collections;
using UnityEngine;

namespace QuavaVan {
    public class BaseGood : BaseStaticObject {
        private const string BornAnimationName = "StaticObjectBorn";
        /// <summary>
        /// vwa holds one of these three states. Any other value makes the state-machine update
        /// throw.
        /// </summary>
        private const int StateIdle = 0;
        private const int StateRemoved = 1;
        private const int StateBorn = 2;

        protected ShadowParticle shadow;
        private GameObject goodItemParticleContainer;
        private float lifeTime;
        /// <summary>
        /// This is how many seconds a good stays Born before it becomes Idle.
        /// </summary>
        private float bornTimer = 0.5f;
        private AudioSource pickupSound;
        protected Flasher expireFlasher;
        protected string GOOD_ITEM_PARTICLE = "Effect/PureParticle/MedicItemParticle";

        public BaseGood(Transform transform, int staticObjectId, int uid, int dropSubGroupId, int configId, string particle) : base(transform, staticObjectId, uid, dropSubGroupId, configId) {
            // This must be set before Initialize, which reads it. Null or empty means no particle
            // is made.
            GOOD_ITEM_PARTICLE = particle;
            Initialize();
        }

        protected void Initialize() {
            vwa = StateBorn;

            // play animation
            vvx.Play(BornAnimationName);
            {
                // GetSoundPath is virtual and runs during base construction, before any derived
                // constructor body. An empty path leaves pickupSound null.
                string path = GetSoundPath();
                if (!string.IsNullOrEmpty(path)) {
                    pickupSound = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh(path))).GetComponent<AudioSource>();
                    pickupSound.loop = false;
                }
            }
            // Run_Coin_01 replaces this shadow right after construction.
            shadow = MonoBasicLevel.levelManager.arns().pl(vvy, 1f, false, 1f, 0f, 2f);
            if (!string.IsNullOrEmpty(GOOD_ITEM_PARTICLE)) {
                goodItemParticleContainer = (GameObject)Object.Instantiate(AssetBundleManager.abl().apbh(GOOD_ITEM_PARTICLE));
                goodItemParticleContainer.transform.position = vvy.position;
                goodItemParticleContainer.transform.aopv(5f);
                // The prefab must have a GoodItemParticle child. Render queue 3100 is the same
                // value the container gives its explosion particle.
                goodItemParticleContainer.transform.Find("GoodItemParticle").renderer.materials[0].renderQueue = 3100;
            }
            // The default lifetime is 18 s. At 1e9 the float spacing is 64, so subtracting a
            // frame's deltaTime leaves the value unchanged and those goods never expire.
            lifeTime = 18f;
            // Each id chooses the renderer the expire flasher drives. An id not listed throws, so
            // a new good id must be added here.
            switch (vvz) {
                case 270598400:
                    expireFlasher = new Flasher(vvy.Find("Ammo_01_Ani/Ammo_01_Skin1").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    break;
                case 270860544:
                    expireFlasher = new Flasher(vvy.Find("Money_01_Ani/Money_01_Skin2").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    break;
                case 270860800:
                    expireFlasher = new Flasher(vvy.Find("Money_02_Ani/Money_02_Skin2").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    break;
                case 270795008:
                    expireFlasher = new Flasher(vvy.Find("Medic_01_Ani/Medic_01_Skin").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    break;
                case 270729472:
                    expireFlasher = new Flasher(vvy.Find("Infinite_01_Ani/Infinite_01_Skin").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270663936:
                    expireFlasher = new Flasher(vvy.Find("Special_01_Ani/Special_01_Skin").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270926080:
                    expireFlasher = new Flasher(vvy.Find("Special_01_Ani/Special_01_Skin").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270926336:
                    expireFlasher = new Flasher(vvy.Find("Special_01_Ani/Special_01_Skin").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270926592:
                    expireFlasher = new Flasher(vvy.Find("Special_01_Ani/Special_01_Skin").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270991616:
                    // These ids flash the renderer on the good's own transform instead of a child.
                    expireFlasher = new Flasher(vvy.renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270991872:
                    expireFlasher = new Flasher(vvy.renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270992128:
                    expireFlasher = new Flasher(vvy.renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270992384:
                    expireFlasher = new Flasher(vvy.renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270992640:
                    expireFlasher = new Flasher(vvy.renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 270992896:
                    expireFlasher = new Flasher(vvy.renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    lifeTime = 1e9f;
                    break;
                case 271057152:
                    expireFlasher = new Flasher(vvy.Find("Item/Medic").renderer, StaticObjectData.ivz, 0.125f, 0f, 0.125f, 2);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        public virtual string GetSoundPath() {
            // The sound is looked up through the index StaticObjectData gives for this id.
            return AudioData.bgy[StaticObjectData.iwb(vvz)];
        }

        // state machine
        protected override void __nca6c6588fa01171b20074034() {
            // This does nothing in a valid state and throws only for a state outside the three
            // constants.
            switch (vwa) {
                case StateIdle:
                    break;
                case StateBorn:
                    break;
                case StateRemoved:
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        protected override void __n4e399d0536e9eb556ea05e7c() {
            // Example with 18 s: the flash starts after 15.75 s. Disappear runs at 18 s and again
            // on each later update.
            lifeTime -= Time.deltaTime;
            if (vwa == StateBorn) {
                // bornTimer is not reset in this class, so after the first 0.5 s any later Born
                // state ends on the next update.
                bornTimer -= Time.deltaTime;
                if (bornTimer <= 0f) {
                    vwa = StateIdle;
                }
            }
            if (lifeTime <= 2.25f) {
                // aozw(9) is called only while aozx() is false, so it is not called again every
                // frame.
                if (!expireFlasher.aozx()) {
                    expireFlasher.aozw(9);
                }
            }
            expireFlasher.mo();
            if (lifeTime <= 0f) {
                Disappear();
            }
        }

        public virtual void OnPickedUp(BasicPlayer player) {
            if (!AudioGeneralLogicV2.IsSoundMute()) {
                // The sound plays only for a good that is still active. Disappear runs in any
                // case.
                if (__ne7cf46a078fed4fafd0b5e3a()) {
                    if (pickupSound != null) {
                        pickupSound.Play();
                    }
                }
            }
            Disappear();
        }

        public override bool __nab897fbdedfa502b2d839b6a() {
            // This is true from Disappear until NewData sets the good back to Born.
            return vwa == StateRemoved;
        }

        /// <summary>
        /// A good is active while it is valid and stands in the level, also on the frame it is taken:
        /// the goods that give their effect after they disappeared (Ammo_01, Medic_01) still give it.
        /// The manager drops a taken good at the end of the frame.
        /// </summary>
        public override bool __ne7cf46a078fed4fafd0b5e3a() {
            return m_Enable && m_transform != null;
        }

        public override void __nc555eab45d08845ae9f10d45() {
            base.__nc555eab45d08845ae9f10d45();
            // This uses the same pause handling as the container's explosion sound.
            if (pickupSound != null) {
                // Pause the sound if the battle is paused
                if (MonoBasicLevel.levelManager.arpa()) {
                    if (pickupSound.isPlaying) {
                        pickupSound.Pause();
                    }
                } else if (pickupSound.time != 0f && !pickupSound.isPlaying && !AudioGeneralLogicV2.IsSoundMute()) {
                    pickupSound.Play();
                }
            }
        }

        public override void __n064b59039fc2d97b04d82933() {
            if (shadow != null) {
                shadow.zf();
                shadow = null;
            }
            // The sound object is destroyed only after the clip's length, so a pickup sound
            // started late can still finish.
            if (pickupSound != null) {
                // Destroy the sound container
                Object.Destroy(pickupSound.gameObject, pickupSound.clip.length);
                pickupSound = null;
            }
            // Destroy the particle container
            if (goodItemParticleContainer) {
                Object.Destroy(goodItemParticleContainer);
            }
            base.__n064b59039fc2d97b04d82933();
        }

        public virtual void Disappear() {
            // Only the state changes here. The sound, shadow and particle are released in the
            // cleanup method.
            vwa = StateRemoved;
        }

        /// <summary>
        /// A good taken again from a pool: it stands at the new place and is born again.
        /// </summary>
        public void NewData(int x, int y) {
            // bornTimer and lifeTime keep their values, so a reused good leaves Born on its next
            // update and keeps the lifetime counted so far.
            vwg(x, y);
            vwa = StateBorn;
            Invalidate(false);
        }

        /// <summary>
        /// Only an active player may use a good; for any other the good is invalid.
        /// </summary>
        public void InvalidateUsage(BasicPlayer player) {
            Invalidate(player == null || !player.__ne7cf46a078fed4fafd0b5e3a());
        }

        /// <summary>
        /// The reach within which a player takes the good: its class's radius plus tkl when it is
        /// positive. tkm is added only for the three listed ids.
        /// </summary>
        public override int __nca358758f6d27e6cf4527293() {
            // Example: range 100, tkl 20 and tkm 30 on a good with one of the tags give 150, or
            // 120 without the tag. A zero or negative bonus adds nothing, and with no active
            // player the range alone is returned.
            int scoreChange = StaticObjectData.GetAttackRange(vvz);
            BasicPlayer basicPlayer = MonoBasicLevel.levelManager.arnk();
            if (basicPlayer != null) {
                if (basicPlayer.__ne7cf46a078fed4fafd0b5e3a()) {
                    if (basicPlayer.tkl.value > 0) {
                        scoreChange += basicPlayer.tkl.value;
                    }
                    if (basicPlayer.tkm.value > 0) {
                        if (EntityClassifier.EntityHasTag(vvz, new int[] {
                            270663680,
                            270860288,
                            270925824})) {
                            scoreChange += basicPlayer.tkm.value;
                        }
                    }
                }
            }
            return scoreChange;
        }

        /// <summary>
        /// This counts deltaTime only on unpaused frames, so 1 s with half the frames paused takes
        /// about 2 s. A value of zero or less ends at once without waiting a frame.
        /// </summary>
        public IEnumerator WaitForUnpausedSeconds(float seconds) {
            float timer = 0f;
            while (timer < seconds) {
                if (!MonoBasicLevel.levelManager.arpa()) {
                    timer += Time.deltaTime;
                }
                yield return null;
            }
            yield break;
        }
    }
}
