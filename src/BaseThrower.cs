/*
 * A thrown projectile that flies off on a random velocity, falls under a fixed gravity, bounces on
 * the ground line a set number of times and then finishes its attack. ctor sets up the sound,
 * shadow and motion, and copies dozens of effect values from the caster's BasePlayerState into
 * fields, so they are fixed from the throw on. The getters, and the wrappers at the end, hand
 * those values to whatever resolves hits. Each frame, update syncs the sound with the level pause,
 * moves and spins the object, and counts bounces. ctor must run before the first frame, because
 * update, destroy and the getters all use fxAudio, state and casterObj.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class BaseThrower : BaseDynamicObject, IAntiShielder, IBlackFireAttacker, IBlackFireBuffer, IBlinder, IDeEliter, IDeFragileDamager, IDeWeakDamager, IFirer, IFragiler, IFreezer, IHalter, IHealer, IIceBreaker, IIcedBonuser, IImmobilizer, IInstantKiller, IKillExploder, ILightFielder, IRatioAttacker, IRemover, ISheeper, ISlower, ISummoner, IThunderer, IWeaker, IWeaponSlower
    {
        /// <summary>
        /// Set by onAtkEnd and returned by shouldDestroyWithClearAllObjsInLevel. It starts false in
        /// ctor.
        /// </summary>
        protected bool IsDestroy;

        protected AudioSource fxAudio;

        /// <summary>
        /// The thrower that owns this projectile. getCaster, getCtrlPriority and the fog, gun-rate
        /// and skill-damage getters read from it directly on every call.
        /// </summary>
        protected BasicPlayer casterObj;

        /// <summary>
        /// A single code that sets several things: getAttackData's feature, type and source, the
        /// value getAttackLevel returns, and the special case for 313 in playExecuteEffect.
        /// </summary>
        protected int attackType;

        /// <summary>
        /// The velocity added to the position each frame. update adds gravity to y every frame, and
        /// on each bounce scales the whole vector by gravityScale and flips y.
        /// </summary>
        protected Vector3 realVelocity;

        /// <summary>
        /// The number of bounces counted so far, from 0 up to atkCount. While it is below atkCount,
        /// update keeps moving the object. Once it reaches atkCount, the object stops and the
        /// finish steps run.
        /// </summary>
        protected int curCount;

        protected int atkCount;

        /// <summary>
        /// A signed spin rate. update multiplies it by Time.deltaTime each frame and turns one way
        /// or the other depending on the sign of realVelocity.x.
        /// </summary>
        protected int rotateDir;

        /// <summary>
        /// The factor applied to realVelocity on every bounce. With the default 0.618, a fall at
        /// -1000 comes back up at +618.
        /// </summary>
        protected float gravityScale;

        protected ShadowParticle shadowObj;

        protected float damageMultiply;

        /// <summary>
        /// Used as the base for getForceFreezeTime and getHaltTime. In this class it is written
        /// only through the baseDamage property.
        /// </summary>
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

        /// <summary>
        /// Lets a subclass be built without the setup below. In that case ctor must be called
        /// before the object updates.
        /// </summary>
        protected BaseThrower()
        {
        }

        /// <summary>
        /// Passes all arguments straight to ctor, so building the object and calling ctor on it
        /// give the same setup.
        /// </summary>
        public BaseThrower(GameObject obj, int model, int skillId, Vector3 position, bool isRight, Vector2 xRange, Vector2 yRange, Vector2 zRange, int rotateDir, int atkCount, BasicPlayer casterObj, bool randomRot, float gravityScale, float shadowLength, string audioName, int attackType, BasePlayerState state, bool isForeground)
        {
            this.ctor(obj, model, skillId, position, isRight, xRange, yRange, zRange, rotateDir, atkCount, casterObj, randomRot, gravityScale, shadowLength, audioName, attackType, state, isForeground);
        }

        /// <summary>
        /// The base call gets only the x and z of position, so the next line sets the full
        /// position, including y. The state values below are read once here. A later change to the
        /// state shows up only in the members that read this.state on each call: playExecuteEffect,
        /// the light field, the iced bonus and the disaster values.
        /// </summary>
        public void ctor(GameObject obj, int model, int skillId, Vector3 position, bool isRight, Vector2 xRange, Vector2 yRange, Vector2 zRange, int rotateDir, int atkCount, BasicPlayer casterObj, bool randomRot, float gravityScale, float shadowLength, string audioName, int attackType, BasePlayerState state, bool isForeground)
        {
            base.__naf6e7a8f6997348343d9e0e7(obj, model, position.x, position.z, skillId, false, isForeground);
            this.transform.position = position;
            this.IsDestroy = false;
            this.casterObj = casterObj;
            this.attackType = attackType;
            // Each thrower makes its own copy of the named sound prefab. destroy later removes
            // that copy once the clip has had time to play.
            this.fxAudio = (Object.Instantiate(AssetBundleManager.getInstance().loadAsset(audioName)) as GameObject).GetComponent<AudioSource>();
            this.fxAudio.loop = false;
            this.rotateDir = rotateDir;
            this.atkCount = atkCount;
            // Each axis is drawn on its own within its range. For example, xRange (300, 500) gives
            // an x speed somewhere between 300 and 500.
            this.realVelocity = new Vector3(Random.Range(xRange.x, xRange.y), Random.Range(yRange.x, yRange.y), Random.Range(zRange.x, zRange.y));
            // Throwing to the right negates the x speed and mirrors the sprite. update then uses
            // the sign of x to pick which way to spin.
            if (isRight)
            {
                this.realVelocity.x = -this.realVelocity.x;
                this.transform.setLocalScaleX(-this.transform.localScale.y);
            }
            if (randomRot)
            {
                // The integer overload of Random.Range excludes its upper bound, so the angle is a
                // whole number from 0 to 359.
                this.transform.setRotationZ(Random.Range(0, 360));
            }
            // -1 means "use the default": a passed -1 becomes 0.618, and any other value is kept
            // as it is.
            if (gravityScale == -1f)
            {
                this.gravityScale = 0.618f;
            }
            else
            {
                this.gravityScale = gravityScale;
            }
            this.curCount = 0;
            // The shadow is spawned on this transform. destroy releases it.
            this.shadowObj = MonoBasicLevel.levelManager.getCachedObject().spawnParticle(this.transform, shadowLength, false, 1f, 0f, 2f);
            this.state = state;
            this.blackFireBuffList = state.apnf();
            this.SPBonus = this.state.__n4d0ee73ed74e8041e76e8998();
            this.blackFireAttackBonus = this.state.__n60734cbaf376719209137b4a();
            this.blackFireBlock = this.state.__n39ba007e4f3123afdea23f20();
            this.damageBonus = this.state.__ne48ad1d01f74999036479911();
            this.frozenDefReduce = this.state.__n60a74ccd9a3eeb9ee39d0fbd();
            this.fireRadius = this.state.__n07589b8f4ca8f3637634d614();
            this.fireSpToRecover = this.state.__n92de4f26e58b78f2326b1093();
            this.fireMaxRecover = this.state.__nc24025b9242182ff1ca35ba5();
            this.attackRatio = this.state.__n8a7581186cce91bfcb258c81();
            this.shockAttack = this.state.__ncf9727309c457cc9ea76b82f();
            this.shockDamageMultiply = this.state.__n3e6b344042971bc7334681df();
            this.shockTime = this.state.__nf54b6bd467e5893e66a69e5e();
            this.poisonAttack = this.state.__na5b4ea356459799e7a686f0e();
            this.poisonTime = this.state.__n0c296b7a09a3625de8b2f018();
            this.poisonDefReduce = this.state.__n2981239c2245de27d531e29c();
            this.canRemove = this.state.__n433b4a8a8f6146424ec91f28();
            this.antiShieldBonus = this.state.__n0dcf836e8c7001d0faf4a4b2();
            this.iceBreakFactor = this.state.__nb519be874447e0f0a38ee8ec();
            this.forceFreezeRatio = this.state.__nd841846d6188b78e06fc16db();
            this.gunRofBonus = this.state.__nc56cf3565dd36e5ea09e8473();
            this.bloodSuckFactor = this.state.__n7fac881506fcb40e1779538a();
            this.bloodSuckHpRatio = this.state.__nc7b99f1c681eaad2096f54c0();
            this.healFactor = this.state.__n8f11b05da785e43e713d0377();
            this.fragilityBonus = this.state.__nd164c52bd61f51fbc290533b();
            this.fragileAttack = this.state.__nae1a37cd03b1a14adcd21616();
            this.fragileResistance = this.state.__n57589bce2c19b8f1fe68accf();
            this.fragileDefReduce = this.state.__na54ea6ca6463b21207d1c74c();
            this.stimulateTime = this.state.__n5692a83b2b71e9efce4fa23a();
            this.stimulateAtkRatio = this.state.__n7b8cedd02dc269dabcb39249();
            this.slowIntensity = this.state.__nd41ab920863795a707bd1797();
            this.slowTime = this.state.__n7991e5727f4e5f4d6d8e679e();
            this.sheepProb = this.state.__n5afca95c7d5190420fa373fe();
            this.sheepTime = this.state.__n4a35ad75f928b2364bae7003();
            this.sheepType = this.state.__nee3747da99ef96634d147b4b();
            this.weaponSlowTime = this.state.__n8d2f1d8d885a4c3c0c449e12();
            this.weaponSlowIntensity = this.state.__nf918ca3d6b45b2043d35560a();
            this.weaponSlowResistance = this.state.__n8e15300c2135fcc9ce567a25();
            this.weaponSlowProb = this.state.__n9eef1d31f476d5414aeb8817();
            this.haltRatio = this.state.__nb9540e7f07b10cab6fdfd23c();
            this.haltResistance = this.state.__nc292bfe6d12ec9a0ff845649();
            this.deFragileDamage = this.state.__ne227583c5361db25dfb8999e();
            this.deWeakDamage = this.state.__n57919815ac602d27936064c4();
            this.immobilizeAttack = this.state.__ned84881810218c8698a054fd();
            this.immobilizeResistance = this.state.__nbe6554d953b60391e44550af();
            this.instantKillThreshold = this.state.getInstantKillThreshold();
            this.instantKillResistance = this.state.getInstantKillResistance();
            this.healerStickTime = this.state.getHealerStickTime();
            this.healReduceTime = this.state.getHealReduceTime();
            this.healReduceIntensity = this.state.getHealReduceIntensity();
            this.healReduceResistance = this.state.getHealReduceResistance();
            this.healVanishTime = this.state.getHealVanishTime();
            this.healVanishResistance = this.state.getHealVanishResistance();
            this.weakApplyTime = this.state.getWeakApplyTime();
            this.gunInaccuracy = this.state.__nb03d131b284ae9559b9c9434();
            this.gunRotationSpeed = this.state.__n1d2e36c0b4cdd850e7b387b3();
            this.gunResidue = this.state.__n2fa1b377bf67309f65e5e7bc();
            this.weakApplyMult = this.state.__n9fb9d223021739797a567e44();
            this.weakReplaceApplyMult = this.state.__nd10c8375d0a88efd1bb0fa1a();
            this.weakReplaceApplyTime = this.state.getWeakReplaceApplyTime();
            this.weakResistance = this.state.getWeakResistance();
            // This is always 0 and is not read from the state, unlike the weak values on either
            // side of it.
            this.weakType = 0;
            this.weakDefReduce = this.state.getWeakDefReduce();
            this.weakAttack = this.state.getWeakAttack();
            this.killExplodeProb = this.state.__n7ca19a2994e0f667ba5e504e();
        }

        protected override void initHitCallback()
        {
        }

        protected override void updateInternal()
        {
            // The level drives this object through this hook, which runs update once per frame.
            this.update();
        }

        protected void update()
        {
            // While the level reports a pause, the sound is paused too. Afterwards, a clip that
            // stopped partway (time above 0, not playing) is resumed, unless effect sound is
            // muted. A clip that never started, with time 0, is left alone.
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (this.fxAudio.isPlaying)
                {
                    this.fxAudio.Pause();
                }
            }
            else if (this.fxAudio.time != 0f && !this.fxAudio.isPlaying)
            {
                if (!AudioGeneralLogicV2.isEffectiveSoundMute())
                {
                    this.fxAudio.UnPause();
                }
            }
            // Once curCount reaches atkCount, this block is skipped. So the motion stops and the
            // finish steps below run exactly once.
            if (this.curCount < this.atkCount)
            {
                Vector3 position = this.transform.position;
                // The ground line rises with depth: it sits at z times TOP_AREA_RATIO. The test
                // uses the position from before this frame's move.
                if (position.y < this.transform.position.z * LevelConstants.TOP_AREA_RATIO)
                {
                    this.curCount++;
                    // Every bounce except the last one gives the subclass a chance to spawn a new
                    // object. With atkCount 3, bounces 1 and 2 spawn, and bounce 3 finishes the
                    // attack instead.
                    if (this.curCount < this.atkCount)
                    {
                        this.spawnNewBounceObj();
                    }
                    // The damping runs before y is flipped, so the object leaves the ground moving
                    // upward and slower. It is then snapped back onto the line, so it does not
                    // start the next frame below ground and bounce twice.
                    this.realVelocity *= this.gravityScale;
                    this.realVelocity.y = -this.realVelocity.y;
                    this.transform.setPositionY(this.transform.position.z * LevelConstants.TOP_AREA_RATIO);
                }
                this.transform.position += this.realVelocity * Time.deltaTime;
                // A constant downward pull of 4000 units per second squared. The position moves
                // first, using the velocity from before this step.
                this.realVelocity.y = this.realVelocity.y + -4000f * Time.deltaTime;
                if (this.realVelocity.x > 0f)
                {
                    this.transform.rotateZ(this.rotateDir * Time.deltaTime);
                }
                else
                {
                    this.transform.rotateZReverse(this.rotateDir * Time.deltaTime);
                }
                // This runs in the same frame as the final bounce, after the move. The finish
                // happens before the execute effects.
                if (this.curCount >= this.atkCount)
                {
                    this.doFinishAttack();
                    this.playExecuteEffect();
                }
            }
        }

        /// <summary>
        /// Called on each bounce except the final one. It does nothing here.
        /// </summary>
        protected virtual void spawnNewBounceObj()
        {
        }

        /// <summary>
        /// Called once, when the last bounce is counted. It throws here, so any subclass that
        /// reaches its final bounce must override it.
        /// </summary>
        protected virtual void doFinishAttack()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        /// <summary>
        /// Runs every effect name the state lists, in list order. Null entries and unknown names
        /// are skipped. The area effects are placed at the thrower's x and z, cut to whole numbers.
        /// The wide_fire and area sizes are read fresh from the state, not taken from the fields
        /// copied in ctor.
        /// </summary>
        public virtual void playExecuteEffect()
        {
            foreach (string text in this.state.apne())
            {
                if (text != null)
                {
                    switch (text)
                    {
                        case "wide_fire":
                            FireArea fireArea = MonoBasicLevel.levelManager.getAreaPool().agvv((int)this.transform.position.x, (int)this.transform.position.z, this.state.__n07589b8f4ca8f3637634d614(), this.state.__n92de4f26e58b78f2326b1093(), this.state.__nc24025b9242182ff1ca35ba5(), this.casterObj);
                            break;
                        case "area_hp_regen":
                            MonoBasicLevel.levelManager.getAreaPool().armf((int)this.transform.position.x, (int)this.transform.position.z, this.state.__n5df7504bc193ee4c3deadede(), this.state.__nf0d945d170deefb36bf8b325(), this.state.__naebd54197f941f2940dc67e5(), this.casterObj);
                            break;
                        case "area_stimulate":
                            StimulateArea stimulateArea = MonoBasicLevel.levelManager.getAreaPool().armg((int)this.transform.position.x, (int)this.transform.position.z, this.state.__n02f4d0509942c6181f37f081(), this.state.__n1fe99f1f78a1d73ef3e7a6f9(), this.state.__n1bcee686893caf3ffcff659a(), this.casterObj);
                            break;
                        case "cherry_blossoms_dancing_world":
                            CherryCircularWave cherryCircularWave = MonoBasicLevel.levelManager.getAreaPool().spawnArea((int)this.transform.position.x, (int)this.transform.position.z, this.casterObj, this.state);
                            break;
                        case "arousal_effect":
                            // The arousal effect only plays if the state returns an object for
                            // this transform. For attackType 313, it also starts the particles
                            // under the Gun/Heimdallr child and turns them 180 degrees on Y when
                            // the thrower faces right.
                            GameObject gameObject = this.state.tgk(this.transform);
                            if (gameObject != null)
                            {
                                gameObject.transform.setLocalEulerAnglesZ(-1f);
                                ShurikenParticleManager.playWithStop(gameObject.transform);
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

        public virtual void onAtkEnd()
        {
            // Marks the thrower for removal. After this, shouldDestroyWithClearAllObjsInLevel
            // returns true.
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
            // The sound object is destroyed after the clip's full length, so a sound started by
            // showHitTrace can finish even though the thrower itself is gone.
            Object.Destroy(this.fxAudio.gameObject, this.fxAudio.clip.length);
            // The shadow is set to null after it is destroyed. A second destroy call then skips
            // it, although fxAudio is still used again.
            if (this.shadowObj != null)
            {
                this.shadowObj.destroy();
                this.shadowObj = null;
            }
            // This calls the base class's teardown. This class's own override of that hook points
            // back to destroy, so calling it on this would loop.
            base.__n064b59039fc2d97b04d82933();
        }

        /// <summary>
        /// Throws unless a subclass overrides it.
        /// </summary>
        public virtual void playHitEffect()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        public override void showHitTrace()
        {
            // Plays the hit particle and the sound (unless effect sound is muted), then ends the
            // attack. So one hit trace also marks the thrower for removal.
            MonoBasicLevel.levelManager.getCachedObject().spawnParticle(this.transform.position, false, 1, 1f);
            if (!AudioGeneralLogicV2.isEffectiveSoundMute())
            {
                this.fxAudio.Play();
            }
            this.onAtkEnd();
        }

        /// <summary>
        /// Always true in this class. Subclasses may override it.
        /// </summary>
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

        /// <summary>
        /// Scales the given damage by attackRatio: 100 damage with a ratio of 0.3 makes 30. The
        /// direction flag is true when the target is to the left of the thrower. The attack is
        /// marked as Restraint, ForceFreeze and Arrow before DataLogicV2.convert adjusts it.
        /// </summary>
        public AttackData getRatioAttackData(float damage, ICollision v)
        {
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
        /// Succeeds when a random value from 0 to 1 is at most shockAttack minus rank. For example,
        /// 0.5 minus 0.2 gives a 30% chance, and a negative difference never succeeds. In PvP the
        /// chance is capped at EFFECT_PROB_CAP, a cap canApplyPoison and
        /// applyEffectImmobilizeAttack do not apply.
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
        /// Uses the same roll as canApplyShock, with poisonAttack minus rank, and has no PvP cap.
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

        /// <summary>
        /// The state applies the summon effect itself. The thrower only passes the summonee along.
        /// </summary>
        public virtual void applyEffectSummon(ISummonee ises)
        {
            this.state.__n488dd18b3472bf98987028cf(ises);
        }

        /// <summary>
        /// The fog values come live from the caster on each call, not from fields copied in ctor.
        /// </summary>
        public virtual float getFogRadius()
        {
            return this.casterObj.twe.value;
        }

        public virtual float getFogSpToRecover()
        {
            return this.casterObj.twf.value;
        }

        public virtual float getFogMaxRecover()
        {
            return this.casterObj.twg.value;
        }

        /// <summary>
        /// Always 0.
        /// </summary>
        public int getChaosMultiplier()
        {
            return 0;
        }

        public override int getCtrlPriority()
        {
            return this.casterObj.__nce43ee4403938454977cd110();
        }

        public override IEntity getCaster()
        {
            return this.casterObj;
        }

        public virtual AttackData getAttackData(ICollision v)
        {
            // Carries zero damage. The feature, type and source all come from attackType through
            // DataLogicV2, and the direction flag works as in getRatioAttackData.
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
        /// forceFreezeRatio times freezeTime. For example, 0.5 with a freezeTime of 4 gives 2.
        /// </summary>
        public virtual float getForceFreezeTime()
        {
            return this.forceFreezeRatio * this.freezeTime;
        }

        public virtual float getGunRofBonus()
        {
            // Adds the value copied in ctor to the caster's current value. So only the caster's
            // part can change after the throw.
            return this.gunRofBonus + this.casterObj.tkq.value;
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
        /// haltRatio times freezeTime, built the same way as getForceFreezeTime.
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

        /// <summary>
        /// Hit data is exactly getAttackData, so subclasses that override getAttackData change this
        /// result too.
        /// </summary>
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

        /// <summary>
        /// The damage is the deFragileDamage copied in ctor, marked Forbidden and of no attack
        /// type. getDeWeakAttackData has the same shape, using deWeakDamage.
        /// </summary>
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

        /// <summary>
        /// Succeeds when a random value is at most immobilizeAttack minus anti. For example, 0.4
        /// minus 0.1 gives about a 30% chance, and a negative difference never succeeds.
        /// </summary>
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
        /// Returns the attack type code, not a separate level.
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
        /// Always 30, whatever skillId was passed to ctor.
        /// </summary>
        public override int getSkillId()
        {
            return 30;
        }

        public AttackData getSkillAttackData(ICollision v)
        {
            // The damage is the caster's current value at call time, not a copy from ctor.
            return DataLogicV2.convert(new AttackData(this.getCaster(), this.casterObj.tmv.value, v.getPosition().x - this.transform.position.x < 0f, false, 0f, 0f, AttackData.AttackFeature.Restraint, AttackData.AttackType.Normal, AttackData.AttackSource.Arrow, AttackData.AttackRange.Far, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal));
        }

        /// <summary>
        /// The roll comes first, then the target check. It succeeds only for a BaseNPC that reports
        /// itself as elite. With a probability of 0 it always fails.
        /// </summary>
        public bool applyEffectHealReduce(ICollision v)
        {
            if (Random.value < this.getHealReduceProb())
            {
                return v is BaseNPC && (v as BaseNPC).isElite();
            }
            return false;
        }

        public float getHealReduceProb()
        {
            // With no caster, the probability is 0. So applyEffectHealReduce then always fails
            // instead of reading a null caster.
            if (this.casterObj != null)
            {
                return this.casterObj.tsl.value;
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

        // The thrower's hooks and values under the names BaseDynamicObject, the interfaces and
        // the level call them, handing on to the ones written above. The values line up with the
        // state values BaseRPGArrow and BaseExplosion copy, in the same order.
        protected override void __nca6c6588fa01171b20074034() { this.initHitCallback(); }
        protected override void __n4e399d0536e9eb556ea05e7c() { this.updateInternal(); }
        public override bool __nab897fbdedfa502b2d839b6a() { return this.shouldDestroyWithClearAllObjsInLevel(); }
        public override void __n064b59039fc2d97b04d82933() { this.destroy(); }
        public override void __n42809720add7c9285d851b6b() { this.showHitTrace(); }
        public override void __n68aa2e2ee5dff96e3355e6c7() { this.onAtkEnd(); }
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision v) { return this.getAttackData(v); }
        public override IEntity __n52b8ce9529783f5de541b487() { return this.getCaster(); }
        public override int __na768f894220cdae2ac798d95() { return this.getCtrlPriority(); }
        public float __n39ba007e4f3123afdea23f20() { return this.getBlackFireBlock(); }
        public float __n60734cbaf376719209137b4a() { return this.getBlackFireAttackBonus(); }
        public float __n60a74ccd9a3eeb9ee39d0fbd() { return this.getFrozenDefReduce(); }
        public float __ne48ad1d01f74999036479911() { return this.getDamageBonus(); }
        public AttackData __nafd335e41d3bbca938bfd9e1(float damage, ICollision v) { return this.getRatioAttackData(damage, v); }
        /// <summary>
        /// Every wrapper below just forwards to the getter or method with the matching value.
        /// Overriding a getter in a subclass therefore also changes what the wrapper returns.
        /// </summary>
        public float GetAttackRatio() { return this.getAttackRatio(); }
        public float __nf54b6bd467e5893e66a69e5e() { return this.getShockTime(); }
        public float __n3e6b344042971bc7334681df() { return this.getShockDamageMultiply(); }
        public bool __nd68f7bf845d67f3870c38017(float rank) { return this.canApplyShock(rank); }
        public bool __n18950c8fb8da7e567b5db7cd(float rank) { return this.canApplyPoison(rank); }
        public bool __n433b4a8a8f6146424ec91f28() { return this.getCanRemove(); }
        public float __n0c296b7a09a3625de8b2f018() { return this.getPoisonTime(); }
        public float __n2981239c2245de27d531e29c() { return this.getPoisonDefReduce(); }
        public void __n488dd18b3472bf98987028cf(ISummonee ises) { this.applyEffectSummon(ises); }
        /// <summary>
        /// Forwards to getChaosMultiplier, so it is always 0 unless that changes.
        /// </summary>
        public int __n0bccb20c1e6954898629a4af() { return this.getChaosMultiplier(); }
        public override float __n7fac881506fcb40e1779538a() { return this.getBloodSuckFactor(); }
        public override float __nc7b99f1c681eaad2096f54c0() { return this.getBloodSuckHpRatio(); }
        public override float __n8f11b05da785e43e713d0377() { return this.getHealFactor(); }
        /// <summary>
        /// These three forward to the blood-suck and heal getters, so they return the same numbers
        /// as the three lines above them.
        /// </summary>
        public float GetSlowChance() { return this.getBloodSuckFactor(); }
        public float GetSlowDuration() { return this.getBloodSuckHpRatio(); }
        public float GetSlowRatio() { return this.getHealFactor(); }
        public float __nb519be874447e0f0a38ee8ec() { return this.getIceBreakFactor(); }
        public float __n6ba40e04705cb7ccfcaeb378() { return this.getForceFreezeTime(); }
        public float __nc56cf3565dd36e5ea09e8473() { return this.getGunRofBonus(); }
        public override float __nd164c52bd61f51fbc290533b() { return this.getFragilityBonus(); }
        public override float __nae1a37cd03b1a14adcd21616() { return this.getFragileAttack(); }
        public override float __n57589bce2c19b8f1fe68accf() { return this.getFragileResistance(); }
        public override float __na54ea6ca6463b21207d1c74c() { return this.getFragileDefReduce(); }
        public override float __n5692a83b2b71e9efce4fa23a() { return this.getStimulateTime(); }
        public override float __n7b8cedd02dc269dabcb39249() { return this.getStimulateAtkRatio(); }
        public float __n9eef1d31f476d5414aeb8817() { return this.getWeaponSlowProb(); }
        public float __n8d2f1d8d885a4c3c0c449e12() { return this.getWeaponSlowTime(); }
        public float __nf918ca3d6b45b2043d35560a() { return this.getWeaponSlowIntensity(); }
        public float __n8e15300c2135fcc9ce567a25() { return this.getWeaponSlowResistance(); }
        public float __n5e24b50a31417174455a31c1() { return this.getHaltTime(); }
        public float __nc292bfe6d12ec9a0ff845649() { return this.getHaltResistance(); }
        public float __n0dcf836e8c7001d0faf4a4b2() { return this.getAntiShieldBonus(); }
        public AttackData __nfbc5bc32805d29f815000497(ICollision v) { return this.getHitAttackData(v); }
        public float __n5afca95c7d5190420fa373fe() { return this.getSheepProb(); }
        public float __n4a35ad75f928b2364bae7003() { return this.getSheepTime(); }
        public NPCSheepBuff.SheepType __nee3747da99ef96634d147b4b() { return this.getSheepType(); }
        public override float __nd41ab920863795a707bd1797() { return this.getSlowIntensity(); }
        public override float __n7991e5727f4e5f4d6d8e679e() { return this.getSlowTime(); }
        public AttackData __n167fa3bd837a7c1db48f1fdd(ICollision v) { return this.getDeFragileAttackData(v); }
        public AttackData __n6cd1a1a840a03e7e590161f9(ICollision v) { return this.getDeWeakAttackData(v); }
        public float __ned84881810218c8698a054fd() { return this.getImmobilizeAttack(); }
        public float __nbe6554d953b60391e44550af() { return this.getImmobilizeResistance(); }
        public bool __nd388221116240aed3ee378a5(float anti) { return this.applyEffectImmobilizeAttack(anti); }
        public AttackData __n56b0b5c83946730ecf5ab1ec(ICollision v) { return this.getSkillAttackData(v); }
        public bool __n67df21b268fabeed13b2f2e4(ICollision v) { return this.applyEffectHealReduce(v); }
        public int __nb03d131b284ae9559b9c9434() { return this.getGunInaccuracy(); }
        public int __n1d2e36c0b4cdd850e7b387b3() { return this.getGunRotationSpeed(); }
        public int __n2fa1b377bf67309f65e5e7bc() { return this.getGunResidue(); }
        public float __n9fb9d223021739797a567e44() { return this.getWeakApplyMult(); }
        public float __nd10c8375d0a88efd1bb0fa1a() { return this.getWeakReplaceApplyMult(); }

        // The thrower's fields under the names the throwers beside it (Thrower_Mine) use for them.
        protected new BasicPlayer owner { get { return this.casterObj; } }
        protected new BasePlayerState weaponEffect { get { return this.state; } }
        protected new ShadowParticle weaponModel { get { return this.shadowObj; } }
        protected new AudioSource audio { get { return this.fxAudio; } set { this.fxAudio = value; } }
        protected new Transform thing { get { return this.objectTransform; } }
        protected new GameObject thingObject { get { return this.rootObject; } }
        protected new bool isDead { get { return this.IsDestroy; } }
        protected new List<int> targetType { get { return this.blackFireBuffList; } }
        /// <summary>
        /// Reads and writes freezeTime. So setting baseDamage changes what getForceFreezeTime and
        /// getHaltTime return.
        /// </summary>
        protected new float baseDamage { get { return this.freezeTime; } set { this.freezeTime = value; } }
        protected new int weaponIndex { get { return this.attackType; } }
        // The state's disaster_outbreak values: the share of the blast's damage, and the second value.
        protected new float disasterRadius { get { return this.state.tgq(); } }
        protected new float disasterValue { get { return this.state.tgr(); } }

        // The iced bonus and the light field have no copy above; they are read from the
        // thrower's state when asked, as the state itself answers them.
        public float __n845865ec5b63c2631b312794() { return this.state.__n845865ec5b63c2631b312794(); }
        public float GetLightFieldDuration() { return this.state.__n39d286a801db89a2f9790778(); }
        public float GetLightFieldRatio() { return this.state.__n6d768cf0e3cb5ca8a6dc92e0(); }
    }
}
