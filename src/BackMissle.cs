/*
 * An enemy missile that waits just outside one side of the camera range at the player's depth and
 * height, then flies across, turns back once after passing the edge ahead of it, and explodes on
 * contact with a hero-layer target. For DAMAGE_BEGIN_TIME after spawning, and again after the
 * turn, _Update keeps setting it to a point beyond the camera edge and to the player's Z and Y.
 * Once that timer runs out, TargetMove takes over. Every frame AutoMove looks for a hero
 * collision, and on a hit DestroyWhenDetectedDamage runs the area hit, particle and sound and sets
 * _toDestroy. ShouldDestroy also ends the missile after it has turned, finished waiting and gone
 * far outside the camera range.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class BackMissle : BaseDynamicObject, IAttackerV2
    {
        public BackMissle(GameObject asset, int posZ, float posX, float posY, bool isTurnLeft, float dmgRate) : base(asset, 536883712, posX, posY, posZ, false, false)
        {
            // _initializeAngle counts down from ROTATE_TIME and drives the entry arc in
            // TargetMove.
            this._initializeAngle = BackMissle.ROTATE_TIME;
            this._atkRate = dmgRate;
            // _directionX is +1 for rightward flight and -1 for leftward.
            this._directionX = (!isTurnLeft) ? 1 : -1;
            this._hasFlipped = false;
            this._dmgBeginTimer = 0f;
            this.effect = ((UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().TryGetAssetFromLocal("Audio/Sound/Player/Weapons/AutoMissleExplode")) as GameObject).GetComponent<AudioSource>());
            this.effect.loop = false;
            this.AddSound(new string[] { "Audio/Sound/NPC/NPC400/NPC400FallSound" });
            this.transform.position = new Vector3(posX, posY * LevelConstants.SCREEN_TO_WORLD_Y_VALUE + 100f, posY);
            this._lineTailEffect = MonoBasicLevel.levelManager.GetShurikenParticleCtrl().PlaySurroundParticle(this.transform, 0.6f, false, 1f, 0f, 2f);
            this.transform.Find("AweBomb/AweBomb1").renderer.material.renderQueue = 3100;
            this.transform.Find("AweBomb/AweBomb2").renderer.material.renderQueue = 3100;
            // The waiting timer and the delayed falling sound both use DAMAGE_BEGIN_TIME (1 s), so
            // the sound fires about when the waiting ends.
            this._dmgBeginTimer = (float)BackMissle.DAMAGE_BEGIN_TIME;
            MonoBasicLevel.levelManager.SetTimer(new Action(this.PlayFallingSound), (float)BackMissle.DAMAGE_BEGIN_TIME);
        }

        protected override void _Init()
        {
        }

        protected override void _Update()
        {
            if (MonoBasicLevel.levelManager.IsLevelPaused())
            {
                if (this.effect.isPlaying)
                {
                    this.effect.Pause();
                }
            }
            else if (this.effect.time != 0f)
            {
                if (!AudioGeneralLogicV2.GetIsAnyMuted())
                {
                    if (!this.effect.isPlaying)
                    {
                        this.effect.Play();
                    }
                }
            }
            // The hit check runs every frame, including while the missile is waiting.
            ICollision collision = this.AutoMove();
            if (collision != null)
            {
                this.DestroyWhenDetectedDamage(collision);
            }
            if (this._dmgBeginTimer > 0f)
            {
                if (this.transform != null)
                {
                    // The waiting point lies opposite the flight direction. For example, a camera
                    // range of 0 to 1920 gives -200 for a rightward missile and 2120 for a
                    // leftward one.
                    float posZ = MonoBasicLevel.levelManager.GetMainCameraMinZPos() - BackMissle.ACTIVE_AREA_MARGIN;
                    if (this._directionX < 0)
                    {
                        posZ = MonoBasicLevel.levelManager.GetMainCameraMaxZPos() + BackMissle.ACTIVE_AREA_MARGIN;
                    }
                    this.transform.aopq(posZ);
                    this.transform.PosSetZ(MonoBasicLevel.levelManager.GetPlayer().GetPosition().z);
                    // While waiting, the missile sits 50 units above the player's height.
                    this.transform.PosSetY(MonoBasicLevel.levelManager.GetPlayer().GetPosition().y + BackMissle.APPEAR_HEIGHT_OFFSET);
                }
                this._dmgBeginTimer -= Time.deltaTime;
            }
            else
            {
                this.TargetMove();
            }
        }

        public override void OnRemoved()
        {
            base.OnRemoved();
        }

        public override void OnDestroy()
        {
            this._toDestroy = true;
            if (this.effect != null)
            {
                UnityEngine.Object.Destroy(this.effect.gameObject, this.effect.clip.length);
            }
            if (this._lineTailEffect != null)
            {
                this._lineTailEffect.DestroyObject();
                this._lineTailEffect = null;
            }
            base.OnDestroy();
        }

        public override bool ShouldDestroy()
        {
            bool result;
            if (this._toDestroy)
            {
                result = true;
            }
            else
            {
                Vector3 position = this.transform.position;
                // Removal here needs all three conditions: it has flipped, it is not waiting, and
                // it is more than four margins (800 units) outside the camera range on either
                // side.
                result = ((position.x < (float)MonoBasicLevel.levelManager.GetMainCameraMinZPos() - BackMissle.ACTIVE_AREA_MARGIN * 4f || this.transform.position.x > (float)MonoBasicLevel.levelManager.GetMainCameraMaxZPos() + BackMissle.ACTIVE_AREA_MARGIN * 4f) && this._hasFlipped && this._dmgBeginTimer <= 0f);
            }
            return result;
        }

        public void TargetMove()
        {
            // Only the edge ahead of the missile counts. The turn happens once, because
            // _hasFlipped stays true. Later crossings leave the missile heading outward until
            // ShouldDestroy removes it.
            if (this.transform.position.x < (float)MonoBasicLevel.levelManager.GetMainCameraMinZPos() - BackMissle.ACTIVE_AREA_MARGIN && this._directionX < 0 || this.transform.position.x > (float)MonoBasicLevel.levelManager.GetMainCameraMaxZPos() + BackMissle.ACTIVE_AREA_MARGIN && this._directionX > 0)
            {
                if (!this._hasFlipped)
                {
                    this._hasFlipped = true;
                    this._directionX = -this._directionX;
                    // After the turn the missile waits again with the same delay, and the rotation
                    // speed rises from 1800 to 2300.
                    this._dmgBeginTimer = (float)BackMissle.DAMAGE_BEGIN_TIME;
                    this._rotateSpeed += 500f;
                    MonoBasicLevel.levelManager.SetTimer(new Action(this.PlayFallingSoundAlter), (float)BackMissle.DAMAGE_BEGIN_TIME);
                }
            }
            // 90 - direction * 90 gives 0 for rightward flight and 180 for leftward.
            this.transform.aoqs(90f - (float)this._directionX * 90f);
            this.transform.aopt(Mathf.Sign((float)this._directionX) * this._rotateSpeed * Time.deltaTime);
            if (this._initializeAngle >= 0f)
            {
                this._initializeAngle -= Time.deltaTime;
                // With ROTATE_TIME 0.8 and MOVE_DIR 1, num is 0.8 and num3 stays 1, so the angle
                // lerps from 330 (-30 + 360) to 360 as the countdown falls. At 0.4 s remaining, t
                // = 0.5 gives 345. Sin(345°) is about -0.26, so about -129 times deltaTime is
                // passed to aopu.
                float num = (float)BackMissle.ROTATE_TIME / (float)BackMissle.MOVE_DIR;
                float num2 = this._initializeAngle % num;
                int num3 = BackMissle.MOVE_DIR - (int)(this._initializeAngle / num);
                float from = BackMissle.MOVE_ROTATED_ANGLE[num3 - 1] + 360f;
                float to = BackMissle.MOVE_ROTATED_ANGLE[num3] + 360f;
                float num4 = Mathf.LerpAngle(from, to, 1f - num2 / num);
                this.transform.aoqt(num4);
                // 0.0174532924 converts degrees to radians (pi / 180).
                this.transform.aopu(Mathf.Sin(num4 * 0.0174532924f) * (float)BackMissle.RISE_MV_SPEED * Time.deltaTime);
            }
        }

        protected void DestroyWhenDetectedDamage(ICollision other)
        {
            // The explosion hits every collision on the hero layers, and the particle plays at the
            // player's position, not at the missile's.
            InteractiveManager.GetCollisionsWith(this, EntityData.HERO_LAYERS, new int[] { 1 });
            MonoBasicLevel.levelManager.GetShurikenParticleCtrl().PlaySurroundParticle(MonoBasicLevel.levelManager.GetPlayer().GetPosition(), false, 1, 1f);
            if (!AudioGeneralLogicV2.GetIsAnyMuted())
            {
                this.effect.Play();
            }
            this._toDestroy = true;
        }

        public override bool IsFacingLeft()
        {
            return this._directionX < 0;
        }

        protected ICollision AutoMove()
        {
            ICollision result;
            // On a hit the missile is moved onto the target's position and the collision is
            // returned; otherwise null is returned.
            ICollision collisionWith = CollisionManager.GetCollisionWith(this, EntityData.HERO_LAYERS, 3);
            if (collisionWith != null)
            {
                this.transform.position = collisionWith.GetPosition();
            }
            else
            {
                result = null;
                return result;
            }
            result = collisionWith;
            return result;
        }

        public override int DestroyDelay()
        {
            return 100;
        }

        public override int DestroyInfluenceDelayFrames()
        {
            return 80;
        }

        public override float ColliderHoldTime()
        {
            return 1.4f;
        }

        public AttackData GetAttackData(ICollision other)
        {
            // The angle argument is pi when facing left and 0 otherwise, the same values the
            // arrow's Atan2 produces.
            AttackData data = new AttackData(this.GetMaster(), this._atkRate, this.IsFacingLeft(), true, 200f, this.IsFacingLeft() ? 3.14159274f : 0f, AttackData.AttackFeature.Explode, AttackData.AttackType.Missile, AttackData.AttackSource.Enemy, AttackData.AttackRange.Ranged, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light);
            return DataLogicV2.Clone(data);
        }

        private void PlayFallingSound()
        {
            this.AddSound("Audio/Sound/NPC/NPC400/NPC400FallSound", false);
        }

        private void PlayFallingSoundAlter()
        {
            // Moves the missile to the player's current Z and Y without the 50-unit offset used
            // while waiting, then plays the falling sound.
            if (this.transform != null)
            {
                this.transform.PosSetZ(MonoBasicLevel.levelManager.GetPlayer().GetPosition().z);
                this.transform.PosSetY(MonoBasicLevel.levelManager.GetPlayer().GetPosition().y);
            }
            this.AddSound("Audio/Sound/NPC/NPC400/NPC400FallSound", false);
        }

        private const int BACK_ENEMY_LAYER = 536883712;

        private const int AUTO_ID = 100;

        /// <summary>
        /// Length of the entry arc in seconds. It is divided into MOVE_DIR equal segments.
        /// </summary>
        private static readonly float ROTATE_TIME = 0.8f;

        private static readonly int MOVE_DIR = 1;

        /// <summary>
        /// Start and end angles, in degrees, of the arc segments. Entry num3 - 1 is lerped toward
        /// entry num3.
        /// </summary>
        private static readonly float[] MOVE_ROTATED_ANGLE = new float[]
        {
            -30f,
            0f
        };

        private static readonly float DAMAGE_BEGIN_TIME = 1f;

        private static readonly float RISE_MV_SPEED = 500f;

        /// <summary>
        /// Distance beyond the camera range used for the waiting point and the turn. Four times
        /// this value is the removal limit.
        /// </summary>
        private static readonly float ACTIVE_AREA_MARGIN = 200f;

        private static readonly float APPEAR_HEIGHT_OFFSET = 50f;

        private bool _toDestroy;

        private float _dmgBeginTimer;

        private float _initializeAngle;

        private bool _hasFlipped;

        private float _rotateSpeed = 1800f;

        protected bool _toRemove;

        protected float _atkRate;

        private int _directionX;

        protected AudioSource effect;

        protected ShadowParticle _lineTailEffect;
    }
}
