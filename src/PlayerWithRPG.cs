/*
 * Runs a player who fires pooled RPG bullets. Each frame the update override advances the recoil
 * and cooldown timers, calls DoAttack, then calls UpdateAnimation and the GunFirer. DoAttack reads
 * the trigger through the controller and checks whether ammo allows a shot. It then sets the
 * cooldown and recoil, queues up to two follow-up shots when szb is positive, aims with a random
 * spread, and picks a target within beamRange. It spawns the bullet through doRPGBeam and a
 * GunFirer shot through DoRPGDamage. hasFired carries a shot from DoAttack to UpdateAnimation in
 * the same frame, so the attack must run before the animation step.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class PlayerWithRPG : BasePlayerState
    {
        /// <summary>
        /// Number of refused trigger presses allowed while player.tlz is at or below zero. With 3,
        /// the third such press calls player.ubc() and the counter refills to 3.
        /// </summary>
        protected const int EmptyShotLimit = 3;

        /// <summary>
        /// Set by DoAttack when a trigger shot fires and read by UpdateAnimation in the same frame.
        /// It is cleared at the start of each update and by __n465a2bc90d4b81f7bbea3071.
        /// </summary>
        protected bool hasFired;

        protected Counter ammoCounter;

        /// <summary>
        /// Seconds until the trigger may fire again. It counts down in DoAttack and in
        /// __n6ab26e5d14ad455b0508f428, and a trigger shot sets it to chargingSpeed plus the
        /// after-fire clip length.
        /// </summary>
        protected global::SafeFloat fireCooldown;

        /// <summary>
        /// While positive, the update pins moveState to 1 unless it is 3. Each trigger shot sets it
        /// to recoilDuration times chargingSpeedScale.
        /// </summary>
        protected float recoilTimer;

        protected string standAnimation;

        protected string runAnimation;

        protected string fireAnimation;

        protected string afterFireAnimation;

        protected string extraFireAnimation;

        protected string spareAnimation;

        protected string waterStandAnimation;

        protected string waterRunAnimation;

        protected string hitAnimation;

        protected string runHitAnimation;

        protected string dieAnimation;

        protected float cameraQuakeDuration;

        protected float cameraQuakeDistance;

        /// <summary>
        /// Reciprocal of the table rate, then lowered by player.tpq and floored at 0.05 in the
        /// constructor.
        /// </summary>
        protected global::SafeFloat chargingSpeed;

        protected global::SafeFloat recoilDuration;

        protected global::SafeFloat blastRadius;

        protected global::SafeFloat knockbackForce;

        protected global::SafeInt spreadAngle;

        /// <summary>
        /// Added to the model position before GunFirer.Fire. X is applied against or along x
        /// depending on the facing check in DoRPGDamage.
        /// </summary>
        protected int firingOffsetX;

        protected int firingOffsetY;

        protected global::SafeFloat projectileSpeed;

        protected global::SafeFloat burnDuration;

        protected global::SafeFloat chargePower;

        protected global::SafeFloat chargeDamage;

        protected global::SafeFloat splashDamage;

        /// <summary>
        /// Counts down from EmptyShotLimit on refused presses and is reset to it after
        /// player.ubc().
        /// </summary>
        protected int emptyShotCounter;

        /// <summary>Extra shots still queued by a multi-shot ratio, each fired 0.1 seconds after the last.</summary>
        protected int pendingExtraShots;

        /// <summary>Seconds since the last shot while extra shots are queued.</summary>
        protected float extraShotTimer;

        /// <summary>
        /// chargingSpeed as the constructor left it; it is the reference value for
        /// chargingSpeedScale.
        /// </summary>
        private float baseChargingSpeed;

        /// <summary>
        /// Current chargingSpeed divided by baseChargingSpeed, used to scale recoil time.
        /// </summary>
        private float chargingSpeedScale;

        /// <summary>
        /// Maximum x–z distance to a target, and the x distance ahead at which doRPGBeam spawns the
        /// bullet.
        /// </summary>
        protected float beamRange = 110f;

        /// <summary>
        /// Reads per-wType stats and clip names from the weapon tables, applies player modifiers,
        /// and ends by configuring animation layers. Every clip named here must therefore exist in
        /// charAnimation.
        /// </summary>
        public PlayerWithRPG(Animation animation, Transform charModelTransform, BasicPlayer player1, GameObject weaponGameObject, int level, int elementType, int gunType, int wType, int[] specialBonus, int[] alwaysBonus)
            : base(animation, charModelTransform, player1, level, elementType, gunType, wType, specialBonus, alwaysBonus)
        {

            standAnimation = WeaponGeneralLogicV2.aaqy[wType];
            runAnimation = WeaponGeneralLogicV2.aaqz[wType];
            fireAnimation = WeaponGeneralLogicV2.aara[wType];
            afterFireAnimation = WeaponGeneralLogicV2.aarb[wType];
            extraFireAnimation = WeaponGeneralLogicV2.aare[wType];
            waterStandAnimation = WeaponGeneralLogicV2.aarg[wType];
            waterRunAnimation = WeaponGeneralLogicV2.aari[wType];
            hitAnimation = WeaponGeneralLogicV2.aaqx[wType];
            runHitAnimation = WeaponGeneralLogicV2.aark[wType];
            dieAnimation = "All_Die";

            // Example: a table rate of 2 gives 0.5 here, before the tpq reduction further down.
            chargingSpeed = new global::SafeFloat(1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2(wType, elementType));
            
            recoilDuration = new global::SafeFloat(WeaponGeneralLogicV2.aaqb[wType]);
            blastRadius = new global::SafeFloat(WeaponGeneralLogicV2.aapr[wType]);
            knockbackForce = new global::SafeFloat(WeaponGeneralLogicV2.aaps[wType]);
            // Spread shrinks with player.tns and is truncated: 10 with tns 0.25 gives 7.5, stored
            // as 7.
            spreadAngle = new global::SafeInt((int)(WeaponGeneralLogicV2.aapt[wType] * (1f - player1.tns.value)));
            projectileSpeed = new global::SafeFloat(WeaponGeneralLogicV2.aapy[wType]);
            burnDuration = new global::SafeFloat(WeaponGeneralLogicV2.aapx[wType]);
            splashDamage = new global::SafeFloat(WeaponGeneralLogicV2.aaqf[wType]);

            firingOffsetX = (int) WeaponGeneralLogicDataV2.getSkillShootOffset(wType).x;
            firingOffsetY = (int) WeaponGeneralLogicDataV2.getSkillShootOffset(wType).y;

            cameraQuakeDuration = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(wType);
            cameraQuakeDistance = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(wType);

            // chargePower adds syq to the table value and scales the sum by 1 + player.tlv.
            // chargeDamage then multiplies its own table value by that power.
            chargePower = new global::SafeFloat((WeaponGeneralLogicV2.aapu[wType] + syq.value) * (1f + player.tlv.value));
            chargeDamage = new global::SafeFloat(WeaponGeneralLogicV2.aaqg[wType] * chargePower.value);
            hasFired = false;
            gunFirer = new GunFirer(2, weaponGameObject, 1, null);

            // Capacity scales by 1 + tpp + tjp and never drops below 1. For example, maxBullet 10
            // with tpp 0.2 and tjp 0.1 gives 13.
            ammoCounter = new Counter((int) Mathf.Max(maxBullet.value * (1f + player.tpp.value + player.tjp.value), 1f));
            // Example: 0.5 with tpq 0.3 gives 0.35, while tpq 0.95 would give 0.025, which is
            // raised to 0.05.
            chargingSpeed.value = Mathf.Max(0.05f, (1f - player.tpq.value) * chargingSpeed.value);       

            fireCooldown = new global::SafeFloat(0f);
            recoilTimer = 0f;
            // Captured after the tpq adjustment, so chargingSpeedScale starts at exactly 1.
            baseChargingSpeed = chargingSpeed.value;
            chargingSpeedScale = 1f;
            emptyShotCounter = EmptyShotLimit;
            
            // Layers are applied only after every clip name above is assigned.
            __n30f3eb204192f8496e6b3b83();
        }

        /// <summary>
        /// Fire clips go on layer 2 and the water and run-hit clips on layer 1, all additive. Hit
        /// goes on layer 4 and die on layer 10, both blended, so in Unity's legacy Animation the
        /// higher layers override the lower ones. The die clip holds its last frame through
        /// ClampForever. The method also rerolls idleSoundTimer to between 0 and 7 seconds.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            charAnimation[fireAnimation].layer = 2;
            charAnimation[fireAnimation].blendMode = AnimationBlendMode.Additive;
            charAnimation[afterFireAnimation].layer = 2;
            charAnimation[afterFireAnimation].blendMode = AnimationBlendMode.Additive;
            charAnimation[extraFireAnimation].layer = 2;
            charAnimation[extraFireAnimation].blendMode = AnimationBlendMode.Additive;
            charAnimation[waterStandAnimation].layer = 1;
            charAnimation[waterStandAnimation].blendMode = AnimationBlendMode.Additive;
            charAnimation[waterStandAnimation].speed = 1.5f;
            charAnimation[waterRunAnimation].layer = 1;
            charAnimation[waterRunAnimation].blendMode = AnimationBlendMode.Additive;
            charAnimation[waterRunAnimation].speed = 2f;
            charAnimation[hitAnimation].layer = 4;
            charAnimation[hitAnimation].blendMode = AnimationBlendMode.Blend;
            charAnimation[runHitAnimation].layer = 1;
            charAnimation[runHitAnimation].blendMode = AnimationBlendMode.Additive;
            charAnimation[dieAnimation].wrapMode = WrapMode.ClampForever;
            charAnimation[dieAnimation].layer = 10;
            charAnimation[dieAnimation].blendMode = AnimationBlendMode.Blend;
            idleSoundTimer = UnityEngine.Random.value * 7f;
        }


        public override void __nc555eab45d08845ae9f10d45()
        {
            // During recoil, unless player.appl() is true, the base update is skipped and
            // moveState is pinned to 1 so the stand clip plays; a moveState of 3 is left alone.
            if (recoilTimer > 0 && !player.appl())
            {
                if (moveState != 3)
                {
                    moveState = 1;
                }
            }
            else
            {
                base.__nc555eab45d08845ae9f10d45();
            }

            // When levelManager.arpa() is true nothing below runs, so timers do not advance and
            // neither attack nor animation updates.
            if (MonoBasicLevel.levelManager.arpa())
            {
                return;
            }

            if (recoilTimer > 0)
            {
                recoilTimer -= Time.deltaTime;
            }

            // Cleared each frame so that only a shot from this frame's DoAttack starts the fire
            // clip.
            hasFired = false;
            if (!MonoBasicLevel.levelManager.arnc())
            {
                if (!player.appo())
                {
                    DoAttack();
                }
            }

            // Checked again because DoAttack may have just set recoilTimer.
            if (recoilTimer > 0 && moveState != 3)
            {
                moveState = 1;
            }

            // Animation runs after DoAttack so it sees this frame's hasFired.
            UpdateAnimation();
            gunFirer.Update();
        }

        /// <summary>
        /// Each of these ammo members passes straight through to ammoCounter.
        /// </summary>
        public override int __n1347c120e654db31caff99d4()
        {
            return ammoCounter.GetAmmoCap();
        }

        public override int __ndce37f3512b6337d27290436()
        {
            return ammoCounter.GetCount();
        }

        public override void __n01da380a2b8585b596309066(int ammoCap)
        {
            ammoCounter.SetAmmoCap(ammoCap);
        }

        public override void __n730cf5cef8fe9097fe1f450c(float remainingBullet)
        {
            ammoCounter.SetCount(remainingBullet);
        }

        /// <summary>
        /// Refills the count to the current cap.
        /// </summary>
        public override void __n7d2862621c8bd4880d60e30b()
        {
            ammoCounter.SetCount(ammoCounter.GetAmmoCap());
        }

        /// <summary>
        /// Picks base clips from moveState (1 stand, 2 run, 3 die), then layers the fire, water and
        /// hit clips on top. It does nothing while isAnimationLocked is set.
        /// </summary>
        private void UpdateAnimation()
        {
            if (isAnimationLocked)
            {
                return;
            }
            if (moveState == 3)
            {
                // The die clip plays once: all clips stop, the die clip starts, and kji(6) is sent
                // only on that first frame.
                if (!charAnimation.IsPlaying(dieAnimation))
                {
                    charAnimation.Stop();
                    bool flag = charAnimation.Play(dieAnimation);
                    player.apoc().kji(6);
                }
                return;
            }
            if (moveState == 1)
            {
                charAnimation.CrossFade(standAnimation);
            }
            else
            {
                if (moveState == 2)
                {
                    // Entering run cancels any hit clip, and the zero-length crossfade switches at
                    // once.
                    if (charAnimation.IsPlaying(hitAnimation))
                    {
                        charAnimation.Stop(hitAnimation);
                    }
                    charAnimation.CrossFade(runAnimation, 0f);
                }
            }
            // On expiry the timer rerolls to between 0 and 7 seconds and sends kji(3) or kji(2)
            // with even odds.
            if (idleSoundTimer >= 0)
            {
                idleSoundTimer -= UnityEngine.Time.deltaTime;
            }
            else
            {
                idleSoundTimer = UnityEngine.Random.value * 7f;
                if (UnityEngine.Random.value < 0.5f)
                {
                    player.apoc().kji(3);
                }
                else
                {
                    player.apoc().kji(2);
                }
            }

            // When player.apoq() is true, the run clip plays at speed 2.5 and kji(5) is sent every
            // frame. Otherwise the speed is 1.3, and a water stand clip that has finished one full
            // play is stopped.
            if (player.apoq())
            {
                charAnimation[runAnimation].speed = 2.5f;
                player.apoc().kji(5);
            }
            else
            {
                charAnimation[runAnimation].speed = 1.3f;
                if (charAnimation.IsPlaying(waterStandAnimation) && charAnimation[waterStandAnimation].normalizedTime >= 1)
                {
                    charAnimation.Stop(waterStandAnimation);
                }
            }
            // A shot while standing restarts the fire clip from zero if it is already playing, so
            // rapid shots retrigger it.
            if (hasFired && moveState == 1)
            {
                if (charAnimation.IsPlaying(fireAnimation))
                {
                    charAnimation[fireAnimation].time = 0f;
                }
                else
                {
                    bool flag = charAnimation.Play(fireAnimation);
                }
            }
            if (charAnimation.IsPlaying(fireAnimation))
            {
                // Past 95% the fire clip hands over to the after-fire clip, which starts 0.02
                // seconds in.
                if (charAnimation[fireAnimation].normalizedTime > 0.95)
                {
                    charAnimation.Stop(fireAnimation);
                    bool flag = charAnimation.Play(afterFireAnimation);
                    charAnimation[afterFireAnimation].time = 0.02f;
                }
            }
            // While player.apou() is true, the water clip matching stand or run is started if it
            // is not already playing, and kji(5) is sent every frame.
            if (player.apou())
            {
                if (moveState == 1)
                {
                    if (!charAnimation.IsPlaying(waterStandAnimation))
                    {
                        charAnimation.Play(waterStandAnimation);
                    }
                }
                else
                {
                    if (moveState == 2 && !charAnimation.IsPlaying(waterRunAnimation))
                    {
                        charAnimation.Play(waterRunAnimation);
                    }
                }
                player.apoc().kji(5);
            }
            // isHit is consumed here, so one hit starts at most one hit clip.
            if (isHit)
            {
                isHit = false;
                if (moveState == 1)
                {
                    if (!charAnimation.IsPlaying(hitAnimation))
                    {
                        bool flag = charAnimation.Play(hitAnimation);
                        return;
                    }
                }
                else
                {
                    if (moveState == 2 && !charAnimation.IsPlaying(runHitAnimation))
                    {
                        bool flag = charAnimation.Play(runHitAnimation);
                    }
                }
            }
        }

        /// <summary>
        /// Handles one frame of firing. A due queued shot skips the trigger, cooldown, hit and ammo
        /// checks. A trigger shot needs the controller to return 2 for this slot, a cooldown at or
        /// below zero, no hit, and flag2 true.
        /// </summary>
        private void DoAttack()
        {
            if (moveState == 3 || !player.uat())
            {
                return;
            }
            // The gap timer advances only while shots are queued.
            if (pendingExtraShots > 0)
            {
                extraShotTimer += UnityEngine.Time.deltaTime;
            }
            fireCooldown.value -= UnityEngine.Time.deltaTime;
            hasFired = false;
            IController controller = player.apnz();
            // flag marks a queued extra shot that is due this frame.
            bool flag = pendingExtraShots > 0 && extraShotTimer >= 0.1f;
            bool isNotConsumeAmmo;
            // Free bullets and a counter that cannot decrease always allow the shot. Otherwise it
            // needs player.tlz above zero and the scaled value below player.apnn().
            if (!isFreeBullet)
            {
                if (ammoCounter.CanDecrease())
                {
                    if (player.tlz.value > 0f)
                    {
                        isNotConsumeAmmo = ((1 + player.trj.value) * player.apni() / 100d / ammoCounter.GetAmmoCap() / player.tlz.value < player.apnn());
                    }
                    else
                    {
                        isNotConsumeAmmo = false;
                    }
                }
                else
                {
                    isNotConsumeAmmo = true;
                }
            }
            else
            {
                isNotConsumeAmmo = true;
            }
            bool flag2 = isNotConsumeAmmo;
            if (flag || (controller.__nbd4fc42a21f1f860a1030e6e(weaponSlot + 1) == 2 && fireCooldown.value <= 0 && !isHit))
            {
                float magnificationRatio;
                // Trigger pressed but the shot refused: tgn(2) and player.apny().ugu() run, and
                // with tlz at or below zero the empty-shot counter steps down.
                if (!flag2 && !flag)
                {
                    tgn(2);
                    player.apny().ugu();
                    if (player.tlz.value <= 0f)
                    {
                        emptyShotCounter--;
                        if (emptyShotCounter <= 0)
                        {
                            player.ubc();
                            emptyShotCounter = EmptyShotLimit;
                            return;
                        }
                    }
                }
                else
                {
                    // A trigger shot; queued extra shots take the else branch with
                    // magnificationRatio 0.
                    if (!flag)
                    {
                        magnificationRatio = attackDamage.value * player.tmc.value * player.appy(weaponSlot + 1);
                        // Example: chargingSpeed 0.35 with a 0.5-second after-fire clip blocks the
                        // trigger for 0.85 seconds.
                        fireCooldown.value = chargingSpeed.value + charAnimation[afterFireAnimation].length;
                        recoilTimer = recoilDuration.value * chargingSpeedScale;
                        // tgo gives the next count from the current count and cap. The result
                        // either goes to player.uay as a scaled value or is written straight into
                        // ammoCounter.
                        int nextRemainingBullet = tgo(ammoCounter.GetCount(), ammoCounter.GetAmmoCap());
                        if (ammoCounter.CanDecrease() && !isFreeBullet)
                        {
                            player.uay(nextRemainingBullet * player.apni() / 100f / ammoCounter.GetAmmoCap() / player.tlz.value);
                            player.uca(3, 5);
                        }
                        else
                        {
                            ammoCounter.SetCount(nextRemainingBullet);
                            apnd();
                        }
                        hasFired = true;
                        // A positive szb queues two follow-up shots; otherwise any queue is
                        // cleared, and only extra shots decrement it.
                        if (szb.value > 0f)
                        {
                            pendingExtraShots = 2;
                        }
                        else
                        {
                            pendingExtraShots = 0;
                        }
                    }
                    else
                    {
                        magnificationRatio = 0f;
                        pendingExtraShots--;
                    }
                    // Each shot restarts the 0.1-second gap for the next queued one.
                    extraShotTimer = 0f;
                    __nb526b58ea54eb5e51923aaa2();
                    // Spread in degrees converted to radians; for example, a spread of 7 yields up
                    // to about 0.122 radians either side.
                    float rotationYAngle = UnityEngine.Random.Range(-spreadAngle.value, spreadAngle.value) * 0.017453292f;
                    float beamTargetAngle = rotationYAngle * LevelConstants.GROUND_CONST;
                    // When player.__n1f18d650d205d71d934c3646() is true, the angle is mirrored to
                    // point toward negative x: 0.1 becomes π − 0.1, and −0.1 becomes −π + 0.1.
                    if (player.__n1f18d650d205d71d934c3646())
                    {
                        if (rotationYAngle > 0f)
                        {
                            rotationYAngle = 3.1415927f - rotationYAngle;
                            beamTargetAngle = 3.1415927f - beamTargetAngle;
                        }
                        else
                        {
                            rotationYAngle = -3.1415927f - rotationYAngle;
                            beamTargetAngle = -3.1415927f - beamTargetAngle;
                        }
                    }
                    // The candidate target comes from CollisionManager.kjs for the aimed angle and
                    // a side derived from player.IsAlly().
                    ICollision nearestCollision = CollisionManager.kjs(this, rotationYAngle, EntityData.nvk(player.IsAlly()));
                    float beamOffsetX = GlobalVars.GetBeamLength() * 2f;
                    if (player.__n1f18d650d205d71d934c3646())
                    {
                        beamOffsetX = -beamOffsetX;
                    }
                    // beamOffset ends up relative to the model: a point |beamOffsetX| along the
                    // aimed angle on the x–z plane. Its y is set from that point's world z times
                    // GROUND_CONST before the model position is subtracted.
                    Vector3 beamOffset = modelTransform.position;
                    beamOffset.x += UnityEngine.Mathf.Abs(beamOffsetX) * UnityEngine.Mathf.Cos(rotationYAngle);
                    beamOffset.z += UnityEngine.Mathf.Abs(beamOffsetX) * UnityEngine.Mathf.Sin(rotationYAngle);
                    beamOffset.y = beamOffset.z * LevelConstants.GROUND_CONST;
                    beamOffset -= modelTransform.position;
                    // The default aim point is the player position moved beamOffsetX along x. A
                    // collision no farther than that in the facing direction replaces it.
                    Vector3 coord = player.__nbd4fc42a21f1f860a1030e6e();
                    coord.x += beamOffsetX;
                    if (nearestCollision != null && ((player.__n1f18d650d205d71d934c3646() && nearestCollision.getPlayerPosition().x >= coord.x) || (!player.__n1f18d650d205d71d934c3646() && nearestCollision.getPlayerPosition().x <= coord.x)))
                    {
                        coord = nearestCollision.getPlayerPosition();
                    }
                    Vector3 playerBulletPosition = modelTransform.position;
                    // The target is dropped if its x–z distance from the model exceeds beamRange
                    // (110), or if it lies more than half that (55) behind the model relative to
                    // the shot direction.
                    if (Vector2.Distance(new Vector2(playerBulletPosition.x, modelTransform.position.z), new Vector2(coord.x, coord.z)) > beamRange)
                    {
                        nearestCollision = null;
                    }
                    if (player.__n1f18d650d205d71d934c3646())
                    {
                        if (coord.x > modelTransform.position.x + beamRange * 0.5)
                        {
                            nearestCollision = null;
                        }
                    }
                    else
                    {
                        if (coord.x < modelTransform.position.x - beamRange * 0.5)
                        {
                            nearestCollision = null;
                        }
                    }
                    bool flag3 = false;
                    if (nearestCollision != null)
                    {
                        flag3 = true;
                    }
                    // The bullet, the effect and the GunFirer shot fire even with no target;
                    // hasTarget only tells the bullet whether one was found.
                    doRPGBeam(flag3, magnificationRatio);
                    MonoBasicLevel.levelManager.fx().pp(modelTransform.position, player.__n1f18d650d205d71d934c3646());
                    DoRPGDamage(beamOffset, player.__n1f18d650d205d71d934c3646());
                    tgn(0);
                }
            }
        }

        /// <summary>
        /// Fires the GunFirer from the model position shifted by firingOffsetX (subtracted when the
        /// facing check is true) and raised by firingOffsetY. It then shakes the camera with the
        /// two constructor values.
        /// </summary>
        private void DoRPGDamage(Vector3 beamOffset, bool isFacingRight)
        {
            float num = modelTransform.position.x;
            float num2 = modelTransform.position.y;
            float z = modelTransform.position.z;
            if (player.__n1f18d650d205d71d934c3646())
            {
                num -= (float)firingOffsetX;
            }
            else
            {
                num += (float)firingOffsetX;
            }
            num2 += (float)firingOffsetY;
            gunFirer.Fire(num, num2, z, 1f, 0f, beamOffset, isFacingRight);
            MonoBasicLevel.levelManager.getCameraQuake().ajp(cameraQuakeDuration, cameraQuakeDistance);
        }

        /// <summary>
        /// After the base call, clears queued shots and timers, reapplies animation layers and
        /// resets the GunFirer, so no shot or recoil carries over.
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 position, bool isFacingRight)
        {
            base.__n58f7b0780592032e4d8602a3(position, isFacingRight);
            pendingExtraShots = 0;
            extraShotTimer = 0f;
            recoilTimer = 0f;
            __n30f3eb204192f8496e6b3b83();
            gunFirer.Reset();
        }

        /// <summary>
        /// Runs the base logic, then refreshes animation without attacking.
        /// </summary>
        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            UpdateAnimation();
        }

        /// <summary>
        /// Frame path without DoAttack. The cooldown counts down only while positive, then the base
        /// logic and the GunFirer run.
        /// </summary>
        public override void __n6ab26e5d14ad455b0508f428()
        {
            if (fireCooldown.value > 0f)
            {
                fireCooldown.value -= UnityEngine.Time.deltaTime;
            }
            base.__n6ab26e5d14ad455b0508f428();
            gunFirer.Update();
        }

        /// <summary>
        /// Spawns a pooled RPG bullet beamRange units ahead along x, moving at projectileSpeed
        /// signed by facing. Direct and splash damage scale by szb when it is positive, else by 1:
        /// attackDamage 100 with appy 1.2 and szb 0.5 gives 60 direct damage. Burn time adds
        /// player.burnDurationBonus.
        /// </summary>
        public void doRPGBeam(bool hasTarget, float magnificationRatio)
        {
            float num = attackDamage.value * player.appy(weaponSlot + 1);
            float num2 = num * (szb.value > 0f ? szb.value : 1f);
            float num3 = splashDamage.value * (szb.value > 0f ? szb.value : 1f);
            float num4 = !player.__n1f18d650d205d71d934c3646() ? 1f : -1f;
            BaseRPGArrow newRPGArrow = MonoBasicLevel.levelManager.getPoolManager().GetRPGBullet(modelTransform.position + new Vector3(beamRange * num4, 0f, 0f), projectileSpeed.value * num4, num2, blastRadius.value, burnDuration.value + player.burnDurationBonus.value, chargePower.value, chargeDamage.value, num3, hasTarget, player, __n17ad7c180b87fe33a4031ee9(), this, true, magnificationRatio);
        }

        /// <summary>
        /// With baseChargingSpeed 0.5, a new value of 0.25 gives a scale of 0.5 and halves later
        /// recoil times.
        /// </summary>
        public override void __n12200e3db252eac7e87be072(float newChargingSpeedValue)
        {
            chargingSpeed.value = newChargingSpeedValue;
            chargingSpeedScale = newChargingSpeedValue / baseChargingSpeed;
        }

        public override float __n471c3cec4a5849072570e14a()
        {
            return chargingSpeed.value;
        }

        /// <summary>
        /// Clears the fired flag so UpdateAnimation will not start the fire clip for it.
        /// </summary>
        public override void __n465a2bc90d4b81f7bbea3071()
        {
            hasFired = false;
        }
    }
}
