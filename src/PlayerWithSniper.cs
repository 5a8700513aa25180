using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class PlayerWithSniper : BasePlayerState, IAttackerV2, ISacrificeExchanger
    {
        protected const int SOUND_SNIPER_UP = 3;
        protected const float ZERO_TIME = 0f;
        protected const int SOUND_SNIPER_AIMED = 4;
        protected const float AIMED_SOUND_TIME = 0.4f;
        protected const int SOUND_FULLY_CHARGED = 5;
        protected const int SOUND_QB_READY = 6;
        protected const int EMPTY_SHOT_WARNING_COUNT = 3;
        protected const string CHARGE_PREPARE_ANI = "SniperChargePrepareAni";
        protected const string CHARGE_READY_ANI = "SniperChargeReadyAni";
        protected const int COLLISION_CHECK_LENGTH = 5;
        protected bool _hasShot;
        protected bool _isCharging;
        protected Counter _magazine;
        protected SafeFloat _cooldownTimer;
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
        protected SafeFloat _defaultCooldownTime;
        protected SafeFloat _baseChargeTime;
        protected float _chargeAniLength;
        protected SafeFloat _tripleCritChance;
        protected SafeFloat _tripleCritDamage;
        protected SafeInt _offsetAngle;
        protected int _muzzleOffsetX;
        protected int _muzzleOffsetY;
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
        protected bool _isChargeCritShot;
        protected GameObject _effectNormalParticle;
        protected GameObject _effectChargeParticle;
        protected Animation _effectChargeParticleAnimation;
        protected bool _chargeAniStarted;
        protected BaseShurikenParticle _fullyChargedConsecutiveParticle;
        protected BaseShurikenParticle _thirdUnitFullyChargedParticle;
        protected Transform _firstShotParticle;
        protected SafeFloat _fireFlyRecallTimer = new SafeFloat(ZERO_TIME);
        public PlayerWithSniper(Animation animation, Transform transform, BasicPlayer entity, GameObject gameObj, int entityClassificationIndex, int characterId, int weaponId, int talentId, int[] always0Array, int[] always1Array) :
            base(animation, transform, entity, entityClassificationIndex, characterId, weaponId, talentId, always0Array, always1Array)
        {
            _shoot1Ani = WeaponGeneralLogicV2._weaponBasicAttackShoot1Ani[talentId];
            _shoot2Ani = WeaponGeneralLogicV2._weaponNormalAtkAni[talentId];
            _recoilAni = WeaponGeneralLogicV2._weaponNormalAtkChargeAni1[talentId];
            _chargeAni = WeaponGeneralLogicV2._weaponNormalAtkChargeAni2[talentId];
            _hurt1Ani = WeaponGeneralLogicV2._weaponNormalAtkChargeAni3[talentId];
            _hurt2Ani = WeaponGeneralLogicV2._weaponBasicAttackShoot1ChargeEffectAni[talentId];
            _fire1Ani = WeaponGeneralLogicV2._weaponNormalAtkChargeEffectAni[talentId];
            _fire2Ani = WeaponGeneralLogicV2._weaponBasicAttackShoot1EffectAni[talentId];
            _chargeFullAni = WeaponGeneralLogicV2._weaponNormalAtkEffectAni[talentId];
            _die = "All_Die";
            // Cooldown is the fire interval minus the charge duration, so one charge plus one
            // cooldown spans 1 / fire rate seconds. Example: fire rate 0.5 and charge 1.2 give 2 -
            // 1.2 = 0.8 s of cooldown. A charge longer than the interval makes this negative, so
            // the cooldown gate passes at once.
            _defaultCooldownTime = new SafeFloat(1f / WeaponGeneralLogicV2.GetFireRate(talentId, characterId) - WeaponGeneralLogicV2._weaponChargeDuration[talentId]);
            _chargeAniLength = 0.6f;
            _tripleCritChance = new SafeFloat(WeaponGeneralLogicV2._weaponTripleCritChance[talentId]);
            _tripleCritDamage = new SafeFloat(WeaponGeneralLogicV2._weaponTripleCritDamageMultiplier[talentId]);
            // Scatter is scaled down by the entity's reduction and truncated to whole degrees.
            // Example: 7 degrees with 0.5 reduction gives (int)3.5 = 3, so the shot spreads within
            // plus or minus 3 degrees.
            _offsetAngle = new SafeInt((int)(WeaponGeneralLogicV2._weaponScatteringAngle[talentId] * (1f - entity.scatteringReduction.value)));
            _muzzleOffsetX = (int)WeaponGeneralLogicDataV2.GetMuzzleOffset(talentId).x;
            _muzzleOffsetY = (int)WeaponGeneralLogicDataV2.GetMuzzleOffset(talentId).y;
            _shakeStrength = WeaponGeneralLogicDataV2.GetShakeStrength(talentId);
            _shakeDuration = 1.5f * WeaponGeneralLogicDataV2.GetShakeDuration(talentId);
            _fireEffectOffset = WeaponGeneralLogicV2._weaponAttackRaycastPosOffset_c[talentId];
            _shotParticleUpRandom = WeaponGeneralLogicV2._weaponShootUpParticleRandomRange[talentId];
            _shotParticleUpSpeed = WeaponGeneralLogicV2._weaponShootUpParticleUpV[talentId];
            _shotParticleUpAccel = WeaponGeneralLogicV2._weaponShootUpParticleTangentAccel[talentId];
            _shotParticleLeftRandom = WeaponGeneralLogicV2._weaponShootLeftParticleRandomRange[talentId];
            _shotParticleEmitCount = WeaponGeneralLogicV2._weaponShootingEmitCount[talentId];
            _shotParticleEmitFrequency = WeaponGeneralLogicV2._weaponShootingEmitFreq[talentId];
            // The base charge time already includes the weapon's charge-time reduction.
            // GetChargeDuration applies the high-HP reduction on top of this when each charge
            // starts.
            _baseChargeTime = new SafeFloat(WeaponGeneralLogicV2._weaponChargeDuration[talentId] * (1f - _chargeTimeReduction.value));
            _chargeTime = new SafeFloat(_baseChargeTime.value);
            _entityClassifications.Add(1);
            if (InteractiveManager.HasInteraction(_entityClassifications, 37))
            {
                _attackEntityClassifications.Add(536877824);
            }
            // The order of these four adds fixes their list positions, which must match
            // SOUND_SNIPER_UP (3) through SOUND_QB_READY (6). The base state is expected to have
            // filled slots 0 to 2 already.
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
            // Capacity is the reload size times one plus the capacity bonus, floored at 1. Later
            // code divides by this capacity, so it must never be zero. Example: 4 * (1 + 0.3) =
            // 5.2, which becomes 5.
            _magazine = new Counter((int)Mathf.Max(_maxAmmoBeforeReload.value * (1f + _entity.ammoCapacityBonus.value), 1f));
            _cooldownTimer = new SafeFloat(ZERO_TIME);
            _chargeTimer = new SafeFloat(ZERO_TIME);
            _emptyShotWarningCounter = EMPTY_SHOT_WARNING_COUNT;
            InitAnimations();
            _effectNormalParticle = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/SuperChargeParticle")) as GameObject;
            _effectNormalParticle.particleEmitter.emit = false;
            _effectNormalParticle.renderer.materials[0].renderQueue = 3100;
            _effectNormalParticle.transform.position = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? -9 : 9), 100f, 5f);
            _effectChargeParticle = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/Particle/SniperChargeEffect")) as GameObject;
            // A zero scale is the "charge effect hidden" state. UpdateShooting compares against
            // Vector3.zero to decide whether the fully-charged sound should play.
            _effectChargeParticle.transform.localScale = Vector3.zero;
            _effectChargeParticle.transform.Find("SniperChargeInner").renderer.materials[0].renderQueue = 3100;
            _effectChargeParticleAnimation = _effectChargeParticle.animation;
            _effectChargeParticleAnimation["SniperChargePrepareAni"].speed = 1f;
            _effectChargeParticleAnimation["SniperChargeReadyAni"].speed = 1f;
            _fullyChargedConsecutiveParticle = null;
            _thirdUnitFullyChargedParticle = null;
            if (talentId == 315)
            {
                _firstShotParticle = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/SuperFirstShoot")) as GameObject).transform;
                // Playing and then clearing right away leaves the particle set up with no visible
                // output. UpdateShooting later toggles it with Play and Stop.
                ShurikenParticleManager.Play(_firstShotParticle, 3100);
                ShurikenParticleManager.Clear(_firstShotParticle);
                _firstShotParticle.parent = spineBone.Find(GetWeaponTagName());
                _firstShotParticle.localScale = Vector3.one;
                _firstShotParticle.localPosition = new Vector3(-155f, 3f, 0f);
            }
        }

        protected static readonly Vector3 CHARGE_EFFECT_SCALE = new Vector3(0.95f, 0.85f, 0.95f);
        public override void InitAnimations()
        {
            _animation[_recoilAni].layer = 3;
            _animation[_recoilAni].blendMode = AnimationBlendMode.Blend;
            _animation[_chargeAni].layer = 2;
            // Speed is scaled so the charge clip lasts exactly one charge. Example: a 0.6 s clip
            // over a 1.2 s charge plays at 0.5 speed. UpdateAnimation reapplies this because
            // _chargeTime changes for every charge.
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
            // This starts the fire clip 0.1 s in.
            _animation[_fire2Ani].time = 0.1f;
            _animation[_fire2Ani].blendMode = AnimationBlendMode.Additive;
            _animation[_chargeFullAni].layer = 3;
            _animation[_chargeFullAni].blendMode = AnimationBlendMode.Additive;
            _animation[_die].wrapMode = WrapMode.ClampForever;
            _animation[_die].layer = 10;
            _animation[_die].blendMode = AnimationBlendMode.Blend;
            // The idle expression timer starts at a random point in [0, 7) seconds, so players do
            // not change expression in step.
            _idleTimer = UnityEngine.Random.value * 7f;
        }

        public override void Update()
        {
            // While dead, stunned or reviving, every charge, cooldown and retention state is
            // cleared and pooled effects are returned. Otherwise the shot would resume when
            // control comes back. This block does not return, so animation and weapon updates
            // still run.
            if (_entity.IsDead() || _entity.IsStunned() || _entity.IsReviving())
            {
                _hasShot = false;
                _cooldownTimer.value = ZERO_TIME;
                _isCharging = false;
                _chargeTimer.value = ZERO_TIME;
                _triRetentionMode = false;
                _triRetentionTimer = ZERO_TIME;
                _effectNormalParticle.particleEmitter.emit = false;
                _effectChargeParticle.transform.localScale = Vector3.zero;
                _effectChargeParticleAnimation.Stop();
                _largeHoldShootMode = false;
                _largeHoldShootCounter = ZERO_TIME;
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
            // While charging or cooling down, the base state update is skipped and the shooting
            // pose is forced. State 3 is left alone so death cannot be overridden.
            if (_isCharging || _cooldownTimer.value > 0)
            {
                if (_cachedState != 3)
                {
                    _cachedState = 1;
                }
            }
            else
            {
                base.Update();
            }
            // Pausing freezes everything below, including timers. State resets and the base update
            // above still run while paused.
            if (MonoBasicLevel.levelManager.IsPaused())
                return;
            if (!MonoBasicLevel.levelManager.IsInCutscene())
            {
                if (!_entity.IsStunned())
                    UpdateShooting();
            }
            UpdateAnimation();
            UpdateWeaponState();
            _fireHelper.Update();
        }

        public override int GetMaxAmmo()
        {
            return _magazine.GetCapacity();
        }

        public override int GetCurrentAmmo()
        {
            return _magazine.GetCount();
        }

        public override void SetMaxAmmo(int amount)
        {
            _magazine.SetCapacity(amount);
        }

        public override void SetAmmo(float amount)
        {
            _magazine.SetCount(amount);
        }

        public override void RefillAmmo()
        {
            _magazine.SetCount(_magazine.GetCapacity());
        }

        /// <summary>
        /// This drives the layered animation from _cachedState. State 3 plays the death clip only,
        /// state 1 is the shooting pose and state 2 is the alternate pose. It then layers hurt,
        /// fire, charge and idle expression clips on top.
        /// </summary>
        private void UpdateAnimation()
        {
            if (_animationLocked)
            {
                return;
            }
            if (_cachedState == 3)
            {
                if (!_animation.IsPlaying(_die))
                {
                    _animation.Stop();
                    _animation.Play(_die);
                    _entity.GetExpressionController().SetExpression(6);
                }
                return;
            }
            if (_cachedState == 1)
            {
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
            else if (_cachedState == 2)
            {
                if (_animation.IsPlaying(_fire1Ani))
                {
                    _animation.Stop(_fire1Ani);
                }
                _animation.CrossFade(_shoot2Ani, ZERO_TIME);
                _animation.Stop(_chargeAni);
            }
            if (_idleTimer >= 0)
            {
                _idleTimer -= Time.deltaTime;
            }
            else
            {
                _idleTimer = UnityEngine.Random.value * 7f;
                if (UnityEngine.Random.value < 0.5f)
                {
                    _entity.GetExpressionController().SetExpression(3);
                }
                else
                {
                    _entity.GetExpressionController().SetExpression(2);
                }
            }
            if (_entity.IsDashing())
            {
                _animation[_shoot2Ani].speed = 2.5f;
                _entity.GetExpressionController().SetExpression(5);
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
                // Past the halfway point of the charge (remaining time at or below half), the
                // aiming expression shows. The full-charge clip starts once the remaining time
                // reaches zero.
                if (_chargeTimer.value <= _chargeTime.value * 0.5)
                {
                    _entity.GetExpressionController().SetExpression(4);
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
            if (_entity.IsTakingDamage())
            {
                if (_cachedState == 1)
                {
                    if (!_animation.IsPlaying(_hurt1Ani))
                    {
                        _animation.Play(_hurt1Ani);
                    }
                }
                else if (_cachedState == 2)
                {
                    if (!_animation.IsPlaying(_hurt2Ani))
                    {
                        _animation.Play(_hurt2Ani);
                    }
                }
                _entity.GetExpressionController().SetExpression(5);
            }
            // _justShot is used up here. It also blocks a new charge in UpdateShooting until this
            // method has cleared it.
            if (_justShot)
            {
                _justShot = false;
                if (_cachedState == 1)
                {
                    if (!_animation.IsPlaying(_fire1Ani))
                    {
                        _animation.Play(_fire1Ani);
                    }
                }
                else if (_cachedState == 2)
                {
                    if (!_animation.IsPlaying(_fire2Ani))
                    {
                        _animation.Play(_fire2Ani);
                    }
                }
            }
            if (_firstShotParticle != null)
            {
                TransformExtension.SetLocalZ(_firstShotParticle, !_entity.IsFacingLeft() ? ZERO_TIME : -1.8f);
            }
        }

        /// <summary>
        /// A shot follows these steps: press and hold to start a charge, let the timer run down,
        /// then release to fire. Releasing before the timer reaches zero cancels the charge and
        /// spends no ammo. Time held past full charge builds up the tri-retention and large-hold
        /// modes.
        /// </summary>
        private void UpdateShooting()
        {
            if (_cachedState == 3 || !_entity.IsControllable())
            {
                return;
            }
            // The cooldown keeps going negative while idle. Only the "<= 0" check matters, and a
            // new shot sets it back to the full value.
            _cooldownTimer.value -= Time.deltaTime;
            _bombAccTime += Time.deltaTime;
            _hasShot = false;
            // Consecutive mode turns on once enough time has passed since the last shot. A shot
            // resets _bombAccTime, so the first shot after a pause gets the bonus.
            _isHoldShotConsecutiveMode = _bombAccTime >= _bombDuration.value;
            if (_firstShotParticle != null)
            {
                if (_isHoldShotConsecutiveMode)
                {
                    ShurikenParticleManager.Play(_firstShotParticle);
                }
                else
                {
                    ShurikenParticleManager.Stop(_firstShotParticle);
                }
            }
            IController controller = _entity.GetController();
            // Tri-retention needs either enough ammo in the magazine, or enough energy to pay for
            // that ammo cost. Energy per round is maxEnergy / 100 / capacity / costRate. Example:
            // max 100, capacity 5, rate 1 gives 0.2 energy per round, so a cost of 3 needs more
            // than 0.6 energy.
            bool canTriRetention = _magazine.GetCount() >= _tripleThirdUnitPerformanceAmmoCost.value
                || _entity.energyCostRate.value > 0f
                && _tripleThirdUnitPerformanceAmmoCost.value * _entity.GetMaxEnergy() / 100d / _magazine.GetCapacity() / _entity.energyCostRate.value < _entity.GetEnergy();
            bool hasAmmo;
            // With an empty magazine, a shot can still be fired by paying energy, at (1 +
            // extraShotCost) rounds' worth. A cost rate of zero or less means energy cannot stand
            // in, and the shot is refused.
            if (!_ignoreAmmoLimit && _magazine.IsEmpty())
            {
                if (_entity.energyCostRate.value > 0f)
                {
                    hasAmmo = (1 + _entity.extraShotCost.value) * _entity.GetMaxEnergy() / 100d / _magazine.GetCapacity() / _entity.energyCostRate.value < _entity.GetEnergy();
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
            // Button state 2 is taken as the press or hold that starts a charge. States 1 and 3
            // below are treated as release.
            if (controller.GetButtonState(_playerIndex + 1) == 2)
            {
                if (_cooldownTimer.value <= 0 && !_justShot)
                {
                    if (!hasAmmo)
                    {
                        // The dry-fire feedback plays only while sound 2 is silent, which limits
                        // how often it repeats. After every third dry fire, with no energy
                        // fallback, the energy tip is shown.
                        if (!_playerSoundList[2].isPlaying)
                        {
                            PlaySound(2);
                            _entity.GetUi().FlashEnergyBar();
                            if (_entity.energyCostRate.value <= 0f)
                            {
                                if (--_emptyShotWarningCounter <= 0)
                                {
                                    _entity.ShowEnergyTip();
                                    _emptyShotWarningCounter = EMPTY_SHOT_WARNING_COUNT;
                                }
                            }
                        }
                    }
                    else if (!_isCharging)
                    {
                        // The charge duration is taken fresh for each charge, so the high-HP
                        // reduction reflects HP at the moment the press starts.
                        _chargeTime.value = GetChargeDuration();
                        _isCharging = true;
                        _chargeTimer.value = _chargeTime.value;
                        _fireFlyRecallTimer.value = _fireFlyRecallDelay.value;
                        _triRetentionMode = false;
                        _triRetentionTimer = ZERO_TIME;
                        _largeHoldShootMode = false;
                        _largeHoldShootCounter = ZERO_TIME;
                    }
                }
            }
            if (_isCharging)
            {
                _chargeTimer.value -= Time.deltaTime;
                _fireFlyRecallTimer.value -= Time.deltaTime;
                if (_chargeTimer.value > 0)
                {
                    if (controller.GetButtonState(_playerIndex + 1) == 1
                        || controller.GetButtonState(_playerIndex + 1) == 3)
                    {
                        _isCharging = false;
                        _chargeTimer.value = ZERO_TIME;
                        _triRetentionMode = false;
                        _triRetentionTimer = ZERO_TIME;
                        _largeHoldShootMode = false;
                        _largeHoldShootCounter = ZERO_TIME;
                    }
                    // This finds the position within the current loop of the looping charge clip.
                    // The up sound plays in its first 0.1 s and the aimed sound between 0.4 and
                    // 0.5 s, and each is retriggered only if it is not already playing.
                    int loops = (int)(_animation[_chargeAni].time / _animation[_chargeAni].length);
                    float localNormalizedTime = _animation[_chargeAni].time - _animation[_chargeAni].length * loops;
                    if (localNormalizedTime > 0 && localNormalizedTime < 0.1f)
                    {
                        if (!_playerSoundList[SOUND_SNIPER_UP].isPlaying)
                        {
                            PlaySound(SOUND_SNIPER_UP);
                        }
                    }
                    if (localNormalizedTime > AIMED_SOUND_TIME && localNormalizedTime < 0.5f)
                    {
                        if (!_playerSoundList[SOUND_SNIPER_AIMED].isPlaying)
                        {
                            PlaySound(SOUND_SNIPER_AIMED);
                        }
                    }
                }
                else
                {
                    // Both counters measure time held after full charge. They decide the mode when
                    // the button is released.
                    _triRetentionTimer += Time.deltaTime;
                    _largeHoldShootCounter += Time.deltaTime;
                    if (controller.GetButtonState(_playerIndex + 1) == 1
                        || controller.GetButtonState(_playerIndex + 1) == 3)
                    {
                        ConsumeAmmo();
                        // The modes are decided on release, before the ammo is deducted. They stay
                        // set through the hit and GetAttackData, then get cleared at the end of
                        // the shot.
                        _triRetentionMode = _triRetentionTimer >= _triRetentionDuration.value && canTriRetention;
                        _largeHoldShootMode = _largeHoldShootCounter >= _largeHoldShootDuration.value && hasAmmo;
                        _isCharging = false;
                        _cooldownTimer.value = _defaultCooldownTime.value;
                        // If the magazine is empty and ammo limits apply, the value from
                        // GetAmmoAfterShot is charged as energy, converted at maxEnergy / 100 /
                        // capacity / rate. Otherwise it becomes the new magazine count.
                        int ammoAfterShot = GetAmmoAfterShot(_magazine.GetCount(), _magazine.GetCapacity());
                        if (_magazine.IsEmpty() && !_ignoreAmmoLimit)
                        {
                            _entity.ConsumeEnergy(ammoAfterShot * _entity.GetMaxEnergy() / 100f / _magazine.GetCapacity() / _entity.energyCostRate.value);
                            _entity.SetEnergyBarState(3, 5);
                        }
                        else
                        {
                            _magazine.SetCount(ammoAfterShot);
                            OnAmmoChanged();
                        }
                        // Fireflies are called only when the charge lasted longer than the recall
                        // delay. Five or more active fireflies spawn two more.
                        if (_fireFlyRecallTimer.value < 0f && _fireFlySpeedMultiplier.value > 0f)
                        {
                            List<BaseDynamicObject> laneObjectsOfClassifications = MonoBasicLevel.levelManager.GetDynamicObjectManager().GetObjectsOfClassifications(new int[]
                            {
                                536891392
                            }, _entity.GetId());
                            foreach (BaseDynamicObject dynamicObject in laneObjectsOfClassifications)
                            {
                                FireFly current = (FireFly)dynamicObject;
                                Vector3 target = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? 600 : -600), 100f, 0f);
                                float speed = WeaponGeneralLogicV2.GetBulletSpeed(_weaponId.value, _characterId.value, _talentId.value) * _fireFlySpeedMultiplier.value;
                                current.FlyTo(target, speed);
                            }
                            if (laneObjectsOfClassifications.Count >= 5)
                            {
                                for (int i = 0; i < 2; ++i)
                                {
                                    MonoBasicLevel.levelManager.GetDynamicObjectManager().SpawnFireFly(_entity);
                                }
                            }
                        }
                        _hasShot = true;
                        // A random scatter angle in degrees is converted to radians. The projected
                        // angle is flattened by the perspective ratio for the drawn ray, while the
                        // raw angle drives the raycast.
                        float angle = UnityEngine.Random.Range(-_offsetAngle.value, _offsetAngle.value) * 0.017453292f;
                        float projectedAngle = angle * LevelConstants.PerspectiveRatio;
                        if (_entity.IsFacingLeft())
                        {
                            // Facing left mirrors the angle about pi and keeps its sign, so the
                            // result stays within (-pi, pi].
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
                        // The ray reaches two screen widths, so it covers any target on screen. A
                        // negative range marks a ray going left.
                        float range = GlobalVars.GetScreenWidth() * 2f;
                        if (_entity.IsFacingLeft())
                        {
                            range = -range;
                        }
                        Vector3 localOffset = spineBone.position;
                        localOffset.x += Mathf.Abs(range) * Mathf.Cos(angle);
                        localOffset.z += Mathf.Abs(range) * Mathf.Sin(angle);
                        // Y is derived from Z with the perspective ratio, so the end point lies on
                        // the projected ground plane rather than on the raw angle.
                        localOffset.y = localOffset.z * LevelConstants.PerspectiveRatio;
                        localOffset -= spineBone.position;
                        bool isShootFriendNPC = false;
                        float shootDistance = range;
                        // The targets are the classifications for this entity type plus any extra
                        // attack classifications. The extra one is added in the constructor when
                        // interaction 37 applies.
                        int[] targetClassifications = new int[EntityData.GetTargetClassifications(_entity.GetClassificationIndex()).Length + _attackEntityClassifications.Count];
                        EntityData.GetTargetClassifications(_entity.GetClassificationIndex()).CopyTo(targetClassifications, 0);
                        _attackEntityClassifications.CopyTo(targetClassifications, EntityData.GetTargetClassifications(_entity.GetClassificationIndex()).Length);
                        List<ICollision> collisions = CollisionManager.Raycast(this, angle, range, targetClassifications);
                        if (RollCritical(_tripleCritChance.value))
                        {
                            _isChargeCritShot = true;
                        }
                        else
                        {
                            _isChargeCritShot = false;
                        }
                        // Consecutive-mode shots never miss. Otherwise the evade roll depends on
                        // the ray's signed length.
                        bool missed = !_isHoldShotConsecutiveMode && RollEvade(shootDistance, _tripleCritDamage.value);
                        bool hitEnemy = false;
                        int index = 0;
                        while (index < collisions.Count)
                        {
                            // Only the first five collisions are hit, except for classification
                            // 536877824, which is hit anywhere along the ray.
                            if (index < COLLISION_CHECK_LENGTH || EntityClassifier.IsOfClassification(collisions[index].GetClassification(), 536877824))
                            {
                                if (!missed)
                                {
                                    ICollision feedback = collisions[index];
                                    List<int> classifications = new List<int>(_entityClassifications);
                                    // Classification 67 marks the large-hold shot for the
                                    // interaction, and is added only for this hit's copy.
                                    if (_largeHoldShootMode)
                                    {
                                        classifications.Add(67);
                                    }
                                    InteractiveManager.Interact(this, feedback, classifications.ToArray());
                                    BaseNPC feedbackAsBaseNPC = feedback as BaseNPC;
                                    // The partner flag is set once per shot, so OnHitPartner fires
                                    // at most once even if the partner is hit more than once.
                                    if (!isShootFriendNPC && feedbackAsBaseNPC != null)
                                    {
                                        if (_entity.GetPartner() != null)
                                        {
                                            if (feedbackAsBaseNPC.GetId() == _entity.GetPartner().GetId())
                                            {
                                                isShootFriendNPC = true;
                                            }
                                        }
                                    }
                                    if (feedbackAsBaseNPC != null)
                                    {
                                        hitEnemy = true;
                                        if (!feedbackAsBaseNPC.IsDead())
                                        {
                                            if (_fireFlySpawnChance.value > 0f)
                                            {
                                                if (UnityEngine.Random.value < _fireFlySpawnChance.value)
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
                            OnHitEnemy();
                        }
                        if (isShootFriendNPC)
                        {
                            _entity.OnHitPartner();
                        }
                        Fire(projectedAngle, range, localOffset, _entity.IsFacingLeft());
                        PlaySound(0);
                        if (_triRetentionMode)
                        {
                            GameObject explodeParticle = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/SuperChargeExplodeParticle")) as GameObject;
                            explodeParticle.transform.position = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? -9 : 9), 100f, 0f);
                            explodeParticle.transform.renderer.materials[0].renderQueue = 3100;
                        }
                        if (_largeHoldShootMode)
                        {
                            MonoBasicLevel.levelManager.GetParticlePool().Spawn(83, _entity.GetPosition() + new Vector3(0f, 90f, -20f), null);
                        }
                        _isHoldShotConsecutiveMode = false;
                        _bombAccTime = ZERO_TIME;
                        _triRetentionMode = false;
                        _triRetentionTimer = ZERO_TIME;
                        _largeHoldShootMode = false;
                        _largeHoldShootCounter = ZERO_TIME;
                    }
                }
            }
            // A MaxValue duration means the weapon has no tri-retention. Then all charge-effect
            // handling is skipped.
            if (_triRetentionDuration.value < float.MaxValue)
            {
                if (_triRetentionTimer <= 0)
                {
                    _effectNormalParticle.particleEmitter.emit = false;
                    _effectChargeParticle.transform.localScale = Vector3.zero;
                    _effectChargeParticleAnimation.Stop();
                }
                else if (_triRetentionTimer >= _triRetentionDuration.value && canTriRetention)
                {
                    if (!_playerSoundList[SOUND_FULLY_CHARGED].isPlaying)
                    {
                        // The sound plays only when the effect goes from hidden to shown, so a
                        // long hold does not replay it.
                        if (_effectChargeParticle.transform.localScale == Vector3.zero)
                        {
                            PlaySound(SOUND_FULLY_CHARGED);
                        }
                    }
                    _effectNormalParticle.particleEmitter.emit = true;
                    TransformExtension.SetLocalRotationY(_effectChargeParticle.transform, !_entity.IsFacingLeft() ? 180f : 0f);
                    _effectChargeParticle.transform.localScale = CHARGE_EFFECT_SCALE;
                    // The prepare clip runs once, and then the ready clip follows.
                    // _chargeAniStarted alternates between the two so neither restarts while the
                    // other is playing.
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
                    _effectNormalParticle.particleEmitter.emit = true;
                    _chargeAniStarted = false;
                }
            }
            _effectNormalParticle.transform.position = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? -9 : 9), 100f, 5f);
            _effectChargeParticle.transform.position = _entity.GetPosition() + new Vector3((!_entity.IsFacingLeft() ? -9 : 9), 0, 5f);
            // The large-hold effects step up from the consecutive particle (pool 79) to the
            // third-unit particle (pool 82). Each is spawned once and returned when there is no
            // hold or no ammo.
            if (_largeHoldShootDuration.value != float.MaxValue)
            {
                if (_largeHoldShootCounter > _largeHoldShootDuration.value && hasAmmo)
                {
                    if (_thirdUnitFullyChargedParticle == null)
                    {
                        _thirdUnitFullyChargedParticle = MonoBasicLevel.levelManager.GetParticlePool().Spawn(82, GetPosition() + new Vector3(0, 0, -20f), null);
                        PlaySound(SOUND_QB_READY);
                    }
                    if (_fullyChargedConsecutiveParticle != null)
                    {
                        // This only clears the particle and does not despawn it. The reference is
                        // dropped, so the pooled item is not returned here.
                        ShurikenParticleManager.Clear(_fullyChargedConsecutiveParticle.GetTransform());
                        _fullyChargedConsecutiveParticle = null;
                    }
                }
                else if (_largeHoldShootCounter > 0 && hasAmmo)
                {
                    if (_fullyChargedConsecutiveParticle == null)
                    {
                        _fullyChargedConsecutiveParticle = MonoBasicLevel.levelManager.GetParticlePool().Spawn(79, GetPosition() + new Vector3(0, 60f, -20f), null);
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
        /// High HP shortens the charge. Example: 1.2 s with a 0.25 reduction gives 0.9 s.
        /// </summary>
        protected float GetChargeDuration()
        {
            float chargeDuration = _baseChargeTime.value;
            if (_entity.GetHpRatio() > _entity.highHpThreshold.value)
            {
                chargeDuration *= 1f - _entity.highHpChargeReduction.value;
            }
            return chargeDuration;
        }

        protected void Fire(float angle, float shootDistance, Vector3 localOffset, bool isLeft)
        {
            float positionX = spineBone.position.x;
            float positionY = spineBone.position.y;
            float positionZ = spineBone.position.z;
            MonoBasicLevel.levelManager.GetCameraShaker().Shake(_shakeStrength, _shakeDuration);
            Vector3 effectOffset = _fireEffectOffset;
            if (isLeft)
            {
                effectOffset.x = -effectOffset.x;
            }
            MonoBasicLevel.levelManager.GetEffectManager().PlayShotEffect(spineBone.position + effectOffset, _entity.IsFacingLeft(), _shotParticleUpRandom, _shotParticleUpSpeed, _shotParticleUpAccel, _shotParticleLeftRandom, _shotParticleEmitCount, _shotParticleEmitFrequency);
            if (_entity.IsFacingLeft())
            {
                positionX -= _muzzleOffsetX;
            }
            else
            {
                positionX += _muzzleOffsetX;
            }
            positionY += _muzzleOffsetY;
            // Attack methods "black_shot_1" and "black_shot_2" fire from the muzzle point without
            // a ray angle, and spawn a black arrow. All other methods fire the ray.
            if (WeaponGeneralLogicV2._weaponAttackMethod[_weaponId.value] == "black_shot_1" || WeaponGeneralLogicV2._weaponAttackMethod[_weaponId.value] == "black_shot_2")
            {
                _fireHelper.Fire(positionX, positionY, positionZ, isLeft);
                MonoBasicLevel.levelManager.GetDynamicObjectManager().SpawnBlackArrow(new Vector3(positionX, positionY, positionZ), isLeft);
            }
            else
            {
                _fireHelper.Fire(positionX, positionY, positionZ, shootDistance, angle, localOffset, isLeft);
                if (WeaponGeneralLogicV2._weaponAttackMethod[_weaponId.value] == "elect_shot_1")
                {
                    MonoBasicLevel.levelManager.GetEffectManager().PlayElectricEffect(new Vector3(positionX, positionY, positionZ), isLeft);
                }
            }
        }

        public override void Hide()
        {
            base.Hide();
            _effectNormalParticle.particleEmitter.emit = false;
            _effectChargeParticle.transform.localScale = Vector3.zero;
            _effectChargeParticleAnimation.Stop();
        }

        /// <summary>
        /// Reset clears every charge, cooldown and mode state, and returns pooled effects. It also
        /// reapplies the animation settings, because charge time resets to the base value.
        /// </summary>
        public override void Reset(Vector3 newRelativePosition, bool isLeft)
        {
            base.Reset(newRelativePosition, isLeft);
            _chargeTime.value = _baseChargeTime.value;
            _cooldownTimer.value = ZERO_TIME;
            _chargeTimer.value = ZERO_TIME;
            _triRetentionTimer = ZERO_TIME;
            _triRetentionMode = false;
            _largeHoldShootCounter = ZERO_TIME;
            _largeHoldShootMode = false;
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
            _isHoldShotConsecutiveMode = false;
            _bombAccTime = ZERO_TIME;
            InitAnimations();
            _fireHelper.Clear();
            _effectNormalParticle.particleEmitter.emit = false;
            _effectChargeParticle.transform.localScale = Vector3.zero;
            _effectChargeParticleAnimation.Stop();
        }

        public override void RefreshAnimation()
        {
            base.RefreshAnimation();
            UpdateAnimation();
        }

        public override void UpdateWeaponOnly()
        {
            base.UpdateWeaponOnly();
            UpdateWeaponState();
            _fireHelper.Update();
        }

        public override int GetMaxTargetCount()
        {
            // This is effectively unlimited, so the raycast does not cap the number of targets.
            // The five-target filter in UpdateShooting limits hits instead.
            return 999999;
        }

        /// <summary>
        /// Damage builds on the base power in this order: crit, tri-retention, distance bonus,
        /// per-second hold bonus, consecutive mode, then the damage multiplier. Later levels
        /// override earlier attack levels.
        /// </summary>
        public override AttackData GetAttackData(ICollision target)
        {
            float attackPower = _attackPower.value * _entity.GetAttackRate(_playerIndex + 1);
            AttackData.AttackLevel attackLevel;
            float critMultiplier;
            if (_isChargeCritShot)
            {
                // The crit multiplier is 2 plus bonuses, floored at 1. Example: a 0.5 crit bonus
                // and a 0.3 high-HP bonus give 2.8x.
                critMultiplier = 2f + _entity.critDamageBonus.value;
                if (_entity.GetHpRatio() > _entity.highHpThreshold.value)
                {
                    critMultiplier += _entity.highHpCritBonus.value;
                }
                attackPower *= Mathf.Max(1f, critMultiplier);
                attackLevel = AttackData.AttackLevel.BREAK_LV1;
            }
            else
            {
                attackLevel = AttackData.AttackLevel.NORMAL_LV1;
            }

            if (_triRetentionMode)
            {
                attackPower *= _triRetentionAttackMultiplier.value;
                attackLevel = AttackData.AttackLevel.BREAK_LV2;
            }

            if (_distanceDamageBonus.value > 0)
            {
                attackPower += _distanceDamageBonus.value * Mathf.Abs(spineBone.position.x - target.GetPosition().x);
            }
            int steps;
            float bonus;
            if (_addedMultiplierAtkPerSecond.value > 0f)
            {
                if (_addedMultiplierAtk.value > 0f && _triRetentionTimer > 0.5f)
                {
                    // Past 0.5 s of retention, each full interval adds a step, capped at the
                    // maximum, on top of a 5x base. Example: 2.0 s held with a 0.5 s interval
                    // gives 3 steps. At 0.2 per step that is 0.6, so the shot does 5.6x.
                    steps = (int)((_triRetentionTimer - 0.5f) / _addedMultiplierAtkPerSecond.value);
                    bonus = Mathf.Min(steps * _addedMultiplierAtk.value, _addedMultiplierAtkMax.value);
                    attackPower *= 5f + bonus;
                }
            }
            if (_isHoldShotConsecutiveMode)
            {
                attackPower *= _consecutiveAttackMultiplier.value;
                attackLevel = AttackData.AttackLevel.BREAK_LV2;
            }
            attackPower *= GetDamageMultiplier();
            return DataLogicV2.ApplyWeaponBuffs(new AttackData(GetAttackerId(), attackPower, GetHitDirection(target), true, 0f, 0f, DataLogicV2.GetElementType(_weaponId.value), DataLogicV2.GetElementRate(_weaponId.value), DataLogicV2.GetElementDuration(_weaponId.value), AttackData.AttackRange.LONG, AttackData.AttackMode.ST, attackLevel));
        }

        public int GetId()
        {
            return 0;
        }

        public override void SetCooldownTime(float value)
        {
            _defaultCooldownTime.value = value;
        }

        public override float GetCooldownTime()
        {
            return _defaultCooldownTime.value;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            if (_firstShotParticle != null)
            {
                ShurikenParticleManager.Stop(_firstShotParticle);
            }
        }
    }
}
