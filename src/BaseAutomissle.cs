/*
 * A homing missile fired for a player, a pet or another owner. It steers toward a target at up to
 * 1800 units per second and explodes on the first collision with the layers chosen from its owner.
 * Each _Update pauses or resumes the explosion sound, counts down a 3-second lifetime, checks for
 * a hit with AutoMove, and then, unless the missile is flagged for removal, refreshes the target
 * with UpdateTargetInfo and steers with MoveTowardsTarget. Without a target it searches for one at
 * most every 0.25 s. A held target is dropped when its own check fails or it is a charmed NPC.
 * _toRemove is set by OnDestroy and by the explosion, and ShouldDestroy reports it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class BaseAutomissle : BaseDynamicObject, IAttackerV2
    {
        private const int AUTO_ENEMY_LAYER = 536878592;

        private const float AUTO_MISSLE_ALIVE_TIMER = 1800f;

        private const int AUTO_ID = 100;

        /// <summary>
        /// Lifetime in seconds. It is copied into _autoMissleAliveCount at construction.
        /// </summary>
        private float _maxAliveCount = 3f;

        private float _autoMissleAliveCount;

        /// <summary>
        /// Minimum time in seconds between target searches while no target is held.
        /// </summary>
        private float _updateTargetCoolDown = 0.25f;

        private Vector2 _autoMoveDir;

        private bool _toRemove;

        private ICollision _targetCollision;

        private float _updateTargetCoolDownClock;

        protected bool _toDestroy;

        protected float _atkRate;

        protected IEntity _master;

        public static Color IMPACT_ID = new Color(0.3647059f, 0.6f, 1f, 0.5019608f);

        private int _wingmanID;

        protected AudioSource effect;

        private BaseShurikenParticle _shurikenEffect;

        public BaseAutomissle(GameObject asset, ICollision initialTarget, int layerID, float posX, float posY, bool isTurnLeft, float dmgRate, IEntity master, int ownerID, Color chainColor) : base(asset, 536878592, posX, posY, layerID, true, false)
        {
            this._autoMissleAliveCount = this._maxAliveCount;
            this._atkRate = dmgRate;
            this._master = master;
            // The missile starts heading straight along X, toward the side it was turned to.
            this._autoMoveDir = new Vector2((float)((!isTurnLeft) ? 1 : -1), 0f);
            Vector3 position = this.transform.position;
            // The trail particle is raised 120 units and parented to the missile so that it
            // follows it.
            position.y += 120f;
            this._shurikenEffect = MonoBasicLevel.levelManager.GetParticleCtrl().PlayParticle(4, position);
            this._shurikenEffect.GetBaseTransform().parent = this.transform;
            this._wingmanID = ownerID;
            // A positive owner ID takes its colour from BaseWingman.ARROW_COLOR at that index;
            // other owners use chainColor. Both paths clear the particle system and pre-simulate
            // 0.8 s.
            if (ownerID > 0)
            {
                this._shurikenEffect.GetBaseTransform().particleSystem.Clear();
                this._shurikenEffect.GetBaseTransform().particleSystem.startColor = BaseWingman.ARROW_COLOR[this._wingmanID];
                this._shurikenEffect.GetBaseTransform().transform.particleSystem.Simulate(0.8f);
            }
            else
            {
                this._shurikenEffect.GetBaseTransform().particleSystem.Clear();
                this._shurikenEffect.GetBaseTransform().particleSystem.startColor = chainColor;
                this._shurikenEffect.GetBaseTransform().transform.particleSystem.Simulate(0.8f);
            }
            this._targetCollision = initialTarget;
            this._updateTargetCoolDownClock = 0f;
            this.effect = ((UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().TryGetAssetFromLocal("Audio/Sound/Player/Weapons/AutoMissleExplode")) as GameObject).GetComponent<AudioSource>());
            this.effect.loop = false;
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
            this._autoMissleAliveCount -= Time.deltaTime;
            if (this._autoMissleAliveCount < 0f)
            {
                // When the lifetime runs out, OnDestroy is called directly. It sets _toRemove, and
                // movement stops for this frame.
                this.OnDestroy();
            }
            else
            {
                ICollision collision = this.AutoMove();
                if (collision != null)
                {
                    this.DestroyWhenDetectedDamage(collision);
                }
                // A hit this frame has already set _toRemove, so steering is skipped.
                if (this._toRemove)
                {
                    return;
                }
                this.UpdateTargetInfo();
                this.MoveTowardsTarget();
            }
        }

        public override void OnRemoved()
        {
            base.OnRemoved();
        }

        public override void OnDestroy()
        {
            this._toRemove = true;
            if (this.effect != null)
            {
                UnityEngine.Object.Destroy(this.effect.gameObject, this.effect.clip.length);
            }
            if (this._shurikenEffect != null)
            {
                this._shurikenEffect.GetBaseTransform().parent = null;
                this._shurikenEffect.DestroyParticles();
            }
            base.OnDestroy();
        }

        public override bool ShouldDestroy()
        {
            return this._toRemove;
        }

        public bool IsTargetPlayerController()
        {
            bool result = false;
            // Returns true only when the owner, or a pet's owner, is the main player. Any other
            // owner gives false.
            if (this._master is BasicPlayer)
            {
                result = (this._master as BasicPlayer).IsMainPlayer();
            }
            else if (this._master is BasePet)
            {
                result = ((this._master as BasePet).GetMaster() as BasicPlayer).IsMainPlayer();
            }
            return result;
        }

        private void UpdateTargetInfo()
        {
            if (this._targetCollision == null)
            {
                // _updateTargetCoolDownClock starts at 0, so the first search runs on the first
                // frame without a target.
                this._updateTargetCoolDownClock -= Time.deltaTime;
                if (this._updateTargetCoolDownClock < 0f)
                {
                    this._updateTargetCoolDownClock = this._updateTargetCoolDown;
                    // When levelManager.arpf() is true, the target comes from the player pool,
                    // chosen by whether the main player controls the missile. Otherwise it is the
                    // nearest NPC.
                    if (MonoBasicLevel.levelManager.arpf())
                    {
                        if (this.IsTargetPlayerController())
                        {
                            this._targetCollision = MonoBasicLevel.levelManager.GetPlayerPool().arro();
                        }
                        else
                        {
                            this._targetCollision = MonoBasicLevel.levelManager.GetPlayerPool().GetLocalPlayer();
                        }
                    }
                    else
                    {
                        this._targetCollision = MonoBasicLevel.levelManager.GetNPCPool().GetNearestNPC();
                    }
                }
            }
            else
            {
                // While a target is held, the clock only runs down toward zero. After the target
                // is lost, a new search waits only for what remains of the last 0.25 s interval.
                if (this._updateTargetCoolDownClock > 0f)
                {
                    this._updateTargetCoolDownClock -= Time.deltaTime;
                }
                if (!this._targetCollision.__ne7cf46a078fed4fafd0b5e3a() || (this._targetCollision is BaseNPC && (this._targetCollision as BaseNPC).IsCharmed()))
                {
                    this._targetCollision = null;
                }
            }
        }

        public void MoveTowardsTarget()
        {
            if (this._targetCollision != null)
            {
                Vector3 vector = this._targetCollision.GetPosition();
                Vector2 vector2 = new Vector2(vector.x - this.transform.position.x, this._targetCollision.GetPosition().z - this.transform.position.z);
                vector2 = vector2.normalized;
                float num = Vector2.Dot(this._autoMoveDir, vector2);
                float num2;
                // If the heading is within about 18 degrees of the target (dot product above
                // 0.95), it snaps fully onto the target. Otherwise it turns by 3 * deltaTime per
                // frame, for example 0.05 at 60 fps.
                if (num > 0.95)
                {
                    num2 = 1f;
                }
                else
                {
                    num2 = 3f * Time.deltaTime;
                }
                this._autoMoveDir = Vector2.Lerp(this._autoMoveDir, vector2, num2);
            }
            // Both movement parts scale by 1800. The y part of the 2D heading was built from the Z
            // difference to the target and is passed to aopv.
            this.transform.TranslateX(this._autoMoveDir.x * 1800f * Time.deltaTime);
            this.transform.aopv(this._autoMoveDir.y * 1800f * Time.deltaTime);
        }

        public AttackData GetAttackData(ICollision other)
        {
            AttackData data = new AttackData(this.GetMaster(), this._atkRate, this.IsFacingLeft(), true, 0f, 0f, AttackData.AttackFeature.Explode, AttackData.AttackType.Missile, AttackData.AttackSource.Weapon, AttackData.AttackRange.Ranged, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light);
            return DataLogicV2.Clone(data);
        }

        public override IEntity GetMaster()
        {
            return this._master;
        }

        protected ICollision AutoMove()
        {
            ICollision result;
            // Uses the same owner-based layer choice as the explosion query.
            ICollision collisionWith = CollisionManager.GetCollisionWith(this, EntityData.nvk(this.IsTargetPlayerController()), 3);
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

        protected void DestroyWhenDetectedDamage(ICollision other)
        {
            BasicPlayer basicPlayer = this._master as BasicPlayer;
            List<ICollision> list = new List<ICollision>();
            // With a null owner no query runs and the hit list stays empty.
            if (this._master != null)
            {
                List<int> list2;
                // A player owner supplies its filter values from apnl().apnf(). Any other non-null
                // owner starts from a list holding 1. In both cases 1 is appended before the
                // query.
                if (basicPlayer != null)
                {
                    list2 = basicPlayer.apnl().apnf();
                }
                else
                {
                    list2 = new List<int>();
                    list2.Add(1);
                }
                list2.Add(1);
                list = InteractiveManager.GetCollisionsWith(this, EntityData.nvk(this.IsTargetPlayerController()), list2.ToArray());
            }
            // For a player owner, udb() is called once for each hit NPC whose type ID matches that
            // of apoh().
            if (basicPlayer != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    ICollision collision = list[i];
                    if (collision is BaseNPC)
                    {
                        if (basicPlayer.apoh() != null)
                        {
                            if ((collision as BaseNPC).GetTypeID() == basicPlayer.apoh().GetTypeID())
                            {
                                basicPlayer.udb();
                            }
                        }
                    }
                }
            }
            Vector3 vector = this.transform.position;
            // The explosion particle is raised 120 units, the same offset as the trail.
            vector.y += 120f;
            MonoBasicLevel.levelManager.GetParticleCtrl().PlayParticle(3, vector, new int?(1));
            if (!AudioGeneralLogicV2.GetIsAnyMuted())
            {
                this.effect.Play();
            }
            this._toRemove = true;
        }

        public override int DestroyDelay()
        {
            return 100;
        }

        public override int DestroyInfluenceDelayFrames()
        {
            return 40;
        }

        public override float ColliderHoldTime()
        {
            return 1f;
        }
    }
}
