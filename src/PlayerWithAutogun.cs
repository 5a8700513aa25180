/*
 * Drives a player armed with an automatic gun. Each update reads the controller's trigger state,
 * paces shots with a countdown timer, and charges each shot either to the ammo counter or to the
 * player. It then runs one of three fire routines (flame, laser or bullet), chosen once in the
 * constructor from the weapon's special type. The fire routines set attackKind and isCritical
 * before handing hits to InteractiveManager, and the attack-data method reads those fields,
 * together with szn, to scale damage. Clips are chosen from sxb, isFiring and the player's flags,
 * with shoot-clip speeds tied to currentFireInterval, while the flame, laser and particle effects
 * built at construction are re-aimed or toggled every frame.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PlayerWithAutogun : BasePlayerState, IAttackerV2
    {
        protected const int STATE_ATTACK = 0;
        protected const int STATE_DEAD = 3;
        protected const int STATE_JUMP = 1;
        protected const int STATE_JUMP_ATTACK = 2;

        /// <summary>
        /// True while shots are being paced. It is set by a trigger press and cleared on release,
        /// whenever UpdateFiring finds firing not allowed, and by the reset and stop methods; the
        /// shoot clips and the flame and laser effects all follow it.
        /// </summary>
        protected bool isFiring;
        /// <summary>
        /// Stays true after firing is blocked for lack of ammo, so the empty-gun sound and click
        /// counting in UpdateFiring keep running only while the trigger is still held.
        /// </summary>
        protected bool isTriggerDown;
        /// <summary>
        /// Magazine counter whose capacity is fixed in the constructor; shots are taken from it in
        /// UpdateFiring unless areb() reports that the player pays for them instead.
        /// </summary>
        protected Counter ammoCounter;
        /// <summary>
        /// Seconds left until the next shot. It counts down by the frame time while firing, and the
        /// interval is added to it rather than assigned, so any overshoot in one frame shortens the
        /// wait for the next shot.
        /// </summary>
        protected SafeFloat fireTimer;
        protected string idleAnimation;
        protected string moveAnimation;
        protected string shootAnimation;
        protected string shootLoopAnimation;
        protected string shootEndAnimation;
        protected string shootRecoverAnimation;
        protected string shootRecoverEndAnimation;
        protected string hurtAnimation;
        protected string moveHurtAnimation;
        protected string reloadAnimation;
        protected string moveReloadAnimation;
        protected string dieAnimation;
        /// <summary>
        /// Seconds per shot before apqj applies its conditional speed-up; the setter
        /// __n12200e3db252eac7e87be072 can replace it at runtime.
        /// </summary>
        protected SafeFloat baseFireInterval;
        /// <summary>
        /// Numerator of every shoot-clip speed: the clip speed is this value divided by
        /// currentFireInterval.
        /// </summary>
        protected float animationInterval;
        protected SafeFloat criticalChance;
        protected SafeFloat attackRange;
        /// <summary>
        /// Half-width of the random spread, in whole degrees. The fire routines draw from
        /// -spreadAngle up to spreadAngle - 1 through the integer Random.Range overload and then
        /// convert the result to radians.
        /// </summary>
        protected SafeInt spreadAngle;
        protected int muzzleOffsetX;
        protected int muzzleOffsetY;
        /// <summary>
        /// Interval in use for the current shot. It is refreshed from apqj when firing starts and
        /// at each shot, and the shoot-clip speeds are derived from it every animation step.
        /// </summary>
        protected SafeFloat currentFireInterval;
        protected float shakeStrength;
        protected float shakeDuration;
        protected Vector3 shellOffset;
        protected Vector2 shellRangeA;
        protected Vector2 shellRangeB;
        protected Vector2 shellRangeC;
        protected Vector2 shellRangeD;
        protected int shellValueA;
        protected int shellValueB;
        /// <summary>
        /// Remaining empty trigger presses allowed while tlz is zero or less; when it reaches zero,
        /// swy.ubc() runs and the count goes back to 3.
        /// </summary>
        protected int emptyClicksLeft;
        /// <summary>
        /// Set on each trigger release and consumed by the next empty click, so one press counts
        /// once toward emptyClicksLeft no matter how many frames it is held.
        /// </summary>
        protected bool triggerReleased;
        /// <summary>
        /// Special type read from aapf; it picks the fire routine and, for element_power_shot_1,
        /// the muzzle effect.
        /// </summary>
        protected string specialType;
        protected UnityEngine.GameObject flameEffect;
        protected UnityEngine.GameObject laserEffect;
        protected UnityEngine.GameObject powerEffect;
        /// <summary>
        /// Fire routine fixed in the constructor: FireFlame, FireLaser or FireBullet.
        /// </summary>
        protected Action fireAction;
        /// <summary>
        /// Set only by FireBullet when a target is hit within range, and left unchanged otherwise.
        /// It is read by the attack-data method and by FireBullet's splash step. Nothing in this
        /// class sets it on the flame or laser paths, so there it stays at its default of false.
        /// </summary>
        protected bool isCritical;
        /// <summary>
        /// Kind of hit the attack-data method builds: 0 for a direct hit, 1 for the splash around a
        /// critical target, 2 for the area hit after a miss. Each fire path assigns it before
        /// handing collisions to InteractiveManager.
        /// </summary>
        protected int attackKind;
        protected UnityEngine.Transform furyFireEffect;
        protected UnityEngine.Transform firstShotEffect;
        protected UnityEngine.Transform guitarEffect;
        /// <summary>
        /// Local position the power effect gets once it is parented under the gun bone.
        /// </summary>
        private static readonly Vector3 EffectOffset = Vector3.zero;

        /// <summary>
        /// Every per-weapon value comes from tables indexed by weaponId, so weaponId must be a
        /// valid index into each of them. The closing call to __n30f3eb204192f8496e6b3b83 sets clip
        /// speeds from currentFireInterval and needs all animation names assigned first.
        /// </summary>
        public PlayerWithAutogun(Animation animation, Transform body, BasicPlayer player, GameObject gunFireEffect, int index, int level, int quality, int weaponId, int[] skillIds, int[] skillLevels) : base(animation, body, player, index, level, quality, weaponId, skillIds, skillLevels)
        {
            this.idleAnimation = WeaponGeneralLogicV2.aaqy[weaponId];
            this.reloadAnimation = WeaponGeneralLogicV2.aaqx[weaponId];
            this.moveAnimation = WeaponGeneralLogicV2.aaqz[weaponId];
            this.shootAnimation = WeaponGeneralLogicV2.aara[weaponId];
            this.shootLoopAnimation = WeaponGeneralLogicV2.aarb[weaponId];
            this.shootEndAnimation = WeaponGeneralLogicV2.aard[weaponId];
            this.shootRecoverAnimation = WeaponGeneralLogicV2.aare[weaponId];
            this.shootRecoverEndAnimation = WeaponGeneralLogicV2.aarf[weaponId];
            this.hurtAnimation = WeaponGeneralLogicV2.aarg[weaponId];
            this.moveHurtAnimation = WeaponGeneralLogicV2.aari[weaponId];
            this.moveReloadAnimation = WeaponGeneralLogicV2.aark[weaponId];
            this.dieAnimation = "All_Die";
            // GetWeaponCriticalRateV2 returns a rate and this line turns it into seconds per shot. A rate of 10 gives
            // an interval of 0.1. A rate of zero would make the interval infinite.
            this.baseFireInterval = new SafeFloat(1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2(weaponId, level));
            this.animationInterval = 0.1667f;
            this.criticalChance = new SafeFloat(WeaponGeneralLogicV2.aapr[weaponId]);
            this.attackRange = new SafeFloat(WeaponGeneralLogicV2.aaps[weaponId]);
            // Worked example: aapt of 10 and tns of 0.3 give 10 × 0.7 = 7 degrees. The cast
            // truncates, so 10 × 0.75 = 7.5 also gives 7, and a tns of 1 gives a spread of 0.
            this.spreadAngle = new SafeInt((int) (WeaponGeneralLogicV2.aapt[weaponId] * (1f - player.tns.value)));
            // Starts equal to the base interval; apqj replaces it when firing begins.
            this.currentFireInterval = new SafeFloat(this.baseFireInterval.value);
            // Muzzle offsets are truncated to whole units. X is mirrored by facing in
            // FireProjectile and UpdateLaserEffect, while Y is always added as is.
            this.muzzleOffsetX = (int) WeaponGeneralLogicDataV2.getSkillShootOffset(weaponId).x;
            this.muzzleOffsetY = (int) WeaponGeneralLogicDataV2.getSkillShootOffset(weaponId).y;
            this.shakeStrength = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(weaponId);
            // Camera shake lasts one and a half times the table's shake time for this weapon.
            this.shakeDuration = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(weaponId);
            this.shellOffset = WeaponGeneralLogicV2.aarm[weaponId];
            this.shellRangeA = WeaponGeneralLogicV2.aarn[weaponId];
            this.shellRangeB = WeaponGeneralLogicV2.aaro[weaponId];
            this.shellRangeC = WeaponGeneralLogicV2.aarp[weaponId];
            this.shellRangeD = WeaponGeneralLogicV2.aarq[weaponId];
            this.shellValueA = WeaponGeneralLogicV2.aarr[weaponId];
            this.shellValueB = WeaponGeneralLogicV2.aars[weaponId];
            // The entries of sxn are sent as an array with each hit in FireFlame, FireLaser and
            // FireBullet.
            this.sxn.Add(1);
            this.isFiring = false;
            this.isTriggerDown = false;
            // The special type is looked up by sxe.value rather than by the constructor's weaponId
            // argument.
            this.specialType = WeaponGeneralLogicV2.aapf[this.sxe.value];
            if (this.specialType == "element_power_shot_1")
            {
                // The power-shot type builds its own muzzle effect from the asset bundle instead
                // of using the gunFireEffect passed in.
                GameObject effect = AssetBundleManager.abl().apbh("Effect/GunFire/GunEffect_06") as GameObject;
                this.tge = new GunFirer(2, UnityEngine.Object.Instantiate(effect) as GameObject, 1, null);
            }
            else
            {
                this.tge = new GunFirer(2, gunFireEffect, 1, null);
            }
            // Capacity is sxi scaled by 1 + tjp, truncated, and never below 1. For example, sxi 30
            // and tjp 0.15 give 34.5, which becomes 34; sxi 0 gives 1.
            this.ammoCounter = new Counter((int) Mathf.Max((float) (this.sxi.value * (1f + this.swy.tjp.value)), 1f));
            this.fireTimer = new SafeFloat(0f);
            this.emptyClicksLeft = 3;
            this.triggerReleased = false;
            // Any specialType other than flame_1 or laser_1, including element_power_shot_1, falls
            // through to FireBullet.
            if (this.specialType == "flame_1")
            {
                this.fireAction = new Action(this.FireFlame);
                if (this.flameEffect == null)
                {
                    this.CreateFlameEffect();
                }
            }
            else if (this.specialType == "laser_1")
            {
                this.fireAction = new Action(this.FireLaser);
                if (this.laserEffect == null)
                {
                    this.CreateLaserEffect();
                }
            }
            else
            {
                this.fireAction = new Action(this.FireBullet);
            }
            // The power effect exists only when tdj is positive and the current level is of the
            // special type. It is created hidden and is shown by the reset method.
            if (this.tdj.value > 0f)
            {
                if (LevelGeneralLogicV2.IsCurrentLevelSpecialType())
                {
                    this.CreatePowerEffect();
                }
            }
            // These two weapon ids get the guitar effect, parented under the transform that
            // sxa.Find(apna()) returns. The same two ids skip shell ejection in FireProjectile.
            if ((weaponId == 0x166) || (weaponId == 0x167))
            {
                this.guitarEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/GuitarMusic")) as GameObject).transform;
                ShurikenParticleManager.zl(this.guitarEffect, 0xc1c);
                ShurikenParticleManager.zn(this.guitarEffect);
                this.guitarEffect.parent = this.sxa.Find(this.apna());
                this.guitarEffect.localScale = Vector3.one;
            }
            // The fury effect sits 125 units back along local X and is switched by FireBullet
            // according to tfq.
            if ((weaponId == 0x160) || (weaponId == 0x161))
            {
                this.furyFireEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/FuryFire")) as GameObject).transform;
                ShurikenParticleManager.zl(this.furyFireEffect, 0xc1c);
                ShurikenParticleManager.zn(this.furyFireEffect);
                this.furyFireEffect.parent = this.sxa.Find(this.apna());
                this.furyFireEffect.localScale = Vector3.one;
                this.furyFireEffect.localPosition = new Vector3(-125f, 0f, 0f);
            }
            // The first-shot effect for these four ids is switched on by UpdateFiring only while
            // szn is true.
            if ((((weaponId == 140) || (weaponId == 0x8d)) || (weaponId == 0x113)) || (weaponId == 0x13a))
            {
                this.firstShotEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/SuperFirstShoot")) as GameObject).transform;
                ShurikenParticleManager.zl(this.firstShotEffect, 0xc1c);
                ShurikenParticleManager.zn(this.firstShotEffect);
                this.firstShotEffect.parent = this.sxa.Find(this.apna());
                this.firstShotEffect.localScale = Vector3.one;
                this.firstShotEffect.localPosition = new Vector3(-125f, 1f, 0f);
            }
            // Applies clip layers, blend modes and speeds now that the names and
            // currentFireInterval are set.
            this.__n30f3eb204192f8496e6b3b83();
        }

        public int __nce43ee4403938454977cd110()
        {
            return 0;
        }

        /// <summary>
        /// This method and the next two pass straight through to ammoCounter's acoo and acop
        /// overloads.
        /// </summary>
        public override int __ndce37f3512b6337d27290436()
        {
            return this.ammoCounter.acoo();
        }

        public override void __n01da380a2b8585b596309066(int amount)
        {
            this.ammoCounter.acop(amount);
        }

        public override void __n730cf5cef8fe9097fe1f450c(float amount)
        {
            this.ammoCounter.acoo(amount);
        }

        /// <summary>
        /// Changes only the base interval. currentFireInterval and the clip speeds pick it up the
        /// next time apqj runs, when firing starts or a shot is due, or when the reset method
        /// copies the base over.
        /// </summary>
        public override void __n12200e3db252eac7e87be072(float interval)
        {
            this.baseFireInterval.value = interval;
        }

        /// <summary>
        /// Configures the clip states. The additive shoot, hurt and move-reload clips sit on layer
        /// 1 over movement, reload on layer 2, and the death clip on layer 10, where it holds its
        /// last frame. It also seeds sxl with a random countdown of 0 to 7 seconds.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            // Worked example: with an interval of 0.1 the speed is 0.1667 / 0.1 ≈ 1.67, and with
            // 0.3333 it is 0.5, so faster firing plays the shoot clips faster.
            this.swz[this.shootLoopAnimation].speed = this.animationInterval / this.currentFireInterval.value;
            this.swz[this.shootLoopAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.shootEndAnimation].speed = this.animationInterval / this.currentFireInterval.value;
            this.swz[this.shootEndAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.shootRecoverAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.shootRecoverEndAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.shootAnimation].layer = 1;
            this.swz[this.shootAnimation].speed = this.animationInterval / this.currentFireInterval.value;
            this.swz[this.shootAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.hurtAnimation].layer = 1;
            this.swz[this.hurtAnimation].blendMode = AnimationBlendMode.Additive;
            // The standing hurt clip plays at 1.5× speed and the moving one, on the next lines, at
            // 2×.
            this.swz[this.hurtAnimation].speed = 1.5f;
            this.swz[this.moveHurtAnimation].layer = 1;
            this.swz[this.moveHurtAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.moveHurtAnimation].speed = 2f;
            this.swz[this.reloadAnimation].layer = 2;
            this.swz[this.reloadAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.moveReloadAnimation].layer = 1;
            // The moving reload clip starts 0.1 s into the clip.
            this.swz[this.moveReloadAnimation].time = 0.1f;
            this.swz[this.moveReloadAnimation].blendMode = AnimationBlendMode.Additive;
            // ClampForever on the top layer keeps the death pose after the clip ends, over every
            // other clip.
            this.swz[this.dieAnimation].wrapMode = WrapMode.ClampForever;
            this.swz[this.dieAnimation].layer = 10;
            this.swz[this.dieAnimation].blendMode = AnimationBlendMode.Blend;
            this.sxl = UnityEngine.Random.value * 7f;
        }

        /// <summary>
        /// Refreshes the flame and laser effects and the clips without reading trigger input or
        /// advancing the gun firer.
        /// </summary>
        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            this.UpdateFlameEffect();
            this.UpdateLaserEffect();
            this.__nca6c6588fa01171b20074034();
        }

        /// <summary>
        /// Advances the gun firer and refreshes the flame and laser effects without running the
        /// animation step.
        /// </summary>
        public override void __n6ab26e5d14ad455b0508f428()
        {
            base.__n6ab26e5d14ad455b0508f428();
            this.tge.Update();
            this.UpdateFlameEffect();
            this.UpdateLaserEffect();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 999999;
        }

        /// <summary>
        /// Clearing tfq means the next hit will not trigger the tfp area attack; the fury and
        /// first-shot effects are switched off through zo.
        /// </summary>
        public override void __n4378cb6f11e6e49c92102e83()
        {
            base.__n4378cb6f11e6e49c92102e83();
            if (this.guitarEffect != null)
            {
                ShurikenParticleManager.zn(this.guitarEffect);
            }
            this.tfq = false;
            if (this.furyFireEffect != null)
            {
                ShurikenParticleManager.zo(this.furyFireEffect);
            }
            if (this.firstShotEffect != null)
            {
                ShurikenParticleManager.zo(this.firstShotEffect);
            }
        }

        /// <summary>
        /// Clears only the flag. The effects and clips follow on the next update that calls
        /// UpdateFlameEffect, UpdateLaserEffect or the animation step.
        /// </summary>
        public override void __n465a2bc90d4b81f7bbea3071()
        {
            this.isFiring = false;
        }

        public override float __n471c3cec4a5849072570e14a()
        {
            return this.baseFireInterval.value;
        }

        /// <summary>
        /// Main per-frame update. Firing runs before the animation step, so clip choice sees this
        /// frame's isFiring.
        /// </summary>
        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
            // While arpa() holds, this frame skips firing, animation and the gun firer entirely.
            if (MonoBasicLevel.levelManager.arpa())
            {
                return;
            }
            // Trigger input and shooting are skipped while arnc() or swy.appo() holds, but the
            // clips and the gun firer still update.
            if (!MonoBasicLevel.levelManager.arnc() && !this.swy.appo())
            {
                this.UpdateFiring();
            }
            this.__nca6c6588fa01171b20074034();
            this.tge.Update();
        }

        public override int __n1347c120e654db31caff99d4()
        {
            return this.ammoCounter.acop();
        }

        public override void __n7d2862621c8bd4880d60e30b()
        {
            this.ammoCounter.acoo(this.ammoCounter.acop());
        }

        /// <summary>
        /// Returns the weapon to a fresh state: base interval, timer at zero so the first shot
        /// fires at once, firing off, power effect shown, charge cleared, clip setup reapplied.
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 position, bool value)
        {
            base.__n58f7b0780592032e4d8602a3(position, value);
            this.currentFireInterval.value = this.baseFireInterval.value;
            this.fireTimer.value = 0f;
            if (this.isFiring)
            {
                this.isFiring = false;
                // Called right after isFiring is cleared, so the flame emitters and the laser
                // switch off now rather than on the next frame.
                this.UpdateFlameEffect();
                this.UpdateLaserEffect();
            }
            if (this.powerEffect != null)
            {
                MonoBasicLevel.levelManager.arnj().agoq(this.powerEffect, true);
            }
            // Clears the charge timer and flag, so a first-shot bonus needs a full szm wait again.
            this.szo = 0f;
            this.szn = false;
            // Reapplies clip speeds from the interval just restored and reseeds the sxl countdown.
            this.__n30f3eb204192f8496e6b3b83();
            this.tge.nl();
        }

        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            // Base damage is sxh times the player's appy factor for slot sxd + 1; every branch
            // below scales this value.
            float damage = this.sxh.value * this.swy.appy(this.sxd + 1);
            AttackData.AttackMode mode = AttackData.AttackMode.Area;
            AttackData.AttackLevel attackLevel = AttackData.AttackLevel.Normal;
            switch (this.attackKind)
            {
                case 0:
                    if (this.isCritical)
                    {
                        // Critical damage is multiplied by 2 + tly, but never by less than 1. For
                        // example, tly 0.5 gives 2.5×, while tly -1.5 gives max(1, 0.5), which is
                        // 1×.
                        damage *= Mathf.Max(1f, 2f + this.swy.tly.value);
                        attackLevel = AttackData.AttackLevel.Critical;
                    }
                    else
                    {
                        attackLevel = AttackData.AttackLevel.Normal;
                    }
                    // A charged shot multiplies by szl on top of any critical multiplier and
                    // reports the Super level instead of Critical.
                    if (this.szn)
                    {
                        damage *= this.szl.value;
                        attackLevel = AttackData.AttackLevel.Super;
                    }
                    mode = AttackData.AttackMode.Single;
                    break;
                case 1:
                    // Kind 1 is the splash around a critical target; it scales by tow and hits as
                    // an area attack.
                    damage *= this.swy.tow.value;
                    attackLevel = AttackData.AttackLevel.Normal;
                    mode = AttackData.AttackMode.Area;
                    break;
                case 2:
                    // Kind 2 is the area hit that FireBullet makes after a miss has set tfq; it
                    // scales by tfp.
                    damage *= this.tfp.value;
                    attackLevel = AttackData.AttackLevel.Normal;
                    mode = AttackData.AttackMode.Area;
                    break;
            }
            // Adds tdf for each unit of horizontal distance to the target. For example, tdf 0.1 at
            // 400 units adds 40 before the final multiplier.
            if (this.tdf.value > 0.0)
            {
                damage += this.tdf.value * Mathf.Abs(this.sxa.position.x - target.__nbd4fc42a21f1f860a1030e6e().x);
            }
            // The final multiplier from __n0b427acd4088d248408e38b3 applies after every bonus,
            // including the distance term.
            damage *= this.__n0b427acd4088d248408e38b3();
            return DataLogicV2.abif(new AttackData(this.__n52b8ce9529783f5de541b487(), damage, this.__na37473f76d4814e67eb34285(target), true, 0f, 0f, DataLogicV2.abif(this.sxe.value), DataLogicV2.aqxq(this.sxe.value), DataLogicV2.aqxr(this.sxe.value), AttackData.AttackRange.Long, mode, attackLevel));
        }

        /// <summary>
        /// Chooses clips from sxb: 3 plays the death clip, 1 runs the standing shoot-loop and idle
        /// clips, and 2 runs the move clip with the additive shoot overlay. It then handles the sxl
        /// countdown, the hurt and reload requests, clip speeds and the facing of the particle
        /// effects.
        /// </summary>
        protected virtual void __nca6c6588fa01171b20074034()
        {
            // While tgf is set, the clips are left entirely alone.
            if (this.tgf)
            {
                return;
            }
            if (this.sxb == 3)
            {
                // The death clip and kji(6) start only once; later frames return here without
                // touching the clips.
                if (!this.swz.IsPlaying(this.dieAnimation))
                {
                    this.swz.Stop();
                    this.swz.Play(this.dieAnimation);
                    this.swy.apoc().kji(6);
                }
                return;
            }
            if (this.sxb == 1)
            {
                if (this.isFiring)
                {
                    // The loop is not restarted while the end clip is playing, so a quick re-press
                    // does not cut the end clip short.
                    if (!this.swz.IsPlaying(this.shootLoopAnimation) && !this.swz.IsPlaying(this.shootEndAnimation))
                    {
                        this.swz.Play(this.shootLoopAnimation);
                    }
                }
                else if (this.swz.IsPlaying(this.shootLoopAnimation))
                {
                    // When firing stops mid-loop, the end clip takes over at the loop's current
                    // time, followed in turn by the recover and recover-end clips.
                    float time = this.swz[this.shootLoopAnimation].time;
                    this.swz.Stop();
                    this.swz.CrossFadeQueued(this.shootEndAnimation, 0f, QueueMode.PlayNow);
                    this.swz.CrossFadeQueued(this.shootRecoverAnimation, 0f, QueueMode.CompleteOthers);
                    this.swz.CrossFadeQueued(this.shootRecoverEndAnimation, 0f, QueueMode.CompleteOthers);
                    this.swz[this.shootEndAnimation].time = time;
                }
                // Coming out of the move clip crossfades to idle at once; otherwise idle is queued
                // after the shoot-end chain finishes.
                if (this.swz.IsPlaying(this.moveAnimation))
                {
                    this.swz.CrossFade(this.idleAnimation);
                }
                else
                {
                    this.swz.CrossFadeQueued(this.idleAnimation, 0f, QueueMode.CompleteOthers);
                }
                // The additive shoot overlay belongs to the moving state, so it is stopped while
                // standing.
                if (this.swz.IsPlaying(this.shootAnimation))
                {
                    this.swz.Stop(this.shootAnimation);
                }
            }
            else if (this.sxb == 2)
            {
                // Entering the moving state stops every standing shoot clip and the standing
                // reload before the move clip takes over with no fade.
                if (this.swz.IsPlaying(this.shootLoopAnimation))
                {
                    this.swz.Stop(this.shootLoopAnimation);
                }
                if (this.swz.IsPlaying(this.shootEndAnimation))
                {
                    this.swz.Stop(this.shootEndAnimation);
                }
                if (this.swz.IsPlaying(this.shootRecoverAnimation))
                {
                    this.swz.Stop(this.shootRecoverAnimation);
                }
                if (this.swz.IsPlaying(this.shootRecoverEndAnimation))
                {
                    this.swz.Stop(this.shootRecoverEndAnimation);
                }
                if (this.swz.IsPlaying(this.reloadAnimation))
                {
                    this.swz.Stop(this.reloadAnimation);
                }
                this.swz.CrossFade(this.moveAnimation, 0f);
                if (this.isFiring)
                {
                    // While firing on the move, the overlay restarts from time 0 each time it is
                    // not already playing.
                    if (!this.swz.IsPlaying(this.shootAnimation))
                    {
                        this.swz[this.shootAnimation].time = 0f;
                        this.swz.Play(this.shootAnimation);
                    }
                }
                else if (this.swz.IsPlaying(this.shootAnimation))
                {
                    this.swz.Stop(this.shootAnimation);
                }
            }
            // When the random countdown runs out, it is reset to 0 to 7 seconds and kji(3) or
            // kji(2) is called with even odds.
            if (this.sxl < 0.0)
            {
                this.sxl = UnityEngine.Random.value * 7f;
                if (UnityEngine.Random.value < 0.5f)
                {
                    this.swy.apoc().kji(3);
                }
                else
                {
                    this.swy.apoc().kji(2);
                }
            }
            else
            {
                this.sxl -= Time.deltaTime;
            }
            // While apoq() holds, the move clip runs at 2.5× and kji(5) is called every frame;
            // otherwise it runs at 1.3×.
            if (this.swy.apoq())
            {
                this.swz[this.moveAnimation].speed = 2.5f;
                this.swy.apoc().kji(5);
            }
            else
            {
                this.swz[this.moveAnimation].speed = 1.3f;
                if (this.swz.IsPlaying(this.hurtAnimation))
                {
                    // The standing hurt clip is stopped once it has played through one full pass.
                    if (this.swz[this.hurtAnimation].normalizedTime >= 1.0)
                    {
                        this.swz.Stop(this.hurtAnimation);
                    }
                }
            }
            // Hurt uses the standing or the moving clip according to sxb, and kji(5) is called
            // each frame apou() holds.
            if (this.swy.apou())
            {
                if (this.sxb == 1)
                {
                    if (!this.swz.IsPlaying(this.hurtAnimation))
                    {
                        this.swz.Play(this.hurtAnimation);
                    }
                }
                else if (this.sxb == 2)
                {
                    if (!this.swz.IsPlaying(this.moveHurtAnimation))
                    {
                        this.swz.Play(this.moveHurtAnimation);
                    }
                }
                this.swy.apoc().kji(5);
            }
            // sxc is a one-shot request: it is cleared here after starting the reload clip that
            // matches the state.
            if (this.sxc)
            {
                this.sxc = false;
                if (this.sxb == 1)
                {
                    if (!this.swz.IsPlaying(this.reloadAnimation))
                    {
                        this.swz.Play(this.reloadAnimation);
                    }
                }
                else if (this.sxb == 2)
                {
                    if (!this.swz.IsPlaying(this.moveReloadAnimation))
                    {
                        this.swz.Play(this.moveReloadAnimation);
                    }
                }
            }
            // Speeds are reapplied every frame because apqj can change the interval between shots.
            if (this.swz.IsPlaying(this.shootLoopAnimation))
            {
                this.swz[this.shootLoopAnimation].speed = this.animationInterval / this.currentFireInterval.value;
            }
            if (this.swz.IsPlaying(this.shootEndAnimation))
            {
                this.swz[this.shootEndAnimation].speed = this.animationInterval / this.currentFireInterval.value;
            }
            if (this.swz.IsPlaying(this.shootAnimation))
            {
                this.swz[this.shootAnimation].speed = this.animationInterval / this.currentFireInterval.value;
            }
            if (this.furyFireEffect != null)
            {
                // The three particle effects get -1.8 through aoqb when the player faces left and
                // 0 otherwise.
                TransformExtension.aoqb(this.furyFireEffect, !this.swy.__n1f18d650d205d71d934c3646() ? 0f : -1.8f);
            }
            if (this.guitarEffect != null)
            {
                TransformExtension.aoqb(this.guitarEffect, !this.swy.__n1f18d650d205d71d934c3646() ? 0f : -1.8f);
            }
            if (this.firstShotEffect != null)
            {
                TransformExtension.aoqb(this.firstShotEffect, !this.swy.__n1f18d650d205d71d934c3646() ? 0f : -1.8f);
            }
        }

        /// <summary>
        /// Clears firing and hides the power effect; the flame and laser effects switch off on
        /// their next update.
        /// </summary>
        public override void __nb9962538acb6bacba419740c()
        {
            base.__nb9962538acb6bacba419740c();
            if (this.isFiring)
            {
                this.isFiring = false;
            }
            if (this.powerEffect != null)
            {
                MonoBasicLevel.levelManager.arnj().agoq(this.powerEffect, false);
            }
        }

        /// <summary>
        /// Per-frame shooting: reads the trigger, checks whether the next shot can be paid for,
        /// handles empty clicks, advances the charge, and fires when the timer runs out.
        /// </summary>
        private void UpdateFiring()
        {
            if (this.sxb == 3)
            {
                return;
            }
            if (!this.swy.uat())
            {
                return;
            }
            // The controller is read for slot sxd + 1. State 2 starts firing unless sxc is set,
            // and states 1 and 3 stop it.
            IController controller = this.swy.apnz();
            if (controller.__nbd4fc42a21f1f860a1030e6e(this.sxd + 1) == 2)
            {
                if (!this.sxc)
                {
                    this.isTriggerDown = true;
                    if (!this.isFiring)
                    {
                        // Taking a fresh interval and zeroing the timer makes the first shot fire
                        // on this same frame, since the timer drops below zero right away.
                        this.currentFireInterval.value = this.apqj();
                        this.isFiring = true;
                        this.fireTimer.value = 0f;
                    }
                }
            }
            if ((controller.__nbd4fc42a21f1f860a1030e6e(this.sxd + 1) == 1) || (controller.__nbd4fc42a21f1f860a1030e6e(this.sxd + 1) == 3))
            {
                this.isFiring = false;
                this.isTriggerDown = false;
                this.triggerReleased = true;
            }
            // Firing is allowed if syw is set, if areb() is false, or if the player-paid cost is
            // below apnn(). For example, with trj 0, apni() 50, acop() 10 and tlz 1 the cost is 1
            // × 50 / 100 / 10 / 1 = 0.05. This mirrors the amount later passed to uay, with 1 +
            // trj in place of tgo's result.
            bool canFire = this.syw || !this.ammoCounter.areb() || ((this.swy.tlz.value > 0f) && ((1 + this.swy.trj.value) * this.swy.apni() / 100.0 / this.ammoCounter.acop() / this.swy.tlz.value < this.swy.apnn()));
            if (!canFire)
            {
                this.isFiring = false;
                if (this.isTriggerDown)
                {
                    // The empty-gun sound tgn(2) and ugu() fire only while that sound is not
                    // already playing, so a held trigger repeats it once per play.
                    if (!this.sxj[2].isPlaying)
                    {
                        this.tgn(2);
                        this.swy.apny().ugu();
                        if (this.triggerReleased)
                        {
                            this.triggerReleased = false;
                            // Empty clicks are counted only when tlz is zero or less. For example,
                            // three presses on an empty gun call ubc() once and restart the count.
                            if (this.swy.tlz.value <= 0f)
                            {
                                this.emptyClicksLeft--;
                                if (this.emptyClicksLeft <= 0)
                                {
                                    this.swy.ubc();
                                    this.emptyClicksLeft = 3;
                                }
                            }
                        }
                    }
                }
            }
            // szo measures time since the last shot; once it reaches szm, szn marks the next shot
            // as charged, and the first-shot effect shows for exactly that time.
            this.szo += Time.deltaTime;
            this.szn = this.szo >= this.szm.value;
            if (this.szn && (this.firstShotEffect != null))
            {
                ShurikenParticleManager.zl(this.firstShotEffect);
            }
            else if (this.firstShotEffect != null)
            {
                ShurikenParticleManager.zo(this.firstShotEffect);
            }
            if (this.isFiring)
            {
                this.fireTimer.value -= Time.deltaTime;
                // At most one shot per frame. If the timer is at -0.25 with an interval of 0.1, it
                // becomes -0.15 and another shot fires on the next frame.
                if (this.fireTimer.value <= 0.0)
                {
                    this.currentFireInterval.value = this.apqj();
                    this.fireTimer.value += this.currentFireInterval.value;
                    this.__nb526b58ea54eb5e51923aaa2();
                    // tgo turns the counter's acoo() and acop() values into this shot's ammo
                    // amount.
                    int ammo = this.tgo(this.ammoCounter.acoo(), this.ammoCounter.acop());
                    // When areb() holds and syw does not, the shot is billed to the player through
                    // uay and ammoCounter is left unchanged; otherwise the ammo is taken from the
                    // counter and apnd() runs.
                    if (this.ammoCounter.areb() && !this.syw)
                    {
                        this.swy.uay(ammo * this.swy.apni() / 100f / this.ammoCounter.acop() / this.swy.tlz.value);
                        this.swy.uca(3, 5);
                    }
                    else
                    {
                        this.ammoCounter.acoo(ammo);
                        this.apnd();
                    }
                    this.fireAction();
                    // tfq was just set or cleared by the fire routine, so this acop(1) call
                    // follows the outcome of the shot just fired.
                    if (this.tfq)
                    {
                        this.ammoCounter.acop(1);
                    }
                    this.tgn(0);
                    // Every shot, charged or not, clears the charge and restarts the szo clock.
                    this.szn = false;
                    this.szo = 0f;
                }
            }
            this.UpdateFlameEffect();
            this.UpdateLaserEffect();
        }

        public float apqj()
        {
            // Example: with a base of 0.1 and tot 0.25, the interval becomes 0.1 / 1.25 = 0.08
            // while apnr() is below tos.
            float value = this.baseFireInterval.value;
            if (this.swy.apnr() < this.swy.tos.value)
            {
                value /= 1f + this.swy.tot.value;
            }
            return value;
        }

        /// <summary>
        /// Keeps the flame's fire, ball and spark emitters in step with isFiring and facing. Emit
        /// flags are written only when they differ from the wanted value.
        /// </summary>
        protected void UpdateFlameEffect()
        {
            if (this.flameEffect == null)
            {
                return;
            }
            // sameSide compares this weapon's apnc() with that of swy.apnl(); when they differ, or
            // apos() holds, every emitter is switched off.
            bool sameSide = this.apnc() == this.swy.apnl().apnc();
            Transform transform = this.flameEffect.transform.Find("fire");
            Transform transform2 = this.flameEffect.transform.Find("ball");
            Transform transform3 = this.flameEffect.transform.Find("spark");
            // If any of the three children is missing, nothing is changed.
            if ((transform == null || transform2 == null) || (transform3 == null))
            {
                return;
            }
            if (!sameSide || this.swy.apos())
            {
                if (transform.particleEmitter.emit)
                {
                    transform.particleEmitter.emit = false;
                }
                if (transform2.particleEmitter.emit)
                {
                    transform2.particleEmitter.emit = false;
                }
                if (transform3.particleEmitter.emit)
                {
                    transform3.particleEmitter.emit = false;
                }
            }
            else
            {
                if (this.isFiring)
                {
                    if (!transform.particleEmitter.emit)
                    {
                        transform.particleEmitter.emit = true;
                    }
                    if (!transform2.particleEmitter.emit)
                    {
                        transform2.particleEmitter.emit = true;
                    }
                    // Facing left flips the flame's velocity and spin axis and gives the ball -5
                    // through aoqb instead of 5.
                    if (this.swy.__n1f18d650d205d71d934c3646())
                    {
                        transform.particleEmitter.worldVelocity = new Vector3(-600f, 0f, 0f);
                        transform3.particleEmitter.worldVelocity = new Vector3(-500f, 0f, 0f);
                        transform.GetComponent<ParticleAnimator>().worldRotationAxis = new Vector3(0f, 0f, -1f);
                        transform3.GetComponent<ParticleAnimator>().worldRotationAxis = new Vector3(0f, 0f, -1f);
                        TransformExtension.aoqb(transform2.transform, -5f);
                    }
                    else
                    {
                        transform.particleEmitter.worldVelocity = new Vector3(600f, 0f, 0f);
                        transform3.particleEmitter.worldVelocity = new Vector3(500f, 0f, 0f);
                        transform.GetComponent<ParticleAnimator>().worldRotationAxis = new Vector3(0f, 0f, 1f);
                        transform3.GetComponent<ParticleAnimator>().worldRotationAxis = new Vector3(0f, 0f, 1f);
                        TransformExtension.aoqb(transform2.transform, 5f);
                    }
                }
                else
                {
                    // When not firing, only the spark keeps emitting, drifting up and backward
                    // against the facing.
                    if (transform.particleEmitter.emit)
                    {
                        transform.particleEmitter.emit = false;
                    }
                    if (transform2.particleEmitter.emit)
                    {
                        transform2.particleEmitter.emit = false;
                    }
                    if (this.swy.__n1f18d650d205d71d934c3646())
                    {
                        transform3.particleEmitter.worldVelocity = new Vector3(100f, 400f, 0f);
                        transform3.GetComponent<ParticleAnimator>().worldRotationAxis = new Vector3(0f, 0f, -1f);
                        TransformExtension.aoqb(transform2.transform, -5f);
                    }
                    else
                    {
                        transform3.particleEmitter.worldVelocity = new Vector3(-100f, 400f, 0f);
                        transform3.GetComponent<ParticleAnimator>().worldRotationAxis = new Vector3(0f, 0f, 1f);
                        TransformExtension.aoqb(transform2.transform, 5f);
                    }
                }
                if (!transform3.particleEmitter.emit)
                {
                    transform3.particleEmitter.emit = true;
                }
            }
        }

        protected void UpdateLaserEffect()
        {
            if (this.laserEffect == null)
            {
                return;
            }
            bool sameSide = this.apnc() == this.swy.apnl().apnc();
            // The laser effect is not parented in CreateLaserEffect, so its local position acts as
            // a world position: the gun position plus the muzzle offset mirrored on X by facing,
            // at z - 5.
            if (this.swy.__n1f18d650d205d71d934c3646())
            {
                TransformExtension.aoqs(this.laserEffect.transform, 0f);
                this.laserEffect.transform.localPosition = this.sxa.position + new Vector3((float) -this.muzzleOffsetX, (float) this.muzzleOffsetY, -5f);
            }
            else
            {
                TransformExtension.aoqs(this.laserEffect.transform, 180f);
                this.laserEffect.transform.localPosition = this.sxa.position + new Vector3((float) this.muzzleOffsetX, (float) this.muzzleOffsetY, -5f);
            }
            // Hidden through zn when on the other side, when apos() holds or when not firing;
            // otherwise shown through zk.
            if ((!sameSide || (this.swy.apos() || !this.isFiring)))
            {
                ShurikenParticleManager.zn(this.laserEffect.transform);
            }
            else
            {
                ShurikenParticleManager.zk(this.laserEffect.transform);
            }
        }

        /// <summary>
        /// Draws the visible shot: it places the muzzle, hands the tracer to the gun firer, shakes
        /// the camera and ejects a shell. It does not decide hits.
        /// </summary>
        private void FireProjectile(float angle, float distance, Vector3 direction, bool facingLeft)
        {
            float x;
            float y;
            float z;
            Vector3 offset;
            Vector3 position = this.sxa.position;
            x = position.x;
            Vector3 position2 = this.sxa.position;
            y = position2.y;
            z = this.sxa.position.z;
            // The muzzle X offset is subtracted when facing left and added otherwise; the Y offset
            // is always added.
            if (this.swy.__n1f18d650d205d71d934c3646())
            {
                x -= this.muzzleOffsetX;
            }
            else
            {
                x += this.muzzleOffsetX;
            }
            y += this.muzzleOffsetY;
            this.tge.nl(x, y, z, distance, angle, direction, facingLeft);
            MonoBasicLevel.levelManager.arnh().ajp(this.shakeStrength, this.shakeDuration);
            offset = this.shellOffset;
            // The shell offset's X is mirrored for a left-facing shot so shells leave from the
            // same side of the gun.
            if (facingLeft)
            {
                offset.x = -offset.x;
            }
            // These are the two guitar-effect ids, which eject no shells.
            if ((this.sxe.value != 0x166) && (this.sxe.value != 0x167))
            {
                MonoBasicLevel.levelManager.arns().ps(this.sxa.position + offset, this.swy.__n1f18d650d205d71d934c3646(), this.shellRangeA, this.shellRangeB, this.shellRangeC, this.shellRangeD, this.shellValueA, this.shellValueB);
            }
        }

        protected void FireFlame()
        {
            // Worked example: a spread of 7 gives an integer from -7 to 6 degrees, so 3 becomes 3
            // × 0.01745329 ≈ 0.0524 radians.
            float angle = UnityEngine.Random.Range(-this.spreadAngle.value, this.spreadAngle.value) * 0.01745329f;
            float distance = WeaponGeneralLogicV2.aapx[this.sxe.value];
            // Facing left negates the range and mirrors the angle across the vertical axis while
            // keeping its sign. For example, 0.0524 becomes π - 0.0524 ≈ 3.0892, -0.0524 becomes ≈
            // -3.0892, and 0 becomes -π.
            if (this.swy.__n1f18d650d205d71d934c3646())
            {
                distance = -distance;
                if (angle > 0f)
                {
                    angle = 3.141593f - angle;
                }
                else
                {
                    angle = -3.141593f - angle;
                }
            }
            this.attackKind = 0;
            // Every collider that kjt returns along the angle, out to the flame's table range, is
            // hit, and tgg records how many there were.
            List<ICollision> list = CollisionManager.kjt(this, angle, distance, EntityData.nvk(this.swy.IsAlly()));
            bool hitTarget = false;
            this.tgg.value = list.Count;
            foreach (ICollision collision in list)
            {
                InteractiveManager.nyw(this, collision, this.sxn.ToArray());
                // udb() is called at most once per shot, and only if one of the hits is the NPC
                // that swy.apoh() returns, matched by id.
                if ((!hitTarget && (collision is BaseNPC)) && ((this.swy.apoh() != null) && (((BaseNPC) collision).__nce43ee4403938454977cd110() == this.swy.apoh().__nce43ee4403938454977cd110())))
                {
                    hitTarget = true;
                }
            }
            if (hitTarget)
            {
                this.swy.udb();
            }
        }

        /// <summary>
        /// Works like FireFlame but reaches two screen widths and leaves tgg alone. Neither routine
        /// calls FireProjectile, so they draw no tracer, shake no camera and eject no shells.
        /// </summary>
        protected void FireLaser()
        {
            float angle = UnityEngine.Random.Range(-this.spreadAngle.value, this.spreadAngle.value) * 0.01745329f;
            float distance = GlobalVars.GetScreenWidth() * 2f;
            if (this.swy.__n1f18d650d205d71d934c3646())
            {
                distance = -distance;
                if (angle > 0f)
                {
                    angle = 3.141593f - angle;
                }
                else
                {
                    angle = -3.141593f - angle;
                }
            }
            this.attackKind = 0;
            List<ICollision> list = CollisionManager.kjt(this, angle, distance, EntityData.nvk(this.swy.IsAlly()));
            bool hitTarget = false;
            foreach (ICollision collision in list)
            {
                InteractiveManager.nyw(this, collision, this.sxn.ToArray());
                if ((!hitTarget && (collision is BaseNPC)) && ((this.swy.apoh() != null) && (((BaseNPC) collision).__nce43ee4403938454977cd110() == this.swy.apoh().__nce43ee4403938454977cd110())))
                {
                    hitTarget = true;
                }
            }
            if (hitTarget)
            {
                this.swy.udb();
            }
        }

        protected void FireBullet()
        {
            float angle;
            // A charged shot has no spread.
            if (this.szn)
            {
                angle = 0f;
            }
            else
            {
                angle = UnityEngine.Random.Range(-this.spreadAngle.value, this.spreadAngle.value) * 0.01745329f;
            }
            // visualAngle is the hit angle scaled by agxh for the tracer, and it gets the same
            // left-facing mirroring as the hit angle.
            float visualAngle = angle * LevelConstants.agxh;
            if (this.swy.__n1f18d650d205d71d934c3646())
            {
                if (angle > 0f)
                {
                    angle = 3.141593f - angle;
                    visualAngle = 3.141593f - visualAngle;
                }
                else
                {
                    angle = -3.141593f - angle;
                    visualAngle = -3.141593f - visualAngle;
                }
            }
            this.attackKind = 0;
            // kjs returns a single collider along the angle, or null when nothing is hit.
            ICollision target = CollisionManager.kjs(this, angle, EntityData.nvk(this.swy.IsAlly()));
            float distance = GlobalVars.GetScreenWidth() * 2f;
            if (this.swy.__n1f18d650d205d71d934c3646())
            {
                distance = -distance;
            }
            // The tracer vector runs two screen widths along the angle on the X–Z plane, with Y
            // derived from the end point's Z through agxh and then taken relative to the gun.
            Vector3 vector = this.sxa.position;
            vector.x += Mathf.Abs(distance) * Mathf.Cos(angle);
            vector.z += Mathf.Abs(distance) * Mathf.Sin(angle);
            vector.y = vector.z * LevelConstants.agxh;
            vector -= this.sxa.position;
            if (target != null)
            {
                float offsetX = target.__nbd4fc42a21f1f860a1030e6e().x - this.sxa.position.x;
                // A target at exactly the gun's X gets an offset of ±1 by facing, so the range
                // check and the tracer length keep the shot's direction.
                if (offsetX == 0f)
                {
                    if (this.swy.__n1f18d650d205d71d934c3646())
                    {
                        offsetX = -1f;
                    }
                    else
                    {
                        offsetX = 1f;
                    }
                }
                // The hit lands when __n43882baa21a7479ae6990c2a returns false for this offset and
                // attackRange, or whenever the shot is charged. In that case the tracer ends at
                // the target and the critical roll is made.
                if (!base.__n43882baa21a7479ae6990c2a(offsetX, this.attackRange.value) || this.szn)
                {
                    vector = target.__nbd4fc42a21f1f860a1030e6e() - this.sxa.position;
                    distance = offsetX;
                    if (base.__n218dce40be32f613cff79013(this.criticalChance.value))
                    {
                        this.isCritical = true;
                    }
                    else
                    {
                        this.isCritical = false;
                    }
                    // The critical flag is set before nyw so the hit is built with it; the
                    // collision nyw returns replaces target for the steps below.
                    target = InteractiveManager.nyw(this, target, this.sxn.ToArray());
                }
                else
                {
                    // Without a hit, the tracer still runs at full length and neither the NPC
                    // steps nor the splash steps apply.
                    target = null;
                }
            }
            BaseNPC npc = target as BaseNPC;
            if (npc != null)
            {
                this.__n79c2a5503350b435a0038d95();
                // Each NPC hit passes tfr, if positive, to the player through
                // __ne8546cc76760ca144478fd5a.
                if (this.tfr.value > 0f)
                {
                    this.swy.__ne8546cc76760ca144478fd5a(this.tfr.value, true);
                }
                // tfq still holds the previous shot's outcome here, so a hit right after a miss
                // strikes everything within 300 units of the NPC as kind 2.
                if (this.tfq)
                {
                    Vector3 npcPosition = npc.__nbd4fc42a21f1f860a1030e6e();
                    MonoBasicLevel.levelManager.arns().pl(npcPosition, false, 1, 1f);
                    this.attackKind = 2;
                    List<ICollision> list = CollisionManager.kjs(npcPosition.x, npcPosition.z, EntityData.nvk(this.swy.IsAlly()), 300f);
                    for (int i = 0; i < list.Count; i++)
                    {
                        InteractiveManager.apis(this, list[i], new int[] { 1 });
                    }
                }
            }
            if ((npc != null) && ((this.swy.apoh() != null) && (npc.__nce43ee4403938454977cd110() == this.swy.apoh().__nce43ee4403938454977cd110())))
            {
                this.swy.udb();
            }
            if (this.guitarEffect != null)
            {
                ShurikenParticleManager.zl(this.guitarEffect);
            }
            this.FireProjectile(visualAngle, distance, vector, this.swy.__n1f18d650d205d71d934c3646());
            // A critical hit with a positive tov also splashes every collider within tov of the
            // target as kind 1.
            if ((target != null) && this.isCritical)
            {
                if (this.swy.tov.value > 0f)
                {
                    this.attackKind = 1;
                    Vector3 targetPosition = target.__nbd4fc42a21f1f860a1030e6e();
                    List<ICollision> list2 = CollisionManager.kjs(targetPosition.x, targetPosition.z, EntityData.nvk(this.swy.IsAlly()), this.swy.tov.value);
                    for (int i = 0; i < list2.Count; i++)
                    {
                        InteractiveManager.apis(this, list2[i], new int[] { 1 });
                    }
                }
            }
            // With a positive tfp, a shot that hits no NPC arms tfq for the next hit and a shot
            // that does hit clears it. For example, a miss followed by a hit triggers the area
            // attack on that hit.
            if (this.tfp.value > 0f)
            {
                if (npc == null)
                {
                    this.tfq = true;
                }
                else
                {
                    this.tfq = false;
                }
            }
            if (this.tfq)
            {
                // While tfq is armed, the fury effect is restarted through zo then zl after each
                // shot; otherwise it is switched off.
                if (this.furyFireEffect != null)
                {
                    ShurikenParticleManager.zo(this.furyFireEffect);
                    ShurikenParticleManager.zl(this.furyFireEffect);
                }
            }
            else if (this.furyFireEffect != null)
            {
                ShurikenParticleManager.zo(this.furyFireEffect);
            }
            if (npc != null)
            {
                // The chain bomb is placed only when __n6deee4c736ca38568070d985 holds for the NPC
                // just hit and at least one of tfy or tfx is positive.
                if (npc.__n6deee4c736ca38568070d985())
                {
                    if ((this.tfy.value > 0f) || (this.tfx.value > 0f))
                    {
                        // The chain bomb is one bomb at the fallen NPC, hitting with tfy of the weapon's
                        // attack and tfx of the NPC's full life.
                        Vector3 bombPosition = npc.__nbd4fc42a21f1f860a1030e6e();
                        MonoBasicLevel.levelManager.arnr().agvv((int)bombPosition.x, (int)bombPosition.z, 1f, WeaponGeneralLogicV2.aarw(this.sxe.value, this.sxf.value, this.sxg.value) * this.tfy.value + npc.GetLife().acpq() * this.tfx.value, false, this.swy);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the power particle and starts it hidden; the reset method shows it and the stop
        /// method hides it.
        /// </summary>
        protected void CreatePowerEffect()
        {
            this.powerEffect = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/InsidePowerParticle")) as GameObject;
            MonoBasicLevel.levelManager.arnj().agoq(this.powerEffect, 0xc1c);
            MonoBasicLevel.levelManager.arnj().agoq(this.powerEffect, false);
            Transform transform = this.sxa.Find("Player_01 1/UpBody/AutoShotSniperLeftArm/GunWithHand/Autogun/Autogun 1");
            // If the gun bone path is not found, the effect stays unparented where it was
            // instantiated.
            if (transform != null)
            {
                this.powerEffect.transform.parent = transform;
                this.powerEffect.transform.localPosition = EffectOffset;
                this.powerEffect.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Builds the flame effect with all three emitters off and attaches it to the gun bone.
        /// UpdateFlameEffect then turns emitters on only while firing on the same side.
        /// </summary>
        protected void CreateFlameEffect()
        {
            this.flameEffect = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/Blaze")) as GameObject;
            this.flameEffect.transform.Find("fire").renderer.materials[0].renderQueue = 0xc1c;
            this.flameEffect.transform.Find("ball").renderer.materials[0].renderQueue = 0xc1c;
            this.flameEffect.transform.Find("spark").renderer.materials[0].renderQueue = 0xc1c;
            this.flameEffect.transform.Find("fire").particleEmitter.emit = false;
            this.flameEffect.transform.Find("ball").particleEmitter.emit = false;
            this.flameEffect.transform.Find("spark").particleEmitter.emit = false;
            Transform transform = this.sxa.Find("Player_01 1/UpBody/AutoShotSniperLeftArm/GunWithHand/Autogun/Autogun 1");
            // When the bone is found, the effect is moved onto it at unit scale, then adjusted
            // through aopz with -130 and aoqa with 0. Otherwise it stays unparented.
            if (transform)
            {
                this.flameEffect.transform.parent = transform;
                this.flameEffect.transform.position = transform.position;
                this.flameEffect.transform.localScale = Vector3.one;
                TransformExtension.aopz(this.flameEffect.transform, -130f);
                TransformExtension.aoqa(this.flameEffect.transform, 0f);
            }
        }

        /// <summary>
        /// Builds the laser effect without a parent, setting the render queue on the root and six
        /// named children, then switches it off through zn and zo until UpdateLaserEffect shows it.
        /// </summary>
        protected void CreateLaserEffect()
        {
            this.laserEffect = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AutogunLaserParticle")) as GameObject;
            this.laserEffect.transform.renderer.materials[0].renderQueue = 0xc1c;
            this.laserEffect.transform.Find("FireStarsTrail").renderer.materials[0].renderQueue = 0xc1c;
            this.laserEffect.transform.Find("Rays").renderer.materials[0].renderQueue = 0xc1c;
            this.laserEffect.transform.Find("Line").renderer.materials[0].renderQueue = 0xc1c;
            this.laserEffect.transform.Find("Smoke").renderer.materials[0].renderQueue = 0xc1c;
            this.laserEffect.transform.Find("Smoke02").renderer.materials[0].renderQueue = 0xc1c;
            this.laserEffect.transform.Find("Star").renderer.materials[0].renderQueue = 0xc1c;
            ShurikenParticleManager.zn(this.laserEffect.transform);
            ShurikenParticleManager.zo(this.laserEffect.transform);
        }
    }
}
