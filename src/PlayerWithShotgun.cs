/*
 * Drives a multi-pellet firearm for a player: each frame it reads the controller, decides whether
 * a shot can go off, spends ammo or charge, and then fires one of three shot kinds chosen by
 * specialBulletType, which are a spread of raycast pellets, a freeze arrow or a chain lightning
 * bolt. The spread hit-tests every pellet. Through shared fields it passes the pellet's max-range
 * flag, extra-hit count and hit direction to the damage method, which builds the AttackData for
 * each target. The frame method runs HandleFire before PlayMotionAnimation, so justFired is set
 * before the animation step reads it. Muzzle effects, tracers, camera shake and shell casings go
 * through one or two GunFirer objects and the level manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class PlayerWithShotgun : BasePlayerState, IAttackerV2
    {
        protected const int ShotStateCount = 3;
        protected const int MaxPierceTargets = 4;
        protected const int DiademHitThreshold = 3;
        /// <summary>
        /// Cleared at the start of each frame and set by HandleFire only on a shot that went off.
        /// PlayMotionAnimation reads it later in the same frame to play the fire animation.
        /// </summary>
        protected bool justFired;
        protected Counter ammoCounter;
        /// <summary>
        /// Seconds left before the next shot. HandleFire lowers it every frame it runs and resets
        /// it to fireInterval on each shot.
        /// </summary>
        protected global::SafeFloat fireCooldown;
        protected string idleAnimName;
        protected string moveAnimName;
        protected string moveFireAnimName;
        protected string idleFireAnimName;
        protected string moveFireBlendAnimName;
        protected string spareAnimName;
        protected string idleReloadAnimName;
        protected string moveReloadAnimName;
        protected string idleChargeAnimName;
        protected string moveChargeAnimName;
        protected string dieAnimName;
        protected global::SafeFloat fireInterval;
        protected global::SafeFloat maxDamageRange;
        protected global::SafeFloat minHitRange;
        protected int spreadAngle;
        protected int angleJitter;
        protected int pelletCount;
        protected global::SafeFloat knockback;
        protected int muzzleOffsetX;
        protected int muzzleOffsetY;
        protected float shakeAmount;
        protected float shakeTime;
        protected Vector3 shellOffset;
        protected Vector2 shellParamA;
        protected Vector2 shellParamB;
        protected Vector2 shellParamC;
        protected Vector2 shellParamD;
        protected int shellParamE;
        protected int shellParamF;
        /// <summary>
        /// Counts blocked fire attempts down from 3 while tlz is not positive; each time it reaches
        /// 0, ubc() is called and the count restarts.
        /// </summary>
        protected int emptyFireCount;
        /// <summary>
        /// Set per target in CreateCrosswise just before the hit is passed on, and read by the
        /// damage method.
        /// </summary>
        protected float hitDirection;
        /// <summary>
        /// Per-pellet result of the range check against maxDamageRange; when true, the damage
        /// method multiplies damage and marks the hit AttackLevel.Max.
        /// </summary>
        protected bool isMaxLevelHit;
        protected string specialBulletType;
        /// <summary>
        /// How many earlier targets the current pellet has already hit through the pierce or crit
        /// branch; the damage method adds tcx per count.
        /// </summary>
        protected int extraHitCount;
        /// <summary>
        /// Second muzzle effect, built only when syp &gt; 0, and used for a spread whose last
        /// pellet took the crit branch.
        /// </summary>
        protected GunFirer critGunFirer;
        // The ammo bonus and the diadem explosion's damage, which no ability of this version's
        // weapon table sets: the per-shot step, the cap, the energy-mode trigger and the damage
        // keep their starting 0, and the bonus is kept as the shots build it.
        protected global::SafeFloat ammoBonus = new global::SafeFloat(0f);
        protected global::SafeFloat ammoBonusPerShot = new global::SafeFloat(0f);
        protected global::SafeFloat maxAmmoBonus = new global::SafeFloat(0f);
        protected global::SafeFloat ammoBonusTrigger = new global::SafeFloat(0f);
        protected global::SafeFloat diademDamage = new global::SafeFloat(0f);

        /// <summary>
        /// Reads every per-weapon table at index skillId, so skillId must be a valid index into
        /// each of them.
        /// </summary>
        public PlayerWithShotgun(Animation animation, Transform transform, BasicPlayer player, GameObject shootPoint, int zOrder, int level,
            int resonanceLevel, int skillId, int[] consAlive, int[] consStar) : base(animation, transform, player, zOrder, level, resonanceLevel, skillId, consAlive, consStar)
        {
            this.idleAnimName = WeaponGeneralLogicV2.aaqy[skillId];
            this.moveAnimName = WeaponGeneralLogicV2.aaqz[skillId];
            this.moveFireAnimName = WeaponGeneralLogicV2.aara[skillId];
            this.idleFireAnimName = WeaponGeneralLogicV2.aarb[skillId];
            this.moveFireBlendAnimName = WeaponGeneralLogicV2.aarc[skillId];
            this.idleReloadAnimName = WeaponGeneralLogicV2.aarg[skillId];
            this.moveReloadAnimName = WeaponGeneralLogicV2.aari[skillId];
            this.idleChargeAnimName = WeaponGeneralLogicV2.aaqx[skillId];
            this.moveChargeAnimName = WeaponGeneralLogicV2.aark[skillId];
            this.dieAnimName = "All_Die";
            // Shots per second become seconds between shots: a rate of 2 gives a 0.5 s interval.
            this.fireInterval = new global::SafeFloat(1.0f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2(skillId, level));
            this.maxDamageRange = new global::SafeFloat(WeaponGeneralLogicV2.aapr[skillId]);
            this.minHitRange = new global::SafeFloat(WeaponGeneralLogicV2.aaps[skillId]);
            this.spreadAngle = WeaponGeneralLogicV2.OriginDamage[skillId];
            // Jitter shrinks with tns: a table value of 10 and tns of 0.3 give (int)7, in degrees
            // on each side of a pellet's lane.
            this.angleJitter = (int) (WeaponGeneralLogicV2.aapt[skillId] * (1 - player.tns.value));
            this.pelletCount = WeaponGeneralLogicV2.aapv[skillId];
            this.muzzleOffsetX = (int) WeaponGeneralLogicDataV2.GetMuzzleOffset(skillId).x;
            this.muzzleOffsetY = (int) WeaponGeneralLogicDataV2.GetMuzzleOffset(skillId).y;
            this.shakeAmount = WeaponGeneralLogicDataV2.GetShakeAmount(skillId);
            this.shakeTime = 1.5f * WeaponGeneralLogicDataV2.GetShakeTime(skillId);
            this.shellOffset = WeaponGeneralLogicV2.aarm[skillId];
            this.shellParamA = WeaponGeneralLogicV2.aarn[skillId];
            this.shellParamB = WeaponGeneralLogicV2.aaro[skillId];
            this.shellParamC = WeaponGeneralLogicV2.aarp[skillId];
            this.shellParamD = WeaponGeneralLogicV2.aarq[skillId];
            this.shellParamE = WeaponGeneralLogicV2.aarr[skillId];
            this.shellParamF = WeaponGeneralLogicV2.aars[skillId];
            // Base knockback plus syq, scaled by 1 + tlv: for example (20 + 5) * 1.2 = 30.
            this.knockback = new global::SafeFloat((WeaponGeneralLogicV2.aapu[skillId] + this.syq.value) *
                                                   (1 + this.player.tlv.value));
            this.sxn.Add(1);
            this.justFired = false;
            // Unless teq is float.MaxValue, the main firer uses a fresh instance of the
            // GunEffect_07 prefab instead of the given shootPoint.
            if (this.teq.value != float.MaxValue)
            {
                GameObject prefab = AssetBundleManager.GetInstance().Load("Effect/GunFire/GunEffect_07") as GameObject;
                this.tge = new GunFirer(2,
                    UnityEngine.Object.Instantiate<GameObject>(prefab), this.pelletCount, null);
            }
            else
            {
                this.tge = new GunFirer(2, shootPoint, this.pelletCount, null);
            }

            // The crit firer exists only when syp is positive; later code checks it for null or
            // reaches it only when a crit roll, which needs syp > 0, has passed.
            if (this.syp.value > 0.0f)
            {
                GameObject prefab = AssetBundleManager.GetInstance().Load("Effect/GunFire/GunEffect_05") as GameObject;
                this.critGunFirer = new GunFirer(2, UnityEngine.Object.Instantiate<GameObject>(prefab),
                    this.pelletCount, null);
            }
            else
            {
                this.critGunFirer = null;
            }

            // The counter's size is sxi scaled by 1 + tjp, truncated and never below 1: sxi 6 with
            // tjp 0.5 gives 9, and sxi 0 gives 1.
            this.ammoCounter = new Counter((int) Mathf.Max(this.sxi.value * (1 + this.player.tjp.value), 1f));
            this.fireCooldown = new global::SafeFloat(0.0f);
            this.emptyFireCount = 3;
            // The table entry chosen by sxe picks which shot HandleFire fires: "freeze_arrow_1",
            // "chain_lightning_1" or, for any other value, the pellet spread.
            this.specialBulletType = WeaponGeneralLogicV2.aapf[this.sxe.value];
            // Animation setup runs last, because it indexes mothStateSet by the animation names
            // assigned above.
            __n30f3eb204192f8496e6b3b83();
            PreloadSound();
        }

        /// <summary>
        /// Sets layers, blend modes and speeds so the fire, reload and moving-charge clips play
        /// additively on layer 1 over the base idle and move clips. The idle charge blends on layer
        /// 2, and the death clip on layer 10 outranks all of them and holds its last frame. The
        /// idle reload plays at 1.5x speed and the moving reload at 2x. It also starts the ambient
        /// timer sxl at a random 0 to 7 seconds.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            this.mothStateSet[this.idleFireAnimName].layer = 1;
            this.mothStateSet[this.idleFireAnimName].blendMode = AnimationBlendMode.Additive;
            this.mothStateSet[this.moveFireBlendAnimName].layer = 1;
            this.mothStateSet[this.moveFireBlendAnimName].blendMode = AnimationBlendMode.Additive;
            this.mothStateSet[this.moveFireAnimName].layer = 1;
            this.mothStateSet[this.moveFireAnimName].blendMode = AnimationBlendMode.Additive;
            this.mothStateSet[this.idleReloadAnimName].layer = 1;
            this.mothStateSet[this.idleReloadAnimName].blendMode = AnimationBlendMode.Additive;
            this.mothStateSet[this.idleReloadAnimName].speed = 1.5f;
            this.mothStateSet[this.moveReloadAnimName].layer = 1;
            this.mothStateSet[this.moveReloadAnimName].blendMode = AnimationBlendMode.Additive;
            this.mothStateSet[this.moveReloadAnimName].speed = 2.0f;
            this.mothStateSet[this.idleChargeAnimName].layer = 2;
            this.mothStateSet[this.idleChargeAnimName].blendMode = AnimationBlendMode.Blend;
            this.mothStateSet[this.moveChargeAnimName].layer = 1;
            this.mothStateSet[this.moveChargeAnimName].time = 0.1f;
            this.mothStateSet[this.moveChargeAnimName].blendMode = AnimationBlendMode.Additive;
            this.mothStateSet[this.dieAnimName].wrapMode = WrapMode.ClampForever;
            this.mothStateSet[this.dieAnimName].layer = 10;
            this.mothStateSet[this.dieAnimName].blendMode = AnimationBlendMode.Blend;
            this.sxl = UnityEngine.Random.value * 7f;
        }

        /// <summary>
        /// Adds the crit sound to sxj, only when syp &gt; 0, with looping off so it plays once per
        /// trigger.
        /// </summary>
        private void PreloadSound()
        {
            if (this.syp.value > 0.0f)
            {
                AudioSource item =
                    (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Audio/Sound/Player/Weapons/ShotgunCrit")) as GameObject)
                    .GetComponent<AudioSource>();
                item.loop = false;
                this.sxj.Add(item);
            }
        }

        /// <summary>
        /// After the base update it does nothing while arpa() holds. Otherwise it clears justFired,
        /// runs HandleFire unless arnc() or appo() is true, then updates animations and both
        /// firers, in that order.
        /// </summary>
        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
            if (MonoBasicLevel.levelManager.arpa())
            {
                return;
            }

            this.justFired = false;
            if (!MonoBasicLevel.levelManager.arnc() && !this.player.appo()) this.HandleFire();
            this.PlayMotionAnimation();
            this.tge.Update();
            if (this.critGunFirer != null)
            {
                this.critGunFirer.Update();
            }
        }

        public override int __n1347c120e654db31caff99d4()
        {
            return this.ammoCounter.acop();
        }

        public override int __ndce37f3512b6337d27290436()
        {
            return this.ammoCounter.acoo();
        }

        public override void __n01da380a2b8585b596309066(int input)
        {
            this.ammoCounter.acop(input);
        }

        public override void __n730cf5cef8fe9097fe1f450c(float input)
        {
            this.ammoCounter.acoo(input);
        }

        /// <summary>
        /// Sets acoo to the value acop returns.
        /// </summary>
        public override void __n7d2862621c8bd4880d60e30b()
        {
            this.ammoCounter.acoo(this.ammoCounter.acop());
        }

        /// <summary>
        /// Picks clips from sxb: 1 uses the idle set, 2 the move set, and 3 plays the death clip
        /// and returns early. Nothing runs while tgf is true.
        /// </summary>
        private void PlayMotionAnimation()
        {
            if (this.tgf)
            {
                return;
            }

            if (this.sxb == 3)
            {
                // The death clip is started only once, so it is not restarted each frame, and
                // kji(6) fires only on that first frame.
                if (!this.mothStateSet.IsPlaying(this.dieAnimName))
                {
                    this.mothStateSet.Stop();
                    this.mothStateSet.Play(this.dieAnimName);
                    this.player.apoc().kji(6);
                }

                return;
            }

            if (this.sxb == 1)
            {
                this.mothStateSet.CrossFade(this.idleAnimName);
            }
            else if (this.sxb == 2)
            {
                // On switching to state 2, a running idle fire clip is swapped for the moving
                // blend clip at its progress scaled by 65/40, so 0.4 of the idle clip continues at
                // 0.65.
                if (this.mothStateSet.IsPlaying(this.idleChargeAnimName))
                {
                    this.mothStateSet.Stop(this.idleChargeAnimName);
                }

                if (this.mothStateSet.IsPlaying(this.idleFireAnimName))
                {
                    float normalizedTime = this.mothStateSet[this.idleFireAnimName].normalizedTime * 65f / 40f;
                    this.mothStateSet.Stop(this.idleFireAnimName);
                    this.mothStateSet.Play(this.moveFireBlendAnimName);
                    this.mothStateSet[this.moveFireBlendAnimName].normalizedTime = normalizedTime;
                }

                this.mothStateSet.CrossFade(this.moveAnimName, 0f);
            }

            // Ambient timer: once sxl drops below zero it is rolled again to 0 to 7 seconds, and
            // kji(3) or kji(2) is called with even odds.
            if (this.sxl < 0.0)
            {
                this.sxl = UnityEngine.Random.value * 7f;
                if (UnityEngine.Random.value < 0.5f)
                {
                    this.player.apoc().kji(3);
                }
                else
                {
                    this.player.apoc().kji(2);
                }
            }
            else
            {
                this.sxl -= UnityEngine.Time.deltaTime;
            }

            // When apoq() holds, the move clip runs at 2.5x and kji(5) is called each frame.
            // Otherwise the move clip runs at 1.3x and a finished idle reload is stopped, because
            // it would not stop on its own.
            if (this.player.apoq())
            {
                this.mothStateSet[this.moveAnimName].speed = 2.5f;
                this.player.apoc().kji(5);
            }
            else
            {
                this.mothStateSet[this.moveAnimName].speed = 1.3f;
                if (this.mothStateSet.IsPlaying(this.idleReloadAnimName))
                {
                    if (this.mothStateSet[this.idleReloadAnimName].normalizedTime >= 1.0)
                    {
                        this.mothStateSet.Stop(this.idleReloadAnimName);
                    }
                }
            }

            if (this.justFired)
            {
                // Standing still, a shot restarts the idle fire clip from time 0 if it is already
                // playing, so rapid shots each show a recoil.
                if (this.sxb == 1)
                {
                    if (this.mothStateSet.IsPlaying(this.idleFireAnimName))
                    {
                        this.mothStateSet[this.idleFireAnimName].time = 0.0f;
                    }
                    else
                    {
                        this.mothStateSet.Play(this.idleFireAnimName);
                    }
                }
                else if (this.sxb == 2)
                {
                    // Moving, the fire clip is always set to 0.02 s and played again.
                    this.mothStateSet[this.moveFireAnimName].time = 0.02f;
                    this.mothStateSet.Play(this.moveFireAnimName);
                }
            }

            if (this.player.apou())
            {
                if (this.sxb == 1)
                {
                    if (!this.mothStateSet.IsPlaying(this.idleReloadAnimName))
                    {
                        this.mothStateSet.Play(this.idleReloadAnimName);
                    }
                }
                else if (this.sxb == 2)
                {
                    if (!this.mothStateSet.IsPlaying(this.moveReloadAnimName))
                    {
                        this.mothStateSet.Play(this.moveReloadAnimName);
                    }
                }

                this.player.apoc().kji(5);
            }

            // sxc is taken once: it is cleared here and starts the charge clip for the current
            // state only if that clip is not already playing.
            if (this.sxc)
            {
                this.sxc = false;
                if (this.sxb == 1)
                {
                    if (!this.mothStateSet.IsPlaying(this.idleChargeAnimName))
                    {
                        this.mothStateSet.Play(this.idleChargeAnimName);
                    }
                }
                else if (this.sxb == 2)
                {
                    if (!this.mothStateSet.IsPlaying(this.moveChargeAnimName))
                    {
                        this.mothStateSet.Play(this.moveChargeAnimName);
                    }
                }
            }
        }

        /// <summary>
        /// Fires only when sxb is not 3, uat() holds, the controller reports 2 for slot sxd + 1,
        /// the cooldown has run out and sxc is false. A blocked attempt calls tgn(2) and ugu(). A
        /// shot resets the cooldown, spends ammo and fires the shot kind set up in the constructor.
        /// </summary>
        protected void HandleFire()
        {
            if (this.sxb == 3 || !this.player.uat())
            {
                return;
            }

            // The cooldown goes down before the checks, so it can fall below zero while no shot is
            // wanted.
            this.fireCooldown.value -= UnityEngine.Time.deltaTime;
            this.justFired = false;
            IController playerData = this.player.apnz();
            // A shot is allowed when syw is set, or areb() is false, or tlz > 0 and the scaled
            // cost is below apnn(). For example, trj 0, apni() 200, acop() 10 and tlz 1 give 2 /
            // 10 / 1 = 0.2, so a shot needs apnn() above 0.2.
            bool flag = this.syw || !this.ammoCounter.areb() || this.player.tlz.value > 0.0f &&
                        (1 + this.player.trj.value) * this.player.apni() / 100d /
                        this.ammoCounter.acop() / this.player.tlz.value < this.player.apnn();
            if (playerData.__nbd4fc42a21f1f860a1030e6e(this.sxd + 1) == 2)
            {
                if (this.fireCooldown.value <= 0 && !this.sxc)
                {
                    if (!flag)
                    {
                        this.tgn(2);
                        this.player.apny().ugu();
                        // Blocked attempts with tlz not positive count down, and every third one
                        // calls ubc(): three blocked frames in a row trigger it once.
                        if (this.player.tlz.value <= 0f)
                        {
                            this.emptyFireCount--;
                            if (this.emptyFireCount <= 0)
                            {
                                this.player.ubc();
                                this.emptyFireCount = 3;
                            }
                        }
                    }
                    else
                    {
                        this.fireCooldown.value = this.fireInterval.value;
                        // tgo works out the counter value after the shot from the current acoo()
                        // and acop().
                        int num = this.tgo(this.ammoCounter.acoo(), this.ammoCounter.acop());
                        if (this.ammoCounter.areb() && !this.syw)
                        {
                            // In this branch the counter is not changed. Instead uay is charged
                            // num * apni() / 100 / acop() / tlz: num 8, apni() 200, acop() 10 and
                            // tlz 1 charge 1.6.
                            this.player.uay(num * this.player.apni() / 100f / this.ammoCounter.acop() /
                                                      this.player.tlz.value);
                            this.player.uca(3, 5);
                            if (this.ammoBonusTrigger.value > 0.0f)
                            {
                                this.apnd();
                            }
                        }
                        else
                        {
                            this.ammoCounter.acoo(num);
                            // The bonus grows with the gap between acop() and acoo() and is capped
                            // at maxAmmoBonus: 0.05 per step with acop() 10 and acoo() 4 gives
                            // 0.3.
                            this.ammoBonus.value = this.ammoBonusPerShot.value * (this.ammoCounter.acop() - this.ammoCounter.acoo());
                            if (this.ammoBonus.value > this.maxAmmoBonus.value)
                            {
                                this.ammoBonus.value = this.maxAmmoBonus.value;
                            }

                            this.apnd();
                        }

                        this.justFired = true;
                        // Runs before the shot is built, once per shot that goes off.
                        this.__nb526b58ea54eb5e51923aaa2();
                        if (this.specialBulletType == "freeze_arrow_1")
                        {
                            this.CreateFreezeArrow();
                        }
                        else if (this.specialBulletType == "chain_lightning_1")
                        {
                            this.CreateChainLightning();
                        }
                        else
                        {
                            this.CreateCrosswise();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the muzzle at the player's position shifted by muzzleOffsetX in the facing
        /// direction and by muzzleOffsetY upward. It draws every pellet through the crit firer when
        /// isYEvent is true and through the main firer otherwise, then shakes the camera and ejects
        /// a shell at shellOffset, mirrored in x when flipped. nl is given recoilArr before
        /// disArray, so from CreateCrosswise it gets the per-pellet lengths first and the
        /// slope-scaled angles second.
        /// </summary>
        protected void GenerateCrosswise(float[] disArray, float[] recoilArr, Vector3[] bulletPosBuffer,
            bool isFlipX, bool isYEvent)
        {
            Vector3 wp = transform.position;
            float x = wp.x;
            wp = transform.position;
            float y = wp.y;
            float z = transform.position.z;
            if (player.__n1f18d650d205d71d934c3646())
                x -= this.muzzleOffsetX;
            else
                x += this.muzzleOffsetX;
            y += this.muzzleOffsetY;
            if (isYEvent)
                this.critGunFirer.nl(x, y, z, recoilArr, disArray, bulletPosBuffer, isFlipX);
            else
                this.tge.nl(x, y, z, recoilArr, disArray, bulletPosBuffer, isFlipX);
            MonoBasicLevel.levelManager.GetCameraShaker().Shake(this.shakeAmount, this.shakeTime);
            Vector3 arn = this.shellOffset;
            if (isFlipX)
            {
                arn.x = -arn.x;
            }

            MonoBasicLevel.levelManager.arns().ps(this.transform.position + arn, this.player.__n1f18d650d205d71d934c3646(), this.shellParamA,
                this.shellParamB, this.shellParamC, this.shellParamD, this.shellParamE, this.shellParamF);
        }

        /// <summary>
        /// Single-tracer form for the freeze arrow: the same muzzle placement and camera shake,
        /// always through the main firer, with no shell ejected.
        /// </summary>
        protected void GenerateCrosswise(Vector3 bulletPos, bool isFlipX)
        {
            Vector3 wp = transform.position;
            float x = wp.x;
            wp = transform.position;
            float y = wp.y;
            float z = transform.position.z;
            if (this.player.__n1f18d650d205d71d934c3646())
            {
                x -= this.muzzleOffsetX;
            }
            else
            {
                x += this.muzzleOffsetX;
            }

            y += this.muzzleOffsetY;
            this.tge.nl(x, y, z, isFlipX);
            MonoBasicLevel.levelManager.GetCameraShaker().Shake(this.shakeAmount, this.shakeTime);
        }

        /// <summary>
        /// After the base call, the animation setup is applied again and both firers are reset with
        /// nl().
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 position, bool facingLeft)
        {
            base.__n58f7b0780592032e4d8602a3(position, facingLeft);
            this.__n30f3eb204192f8496e6b3b83();
            this.tge.nl();
            if (this.critGunFirer != null)
            {
                this.critGunFirer.nl();
            }
        }

        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            this.PlayMotionAnimation();
        }

        /// <summary>
        /// Counts the cooldown down only while it is positive, then runs the base step and updates
        /// both firers, so effects keep animating on this path too.
        /// </summary>
        public override void __n6ab26e5d14ad455b0508f428()
        {
            if (this.fireCooldown.value > 0.0f)
            {
                this.fireCooldown.value -= UnityEngine.Time.deltaTime;
            }

            base.__n6ab26e5d14ad455b0508f428();
            this.tge.Update();
            if (this.critGunFirer != null)
            {
                this.critGunFirer.Update();
            }
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 999999;
        }

        /// <summary>
        /// Damage is sxh times the slot multiplier. A max-range hit multiplies it by max(1, 2 +
        /// tly). Then come 1 + extraHitCount * tcx, a flat tdf per unit of x distance, 1 +
        /// ammoBonus and the final multiplier. Base 100 with tly 0.5 gives 250, then 2 extra hits
        /// at tcx 0.1 give 300, and tdf 0.2 at 50 units adds 10 for 310.
        /// </summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision receiver)
        {
            float num = this.sxh.value * this.player.appy(this.sxd + 1);
            AttackData.AttackLevel attackLevel;
            if (this.isMaxLevelHit)
            {
                num *= Mathf.Max(1f, 2f + this.player.tly.value);
                attackLevel = AttackData.AttackLevel.Max;
            }
            else
            {
                attackLevel = AttackData.AttackLevel.Min;
            }

            num *= 1f + this.extraHitCount * this.tcx.value;
            if (this.tdf.value > 0.0)
            {
                num += this.tdf.value *
                       Mathf.Abs(this.transform.position.x - receiver.GetDamagepointPositionXY().x);
            }

            num *= 1f + this.ammoBonus.value;
            num *= this.__n0b427acd4088d248408e38b3();
            AttackData attackData = new AttackData(this.__n52b8ce9529783f5de541b487(), num, this.__na37473f76d4814e67eb34285(receiver),
                true, this.knockback.value, this.hitDirection,
                DataLogicV2.Resolve(this.sxe.value), DataLogicV2.GetHitStun(this.sxe.value), DataLogicV2.GetHitEffect(this.sxe.value),
                AttackData.AttackRange.Normal, AttackData.AttackMode.Chop, attackLevel);
            return DataLogicV2.Resolve(attackData);
        }

        public int __nce43ee4403938454977cd110()
        {
            return 0;
        }

        public override void __n12200e3db252eac7e87be072(float input)
        {
            this.fireInterval.value = input;
        }

        public override float __n471c3cec4a5849072570e14a()
        {
            return this.fireInterval.value;
        }

        /// <summary>
        /// Fires pelletCount pellets spread evenly across the angle range. Each pellet gets a
        /// random jitter and is mirrored when the player faces left, then hits targets by piercing,
        /// crit chaining or a single raycast. Every target hit is passed on at once, with
        /// per-pellet state in fields. Afterwards the diadem burst, the any-NPC callback, the
        /// apoh() target callback and the tracer drawing run once for the whole shot.
        /// </summary>
        protected void CreateCrosswise()
        {
            float[] array = new float[this.pelletCount];
            Vector3[] array2 = new Vector3[this.pelletCount];
            float[] array3 = new float[this.pelletCount];
            // Lane step in degrees: spreadAngle 30 with 6 pellets gives 10, so the lanes start at
            // 30, 20, 10, 0, -10 and -20 before jitter.
            float num = (float) this.spreadAngle * 2 / this.pelletCount;
            bool flag = false;
            bool flag2 = true;
            bool flag3 = false;
            bool flag4 = false;
            bool flag5 = false;
            float num2 = 0f;
            List<ICollision> list = new List<ICollision>();
            for (int i = 0; i < this.pelletCount; i++)
            {
                float num3 = this.spreadAngle - num * i;
                // Jitter is drawn within plus or minus angleJitter degrees of the lane, then
                // turned into radians.
                float num4 = UnityEngine.Random.Range(num3 - this.angleJitter, num3 + this.angleJitter) * 0.0174532924f;
                array3[i] = num4 * LevelConstants.DepthSlope;
                // Facing left mirrors the angle across the vertical: 20 degrees (0.349 rad)
                // becomes pi - 0.349 = 2.793, and -20 degrees becomes -pi + 0.349.
                if (this.player.__n1f18d650d205d71d934c3646())
                {
                    if (num4 > 0f)
                    {
                        num4 = 3.14159274f - num4;
                        array3[i] = 3.14159274f - array3[i];
                    }
                    else
                    {
                        num4 = -3.14159274f - num4;
                        array3[i] = -3.14159274f - array3[i];
                    }
                }

                flag5 = false;
                flag4 = false;
                List<ICollision> list2 = new List<ICollision>();
                List<ICollision> list3 = new List<ICollision>();
                // Pierce roll with chance sxp: the sweep of two screen widths in the facing
                // direction keeps its first 4 targets, in the order kjt returns them.
                if (UnityEngine.Random.value < this.sxp.value)
                {
                    flag5 = true;
                    list2 = CollisionManager.kjt(this,
                        num4,
                        this.__n1f18d650d205d71d934c3646()
                            ? -GlobalVars.GetScreenWidth() * 2
                            : GlobalVars.GetScreenWidth() * 2,
                        EntityData.nvk(this.player.IsAlly()));
                    for (int j = 0; j < list2.Count; j++)
                    {
                        if (j < 4)
                        {
                            list3.Add(list2[j]);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else if (UnityEngine.Random.value < this.syp.value)
                {
                    list2 = CollisionManager.kjt(this,
                        num4,
                        this.__n1f18d650d205d71d934c3646()
                            ? -GlobalVars.GetScreenWidth() * 2
                            : GlobalVars.GetScreenWidth() * 2,
                        EntityData.nvk(this.player.IsAlly()));
                    if (list2.Count > 0)
                    {
                        flag4 = true;
                        list3.Add(list2[0]);
                    }

                    for (int j = 1; j < list2.Count; j++)
                    {
                        if (j < 4 && UnityEngine.Random.value < this.syp.value)
                        {
                            list3.Add(list2[j]);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Otherwise only the first target hit by a plain raycast along the pellet's
                    // angle is kept.
                    ICollision collision = CollisionManager.Raycast(this,
                        num4,
                        EntityData.nvk(this.player.IsAlly()));
                    if (collision != null)
                    {
                        list3.Add(collision);
                    }
                }

                array[i] = GlobalVars.GetScreenWidth() * 2;
                if (this.player.__n1f18d650d205d71d934c3646())
                {
                    array[i] = -array[i];
                }

                // Tracer end point: two screen widths along the angle in x/z, with y taken from
                // the end point's z through DepthSlope. It is then stored relative to the player's
                // position.
                array2[i] = this.transform.position;
                array2[i].x = array2[i].x + (Mathf.Abs(array[i]) * Mathf.Cos(num4));
                array2[i].z = array2[i].z + (Mathf.Abs(array[i]) * Mathf.Sin(num4));
                array2[i].y = array2[i].z * LevelConstants.DepthSlope;
                array2[i] = array2[i] - this.transform.position;
                if (list3.Count > 0)
                {
                    Vector3 pnq = list3[0].GetDamagepointPositionXY();
                    num2 = pnq.x - this.transform.position.x;
                    // A target at exactly the player's x would give 0, so the facing direction's
                    // sign is used instead; the range check and the behind-test below then still
                    // get a nonzero offset.
                    if (num2 == 0f)
                    {
                        if (this.player.__n1f18d650d205d71d934c3646())
                        {
                            num2 = -1f;
                        }
                        else
                        {
                            num2 = 1f;
                        }
                    }

                    flag2 = this.__n43882baa21a7479ae6990c2a(num2, this.minHitRange.value);
                    // Only for a plain raycast hit that passes the range check does the tracer
                    // stop at the target's damage point, with its length set to the x offset.
                    if (!flag2 && !flag5 && !flag4)
                    {
                        array2[i] = list3[0].GetDamagepointPositionXY() - this.transform.position;
                        array[i] = num2;
                    }
                }

                // Evaluated once per pellet, so all of a pellet's targets share the same max-level
                // flag.
                if (this.__n218dce40be32f613cff79013(this.maxDamageRange.value))
                {
                    this.isMaxLevelHit = true;
                }
                else
                {
                    this.isMaxLevelHit = false;
                }

                this.extraHitCount = 0;
                foreach (ICollision collision2 in list3)
                {
                    if (!flag2)
                    {
                        // A target facing the same way as the player and standing behind it gets a
                        // fixed direction: pi if it faces left and 0 otherwise. Every other target
                        // is knocked along the pellet's angle.
                        if (collision2.IsFacingLeft() == this.player.__n1f18d650d205d71d934c3646() &&
                            ((this.player.__n1f18d650d205d71d934c3646() && num2 > 0f) || (!this.player.__n1f18d650d205d71d934c3646() && num2 < 0f)))
                        {
                            this.hitDirection = 3.14159274f * (collision2.IsFacingLeft() ? 0 : 1);
                        }
                        else
                        {
                            this.hitDirection = num4;
                        }

                        list.Add(collision2);
                        // The fields set above must be current when this call runs, because the
                        // damage method reads them from this object. extraHitCount rises after
                        // each call, so pierced targets see 0, 1, 2 and 3.
                        InteractiveManager.nyw(this, collision2, this.sxn.ToArray());
                        if (flag5 || flag4)
                        {
                            this.extraHitCount++;
                        }

                        // Set at most once per shot, when any hit NPC has the same instance id as
                        // apoh().
                        if (!flag3 && collision2 is BaseNPC)
                        {
                            if (this.player.apoh() != null)
                            {
                                if ((collision2 as BaseNPC).GetInstanceId() ==
                                    this.player.apoh().GetInstanceId())
                                {
                                    flag3 = true;
                                }
                            }
                        }

                        if (collision2 is BaseNPC)
                        {
                            flag = true;
                        }
                    }
                }
            }

            // Runs once per shot on the hits from every pellet, so a target struck by several
            // pellets is counted more than once there.
            if (this.diademDamage.value > 0f)
            {
                this.PerformDiadem(list);
            }

            if (flag)
            {
                this.__n79c2a5503350b435a0038d95();
            }

            if (flag3)
            {
                this.player.udb();
            }

            // flag4 is reset for each pellet, so the crit firer is chosen by the last pellet
            // alone. flag4 can only be true when syp > 0, the same condition under which the
            // constructor builds critGunFirer.
            this.GenerateCrosswise(array3, array, array2, this.player.__n1f18d650d205d71d934c3646(), flag4);
            this.OnKeyRust(flag4);
        }

        /// <summary>
        /// Calls tgn(3) when the last pellet took the crit branch and tgn(0) otherwise.
        /// </summary>
        private void OnKeyRust(bool isYEvent)
        {
            int num = (!isYEvent) ? 0 : 3;
            this.tgn(num);
        }

        protected void CreateFreezeArrow()
        {
            //引线的长度
            float maxValue = 130f;
            //箭矢移速
            float num = WeaponGeneralLogicV2.aapy[this.sxe.value];
            //角度
            float num2 = WeaponGeneralLogicV2.aapx[this.sxe.value];
            //击退
            float num3 = this.knockback.value;
            //硬直
            float num4 = WeaponGeneralLogicV2.aaqg[this.sxe.value] * num3;
            //偏移
            float num5 = UnityEngine.Random.Range(-this.angleJitter, this.angleJitter) * 0.017453292f;
            // The jittered angle and its slope-scaled copy are mirrored across the vertical
            // together when facing left, as in the spread.
            float num6 = num5 * LevelConstants.DepthSlope;
            if (player.__n1f18d650d205d71d934c3646())
            {
                if (num5 > 0f)
                {
                    num5 = 3.14159274f - num5;
                    num6 = 3.14159274f - num6;
                }
                else
                {
                    num5 = -3.14159274f - num5;
                    num6 = -3.14159274f - num6;
                }
            }

            //方向射线碰撞
            ICollision collision = CollisionManager.Raycast(this, num5,
                EntityData.nvk(this.player.IsAlly()));
            float num7 = GlobalVars.GetScreenWidth() * 2f;
            float num8;
            if (this.player.__n1f18d650d205d71d934c3646())
            {
                num7 = -num7;
            }

            // Tracer offset two screen widths along the jittered angle, built as in the spread's
            // end point and made relative to the player.
            Vector3 vector = this.transform.position;
            vector.x += Mathf.Abs(num7) * Mathf.Cos(num5);
            vector.z += Mathf.Abs(num7) * Mathf.Sin(num5);
            vector.y = vector.z * LevelConstants.DepthSlope;
            vector -= this.transform.position;
            Vector3 vector2 = this.player.__nbd4fc42a21f1f860a1030e6e();
            vector2.x += num7;
            if (collision != null)
            {
                if ((this.player.__n1f18d650d205d71d934c3646() && collision.GetDamagepointPositionXY().x >= vector2.x) ||
                    (!this.player.__n1f18d650d205d71d934c3646() && collision.GetDamagepointPositionXY().x <= vector2.x))
                {
                    vector2 = collision.GetDamagepointPositionXY();
                }
            }

            Vector3 vector3 = this.transform.position;
            if (Vector2.Distance(new Vector2(vector3.x, this.transform.position.z),
                    new Vector2(vector2.x, vector2.z)) > maxValue)
            {
                collision = null;
            }

            if (this.player.__n1f18d650d205d71d934c3646())
            {
                if (vector2.x > this.transform.position.x + maxValue * 0.5)
                {
                    collision = null;
                }
            }
            else if (vector2.x < this.transform.position.x - maxValue * 0.5)
            {
                collision = null;
            }

            bool flag = false;
            if (collision != null)
            {
                flag = true;
            }

            // The arrow carries the weapon's base attack for its slot, without the spread's
            // multipliers.
            num8 = this.sxh.value * this.player.appy(this.sxd + 1);
            // The arrow spawns 130 units ahead of the player in the facing direction. Its speed is
            // negated when facing left so it travels the same way.
            if (this.player.__n1f18d650d205d71d934c3646())
            {
                MonoBasicLevel.levelManager.GetDynamicObjectManager().agvv(
                    (int) (this.transform.position.x - maxValue), (int) this.transform.position.z,
                    -num, num8, num2, num3, num4, this.player,
                    this.player.__nce43ee4403938454977cd110(), this.sxe.value,
                    this);
            }
            else
            {
                MonoBasicLevel.levelManager.GetDynamicObjectManager().agvv(
                    (int) (this.transform.position.x + maxValue), (int) this.transform.position.z, num,
                    num8, num2, num3, num4, this.player,
                    this.player.__nce43ee4403938454977cd110(), this.sxe.value,
                    this);
            }

            // Spawns the shot effect at the player's position before the single tracer is drawn
            // and tgn(0) is called.
            MonoBasicLevel.levelManager.arns().pq(this.transform.position, this.player.__n1f18d650d205d71d934c3646());
            GenerateCrosswise(vector, this.player.__n1f18d650d205d71d934c3646());
            OnKeyRust(false);
        }

        /// <summary>
        /// Places the muzzle as GenerateCrosswise does and looks for one target in a cone from
        /// spreadAngle converted to radians. A target found gets a bolt from the muzzle with
        /// GetChainDamage and the tcn and tco counts. With no target, a bolt with no damage still
        /// flies 500 units ahead so the shot is visible.
        /// </summary>
        protected void CreateChainLightning()
        {
            float y = 0;
            float z = 0;
            float x;
            Vector3 wp = transform.position;
            x = wp.x;
            wp = transform.position;
            y = wp.y;
            z = transform.position.z;
            if (player.__n1f18d650d205d71d934c3646())
                x -= this.muzzleOffsetX;
            else
                x += this.muzzleOffsetX;
            y += this.muzzleOffsetY;

            float num2 = WeaponGeneralLogicV2.aapx[this.sxe.value];

            ICollision collision = CollisionManager.FindInCone(this, this.spreadAngle * 0.0174532924f, 20f,
                num2,
                EntityData.nvk(this.player.IsAlly()));

            MonoBasicLevel.levelManager.GetParticleManager().Play(11, new Vector3(x, y, z), 1);

            if (collision != null)
            {
                MonoBasicLevel.levelManager.GetDynamicObjectManager().agvv(
                    new Vector3(x, y, z),
                    collision.GetDamagepointPositionXY(), collision, this.GetChainDamage(),
                    (int) this.tcn.value, (int) this.tco.value, new List<int>(), this.player);
                return;
            }

            MonoBasicLevel.levelManager.GetDynamicObjectManager().agvv(
                new Vector3(x, y, z),
                new Vector3(x + (!this.player.__n1f18d650d205d71d934c3646() ? 500 : -500), y, z), null, 0f, 0, 1, new List<int>(),
                this.player);
        }

        // The chain lightning hits with the weapon's attack for its slot, as the pistol's
        // electric bullet does.
        private float GetChainDamage()
        {
            return this.sxh.value * this.player.appy(this.sxd + 1);
        }

        /// <summary>
        /// Counts, per NPC instance id, how many entries in the shot's hit list point at it, and
        /// keeps the last entry seen for each id. Non-NPC hits are ignored. Each NPC with 3 or more
        /// hits gets exactly one burst: A hit 3 times and B hit twice trigger a burst only on A.
        /// </summary>
        private void PerformDiadem(List<ICollision> list)
        {
            Dictionary<int, int> dictionary = new Dictionary<int, int>();
            Dictionary<int, ICollision> dictionary2 = new Dictionary<int, ICollision>();
            for (int i = 0; i < list.Count; i++)
            {
                if (!(list[i] is BaseNPC))
                {
                    continue;
                }

                int key = (list[i] as BaseNPC).GetInstanceId();
                if (!dictionary.ContainsKey(key))
                {
                    dictionary[key] = 0;
                }

                dictionary[key] = dictionary[key] + 1;
                dictionary2[key] = list[i];
            }

            foreach (KeyValuePair<int, int> keyValuePair in dictionary)
            {
                if (keyValuePair.Value >= 3)
                {
                    this.PerformBlueprintElement(dictionary2[keyValuePair.Key]);
                }
            }
        }

        /// <summary>
        /// Places the burst 50 units past the target's damage point in the facing direction and
        /// creates a Diadem-type attack with diademDamage. The second damage value passed is half
        /// of it.
        /// </summary>
        private void PerformBlueprintElement(ICollision enemy)
        {
            Vector3 xy = enemy.GetDamagepointPositionXY();
            int num;
            if (this.__n1f18d650d205d71d934c3646())
            {
                num = -1;
            }
            else
            {
                num = 1;
            }

            Vector3 pos = xy + new Vector3((float) (num * 50), 0f, 0f);
            MonoBasicLevel.levelManager.GetDynamicObjectManager().agvv(pos, this.player, null,
                new List<int>
                {
                    1
                },
                this.diademDamage.value, 0f, 180f, 0f, 0f,
                this.diademDamage.value * 0.5f, 0f, 0f,
                0.3f, 0f, AttackData.AttackType.Diadem,
                MonoBasicLevel.levelManager.arnt().apay);
        }
    }
}
