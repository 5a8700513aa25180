using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class BaseThrower : BaseDynamicObject, IAntiShielder, IBlackFireAttacker, IBlackFireBuffer, IBlinder, IDeEliter, IDeFragileDamager, IDeWeakDamager, IFirer, IFragiler, IFreezer, IHalter, IHealer, IIceBreaker, IIcedBonuser, IImmobilizer, IInstantKiller, IKillExploder, ILightFielder, IRatioAttacker, IRemover, ISheeper, ISlower, ISummoner, IThunderer, IWeaker, IWeaponSlower
    {
        protected bool IsDestroy;

        protected AudioSource fxAudio;

        protected BasicPlayer casterObj;

        protected int attackType;

        protected Vector3 realVelocity;

        protected int curCount;

        protected int atkCount;

        protected int rotateDir;

        protected float gravityScale;

        protected ShadowParticle shadowObj;

        protected float damageMultiply;

        protected float freezeTime;

        protected BasePlayerState state;

        protected List<int> blackFireBuffList;

        protected float SPBonus;

        protected float blackFireAttackBonus;

        protected float blackFireBlock;

        protected float frozenDefReduce;

        protected float damageBonus;

        protected float fireRadius;

        protected float fireSpToRecover;

        protected float fireMaxRecover;

        protected float attackRatio;

        protected float shockAttack;

        protected float shockDamageMultiply;

        protected float shockTime;

        protected float poisonAttack;

        protected float poisonTime;

        protected float poisonDefReduce;

        protected bool canRemove;

        protected float antiShieldBonus;

        protected float iceBreakFactor;

        protected float forceFreezeRatio;

        protected float gunRofBonus;

        protected float bloodSuckFactor;

        protected float bloodSuckHpRatio;

        protected float healFactor;

        protected float fragilityBonus;

        protected float fragileAttack;

        protected float fragileResistance;

        protected float fragileDefReduce;

        protected float stimulateTime;

        protected float stimulateAtkRatio;

        protected float slowIntensity;

        protected float slowTime;

        protected float sheepProb;

        protected float sheepTime;

        protected NPCSheepBuff.SheepType sheepType;

        protected float weaponSlowTime;

        protected float weaponSlowIntensity;

        protected float weaponSlowResistance;

        protected float weaponSlowProb;

        protected float haltRatio;

        protected float haltResistance;

        protected float deFragileDamage;

        protected float deWeakDamage;

        protected float immobilizeAttack;

        protected float immobilizeResistance;

        protected float instantKillThreshold;

        protected float instantKillResistance;

        protected float healerStickTime;

        protected float healReduceTime;

        protected float healReduceIntensity;

        protected float healReduceResistance;

        protected float healVanishTime;

        protected float healVanishResistance;

        protected float weakApplyTime;

        protected int gunInaccuracy;

        protected int gunRotationSpeed;

        protected int gunResidue;

        protected float weakApplyMult;

        protected float weakReplaceApplyMult;

        protected float weakReplaceApplyTime;

        protected float weakResistance;

        protected int weakType;

        protected float weakDefReduce;

        protected float weakAttack;

        protected float killExplodeProb;

        protected BaseThrower()
        {
        }

        /// <summary>
        /// Delegates to ctor so a pooled instance can be set up again through the same path without
        /// constructing a new object.
        /// </summary>
        public BaseThrower(GameObject obj, int model, int skillId, Vector3 position, bool isRight, Vector2 xRange, Vector2 yRange, Vector2 zRange, int rotateDir, int atkCount, BasicPlayer casterObj, bool randomRot, float gravityScale, float shadowLength, string audioName, int attackType, BasePlayerState state, bool isForeground)
        {
            this.ctor(obj, model, skillId, position, isRight, xRange, yRange, zRange, rotateDir, atkCount, casterObj, randomRot, gravityScale, shadowLength, audioName, attackType, state, isForeground);
        }

        /// <summary>
        /// Takes a snapshot of the thrower's combat values at throw time, so later changes to the
        /// state do not alter a projectile already in flight. playExecuteEffect and
        /// applyEffectSummon still read the state live when they run.
        /// </summary>
        public void ctor(GameObject obj, int model, int skillId, Vector3 position, bool isRight, Vector2 xRange, Vector2 yRange, Vector2 zRange, int rotateDir, int atkCount, BasicPlayer casterObj, bool randomRot, float gravityScale, float shadowLength, string audioName, int attackType, BasePlayerState state, bool isForeground)
        {
            // The base is placed by the x and z of the position, and the full position including y
            // is applied on the next line.
            base.ctor(obj, model, position.x, position.z, skillId, false, isForeground);
            this.transform.position = position;
            this.IsDestroy = false;
            this.casterObj = casterObj;
            this.attackType = attackType;
            // Each projectile gets its own AudioSource instance, so pausing or replaying it never
            // affects another projectile's sound. destroy removes this instance.
            this.fxAudio = (Object.Instantiate(AssetBundleManager.getInstance().loadAsset(audioName)) as GameObject).GetComponent<AudioSource>();
            this.fxAudio.loop = false;
            this.rotateDir = rotateDir;
            this.atkCount = atkCount;
            // Each axis is drawn uniformly from its range. For example, an xRange of (200, 400)
            // gives a horizontal speed between 200 and 400 before any flip for facing.
            this.realVelocity = new Vector3(Random.Range(xRange.x, xRange.y), Random.Range(yRange.x, yRange.y), Random.Range(zRange.x, zRange.y));
            // A right-facing throw mirrors the horizontal speed. Because update picks the spin
            // direction from the sign of x velocity, this flip also reverses the spin.
            if (isRight)
            {
                this.realVelocity.x = -this.realVelocity.x;
                this.transform.setLocalScaleX(-this.transform.localScale.y);
            }
            if (randomRot)
            {
                this.transform.setRotationZ(Random.Range(0, 360));
            }
            // A value of -1 means "use the default": each bounce keeps 0.618 of the speed. Any
            // other value, including 0 or values above 1, is used as given.
            if (gravityScale == -1f)
            {
                this.gravityScale = 0.618f;
            }
            else
            {
                this.gravityScale = gravityScale;
            }
            // curCount counts floor contacts. The flight ends when curCount reaches atkCount.
            this.curCount = 0;
            this.shadowObj = MonoBasicLevel.levelManager.getCachedObject().spawnParticle(this.transform, shadowLength, false, 1f, 0f, 2f);
            this.state = state;
            // These values are copied one by one from state and used by the getters below, which
            // feed the hit interfaces this class implements.
            this.blackFireBuffList = state.getBlackFireBuffList();
            this.SPBonus = this.state.getSPBonus();
            this.blackFireAttackBonus = this.state.getBlackFireAttackBonus();
            this.blackFireBlock = this.state.getBlackFireBlock();
            this.damageBonus = this.state.getDamageBonus();
            this.frozenDefReduce = this.state.getFrozenDefReduce();
            this.fireRadius = this.state.getFireRadius();
            this.fireSpToRecover = this.state.getFireSpToRecover();
            this.fireMaxRecover = this.state.getFireMaxRecover();
            this.attackRatio = this.state.getAttackRatio();
            this.shockAttack = this.state.getShockAttack();
            this.shockDamageMultiply = this.state.getShockDamageMultiply();
            this.shockTime = this.state.getShockTime();
            this.poisonAttack = this.state.getPoisonAttack();
            this.poisonTime = this.state.getPoisonTime();
            this.poisonDefReduce = this.state.getPoisonDefReduce();
            this.canRemove = this.state.getCanRemove();
            this.antiShieldBonus = this.state.getAntiShieldBonus();
            this.iceBreakFactor = this.state.getIceBreakFactor();
            this.forceFreezeRatio = this.state.getForceFreezeRatio();
            this.gunRofBonus = this.state.getGunRofBonus();
            this.bloodSuckFactor = this.state.getBloodSuckFactor();
            this.bloodSuckHpRatio = this.state.getBloodSuckHpRatio();
            this.healFactor = this.state.getHealFactor();
            this.fragilityBonus = this.state.getFragilityBonus();
            this.fragileAttack = this.state.getFragileAttack();
            this.fragileResistance = this.state.getFragileResistance();
            this.fragileDefReduce = this.state.getFragileDefReduce();
            this.stimulateTime = this.state.getStimulateTime();
            this.stimulateAtkRatio = this.state.getStimulateAtkRatio();
            this.slowIntensity = this.state.getSlowIntensity();
            this.slowTime = this.state.getSlowTime();
            this.sheepProb = this.state.getSheepProb();
            this.sheepTime = this.state.getSheepTime();
            this.sheepType = this.state.getSheepType();
            this.weaponSlowTime = this.state.getWeaponSlowTime();
            this.weaponSlowIntensity = this.state.getWeaponSlowIntensity();
            this.weaponSlowResistance = this.state.getWeaponSlowResistance();
            this.weaponSlowProb = this.state.getWeaponSlowProb();
            this.haltRatio = this.state.getHaltRatio();
            this.haltResistance = this.state.getHaltResistance();
            this.deFragileDamage = this.state.getDeFragileDamage();
            this.deWeakDamage = this.state.getDeWeakDamage();
            this.immobilizeAttack = this.state.getImmobilizeAttack();
            this.immobilizeResistance = this.state.getImmobilizeResistance();
            this.instantKillThreshold = this.state.getInstantKillThreshold();
            this.instantKillResistance = this.state.getInstantKillResistance();
            this.healerStickTime = this.state.getHealerStickTime();
            this.healReduceTime = this.state.getHealReduceTime();
            this.healReduceIntensity = this.state.getHealReduceIntensity();
            this.healReduceResistance = this.state.getHealReduceResistance();
            this.healVanishTime = this.state.getHealVanishTime();
            this.healVanishResistance = this.state.getHealVanishResistance();
            this.weakApplyTime = this.state.getWeakApplyTime();
            this.gunInaccuracy = this.state.getGunInaccuracy();
            this.gunRotationSpeed = this.state.getGunRotationSpeed();
            this.gunResidue = this.state.getGunResidue();
            this.weakApplyMult = this.state.getWeakApplyMult();
            this.weakReplaceApplyMult = this.state.getWeakReplaceApplyMult();
            this.weakReplaceApplyTime = this.state.getWeakReplaceApplyTime();
            this.weakResistance = this.state.getWeakResistance();
            // weakType always starts at 0 and is not read from state.
            this.weakType = 0;
            this.weakDefReduce = this.state.getWeakDefReduce();
            this.weakAttack = this.state.getWeakAttack();
            this.killExplodeProb = this.state.getKillExplodeProb();
        }

        protected override void initHitCallback()
        {
        }

        protected override void updateInternal()
        {
            this.update();
        }

        /// <summary>
        /// Runs once per frame. Sound is handled first, then flight, then the finishing step on the
        /// frame of the last bounce.
        /// </summary>
        protected void update()
        {
            // During the enemy's turn the projectile's sound is paused. Once the turn returns it
            // is played again, but only if it had already started (time not 0) and effect sound is
            // not muted.
            if (MonoBasicLevel.levelManager.isEnemyTurn())
            {
                if (this.fxAudio.isPlaying)
                {
                    this.fxAudio.Pause();
                }
            }
            else if (this.fxAudio.time != 0f)
            {
                if (!AudioGeneralLogicV2.isEffectiveSoundMute())
                {
                    this.fxAudio.Play();
                }
            }
            // After the last bounce this block is skipped entirely. The projectile stops moving,
            // and doFinishAttack and playExecuteEffect run only once. With atkCount 0 or less, the
            // projectile never moves and never finishes.
            if (this.curCount < this.atkCount)
            {
                Vector3 position = this.transform.position;
                // The floor height depends on depth: y must stay at or above z times
                // TOP_AREA_RATIO, so objects farther back land higher on screen.
                if (position.y < this.transform.position.z * LevelConstants.TOP_AREA_RATIO)
                {
                    this.curCount++;
                    // A new bounce object is spawned for every contact except the last. For
                    // example, with atkCount 3, contacts 1 and 2 spawn one each and contact 3 ends
                    // the flight.
                    if (this.curCount < this.atkCount)
                    {
                        this.spawnNewBounceObj();
                    }
                    // Every axis is damped, then y is reflected. For example, with a velocity of
                    // (300, -500, 0) and a scale of 0.618, the result is (185.4, 309, 0).
                    this.realVelocity *= this.gravityScale;
                    this.realVelocity.y = -this.realVelocity.y;
                    // The projectile is snapped back onto the floor so the next frame does not
                    // detect the same contact again.
                    this.transform.setPositionY(this.transform.position.z * LevelConstants.TOP_AREA_RATIO);
                }
                // The position moves using the current velocity before gravity is applied, so
                // gravity affects the next frame.
                this.transform.position += this.realVelocity * Time.deltaTime;
                // Gravity is a fixed 4000 units per second squared, independent of gravityScale.
                // At 60 frames per second it takes about 66.7 off y each frame.
                this.realVelocity.y = this.realVelocity.y + -4000f * Time.deltaTime;
                // The spin follows the direction of horizontal travel. rotateDir is treated as
                // degrees or units per second.
                if (this.realVelocity.x > 0f)
                {
                    this.transform.rotateZ(this.rotateDir * Time.deltaTime);
                }
                else
                {
                    this.transform.rotateZReverse(this.rotateDir * Time.deltaTime);
                }
                // This is checked after movement, so the finishing step happens on the same frame
                // as the last contact.
                if (this.curCount >= this.atkCount)
                {
                    this.doFinishAttack();
                    this.playExecuteEffect();
                }
            }
        }

        /// <summary>
        /// Does nothing by default. Subclasses override it to spawn whatever appears on each
        /// non-final bounce.
        /// </summary>
        protected virtual void spawnNewBounceObj()
        {
        }

        /// <summary>
        /// Every subclass must override this method. The base version throws, and update calls it
        /// at the end of the flight.
        /// </summary>
        protected virtual void doFinishAttack()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        /// <summary>
        /// Each effect name on the thrower's state is spawned at the projectile's current x and z,
        /// truncated to int. Null entries and unknown names are skipped.
        /// </summary>
        public virtual void playExecuteEffect()
        {
            foreach (string text in this.state.getSpecEffectList())
            {
                if (text != null)
                {
                    switch (text)
                    {
                        case "wide_fire":
                            // The radius and recovery values are read live from state, not from
                            // the copies taken in ctor.
                            FireArea fireArea = MonoBasicLevel.levelManager.getAreaPool().spawnArea((int)this.transform.position.x, (int)this.transform.position.z, this.state.getFireRadius(), this.state.getFireSpToRecover(), this.state.getFireMaxRecover(), this.casterObj);
                            break;
                        case "area_hp_regen":
                            MonoBasicLevel.levelManager.getAreaPool().spawnHPRegenerationArea((int)this.transform.position.x, (int)this.transform.position.z, this.state.getHealRadius(), this.state.getHealFrequency(), this.state.getHealCount(), this.casterObj);
                            break;
                        case "area_stimulate":
                            StimulateArea stimulateArea = MonoBasicLevel.levelManager.getAreaPool().spawnStimulateArea((int)this.transform.position.x, (int)this.transform.position.z, this.state.getStimulateRadius(), this.state.getStimulateRevive(), this.state.getStimulateMaxRevive(), this.casterObj);
                            break;
                        case "cherry_blossoms_dancing_world":
                            CherryCircularWave cherryCircularWave = MonoBasicLevel.levelManager.getAreaPool().spawnArea((int)this.transform.position.x, (int)this.transform.position.z, this.casterObj, this.state);
                            break;
                        case "arousal_effect":
                            // createObject may return null. In that case the effect is silently
                            // skipped.
                            GameObject gameObject = this.state.createObject(this.transform);
                            if (gameObject != null)
                            {
                                gameObject.transform.setLocalEulerAnglesZ(-1f);
                                ShurikenParticleManager.playWithStop(gameObject.transform);
                                // Only attack type 313 also plays the gun child for 3100 and turns
                                // it to face right. transform.Find returns null if that child path
                                // is missing.
                                if (this.attackType == 313)
                                {
                                    Transform gunTransform = this.transform.Find("Gun/Heimdallr");
                                    ShurikenParticleManager.playForTime(gunTransform, 3100);
                                    if (this.isFrontFaceToRight())
                                    {
                                        gunTransform.setRotationY(180f);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the projectile for removal. Until this is called,
        /// shouldDestroyWithClearAllObjsInLevel reports false.
        /// </summary>
        public virtual void onAtkEnd()
        {
            this.IsDestroy = true;
        }

        public override bool shouldDestroyWithClearAllObjsInLevel()
        {
            return this.IsDestroy;
        }

        public override void reset()
        {
            base.reset();
        }

        public override void destroy()
        {
            // The audio object is kept alive for one clip length, so a hit sound that has just
            // started can finish after the projectile is gone.
            Object.Destroy(this.fxAudio.gameObject, this.fxAudio.clip.length);
            if (this.shadowObj != null)
            {
                this.shadowObj.destroy();
                // Setting the shadow to null makes a second destroy call skip the shadow.
                this.shadowObj = null;
            }
            base.destroy();
        }

        /// <summary>
        /// Every subclass that plays hit effects must override this method, because the base
        /// version throws.
        /// </summary>
        public virtual void playHitEffect()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        /// <summary>
        /// A hit plays its particle and sound and then ends the attack. Each hit therefore marks
        /// the projectile for removal.
        /// </summary>
        public override void showHitTrace()
        {
            MonoBasicLevel.levelManager.getCachedObject().spawnParticle(this.transform.position, false, 1, 1f);
            if (!AudioGeneralLogicV2.isEffectiveSoundMute())
            {
                this.fxAudio.Play();
            }
            this.onAtkEnd();
        }

        public virtual bool HaveAntiShieldBonus()
        {
            return true;
        }

        public virtual float getBlackFireBlock()
        {
            return this.blackFireBlock;
        }

        public virtual float getBlackFireAttackBonus()
        {
            return this.blackFireAttackBonus;
        }

        public virtual float getFrozenDefReduce()
        {
            return this.frozenDefReduce;
        }

        public virtual float getDamageBonus()
        {
            return this.damageBonus;
        }

        public AttackData getRatioAttackData(float damage, ICollision v)
        {
            // The damage is scaled by attackRatio. For example, 100 damage with a ratio of 0.4
            // gives 40. The bool argument is true when the target is to the left of the
            // projectile.
            return DataLogicV2.convert(new AttackData(this.getCaster(), damage * this.attackRatio, v.getPosition().x - this.transform.position.x < 0f, false, 0f, 0f, AttackData.AttackFeature.Restraint, AttackData.AttackType.ForceFreeze, AttackData.AttackSource.Arrow, AttackData.AttackRange.Far, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal));
        }

        public virtual float getAttackRatio()
        {
            return this.attackRatio;
        }

        public virtual float getShockTime()
        {
            return this.shockTime;
        }

        public virtual float getShockDamageMultiply()
        {
            return this.shockDamageMultiply;
        }

        /// <summary>
        /// The chance is shockAttack minus rank, capped in PvP. For example, 0.5 minus 0.2 gives a
        /// 30% chance. Random.value can return exactly 0, so a chance of exactly 0 can still pass
        /// rarely. A negative chance never passes.
        /// </summary>
        public virtual bool canApplyShock(float rank)
        {
            float num = this.shockAttack - rank;
            float @value = Random.value;
            if (MonoBasicLevel.levelManager.isPVPMode())
            {
                num = Mathf.Min(num, PvPGeneralLogic.EFFECT_PROB_CAP);
            }
            if (@value <= num)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This works like canApplyShock, but with no PvP cap.
        /// </summary>
        public virtual bool canApplyPoison(float rank)
        {
            float num = this.poisonAttack - rank;
            float @value = Random.value;
            if (@value <= num)
            {
                return true;
            }
            return false;
        }

        public virtual bool getCanRemove()
        {
            return this.canRemove;
        }

        public virtual float getPoisonTime()
        {
            return this.poisonTime;
        }

        public virtual float getPoisonDefReduce()
        {
            return this.poisonDefReduce;
        }

        public virtual void applyEffectSummon(ISummonee ises)
        {
            this.state.applyEffectSummon(ises);
        }

        public virtual float getFogRadius()
        {
            return this.casterObj.fogRadius.value;
        }

        public virtual float getFogSpToRecover()
        {
            return this.casterObj.fogSpToRecover.value;
        }

        public virtual float getFogMaxRecover()
        {
            return this.casterObj.fogMaxRecover.value;
        }

        /// <summary>
        /// Always returns 0 for a thrown projectile.
        /// </summary>
        public int getChaosMultiplier()
        {
            return 0;
        }

        /// <summary>
        /// The control priority and caster are taken from the thrower, so hits are credited to it.
        /// </summary>
        public override int getCtrlPriority()
        {
            return this.casterObj.getCtrlPriority();
        }

        public override IEntity getCaster()
        {
            return this.casterObj;
        }

        /// <summary>
        /// The damage is 0 here. The feature, type and source all come from attackType.
        /// </summary>
        public virtual AttackData getAttackData(ICollision v)
        {
            return new AttackData(this.getCaster(), 0f, v.getPosition().x - this.transform.position.x < 0f, false, 0f, 0f, DataLogicV2.convert(this.attackType), DataLogicV2.getAttackType(this.attackType), DataLogicV2.getAttackSource(this.attackType), AttackData.AttackRange.Far, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal);
        }

        public virtual float getBloodSuckFactor()
        {
            return this.bloodSuckFactor;
        }

        public virtual float getBloodSuckHpRatio()
        {
            return this.bloodSuckHpRatio;
        }

        public virtual float getHealFactor()
        {
            return this.healFactor;
        }

        public virtual float getIceBreakFactor()
        {
            return this.iceBreakFactor;
        }

        /// <summary>
        /// The result is the ratio multiplied by freezeTime. freezeTime is not assigned in ctor.
        /// </summary>
        public virtual float getForceFreezeTime()
        {
            return this.forceFreezeRatio * this.freezeTime;
        }

        public virtual float getGunRofBonus()
        {
            // The bonus is the copied state value plus the caster's current value, read at the
            // time of the call.
            return this.gunRofBonus + this.casterObj.heimdallGunRofBonus.value;
        }

        public virtual float getFragilityBonus()
        {
            return this.fragilityBonus;
        }

        public virtual float getFragileAttack()
        {
            return this.fragileAttack;
        }

        public virtual float getFragileResistance()
        {
            return this.fragileResistance;
        }

        public virtual float getFragileDefReduce()
        {
            return this.fragileDefReduce;
        }

        public virtual float getStimulateTime()
        {
            return this.stimulateTime;
        }

        public virtual float getStimulateAtkRatio()
        {
            return this.stimulateAtkRatio;
        }

        public virtual float getWeaponSlowProb()
        {
            return this.weaponSlowProb;
        }

        public virtual float getWeaponSlowTime()
        {
            return this.weaponSlowTime;
        }

        public virtual float getWeaponSlowIntensity()
        {
            return this.weaponSlowIntensity;
        }

        public virtual float getWeaponSlowResistance()
        {
            return this.weaponSlowResistance;
        }

        /// <summary>
        /// The halt time is haltRatio multiplied by freezeTime, using the same freezeTime as the
        /// force-freeze time.
        /// </summary>
        public virtual float getHaltTime()
        {
            return this.haltRatio * this.freezeTime;
        }

        public virtual float getHaltResistance()
        {
            return this.haltResistance;
        }

        public virtual float getAntiShieldBonus()
        {
            return this.antiShieldBonus;
        }

        public AttackData getHitAttackData(ICollision v)
        {
            return this.getAttackData(v);
        }

        public virtual float getSheepProb()
        {
            return this.sheepProb;
        }

        public virtual float getSheepTime()
        {
            return this.sheepTime;
        }

        public virtual NPCSheepBuff.SheepType getSheepType()
        {
            return this.sheepType;
        }

        public virtual float getSlowIntensity()
        {
            return this.slowIntensity;
        }

        public virtual float getSlowTime()
        {
            return this.slowTime;
        }

        public AttackData getDeFragileAttackData(ICollision v)
        {
            return DataLogicV2.convert(new AttackData(this.getCaster(), this.deFragileDamage, v.getPosition().x - this.transform.position.x < 0f, false, 0f, 0f, AttackData.AttackFeature.Forbidden, AttackData.AttackType.None, AttackData.AttackSource.Arrow, AttackData.AttackRange.Far, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal));
        }

        public AttackData getDeWeakAttackData(ICollision v)
        {
            return DataLogicV2.convert(new AttackData(this.getCaster(), this.deWeakDamage, v.getPosition().x - this.transform.position.x < 0f, false, 0f, 0f, AttackData.AttackFeature.Forbidden, AttackData.AttackType.None, AttackData.AttackSource.Arrow, AttackData.AttackRange.Far, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal));
        }

        public virtual float getImmobilizeAttack()
        {
            return this.immobilizeAttack;
        }

        public virtual float getImmobilizeResistance()
        {
            return this.immobilizeResistance;
        }

        public virtual bool applyEffectImmobilizeAttack(float anti)
        {
            float num = this.immobilizeAttack - anti;
            float @value = Random.value;
            if (@value <= num)
            {
                return true;
            }
            return false;
        }

        public virtual float getInstantKillThreshold()
        {
            return this.instantKillThreshold;
        }

        public virtual float getInstantKillResistance()
        {
            return this.instantKillResistance;
        }

        /// <summary>
        /// The attack level reuses attackType.
        /// </summary>
        public override int getAttackLevel()
        {
            return this.attackType;
        }

        public virtual float getHealReduceTime()
        {
            return this.healReduceTime;
        }

        public virtual float getHealReduceIntensity()
        {
            return this.healReduceIntensity;
        }

        public virtual float getHealReduceResistance()
        {
            return this.healReduceResistance;
        }

        /// <summary>
        /// This is a fixed skill id for every thrower, whatever skillId was passed to ctor.
        /// </summary>
        public override int getSkillId()
        {
            return 30;
        }

        public AttackData getSkillAttackData(ICollision v)
        {
            // The damage is the caster's current totem skill attack value, read at the time of the
            // hit.
            return DataLogicV2.convert(new AttackData(this.getCaster(), this.casterObj.totemSkillAttack.value, v.getPosition().x - this.transform.position.x < 0f, false, 0f, 0f, AttackData.AttackFeature.Restraint, AttackData.AttackType.Normal, AttackData.AttackSource.Arrow, AttackData.AttackRange.Far, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal));
        }

        /// <summary>
        /// The roll is made first, but only elite BaseNPC targets can be affected. Any other target
        /// returns false even when the roll succeeds.
        /// </summary>
        public bool applyEffectHealReduce(ICollision v)
        {
            if (Random.value < this.getHealReduceProb())
            {
                return v is BaseNPC && (v as BaseNPC).isElite();
            }
            return false;
        }

        /// <summary>
        /// The probability is 0 when there is no caster.
        /// </summary>
        public float getHealReduceProb()
        {
            if (this.casterObj != null)
            {
                return this.casterObj.healReduceRatio.value;
            }
            return 0f;
        }

        public int getGunInaccuracy()
        {
            return this.gunInaccuracy;
        }

        public int getGunRotationSpeed()
        {
            return this.gunRotationSpeed;
        }

        public int getGunResidue()
        {
            return this.gunResidue;
        }

        public virtual float getWeakApplyMult()
        {
            return this.weakApplyMult;
        }

        public virtual float getWeakReplaceApplyMult()
        {
            return this.weakReplaceApplyMult;
        }

        public float getKillExplodeProb()
        {
            return this.killExplodeProb;
        }
    }
}
