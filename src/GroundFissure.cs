/*
 * A ground attack cast by an NPC that, after a short delay, repeatedly damages and imprisons
 * player-tagged entities around it and then ends on a timer. _Update pauses or resumes the
 * particles with the world pause. It starts area passes once _elapsed passes 0.9 s and repeats
 * them every 0.5 s. It also plays a one-shot sound on the first active frame. The constructor
 * instantiates a stone effect and two audio sources; the object owns these and Deinit destroys
 * them. GetAttackData scales the attack power by a factor looked up from the distance to each
 * target.
 */
using QuavaVan.Config;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace QuavaVan
{
    /**
     * 地裂邪翼 
     */
    public class GroundFissure : BaseDynamicObject, IImprisoner, IAttackerV2
    {
        private const int BLOCK_TAGS = 536883456;

        private const float DAMAGE_INTERVAL = 0.2f;
        private const float COUNTER_SKILL_FACTOR = 2;

        private bool _isDestroy;

        /// <summary>
        /// 攻击力
        /// </summary>
        private float _attackPower;
        /// <summary>
        /// Used only to seed _remainTime, which gives the object 25 seconds of life.
        /// </summary>
        private float _attackFrequency = 25;
        /// <summary>
        /// Delay in seconds before area passes and the bang sound begin, compared against _elapsed.
        /// </summary>
        private float _distanceFactor = 0.9f;

        private float _elapsed;
        private float _lifeTime;
        private float _remainTime;

        /// <summary>
        /// Countdown to the next area pass. It starts at 0, so the first pass runs on the first
        /// frame after the delay.
        /// </summary>
        protected float collisionRadiusDamageInterval;

        protected float collisionRadiusDamageIntervalInterval = 0.5f;
        /// <summary>
        /// Distance-to-factor table handed to FunctionHelper.aorv in GetAttackData.
        /// </summary>
        private KeyValuePair<float, float>[] _attackConfiguration;
        private BaseNPC _caster;

        private Transform _cachedStoneTransform;
        private AudioSource _tornadoSource;
        private AudioSource _one_shoot_bang_source;
        private bool _stoneEffectActive = false;

        public GroundFissure(
            GameObject objectPrefab,
            BaseNPC caster,
            Vector3 position,
            int level,
            float attackPower,
            float lifeTime,
            KeyValuePair<float, float>[] attackConfiguration) :
            base(objectPrefab, BLOCK_TAGS,
                position.x, position.z,
                level,
                true, false)
        {
            this._caster = caster;
            this._attackPower = attackPower;
            this._lifeTime = lifeTime;
            // The lifetime comes from _attackFrequency. The lifeTime argument is used only by
            // GetColliInterval.
            this._remainTime = _attackFrequency;
            this._elapsed = 0f;
            this._isDestroy = false;
            this._attackConfiguration = attackConfiguration;

            // Instantiated without a parent, the stone effect is a separate root object. It stays
            // at its spawn offset and must be destroyed in Deinit.
            _cachedStoneTransform = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Effect/PureParticle/Stone")) as GameObject).transform;
            // Stone materials use queue 3100 and the fissure uses 3099, so Unity draws the stone
            // after the fissure.
            _cachedStoneTransform.renderer.materials[0].renderQueue = 3100;
            _cachedStoneTransform.Find("Stone0").renderer.material.renderQueue = 3100;
            _cachedStoneTransform.Find("Stone1").renderer.material.renderQueue = 3100;
            _cachedStoneTransform.Find("Stone2").renderer.material.renderQueue = 3100;
            _cachedStoneTransform.Find("Stone3").renderer.material.renderQueue = 3100;
            _cachedStoneTransform.position = charTransform.position;
            // The stone sits 75 units left, 20 down and 80 back along z from the fissure.
            TransformExtension.AbsPositionZAdd(_cachedStoneTransform, -80.0f);
            TransformExtension.AbsPositionYAdd(_cachedStoneTransform, -20.0f);
            TransformExtension.AbsPositionXAdd(_cachedStoneTransform, -75.0f);
            ShurikenParticleManager.Restart(_cachedStoneTransform);
            charTransform.renderer.materials[0].renderQueue = 3099;
            ShurikenParticleManager.Restart(charTransform);

            _tornadoSource = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/NPC/NPC400/NPC400TornadoSound")) as GameObject).GetComponent<AudioSource>();
            _one_shoot_bang_source = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/NPC/NPC370/NPC370FoxEarthSingle")) as GameObject).GetComponent<AudioSource>();
            _one_shoot_bang_source.loop = false;
            // In a protection camp the looping sound is never started. The later Stop call is then
            // harmless.
            if (!AudioGeneralLogicV2.IsProtectionCamp())
            {
                _tornadoSource.Play();
                _tornadoSource.loop = true;
            }
        }

        protected override void _UpdateVFX()
        {

        }

        protected override void _Update()
        {
            if (MonoBasicLevel.levelManager.IsWorldPause())
            {
                // Pause is called only while playing and Play only while paused, so the calls are
                // not repeated every frame.
                if (charTransform.particleSystem.isPlaying)
                {
                    ShurikenParticleManager.Pause(charTransform);
                }
            }
            else
            {
                if (charTransform.particleSystem.isPaused)
                {
                    ShurikenParticleManager.Play(charTransform);
                }
            }

            // The comparison is strict and _elapsed is incremented later in the frame, so activity
            // starts on the first frame after _elapsed exceeds 0.9.
            if (_elapsed > _distanceFactor)
            {
                collisionRadiusDamageInterval -= Time.deltaTime;
                if (collisionRadiusDamageInterval <= 0)
                {
                    // Resets the pass cadence to 0.5 s, which is about every 30 frames at 60
                    // frames per second.
                    collisionRadiusDamageInterval = collisionRadiusDamageIntervalInterval;
                    // Area hits go to entities tagged as players and apply both the hit (1) and
                    // the imprison (46) kinds.
                    List<ICollision> checkTargetResult = InteractiveManager.DoAreaCollisions(
                        this, EntityData.playerTag,
                        new int[] { 1, 46 });
                }
                // The flag only guards the bang sound so that it plays once.
                if (!_stoneEffectActive)
                {
                    _stoneEffectActive = true;
                    if (!AudioGeneralLogicV2.IsProtectionCamp())
                    {
                        _one_shoot_bang_source.Play();
                    }
                }
            }

            _elapsed += Time.deltaTime;
            _remainTime -= Time.deltaTime;
            // Both checks run every frame. Stop on the stone effect repeats through the last
            // second, and at 0 the object is flagged for recycle.
            if (_remainTime < 1)
            {
                ShurikenParticleManager.Stop(_cachedStoneTransform);
            }
            if (_remainTime < 0)
            {
                _tornadoSource.Stop();
                _isDestroy = true;
            }

        }
        public override bool IsCanBeRecycle()
        {
            return _isDestroy;
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// The lifeTime given at construction, truncated to an int.
        /// </summary>
        public override int GetColliInterval()
        {
            return (int)_lifeTime;
        }

        public override float GetVerticalCenterOffset()
        {
            return 1.3f;
        }

        public AttackData GetAttackData(ICollision hitTarget)
        {
            Vector3 parentCenterPos = GetCenterPos();
            Vector3 targetCenterPos = hitTarget.GetCenterPos();
            float distance = CollisionManager.GetColliDistance(this, hitTarget);
            // Final damage is _attackPower × factor. For example, 100 × 0.5 = 50 if the table
            // yields 0.5 at this distance. isHitFromLeft is true when the target's center has a
            // smaller x than the fissure's.
            float factor = FunctionHelper.aorv(_attackConfiguration, distance);
            bool isHitFromLeft = targetCenterPos.x < parentCenterPos.x;
            return DataLogicV2.CorrectBulletAttackData(new AttackData(GetAttacker(), _attackPower * factor,
                isHitFromLeft, true, 0, 0, AttackData.AttackFeature.None,
                AttackData.AttackType.None, AttackData.AttackSource.GN920EarthSplit,
                AttackData.AttackRange.Body, AttackData.AttackMode.Point, AttackData.AttackLevel.Low));
        }

        public void MarkForDestroy()
        {
            _isDestroy = true;
        }

        public override void Deinit()
        {
            // Destroys the three objects the constructor instantiated, before the base teardown.
            GameObject.Destroy(_cachedStoneTransform.gameObject);
            GameObject.Destroy(_tornadoSource.gameObject);
            GameObject.Destroy(_one_shoot_bang_source.gameObject);
            base.Deinit();
        }

        public override IEntity GetAttacker()
        {
            return _caster;
        }

        public float GetCollisionRadiusDamageInterval()
        {
            // This 0.2 is what GetImprisonDuration reports.
            return DAMAGE_INTERVAL;
        }

        public bool CheckCanImprison()
        {
            // Always false, so CanBreakImprison is also always false.
            return false;
        }

        // IImprisoner's duration and break check under its names.
        public float GetImprisonDuration() => GetCollisionRadiusDamageInterval();
        public bool CanBreakImprison() => CheckCanImprison();
    }
}
