/*
 * Runs a charge-and-release sniper weapon for one player: holding the input charges a shot over a
 * computed time, and releasing it after the charge completes fires a raycast shot, spends
 * ammunition or energy and starts a cooldown. The per-frame entry __nc555eab45d08845ae9f10d45
 * resets state on death or revival and keeps the shooting pose while charging or cooling down. It
 * then calls UpdateShooting for input, timers and firing, and UpdateAnimation, which reads the
 * flags UpdateShooting just set. Time held after full charge builds up in szi and szk, which
 * unlock the stronger shots szh and szj and drive the charge effects, while szo against szm drives
 * the consecutive mode szn. __n3b1b07a15d2ef91320f5ba77 turns these per-shot flags into attack
 * power and level, and the constructor must build the magazine, fire helper, sounds and effects
 * before any update runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class PlayerWithSniper : BasePlayerState, IAttackerV2, ISacrificeExchanger
    {
        /// <summary>
        /// The SOUND_ constants are positions in _playerSoundList. The constructor appends
        /// SniperUp, SniperAimed, FullyCharged and QBReady in that order, so indices 3 to 6 stay
        /// correct only while that Add order and the entries already in the list are unchanged.
        /// </summary>
        protected const int SOUND_SNIPER_UP = 3;
        protected const float ZERO_TIME = 0f;
        protected const int SOUND_SNIPER_AIMED = 4;
        protected const float AIMED_SOUND_TIME = 0.4f;
        protected const int SOUND_FULLY_CHARGED = 5;
        protected const int SOUND_QB_READY = 6;
        /// <summary>
        /// Starting value of _emptyShotWarningCounter. Every third counted empty trigger pull with
        /// no energy fallback calls _entity.ubc(), and the counter then restarts at this value.
        /// </summary>
        protected const int EMPTY_SHOT_WARNING_COUNT = 3;
        protected const string CHARGE_PREPARE_ANI = "SniperChargePrepareAni";
        protected const string CHARGE_READY_ANI = "SniperChargeReadyAni";
        /// <summary>
        /// The first five raycast hits are always processed. Hits beyond that count are processed
        /// only if their classification matches 536877824, the same value the constructor may add
        /// to sxo.
        /// </summary>
        protected const int COLLISION_CHECK_LENGTH = 5;
        /// <summary>
        /// True only in the frame a shot fires. The update clears it before UpdateShooting runs,
        /// and UpdateAnimation reads it later in that frame to play the recoil clip once.
        /// </summary>
        protected bool _hasShot;
        /// <summary>
        /// True from the start of a charge until release or cancel. While it is set, the update
        /// keeps sxb at 1 unless the death state 3 is active.
        /// </summary>
        protected bool _isCharging;
        /// <summary>
        /// Capacity is fixed in the constructor at no less than 1. A shot's cost goes to energy
        /// instead of the magazine when the magazine is empty and syw is false.
        /// </summary>
        protected Counter _magazine;
        /// <summary>
        /// Counts down every frame in UpdateShooting and is set to _defaultCooldownTime on each
        /// shot. A new charge can begin only once it has reached zero or below.
        /// </summary>
        protected SafeFloat _cooldownTimer;
        /// <summary>
        /// Counts down from _chargeTime during a charge. Above zero, a release cancels the charge;
        /// at zero or below, a release fires.
        /// </summary>
        protected SafeFloat _chargeTimer;
        protected string _shoot1Ani;
        protected string _shoot2Ani;
        protected string _recoilAni;
        protected string _chargeAni;
        protected string _hurt1Ani;
        protected string _hurt2Ani;
        protected string _fire1Ani;
        protected string _fire2Ani;
        protected string _chargeFullAni;
        protected string _die;
        /// <summary>
        /// Time between the end of one shot and the start of the next charge, exposed through
        /// __n12200e3db252eac7e87be072 and __n471c3cec4a5849072570e14a.
        /// </summary>
        protected SafeFloat _defaultCooldownTime;
        /// <summary>
        /// Fixed at construction. _chargeTime is rebuilt from it by GetChargeDuration at each
        /// charge start, and restored to it on reset.
        /// </summary>
        protected SafeFloat _baseChargeTime;
        /// <summary>
        /// Length of the charge clip's cycle. The clip's speed is set so that this length spans
        /// _chargeTime.
        /// </summary>
        protected float _chargeAniLength;
        protected SafeFloat _tripleCritChance;
        protected SafeFloat _tripleCritDamage;
        protected SafeInt _offsetAngle;
        protected int _muzzleOffsetX;
        protected int _muzzleOffsetY;
        /// <summary>
        /// Current charge length. Besides timing the charge, it sets the charge clip speed as
        /// _chargeAniLength / _chargeTime.
        /// </summary>
        protected SafeFloat _chargeTime;
        protected float _shakeStrength;
        protected float _shakeDuration;
        protected Vector3 _fireEffectOffset;
        protected Vector2 _shotParticleUpRandom;
        protected Vector2 _shotParticleUpSpeed;
        protected Vector2 _shotParticleUpAccel;
        protected Vector2 _shotParticleLeftRandom;
        protected int _shotParticleEmitCount;
        protected int _shotParticleEmitFrequency;
        protected int _emptyShotWarningCounter;
        /// <summary>
        /// Rolled once per shot before the collision loop. It selects the crit branch in
        /// __n3b1b07a15d2ef91320f5ba77 for every target of that shot.
        /// </summary>
        protected bool _isChargeCritShot;
        protected GameObject _effectNormalParticle;
        protected GameObject _effectChargeParticle;
        protected Animation _effectChargeParticleAnimation;
        /// <summary>
        /// Alternates the charge effect between its prepare and ready clips. It is set when prepare
        /// starts and cleared when ready starts.
        /// </summary>
        protected bool _chargeAniStarted;
        /// <summary>
        /// Pooled particle under pool id 79, and id 82 for the next field. Null means not spawned.
        /// Each non-null one is despawned with its own id before being cleared.
        /// </summary>
        protected BaseShurikenParticle _fullyChargedConsecutiveParticle;
        protected BaseShurikenParticle _thirdUnitFullyChargedParticle;
        /// <summary>
        /// Created only for talent id 315. Elsewhere it stays null, and every use is guarded by a
        /// null check.
        /// </summary>
        protected Transform _firstShotParticle;
        /// <summary>
        /// Set to _fireFlyRecallDelay at charge start and decremented through the whole charge,
        /// both before and after full charge. If it is negative at release, the lane's fireflies
        /// are recalled.
        /// </summary>
        protected SafeFloat _fireFlyRecallTimer = new SafeFloat(ZERO_TIME);
        // Placeholder values: no table or ability of this version gives the recalled fireflies'
        // speed factor or the charge time after which they are recalled.
        protected const float FIREFLY_SPEED_MULTIPLIER = 1f;
        protected const float FIREFLY_RECALL_DELAY = 0.5f;
        protected SafeFloat _fireFlySpeedMultiplier = new SafeFloat(FIREFLY_SPEED_MULTIPLIER);
        protected SafeFloat _fireFlyRecallDelay = new SafeFloat(FIREFLY_RECALL_DELAY);
        /// <summary>
        /// Reads per-talent tables into fields, builds sounds, the fire helper, the magazine and
        /// the effect objects, and then applies the animation setup. The per-frame update uses all
        /// of these, so none may be left unset.
        /// </summary>
        public PlayerWithSniper(Animation animation, Transform transform, BasicPlayer entity, GameObject gameObj, int entityClassificationIndex, int characterId, int weaponId, int talentId, int[] always0Array, int[] always1Array) :
            base(animation, transform, entity, entityClassificationIndex, characterId, weaponId, talentId, always0Array, always1Array)
        {
            _shoot1Ani = WeaponGeneralLogicV2.aaqy[talentId];
            _shoot2Ani = WeaponGeneralLogicV2.aaqz[talentId];
            _recoilAni = WeaponGeneralLogicV2.aara[talentId];
            _chargeAni = WeaponGeneralLogicV2.aarb[talentId];
            _hurt1Ani = WeaponGeneralLogicV2.aarg[talentId];
            _hurt2Ani = WeaponGeneralLogicV2.aari[talentId];
            _fire1Ani = WeaponGeneralLogicV2.aaqx[talentId];
            _fire2Ani = WeaponGeneralLogicV2.aark[talentId];
            _chargeFullAni = WeaponGeneralLogicV2.aare[talentId];
            _die = "All_Die";
            // Cooldown is the reciprocal of the rate minus the talent's charge time. For example,
            // a rate of 0.5 gives 2 seconds, and subtracting a charge time of 0.8 leaves a 1.2
            // second cooldown.
            _defaultCooldownTime = new SafeFloat(1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2(talentId, characterId) - WeaponGeneralLogicV2.StorageTime[talentId]);
            _chargeAniLength = 0.6f;
            _tripleCritChance = new SafeFloat(WeaponGeneralLogicV2.aapr[talentId]);
            _tripleCritDamage = new SafeFloat(WeaponGeneralLogicV2.aaps[talentId]);
            // Spread shrinks with tns and is truncated to whole degrees. For example, 10 × (1 −
            // 0.3) = 7, so shots deviate up to about 7 degrees.
            _offsetAngle = new SafeInt((int)(WeaponGeneralLogicV2.aapt[talentId] * (1f - entity.tns.value)));
            _muzzleOffsetX = (int)WeaponGeneralLogicDataV2.GetMuzzleOffset(talentId).x;
            _muzzleOffsetY = (int)WeaponGeneralLogicDataV2.GetMuzzleOffset(talentId).y;
            _shakeStrength = WeaponGeneralLogicDataV2.GetShakeStrength(talentId);
            _shakeDuration = 1.5f * WeaponGeneralLogicDataV2.GetShakeDuration(talentId);
            _fireEffectOffset = WeaponGeneralLogicV2.aarm[talentId];
            _shotParticleUpRandom = WeaponGeneralLogicV2.aarn[talentId];
            _shotParticleUpSpeed = WeaponGeneralLogicV2.aaro[talentId];
            _shotParticleUpAccel = WeaponGeneralLogicV2.aarp[talentId];
            _shotParticleLeftRandom = WeaponGeneralLogicV2.aarq[talentId];
            _shotParticleEmitCount = WeaponGeneralLogicV2.aarr[talentId];
            _shotParticleEmitFrequency = WeaponGeneralLogicV2.aars[talentId];
            // For example, a table charge time of 1.0 with syr at 0.2 gives a base charge of 0.8
            // seconds.
            _baseChargeTime = new SafeFloat(WeaponGeneralLogicV2.StorageTime[talentId] * (1f - syr.value));
            _chargeTime = new SafeFloat(_baseChargeTime.value);
            sxn.Add(1);
            // Classification 1 is always in sxn. The extra target classification is added to sxo
            // only when nyw accepts sxn with 37, and it widens both the raycast targets and the
            // hit filter after the first five hits.
            if (InteractiveManager.nyw(sxn, 37))
            {
                sxo.Add(536877824);
            }
            // Each sound is instantiated from an asset, set not to loop and appended. Their order
            // fixes the SOUND_ indices.
            AudioSource audioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/Player/Weapons/SniperUp")) as GameObject).GetComponent<AudioSource>();
            audioSource.loop = false;
            _playerSoundList.Add(audioSource);
            AudioSource audioSource2 = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/Player/Weapons/SniperAimed")) as GameObject).GetComponent<AudioSource>();
            audioSource2.loop = false;
            _playerSoundList.Add(audioSource2);
            AudioSource audioSource3 = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/WeaponEffect/FullyCharged")) as GameObject).GetComponent<AudioSource>();
            audioSource3.loop = false;
            _playerSoundList.Add(audioSource3);
            AudioSource audioSource4 = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/Player/Weapons/QBReady")) as GameObject).GetComponent<AudioSource>();
            audioSource4.loop = false;
            _playerSoundList.Add(audioSource4);
            _hasShot = false;
            _isCharging = false;
            _fireHelper = new GunFirer(2, gameObj, 1, null);
            // Capacity is the base ammo scaled by 1 + tjp, truncated and at least 1. For example,
            // 10 × 1.25 = 12.5 gives 12, and a base of 0 gives 1.
            _magazine = new Counter((int)Mathf.Max(_maxAmmoBeforeReload.value * (1f + _entity.tjp.value), 1f));
            _cooldownTimer = new SafeFloat(ZERO_TIME);
            _chargeTimer = new SafeFloat(ZERO_TIME);
            _emptyShotWarningCounter = EMPTY_SHOT_WARNING_COUNT;
            // Must come after _chargeTime is set, because the animation setup divides by
            // _chargeTime to get the charge clip speed.
            __n30f3eb204192f8496e6b3b83();
            _effectNormalParticle = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/SuperChargeParticle")) as GameObject;
            _effectNormalParticle.particleEmitter.emit = false;
            _effectNormalParticle.renderer.materials[0].renderQueue = 3100;
            _effectNormalParticle.transform.position = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? -9 : 9), 100f, 5f);
            _effectChargeParticle = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/Particle/SniperChargeEffect")) as GameObject;
            // A zero scale marks the charge effect as hidden. UpdateShooting tests for zero scale
            // to play the fully-charged sound only in the frame the effect first appears.
            _effectChargeParticle.transform.localScale = Vector3.zero;
            _effectChargeParticle.transform.Find("SniperChargeInner").renderer.materials[0].renderQueue = 3100;
            _effectChargeParticleAnimation = _effectChargeParticle.animation;
            _effectChargeParticleAnimation["SniperChargePrepareAni"].speed = 1f;
            _effectChargeParticleAnimation["SniperChargeReadyAni"].speed = 1f;
            _fullyChargedConsecutiveParticle = null;
            _thirdUnitFullyChargedParticle = null;
            if (talentId == 315)
            {
                // It is played and then cleared, so it starts with no visible particles. It is
                // attached under sxa and later played or stopped as consecutive mode turns on or
                // off.
                _firstShotParticle = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/SuperFirstShoot")) as GameObject).transform;
                ShurikenParticleManager.Play(_firstShotParticle, 3100);
                ShurikenParticleManager.Clear(_firstShotParticle);
                _firstShotParticle.parent = sxa.Find(apna());
                _firstShotParticle.localScale = Vector3.one;
                _firstShotParticle.localPosition = new Vector3(-155f, 3f, 0f);
            }
        }

        protected static readonly Vector3 CHARGE_EFFECT_SCALE = new Vector3(0.95f, 0.85f, 0.95f);
        /// <summary>
        /// Assigns layers, blend modes and speeds to every weapon clip. The reset method calls it
        /// again so that the charge speed follows the restored _chargeTime. For example, a 0.6 clip
        /// over a 1.2 second charge runs at speed 0.5.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            _animation[_recoilAni].layer = 3;
            _animation[_recoilAni].blendMode = AnimationBlendMode.Blend;
            _animation[_chargeAni].layer = 2;
            _animation[_chargeAni].speed = _chargeAniLength / _chargeTime.value;
            _animation[_chargeAni].blendMode = AnimationBlendMode.Additive;
            _animation[_hurt1Ani].layer = 1;
            _animation[_hurt1Ani].blendMode = AnimationBlendMode.Additive;
            _animation[_hurt1Ani].speed = 1.5f;
            _animation[_hurt2Ani].layer = 1;
            _animation[_hurt2Ani].blendMode = AnimationBlendMode.Additive;
            _animation[_hurt2Ani].speed = 2f;
            _animation[_fire1Ani].layer = 2;
            _animation[_fire1Ani].blendMode = AnimationBlendMode.Blend;
            _animation[_fire2Ani].layer = 1;
            _animation[_fire2Ani].time = 0.1f;
            _animation[_fire2Ani].blendMode = AnimationBlendMode.Additive;
            _animation[_chargeFullAni].layer = 3;
            _animation[_chargeFullAni].blendMode = AnimationBlendMode.Additive;
            _animation[_die].wrapMode = WrapMode.ClampForever;
            _animation[_die].layer = 10;
            _animation[_die].blendMode = AnimationBlendMode.Blend;
            // Seconds until the next random idle expression, between 0 and 7.
            _idleTimer = UnityEngine.Random.value * 7f;
        }

        /// <summary>
        /// Per-frame entry. It resets on death or revival, picks the pose, returns early while
        /// paused, and then runs shooting, animation, __n8af9015d11cf6d63d0346cbd and the fire
        /// helper in that order.
        /// </summary>
        public override void __nc555eab45d08845ae9f10d45()
        {
            // Death, appo or revival drops any charge, cooldown and held-charge progress, hides
            // the charge effects and despawns both pooled particles, so a revived player starts
            // from a neutral state.
            if (_entity.IsDead() || _entity.appo() || _entity.txl.IsReviving())
            {
                _hasShot = false;
                _cooldownTimer.value = ZERO_TIME;
                _isCharging = false;
                _chargeTimer.value = ZERO_TIME;
                szh = false;
                szi = ZERO_TIME;
                _effectNormalParticle.particleEmitter.emit = false;
                _effectChargeParticle.transform.localScale = Vector3.zero;
                _effectChargeParticleAnimation.Stop();
                szj = false;
                szk = ZERO_TIME;
                if (_fullyChargedConsecutiveParticle != null)
                {
                    MonoBasicLevel.levelManager.GetParticlePool().Despawn(79, _fullyChargedConsecutiveParticle);
                    _fullyChargedConsecutiveParticle = null;
                }
                if (_thirdUnitFullyChargedParticle != null)
                {
                    MonoBasicLevel.levelManager.GetParticlePool().Despawn(82, _thirdUnitFullyChargedParticle);
                    _thirdUnitFullyChargedParticle = null;
                }
            }
            // While charging or cooling down, the pose is held at 1 and the base update is
            // skipped, unless the death state 3 is active. Otherwise the base update chooses sxb.
            if (_isCharging || _cooldownTimer.value > 0)
            {
                if (sxb != 3)
                {
                    sxb = 1;
                }
            }
            else
            {
                base.__nc555eab45d08845ae9f10d45();
            }
            if (MonoBasicLevel.levelManager.IsPaused())
                return;
            // Cleared before UpdateShooting so that only a shot in this frame can set it again.
            _hasShot = false;
            // Shooting input is processed only when arnc is false and the entity is not in the
            // appo state. Animation and effects still update either way.
            if (!MonoBasicLevel.levelManager.arnc())
            {
                if (!_entity.appo())
                    UpdateShooting();
            }
            UpdateAnimation();
            __n8af9015d11cf6d63d0346cbd();
            _fireHelper.Update();
        }

        public override int __n1347c120e654db31caff99d4()
        {
            return _magazine.GetCapacity();
        }

        public override int __ndce37f3512b6337d27290436()
        {
            return _magazine.GetCount();
        }

        public override void __n01da380a2b8585b596309066(int amount)
        {
            _magazine.SetCapacity(amount);
        }

        public override void __n730cf5cef8fe9097fe1f450c(float amount)
        {
            _magazine.SetCount(amount);
        }

        /// <summary>
        /// Refills the magazine to its current capacity.
        /// </summary>
        public override void __n7d2862621c8bd4880d60e30b()
        {
            _magazine.SetCount(_magazine.GetCapacity());
        }

        /// <summary>
        /// This drives the layered animation from sxb. State 3 plays the death clip only,
        /// state 1 is the shooting pose and state 2 is the alternate pose. It then layers hurt,
        /// fire, charge and idle expression clips on top.
        /// </summary>
        private void UpdateAnimation()
        {
            // While animations are locked, none of the clip changes below run, including the death
            // clip.
            if (_animationLocked)
            {
                return;
            }
            if (sxb == 3)
            {
                // The death clip is started only once. Stopping all other clips first keeps only
                // layer 10 visible.
                if (!_animation.IsPlaying(_die))
                {
                    _animation.Stop();
                    _animation.Play(_die);
                    _entity.apoc().kji(6);
                }
                return;
            }
            if (sxb == 1)
            {
                // In pose 1, the charge clip, the recoil clip or neither is layered over
                // _shoot1Ani, which is cross-faded every frame.
                if (_isCharging)
                {
                    _animation.CrossFade(_chargeAni, ZERO_TIME);
                }
                else if (_hasShot)
                {
                    _animation.Stop(_chargeAni);
                    _animation.Play(_recoilAni);
                }
                else
                {
                    _animation.Stop(_chargeAni);
                }
                _animation.CrossFade(_shoot1Ani);
            }
            else if (sxb == 2)
            {
                if (_animation.IsPlaying(_fire1Ani))
                {
                    _animation.Stop(_fire1Ani);
                }
                _animation.CrossFade(_shoot2Ani, ZERO_TIME);
                _animation.Stop(_chargeAni);
            }
            // When the timer runs out, it rerolls between 0 and 7 seconds and plays one of two
            // expressions with equal odds.
            if (_idleTimer >= 0)
            {
                _idleTimer -= Time.deltaTime;
            }
            else
            {
                _idleTimer = UnityEngine.Random.value * 7f;
                if (UnityEngine.Random.value < 0.5f)
                {
                    _entity.apoc().kji(3);
                }
                else
                {
                    _entity.apoc().kji(2);
                }
            }
            // Under apoq, the alternate pose runs at 2.5 and expression 5 is set. Otherwise the
            // pose runs at 1.3 and a finished hurt clip is stopped.
            if (_entity.apoq())
            {
                _animation[_shoot2Ani].speed = 2.5f;
                _entity.apoc().kji(5);
            }
            else
            {
                _animation[_shoot2Ani].speed = 1.3f;
                if (_animation.IsPlaying(_hurt1Ani))
                {
                    if (_animation[_hurt1Ani].normalizedTime >= 1)
                    {
                        _animation.Stop(_hurt1Ani);
                    }
                }
            }
            if (_animation.IsPlaying(_chargeAni))
            {
                _animation[_chargeAni].speed = _chargeAniLength / _chargeTime.value;
                // Expression 4 begins at half the charge time remaining. For example, with a 1.2
                // second charge it starts at 0.6 seconds left, and the full-charge clip starts at
                // zero or below.
                if (_chargeTimer.value <= _chargeTime.value * 0.5)
                {
                    _entity.apoc().kji(4);
                    if (_chargeTimer.value <= 0)
                    {
                        if (!_animation.IsPlaying(_chargeFullAni))
                        {
                            _animation.Play(_chargeFullAni);
                        }
                    }
                }
            }
            else
            {
                if (_animation.IsPlaying(_chargeFullAni))
                {
                    _animation.Stop(_chargeFullAni);
                }
            }
            // The hurt clip matches the current pose, so pose 1 plays _hurt1Ani and pose 2 plays
            // _hurt2Ani.
            if (_entity.apou())
            {
                if (sxb == 1)
                {
                    if (!_animation.IsPlaying(_hurt1Ani))
                    {
                        _animation.Play(_hurt1Ani);
                    }
                }
                else if (sxb == 2)
                {
                    if (!_animation.IsPlaying(_hurt2Ani))
                    {
                        _animation.Play(_hurt2Ani);
                    }
                }
                _entity.apoc().kji(5);
            }
            // sxc is used up here. It also blocks a new charge in UpdateShooting until this
            // method has cleared it.
            if (sxc)
            {
                sxc = false;
                if (sxb == 1)
                {
                    if (!_animation.IsPlaying(_fire1Ani))
                    {
                        _animation.Play(_fire1Ani);
                    }
                }
                else if (sxb == 2)
                {
                    if (!_animation.IsPlaying(_fire2Ani))
                    {
                        _animation.Play(_fire2Ani);
                    }
                }
            }
            if (_firstShotParticle != null)
            {
                // Moves the first-shot particle in local z depending on facing. It uses 0 when
                // facing right and −1.8 when facing left.
                TransformExtension.SetLocalZ(_firstShotParticle, !_entity.IsFacingLeft() ? ZERO_TIME : -1.8f);
            }
        }

        /// <summary>
        /// Advances the timers, reads the input to start, cancel or release a charge, resolves a
        /// shot's cost, hits and effects, and then updates the charge and held-charge visuals. It
        /// does nothing in the death pose or when uat is false.
        /// </summary>
        private void UpdateShooting()
        {
            if (sxb == 3 || !_entity.uat())
            {
                return;
            }
            _cooldownTimer.value -= Time.deltaTime;
            szo += Time.deltaTime;
            _hasShot = false;
            // Consecutive mode turns on once enough time has passed since the last shot. A shot
            // resets szo, so the first shot after a pause gets the bonus.
            szn = szo >= szm.value;
            if (_firstShotParticle != null)
            {
                if (szn)
                {
                    ShurikenParticleManager.Play(_firstShotParticle);
                }
                else
                {
                    ShurikenParticleManager.Stop(_firstShotParticle);
                }
            }
            IController controller = _entity.apnz();
            // Holds when the magazine has szg rounds, or when the energy needed for szg rounds is
            // below apnn. For example, szg 3, apni 100, capacity 10 and tlz 0.5 give 3 × 100 / 100
            // / 10 / 0.5 = 0.6, which must be below apnn.
            bool canTriRetention = _magazine.GetCount() >= szg.value
                || _entity.tlz.value > 0f
                && szg.value * _entity.apni() / 100d / _magazine.GetCapacity() / _entity.tlz.value < _entity.apnn();
            // A shot is allowed if syw is set or the magazine has rounds. With an empty magazine,
            // it is allowed only when tlz is above zero and the energy for 1 + trj rounds, at the
            // same conversion as above, is below apnn.
            bool hasAmmo;
            if (!syw && _magazine.IsEmpty())
            {
                if (_entity.tlz.value > 0f)
                {
                    hasAmmo = (1 + _entity.trj.value) * _entity.apni() / 100d / _magazine.GetCapacity() / _entity.tlz.value < _entity.apnn();
                }
                else
                {
                    hasAmmo = false;
                }
            }
            else
            {
                hasAmmo = true;
            }
            // Input state 2 for this player's one-based index starts a charge. This needs the
            // cooldown to be finished and sxc, the pending fire clip, to be cleared.
            if (controller.__nbd4fc42a21f1f860a1030e6e(_playerIndex + 1) == 2)
            {
                if (_cooldownTimer.value <= 0 && !sxc)
                {
                    if (!hasAmmo)
                    {
                        // The empty feedback repeats only after the previous empty sound has
                        // ended, so holding the input does not count every frame toward the
                        // warning.
                        if (!_playerSoundList[2].isPlaying)
                        {
                            tgn(2);
                            _entity.apny().ugu();
                            if (_entity.tlz.value <= 0f)
                            {
                                // Counted only when there is no energy fallback, because tlz is at
                                // or below zero.
                                if (--_emptyShotWarningCounter <= 0)
                                {
                                    _entity.ubc();
                                    _emptyShotWarningCounter = EMPTY_SHOT_WARNING_COUNT;
                                }
                            }
                        }
                    }
                    else if (!_isCharging)
                    {
                        // The charge length is recomputed at each start, so a change in apnr
                        // versus top takes effect from the next charge.
                        _chargeTime.value = GetChargeDuration();
                        _isCharging = true;
                        _chargeTimer.value = _chargeTime.value;
                        _fireFlyRecallTimer.value = _fireFlyRecallDelay.value;
                        szh = false;
                        szi = ZERO_TIME;
                        szj = false;
                        szk = ZERO_TIME;
                    }
                }
            }
            if (_isCharging)
            {
                _chargeTimer.value -= Time.deltaTime;
                _fireFlyRecallTimer.value -= Time.deltaTime;
                // Input state 1 or 3 before the charge completes cancels it with no shot and no
                // cost. The cooldown is left as it was.
                if (_chargeTimer.value > 0)
                {
                    if (controller.__nbd4fc42a21f1f860a1030e6e(_playerIndex + 1) == 1
                        || controller.__nbd4fc42a21f1f860a1030e6e(_playerIndex + 1) == 3)
                    {
                        _isCharging = false;
                        _chargeTimer.value = ZERO_TIME;
                        szh = false;
                        szi = ZERO_TIME;
                        szj = false;
                        szk = ZERO_TIME;
                    }
                    // Time within the current loop of the charge clip, in seconds. For example,
                    // length 0.6 and time 1.45 give 2 loops and 0.25, so the up sound plays in the
                    // 0 to 0.1 window and the aimed sound in the 0.4 to 0.5 window.
                    int loops = (int)(_animation[_chargeAni].time / _animation[_chargeAni].length);
                    float localNormalizedTime = _animation[_chargeAni].time - _animation[_chargeAni].length * loops;
                    if (localNormalizedTime > 0 && localNormalizedTime < 0.1f)
                    {
                        if (!_playerSoundList[SOUND_SNIPER_UP].isPlaying)
                        {
                            tgn(SOUND_SNIPER_UP);
                        }
                    }
                    if (localNormalizedTime > AIMED_SOUND_TIME && localNormalizedTime < 0.5f)
                    {
                        if (!_playerSoundList[SOUND_SNIPER_AIMED].isPlaying)
                        {
                            tgn(SOUND_SNIPER_AIMED);
                        }
                    }
                }
                else
                {
                    // After full charge, szi and szk measure how long the charge has been held
                    // past completion.
                    szi += Time.deltaTime;
                    szk += Time.deltaTime;
                    // Input state 1 or 3 after full charge fires the shot.
                    if (controller.__nbd4fc42a21f1f860a1030e6e(_playerIndex + 1) == 1
                        || controller.__nbd4fc42a21f1f860a1030e6e(_playerIndex + 1) == 3)
                    {
                        __nb526b58ea54eb5e51923aaa2();
                        // The strong shot szh needs szi to reach szf with canTriRetention. szj
                        // needs szk to reach tfk with hasAmmo. Both are decided once, at release.
                        szh = szi >= szf.value && canTriRetention;
                        szj = szk >= tfk.value && hasAmmo;
                        _isCharging = false;
                        _cooldownTimer.value = _defaultCooldownTime.value;
                        // If the magazine is empty and ammo limits apply, the shot's cost from
                        // tgo is charged as energy, converted at maxEnergy / 100 / capacity /
                        // rate. Otherwise it is taken from the magazine.
                        int ammoAfterShot = tgo(_magazine.GetCount(), _magazine.GetCapacity());
                        if (_magazine.IsEmpty() && !syw)
                        {
                            _entity.uay(ammoAfterShot * _entity.apni() / 100f / _magazine.GetCapacity() / _entity.tlz.value);
                            _entity.uca(3, 5);
                        }
                        else
                        {
                            _magazine.SetCount(ammoAfterShot);
                            apnd();
                        }
                        // Recalls only if the whole charge lasted longer than the recall delay and
                        // the speed multiplier is positive.
                        if (_fireFlyRecallTimer.value < 0f && _fireFlySpeedMultiplier.value > 0f)
                        {
                            // Every object of this classification in the entity's lane is cast to
                            // FireFly and sent to a point 600 units ahead and 100 up. The
                            // direction follows facing.
                            List<BaseDynamicObject> laneObjectsOfClassifications = MonoBasicLevel.levelManager.GetDynamicObjectManager().GetDynamicObjects(new int[]
                            {
                                536891392
                            }, _entity.__nce43ee4403938454977cd110());
                            foreach (BaseDynamicObject dynamicObject in laneObjectsOfClassifications)
                            {
                                FireFly current = (FireFly)dynamicObject;
                                Vector3 target = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? 600 : -600), 100f, 0f);
                                float speed = WeaponGeneralLogicV2.aaqd[_weaponId.value] * _fireFlySpeedMultiplier.value;
                                current.FlyTo(target, speed);
                            }
                            // When five or more fireflies were recalled, two more are spawned.
                            if (laneObjectsOfClassifications.Count >= 5)
                            {
                                for (int i = 0; i < 2; ++i)
                                {
                                    MonoBasicLevel.levelManager.GetDynamicObjectManager().SpawnFireFly(_entity);
                                }
                            }
                        }
                        _hasShot = true;
                        // A random spread in degrees converted to radians, with a second copy
                        // scaled by the perspective ratio for the visual shot.
                        float angle = UnityEngine.Random.Range(-_offsetAngle.value, _offsetAngle.value) * 0.017453292f;
                        float projectedAngle = angle * LevelConstants.PerspectiveRatio;
                        // When facing left, both angles are mirrored across the vertical axis. For
                        // example, 0.1 becomes π − 0.1 ≈ 3.042, and −0.1 becomes −π + 0.1. An
                        // exact 0 becomes −π, which still points left.
                        if (_entity.IsFacingLeft())
                        {
                            if (angle > 0)
                            {
                                angle = 3.1415927f - angle;
                                projectedAngle = 3.1415927f - projectedAngle;
                            }
                            else
                            {
                                angle = -3.1415927f - angle;
                                projectedAngle = -3.1415927f - projectedAngle;
                            }
                        }
                        // The ray reaches twice the screen width, with its sign showing direction.
                        // Only its absolute value is used for the offset below.
                        float range = GlobalVars.GetScreenWidth() * 2f;
                        if (_entity.IsFacingLeft())
                        {
                            range = -range;
                        }
                        // The offset is the ray's end point relative to sxa. x and z come from the
                        // angle, and y is set from the resulting z times the perspective ratio
                        // before sxa's position is subtracted.
                        Vector3 localOffset = sxa.position;
                        localOffset.x += Mathf.Abs(range) * Mathf.Cos(angle);
                        localOffset.z += Mathf.Abs(range) * Mathf.Sin(angle);
                        localOffset.y = localOffset.z * LevelConstants.PerspectiveRatio;
                        localOffset -= sxa.position;
                        bool isShootFriendNPC = false;
                        float shootDistance = range;
                        // Targets are the classifications from nvk for this side, followed by
                        // every entry of sxo.
                        int[] targetClassifications = new int[EntityData.nvk(_entity.IsAlly()).Length + sxo.Count];
                        EntityData.nvk(_entity.IsAlly()).CopyTo(targetClassifications, 0);
                        sxo.CopyTo(targetClassifications, EntityData.nvk(_entity.IsAlly()).Length);
                        List<ICollision> collisions = CollisionManager.Raycast(this, angle, range, targetClassifications);
                        if (__n218dce40be32f613cff79013(_tripleCritChance.value))
                        {
                            _isChargeCritShot = true;
                        }
                        else
                        {
                            _isChargeCritShot = false;
                        }
                        // In consecutive mode a shot never misses. Otherwise the miss test takes
                        // the signed shot distance and the triple-crit damage value.
                        bool missed = !szn && __n43882baa21a7479ae6990c2a(shootDistance, _tripleCritDamage.value);
                        bool hitEnemy = false;
                        int index = 0;
                        while (index < collisions.Count)
                        {
                            // On a miss, no hit interacts. Otherwise each processed hit gets an
                            // interaction.
                            if (index < COLLISION_CHECK_LENGTH || EntityClassifier.IsOfClassification(collisions[index].GetClassification(), 536877824))
                            {
                                if (!missed)
                                {
                                    ICollision feedback = collisions[index];
                                    // A copy, so that adding 67 for an szj shot never changes sxn
                                    // itself.
                                    List<int> classifications = new List<int>(sxn);
                                    if (szj)
                                    {
                                        classifications.Add(67);
                                    }
                                    InteractiveManager.Interact(this, feedback, classifications.ToArray());
                                    BaseNPC feedbackAsBaseNPC = feedback as BaseNPC;
                                    // Flags a shot that hits the NPC whose id matches apoh.
                                    if (!isShootFriendNPC && feedbackAsBaseNPC != null)
                                    {
                                        if (_entity.apoh() != null)
                                        {
                                            if (feedbackAsBaseNPC.GetId() == _entity.apoh().GetId())
                                            {
                                                isShootFriendNPC = true;
                                            }
                                        }
                                    }
                                    // Any BaseNPC hit, including that NPC, counts for hitEnemy.
                                    // Only NPCs still alive after the interaction can spawn a
                                    // firefly, with probability tfj.
                                    if (feedbackAsBaseNPC != null)
                                    {
                                        hitEnemy = true;
                                        if (!feedbackAsBaseNPC.IsDead())
                                        {
                                            if (tfj.value > 0f)
                                            {
                                                if (UnityEngine.Random.value < tfj.value)
                                                {
                                                    MonoBasicLevel.levelManager.GetDynamicObjectManager().SpawnFireFly(_entity);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            index += 1;
                        }
                        if (hitEnemy)
                        {
                            __n79c2a5503350b435a0038d95();
                        }
                        if (isShootFriendNPC)
                        {
                            _entity.udb();
                        }
                        // The visual shot uses the perspective-scaled angle, while the raycast
                        // above used the unscaled one.
                        Fire(projectedAngle, range, localOffset, _entity.IsFacingLeft());
                        tgn(0);
                        if (szh)
                        {
                            GameObject explodeParticle = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/SuperChargeExplodeParticle")) as GameObject;
                            explodeParticle.transform.position = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? -9 : 9), 100f, 0f);
                            explodeParticle.transform.renderer.materials[0].renderQueue = 3100;
                        }
                        if (szj)
                        {
                            MonoBasicLevel.levelManager.GetParticlePool().Spawn(83, _entity.GetPosition() + new Vector3(0f, 90f, -20f), null);
                        }
                        // Clears consecutive mode and all held-charge progress, so the next shot
                        // must earn its bonuses again.
                        szn = false;
                        szo = ZERO_TIME;
                        szh = false;
                        szi = ZERO_TIME;
                        szj = false;
                        szk = ZERO_TIME;
                    }
                }
            }
            // szf at float.MaxValue switches the held-charge visuals off entirely.
            if (szf.value < float.MaxValue)
            {
                if (szi <= 0)
                {
                    _effectNormalParticle.particleEmitter.emit = false;
                    _effectChargeParticle.transform.localScale = Vector3.zero;
                    _effectChargeParticleAnimation.Stop();
                }
                else if (szi >= szf.value && canTriRetention)
                {
                    if (!_playerSoundList[SOUND_FULLY_CHARGED].isPlaying)
                    {
                        // Plays only in the frame the effect goes from hidden to shown, when its
                        // scale is still zero.
                        if (_effectChargeParticle.transform.localScale == Vector3.zero)
                        {
                            tgn(SOUND_FULLY_CHARGED);
                        }
                    }
                    _effectNormalParticle.particleEmitter.emit = true;
                    TransformExtension.SetLocalRotationY(_effectChargeParticle.transform, !_entity.IsFacingLeft() ? 180f : 0f);
                    _effectChargeParticle.transform.localScale = CHARGE_EFFECT_SCALE;
                    // If neither clip is playing, the prepare clip starts. Once it ends, the ready
                    // clip starts. When that ends, prepare starts again, so the two alternate for
                    // as long as the shot stays fully charged.
                    if (!_chargeAniStarted)
                    {
                        if (!_effectChargeParticleAnimation.IsPlaying(CHARGE_PREPARE_ANI))
                        {
                            if (!_effectChargeParticleAnimation.IsPlaying(CHARGE_READY_ANI))
                            {
                                _effectChargeParticleAnimation.Play(CHARGE_PREPARE_ANI);
                                _chargeAniStarted = true;
                            }
                        }
                    }
                    if (_chargeAniStarted)
                    {
                        if (!_effectChargeParticleAnimation.IsPlaying(CHARGE_PREPARE_ANI))
                        {
                            if (!_effectChargeParticleAnimation.IsPlaying(CHARGE_READY_ANI))
                            {
                                _effectChargeParticleAnimation.Play(CHARGE_READY_ANI);
                                _chargeAniStarted = false;
                            }
                        }
                    }
                }
                else if (canTriRetention)
                {
                    // While held charge is building toward szf, only the normal particle emits.
                    _effectNormalParticle.particleEmitter.emit = true;
                    _chargeAniStarted = false;
                }
            }
            // Both effects follow the entity every frame, 9 units behind its facing.
            _effectNormalParticle.transform.position = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? -9 : 9), 100f, 5f);
            _effectChargeParticle.transform.position = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? -9 : 9), 0, 5f);
            // tfk at float.MaxValue switches the szj particles off.
            if (tfk.value != float.MaxValue)
            {
                // Past tfk, the 82 particle is spawned once with the QBReady sound, and the 79
                // particle is cleared. Between zero and tfk, only the 79 particle shows. Otherwise
                // both are despawned.
                if (szk > tfk.value && hasAmmo)
                {
                    if (_thirdUnitFullyChargedParticle == null)
                    {
                        _thirdUnitFullyChargedParticle = MonoBasicLevel.levelManager.GetParticlePool().Spawn(82, __nbd4fc42a21f1f860a1030e6e() + new Vector3(0, 0, -20f), null);
                        tgn(SOUND_QB_READY);
                    }
                    if (_fullyChargedConsecutiveParticle != null)
                    {
                        ShurikenParticleManager.Clear(_fullyChargedConsecutiveParticle.GetTransform());
                        _fullyChargedConsecutiveParticle = null;
                    }
                }
                else if (szk > 0 && hasAmmo)
                {
                    if (_fullyChargedConsecutiveParticle == null)
                    {
                        _fullyChargedConsecutiveParticle = MonoBasicLevel.levelManager.GetParticlePool().Spawn(79, __nbd4fc42a21f1f860a1030e6e() + new Vector3(0, 60f, -20f), null);
                    }
                }
                else
                {
                    if (_fullyChargedConsecutiveParticle != null)
                    {
                        MonoBasicLevel.levelManager.GetParticlePool().Despawn(79, _fullyChargedConsecutiveParticle);
                        _fullyChargedConsecutiveParticle = null;
                    }
                    if (_thirdUnitFullyChargedParticle != null)
                    {
                        MonoBasicLevel.levelManager.GetParticlePool().Despawn(82, _thirdUnitFullyChargedParticle);
                        _thirdUnitFullyChargedParticle = null;
                    }
                }
            }
        }

        /// <summary>
        /// Shortens the base charge by toq while apnr exceeds top. For example, a base of 1.0 with
        /// toq 0.3 gives 0.7 seconds.
        /// </summary>
        protected float GetChargeDuration()
        {
            float chargeDuration = _baseChargeTime.value;
            if (_entity.apnr() > _entity.top.value)
            {
                chargeDuration *= 1f - _entity.toq.value;
            }
            return chargeDuration;
        }

        /// <summary>
        /// Shakes the camera, emits the muzzle particles, shifts the muzzle by its table offsets
        /// mirrored for facing, and then fires through _fireHelper along the path chosen by the
        /// weapon's aapf name.
        /// </summary>
        protected void Fire(float angle, float shootDistance, Vector3 localOffset, bool isLeft)
        {
            float positionX = sxa.position.x;
            float positionY = sxa.position.y;
            float positionZ = sxa.position.z;
            MonoBasicLevel.levelManager.GetCameraShaker().Shake(_shakeStrength, _shakeDuration);
            Vector3 effectOffset = _fireEffectOffset;
            // Mirrors the effect offset in x for left facing. Only the local copy is changed, not
            // _fireEffectOffset.
            if (isLeft)
            {
                effectOffset.x = -effectOffset.x;
            }
            MonoBasicLevel.levelManager.GetEffectManager().ps(sxa.position + effectOffset, _entity.IsFacingLeft(), _shotParticleUpRandom, _shotParticleUpSpeed, _shotParticleUpAccel, _shotParticleLeftRandom, _shotParticleEmitCount, _shotParticleEmitFrequency);
            if (_entity.IsFacingLeft())
            {
                positionX -= _muzzleOffsetX;
            }
            else
            {
                positionX += _muzzleOffsetX;
            }
            positionY += _muzzleOffsetY;
            // The two black shot names use the overload without distance or angle and also spawn a
            // black arrow. elect_shot_1 adds an extra effect after the normal shot.
            if (WeaponGeneralLogicV2.aapf[_weaponId.value] == "black_shot_1" || WeaponGeneralLogicV2.aapf[_weaponId.value] == "black_shot_2")
            {
                _fireHelper.Fire(positionX, positionY, positionZ, isLeft);
                MonoBasicLevel.levelManager.GetDynamicObjectManager().SpawnBlackArrow(new Vector3(positionX, positionY, positionZ), isLeft);
            }
            else
            {
                _fireHelper.Fire(positionX, positionY, positionZ, shootDistance, angle, localOffset, isLeft);
                if (WeaponGeneralLogicV2.aapf[_weaponId.value] == "elect_shot_1")
                {
                    MonoBasicLevel.levelManager.GetEffectManager().pu(new Vector3(positionX, positionY, positionZ), isLeft);
                }
            }
        }

        /// <summary>
        /// After the base step, hides both charge effects.
        /// </summary>
        public override void __nb9962538acb6bacba419740c()
        {
            base.__nb9962538acb6bacba419740c();
            _effectNormalParticle.particleEmitter.emit = false;
            _effectChargeParticle.transform.localScale = Vector3.zero;
            _effectChargeParticleAnimation.Stop();
        }

        /// <summary>
        /// Restores charge length, timers, held-charge and consecutive state, despawns the pooled
        /// particles, reapplies the clip setup and resets the fire helper.
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 newRelativePosition, bool isLeft)
        {
            base.__n58f7b0780592032e4d8602a3(newRelativePosition, isLeft);
            _chargeTime.value = _baseChargeTime.value;
            _cooldownTimer.value = ZERO_TIME;
            _chargeTimer.value = ZERO_TIME;
            szi = ZERO_TIME;
            szh = false;
            szk = ZERO_TIME;
            szj = false;
            if (_fullyChargedConsecutiveParticle != null)
            {
                MonoBasicLevel.levelManager.GetParticlePool().Despawn(79, _fullyChargedConsecutiveParticle);
                _fullyChargedConsecutiveParticle = null;
            }
            if (_thirdUnitFullyChargedParticle != null)
            {
                MonoBasicLevel.levelManager.GetParticlePool().Despawn(82, _thirdUnitFullyChargedParticle);
                _thirdUnitFullyChargedParticle = null;
            }
            _hasShot = false;
            _isCharging = false;
            szn = false;
            szo = ZERO_TIME;
            // Runs after _chargeTime is restored, so the charge clip speed matches the base charge
            // time.
            __n30f3eb204192f8496e6b3b83();
            _fireHelper.Reset();
            _effectNormalParticle.particleEmitter.emit = false;
            _effectChargeParticle.transform.localScale = Vector3.zero;
            _effectChargeParticleAnimation.Stop();
        }

        /// <summary>
        /// After the base step, runs the same clip update used every frame.
        /// </summary>
        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            UpdateAnimation();
        }

        public override void __n6ab26e5d14ad455b0508f428()
        {
            base.__n6ab26e5d14ad455b0508f428();
            __n8af9015d11cf6d63d0346cbd();
            _fireHelper.Update();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 999999;
        }

        /// <summary>
        /// Builds the attack for one target from base power and the current shot's flags.
        /// UpdateShooting sets _isChargeCritShot, szh and szj before its collision loop and clears
        /// szh, szi and szn after Fire, so these reads see a shot's values only while that loop
        /// runs.
        /// </summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            float attackPower = _attackPower.value * _entity.appy(_playerIndex + 1);
            AttackData.AttackLevel attackLevel;
            float critMultiplier;
            if (_isChargeCritShot)
            {
                // Crit multiplies by 2 + tly, plus tor while apnr exceeds top, and never by less
                // than 1. For example, tly 0.5 turns 100 into 250.
                critMultiplier = 2f + _entity.tly.value;
                if (_entity.apnr() > _entity.top.value)
                {
                    critMultiplier += _entity.tor.value;
                }
                attackPower *= Mathf.Max(1f, critMultiplier);
                attackLevel = AttackData.AttackLevel.BREAK_LV1;
            }
            else
            {
                attackLevel = AttackData.AttackLevel.NORMAL_LV1;
            }

            if (szh)
            {
                attackPower *= sze.value;
                attackLevel = AttackData.AttackLevel.BREAK_LV2;
            }

            // The distance bonus is added after the crit and szh factors but before the later
            // multipliers. For example, 250 + 0.1 × 300 = 280, which szl 1.5 then raises to 420.
            if (tdf.value > 0)
            {
                attackPower += tdf.value * Mathf.Abs(sxa.position.x - target.GetPosition().x);
            }
            int steps;
            float bonus;
            // Held charge beyond 0.5 seconds adds tfg per full tff interval, capped at tfh, and
            // multiplies by 5 plus that bonus. For example, szi 1.3, tff 0.2, tfg 0.1 and tfh 1
            // give 4 steps, a bonus of 0.4 and a multiplier of 5.4.
            if (tff.value > 0f)
            {
                if (tfg.value > 0f && szi > 0.5f)
                {
                    steps = (int)((szi - 0.5f) / tff.value);
                    bonus = Mathf.Min(steps * tfg.value, tfh.value);
                    attackPower *= 5f + bonus;
                }
            }
            // Consecutive mode multiplies by szl and also raises the level to BREAK_LV2.
            if (szn)
            {
                attackPower *= szl.value;
                attackLevel = AttackData.AttackLevel.BREAK_LV2;
            }
            attackPower *= __n0b427acd4088d248408e38b3();
            return DataLogicV2.ApplyWeaponBuffs(new AttackData(__n52b8ce9529783f5de541b487(), attackPower, __na37473f76d4814e67eb34285(target), true, 0f, 0f, DataLogicV2.GetElementType(_weaponId.value), DataLogicV2.GetElementRate(_weaponId.value), DataLogicV2.GetElementDuration(_weaponId.value), AttackData.AttackRange.LONG, AttackData.AttackMode.ST, attackLevel));
        }

        public int __nce43ee4403938454977cd110()
        {
            return 0;
        }

        /// <summary>
        /// Sets the cooldown applied on the next shot. A cooldown already running is not changed.
        /// </summary>
        public override void __n12200e3db252eac7e87be072(float value)
        {
            _defaultCooldownTime.value = value;
        }

        public override float __n471c3cec4a5849072570e14a()
        {
            return _defaultCooldownTime.value;
        }

        /// <summary>
        /// After the base step, stops the first-shot particle when one exists.
        /// </summary>
        public override void __n4378cb6f11e6e49c92102e83()
        {
            base.__n4378cb6f11e6e49c92102e83();
            if (_firstShotParticle != null)
            {
                ShurikenParticleManager.Stop(_firstShotParticle);
            }
        }
    }
}
