/*
 * Drives a whip-style melee weapon for the player: the constructor reads per-skin tables into
 * animation names, timings, ranges, knockback, a tint colour and hit sounds, and then sets up the
 * animation clips. Each frame `__nc555eab45d08845ae9f10d45` counts down the attack lock, calls
 * `UpdateAttack` and then `UpdateAnimation`. `UpdateAttack` starts a swing when the controller
 * reports 2 and the cooldown has run out. After `hitDelay` it strikes up to three targets from a
 * cone query. `attackTriggered` is the frame-local flag that hands a new swing from `UpdateAttack`
 * to `UpdateAnimation`. `isCriticalHit` is rolled once per swing and read when
 * `__n3b1b7a15d2ef91320f5ba77` builds the `AttackData` for each target.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace QuavaVan
{
    public class PlayerWithWhip : BasePlayerState, IAttackerV2
    {
        public const float vgf = 0.25f;

        protected const int AttackLayer = 4;
        protected const float AttackArcAngle = 110f;
        protected const float MaxAttackDistance = 1000f;
        protected const int MaxHitTargets = 3;

        /// <summary>
        /// Set only on the frame a swing starts; it is cleared at the start of each update so the
        /// attack clip restarts just once per swing.
        /// </summary>
        protected bool attackTriggered;
        /// <summary>
        /// Counts down every frame `UpdateAttack` runs past its guard and may go negative; a new
        /// swing needs it at or below zero, and starting one reloads it with `attackInterval`.
        /// </summary>
        protected SafeFloat attackCooldown;
        /// <summary>
        /// Seconds left during which the normal base update is bypassed and `sxb` is held at 1, so
        /// the character stays in place while the whip swings.
        /// </summary>
        protected float attackLockTime;
        /// <summary>
        /// Seconds until the pending swing lands; any negative value means no hit is pending, which
        /// is why resets use -0.1.
        /// </summary>
        protected float hitDelay;

        protected string idleAnimation;
        protected string moveAnimation;
        protected string attackAnimation;
        protected string extraIdleAnimation;
        protected string extraMoveAnimation;
        protected string actionIdleAnimation;
        protected string actionMoveAnimation;
        protected string dieAnimation;

        protected SafeFloat attackInterval;
        protected SafeFloat hitDelayTime;
        /// <summary>
        /// Length in seconds the attack clip is treated as having; playback speed is this divided
        /// by `attackInterval`, so one clip fits one swing.
        /// </summary>
        protected float attackAnimationLength;
        protected SafeFloat attackLockDuration;

        protected SafeFloat criticalChance;
        protected SafeFloat facingTolerance;
        protected int spreadAngle;

        protected SafeFloat knockback;

        protected SafeFloat attackRange;
        protected SafeFloat attackAngle;
        /// <summary>
        /// Multiplied by `attackRange` to give the second size passed to the cone query, so a ratio
        /// of 0.5 with range 200 gives 100.
        /// </summary>
        protected SafeFloat attackDepthRatio;

        protected float shakeAmount;
        protected float shakeTime;
        protected float effectValue;

        protected Color weaponColor;

        /// <summary>
        /// Rolled once per swing before any target is struck, so every target of that swing gets
        /// the same critical result.
        /// </summary>
        protected bool isCriticalHit;

        /// <summary>
        /// The attack interval captured at the end of construction; later interval changes are
        /// measured against it to give `attackSpeedRatio`.
        /// </summary>
        private float baseAttackInterval;
        /// <summary>
        /// Scales lock and hit delay when the interval changes, for example a base of 0.4 changed
        /// to 0.2 gives 0.5, halving both.
        /// </summary>
        private float attackSpeedRatio;

        /// <summary>
        /// Every table lookup is indexed by `pWeaponSkinType`, so that value must be a valid index
        /// into all the `WeaponGeneralLogicV2` arrays used here.
        /// </summary>
        public PlayerWithWhip(Animation pAnimation, Transform pTransform, BasicPlayer pBasicPlayer, GameObject pSituationalAnimationTarget, int pHp, int pCharacterLevel, int pWeaponLevel, int pWeaponSkinType, int[] pHpConstants, int[] pAttackConstants) : base(pAnimation, pTransform, pBasicPlayer, pHp, pCharacterLevel, pWeaponLevel, pWeaponSkinType, pHpConstants, pAttackConstants)
        {
            idleAnimation = WeaponGeneralLogicV2.aaqy[pWeaponSkinType];
            moveAnimation = WeaponGeneralLogicV2.aaqz[pWeaponSkinType];
            attackAnimation = WeaponGeneralLogicV2.aarb[pWeaponSkinType];
            extraIdleAnimation = WeaponGeneralLogicV2.aarg[pWeaponSkinType];
            extraMoveAnimation = WeaponGeneralLogicV2.aari[pWeaponSkinType];
            actionIdleAnimation = WeaponGeneralLogicV2.aaqx[pWeaponSkinType];
            actionMoveAnimation = WeaponGeneralLogicV2.aark[pWeaponSkinType];
            dieAnimation = "All_Die";

            // Seconds between swings: the inverse of the table rate, slowed by `1 + tma`, for
            // example a rate of 2 with `tma` 0.25 gives 1 / 2 / 1.25 = 0.4.
            attackInterval = new SafeFloat(1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2(pWeaponSkinType, pWeaponLevel) / (1f + pBasicPlayer.tma.value));
            attackAnimationLength = 0.333f;
            criticalChance = new SafeFloat(WeaponGeneralLogicV2.aapr[pWeaponSkinType]);
            facingTolerance = new SafeFloat(WeaponGeneralLogicV2.aaps[pWeaponSkinType]);
            attackRange = new SafeFloat(WeaponGeneralLogicV2.aapx[pWeaponSkinType]);
            // The lock is shortened by the same `1 + tma` factor as the interval, so a faster
            // character is also held still for less time.
            attackLockDuration = new SafeFloat(WeaponGeneralLogicV2.aaqb[pWeaponSkinType] / (1f + pBasicPlayer.tma.value));
            hitDelayTime = new SafeFloat(WeaponGeneralLogicV2.aaqd[pWeaponSkinType]);
            attackAngle = new SafeFloat(WeaponGeneralLogicV2.aaqe[pWeaponSkinType]);
            attackDepthRatio = new SafeFloat(WeaponGeneralLogicV2.aaqf[pWeaponSkinType]);
            shakeAmount = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(pWeaponSkinType);
            shakeTime = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(pWeaponSkinType);
            spreadAngle = 0;
            // Table knockback plus `syq`, scaled by `1 + tlv`: a table value of 10, `syq` 2 and
            // `tlv` 0.5 give (10 + 2) * 1.5 = 18.
            knockback = new SafeFloat((WeaponGeneralLogicV2.aapu[pWeaponSkinType] + syq.value) * (1f + swy.tlv.value));
            // These integers are passed with every hit to `InteractiveManager.nyw`; the five extra
            // values are added only when `arpf()` is true.
            sxn.Add(1);
            if (MonoBasicLevel.levelManager.arpf())
            {
                sxn.AddRange(new int[] { 12, 29, 31, 33, 41 });
            }

            // The entry must contain at least one underscore; the first part picks the hit sound
            // and the rest becomes the colour key, so a value shaped like "blade_red_2" gives type
            // "blade" and key "red_2".
            string[] array = WeaponGeneralLogicV2.aapf[pWeaponSkinType].Split('_');
            string weaponType = array[0];
            string colorName = array[1] + ((array.Length <= 2) ? string.Empty : ("_" + array[2]));
            effectValue = WeaponGeneralLogicV2.aaqg[pWeaponSkinType];
            // Matches the key exactly as written in the table; any key not listed falls back to
            // white.
            switch (colorName)
            {
                case "white":
                    weaponColor = Color.white;
                    break;
                case "gold":
                    weaponColor = Color.yellow;
                    break;
                case "red":
                    weaponColor = Color.red;
                    break;
                case "green":
                    weaponColor = new Color(0.6392157f, 1f, 0.16470589f, 1f);
                    break;
                case "blue":
                    weaponColor = new Color(0.32156864f, 0.6392157f, 0.8862745f, 1f);
                    break;
                case "pupple":
                    weaponColor = new Color(1f, 0.39215687f, 1f, 1f);
                    break;
                case "yellow":
                    weaponColor = new Color(1f, 0.9137255f, 0.4f, 1f);
                    break;
                case "red_2":
                    weaponColor = new Color(1f, 0.4f, 0.4f, 1f);
                    break;
                case "blue_2":
                case "red_3":
                case "pink":
                    weaponColor = new Color(0.5411765f, 0.4f, 1f, 1f);
                    break;
                default:
                    weaponColor = Color.white;
                    break;
            }
            AudioSource audioSource = null;
            // Only the "stick" and "blade" types add a hit sound, so how many entries precede the
            // wave sound in `sxj` depends on the weapon type.
            if (weaponType == "stick")
            {
                audioSource = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/StickHit2"))).GetComponent<AudioSource>();
            }
            else if (weaponType == "blade")
            {
                audioSource = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/BladeHit2"))).GetComponent<AudioSource>();
            }
            if (audioSource != null)
            {
                audioSource.loop = false;
                sxj.Add(audioSource);
            }
            // The swing sound is always added, after any hit sound, with looping off so it plays
            // once per trigger.
            AudioSource audioSource2 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/NearWeaponWave"))).GetComponent<AudioSource>();
            audioSource2.loop = false;
            sxj.Add(audioSource2);
            attackTriggered = false;
            // `twk` scales the interval after construction-time rates are applied, and the result
            // is stored at 145 as the base for later ratio changes.
            attackInterval.value *= swy.twk.value;
            baseAttackInterval = attackInterval.value;
            attackSpeedRatio = 1f;
            attackCooldown = new SafeFloat(0f);
            attackLockTime = 0f;
            // Negative so that no hit fires until a real swing sets a delay.
            hitDelay = -0.1f;
            // Applies clip layers and speeds only after `attackInterval` is final, since the
            // attack clip speed depends on it.
            __n30f3eb204192f8496e6b3b83();
        }

        /// <summary>
        /// Configures the clips: attack on layer 5 as an additive overlay, extra and action clips
        /// on layers 1 and 2, and the die clip on layer 10, clamped so it holds its last frame. It
        /// also seeds the random idle timer `sxl`, somewhere between 0 and 7 seconds.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            swz[attackAnimation].layer = 5;
            // For example 0.333 / 0.4 gives a speed of about 0.83, so the clip lasts exactly one
            // swing interval.
            swz[attackAnimation].speed = attackAnimationLength / attackInterval.value;
            swz[attackAnimation].blendMode = AnimationBlendMode.Additive;
            swz[extraIdleAnimation].layer = 1;
            swz[extraIdleAnimation].blendMode = AnimationBlendMode.Additive;
            swz[extraIdleAnimation].speed = 1.5f;
            swz[extraMoveAnimation].layer = 1;
            swz[extraMoveAnimation].blendMode = AnimationBlendMode.Additive;
            swz[extraMoveAnimation].speed = 2f;
            swz[actionIdleAnimation].layer = 2;
            swz[actionIdleAnimation].blendMode = AnimationBlendMode.Blend;
            swz[actionMoveAnimation].layer = 1;
            swz[actionMoveAnimation].blendMode = AnimationBlendMode.Additive;
            swz[dieAnimation].wrapMode = WrapMode.ClampForever;
            swz[dieAnimation].layer = 10;
            swz[dieAnimation].blendMode = AnimationBlendMode.Blend;
            sxl = Random.value * 7f;
        }

        /// <summary>
        /// While a swing lock is active and `swy.appl()` is false, the base update is skipped and
        /// `sxb` is pinned to 1 unless it is 3. Otherwise the base update runs normally. The rest
        /// runs only when `arpa()` is false.
        /// </summary>
        public override void __nc555eab45d08845ae9f10d45()
        {
            if (attackLockTime > 0f && !swy.appl())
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

            if (!MonoBasicLevel.levelManager.arpa())
            {
                if (attackLockTime > 0f)
                {
                    attackLockTime -= Time.deltaTime;
                }
                // Cleared before `UpdateAttack` so the flag is true only on the frame a swing
                // starts; if the attack step is skipped it stays false.
                attackTriggered = false;
                if (!MonoBasicLevel.levelManager.arnc() && !swy.appo())
                {
                    UpdateAttack();
                }
                // Runs after `UpdateAttack` so that a lock set this frame already forces `sxb` to
                // 1, which `UpdateAnimation` requires before it will start the attack clip.
                if (attackLockTime > 0f && sxb != 3)
                {
                    sxb = 1;
                }
                UpdateAnimation();
            }
        }

        public override int __n1347c120e654db31caff99d4()
        {
            return 1;
        }

        public override int __ndce37f3512b6337d27290436()
        {
            return 1;
        }

        public override void __n01da380a2b8585b596309066(int a)
        {
        }

        public override void __n730cf5cef8fe9097fe1f450c(float a)
        {
        }

        public override void __n7d2862621c8bd4880d60e30b()
        {
        }

        /// <summary>
        /// Chooses clips from `sxb`: 3 plays the die clip once and stops, 1 cross-fades to idle and
        /// 2 cuts to the move clip. It then layers random idle cues, the attack overlay and the
        /// extra and action overlays on top. Nothing runs while `tgf` is set.
        /// </summary>
        private void UpdateAnimation()
        {
            if (tgf)
            {
                return;
            }
            if (sxb == 3)
            {
                // Stopping all clips first stops layered attack or idle overlays from blending
                // over the die clip; the check makes this happen only once.
                if (!swz.IsPlaying(dieAnimation))
                {
                    swz.Stop();
                    swz.Play(dieAnimation);
                    swy.apoc().kji(6);
                }
                return;
            }
            if (sxb == 1)
            {
                swz.CrossFade(idleAnimation);
            }
            else if (sxb == 2)
            {
                if (swz.IsPlaying(actionIdleAnimation))
                {
                    swz.Stop(actionIdleAnimation);
                }
                swz.CrossFade(moveAnimation, 0f);
            }
            // A countdown between 0 and 7 seconds; when it expires it is re-rolled and `kji` is
            // called with 3 or 2 at even odds.
            if (sxl >= 0f)
            {
                sxl -= Time.deltaTime;
            }
            else
            {
                sxl = Random.value * 7f;
                if (Random.value < 0.5f)
                {
                    swy.apoc().kji(3);
                }
                else
                {
                    swy.apoc().kji(2);
                }
            }
            // `apoq()` selects the faster move speed of 2.5 instead of 1.3; otherwise a finished
            // extra idle clip is stopped once its normalized time reaches 1.
            if (swy.apoq())
            {
                swz[moveAnimation].speed = 2.5f;
                swy.apoc().kji(5);
            }
            else
            {
                swz[moveAnimation].speed = 1.3f;
                if (swz.IsPlaying(extraIdleAnimation))
                {
                    if (swz[extraIdleAnimation].normalizedTime >= 1f)
                    {
                        swz.Stop(extraIdleAnimation);
                    }
                }
            }
            // A new swing restarts the clip at 0.02 s whether or not it is still playing, so rapid
            // swings each show their opening frames.
            if (attackTriggered && sxb == 1)
            {
                if (swz.IsPlaying(attackAnimation))
                {
                    swz[attackAnimation].time = 0.02f;
                }
                else
                {
                    swz.Play(attackAnimation);
                    swz[attackAnimation].time = 0.02f;
                }
            }
            // Up to 70% of the clip it plays at the interval-matched speed, and after that at
            // speed 1, so a short interval does not also rush the end of the swing.
            if (swz.IsPlaying(attackAnimation))
            {
                if (swz[attackAnimation].normalizedTime > 0.7f)
                {
                    swz[attackAnimation].speed = 1f;
                }
                else
                {
                    swz[attackAnimation].speed = attackAnimationLength / attackInterval.value;
                }
            }
            if (swy.apou())
            {
                if (sxb == 1)
                {
                    if (!swz.IsPlaying(extraIdleAnimation))
                    {
                        swz.Play(extraIdleAnimation);
                    }
                }
                else if (sxb == 2)
                {
                    if (!swz.IsPlaying(extraMoveAnimation))
                    {
                        swz.Play(extraMoveAnimation);
                    }
                }
                swy.apoc().kji(5);
            }
            // `sxc` is consumed here: it is cleared and then starts the action clip for idle or
            // move, with the move version starting at 0.02 s.
            if (sxc)
            {
                sxc = false;
                if (sxb == 1)
                {
                    if (!swz.IsPlaying(actionIdleAnimation))
                    {
                        swz.Play(actionIdleAnimation);
                    }
                }
                else if (sxb == 2)
                {
                    if (!swz.IsPlaying(actionMoveAnimation))
                    {
                        swz.Play(actionMoveAnimation);
                        swz[actionMoveAnimation].time = 0.02f;
                    }
                }
            }
        }

        /// <summary>
        /// Nothing ticks while `sxb` is 3 or `uat()` is false, not even the cooldown. A swing
        /// starts when controller slot `sxd + 1` reports 2, `sxc` is false and the cooldown has run
        /// out. The strike itself waits for `hitDelay`, which may elapse in the same frame.
        /// </summary>
        private void UpdateAttack()
        {
            if (sxb == 3 || !swy.uat())
            {
                return;
            }
            attackCooldown.value -= Time.deltaTime;
            attackTriggered = false;
            IController controller = swy.apnz();
            if (controller.__nbd4fc42a21f1f860a1030e6e(sxd + 1) == 2 && !sxc)
            {
                if (attackCooldown.value <= 0f)
                {
                    // Setting cooldown, lock and delay together keeps them consistent; for example
                    // a delay of 0.15 with ratio 1 lands the hit about 0.15 s after the trigger.
                    attackCooldown.value = attackInterval.value;
                    attackLockTime = attackLockDuration.value * attackSpeedRatio;
                    hitDelay = hitDelayTime.value * attackSpeedRatio;
                    attackTriggered = true;
                    swy.ueb();
                }
            }
            // The hit fires on the first frame the delay crosses below zero; a delay of exactly 0
            // fires on the trigger frame, because the value is lowered before it is tested.
            if (hitDelay >= 0f)
            {
                hitDelay -= Time.deltaTime;
                if (hitDelay < 0f)
                {
                    apnd();
                    __nb526b58ea54eb5e51923aaa2();
                    float spread = Random.Range(-spreadAngle, spreadAngle) * 0.0174532924f;
                    float spreadDepth = spread * LevelConstants.agxh;
                    if (swy.__n1f18d650d205d71d934c3646())
                    {
                        if (spread > 0f)
                        {
                            spread = 3.14159274f - spread;
                            spreadDepth = 3.14159274f - spreadDepth;
                        }
                        else
                        {
                            spread = -3.14159274f - spread;
                            spreadDepth = -3.14159274f - spreadDepth;
                        }
                    }
                    // The first size argument is the arc angle converted to radians; the query is
                    // filtered by `EntityData.nvk`, which is given whether `swy` is an ally.
                    List<ICollision> targets = CollisionManager.kjs(this, attackAngle.value * 0.0174532924f, attackDepthRatio.value * attackRange.value, attackRange.value, EntityData.nvk(swy.IsAlly()));
                    bool hitTarget = false;
                    bool hitAny = false;
                    // `isCriticalHit` is rolled before the loop so every target's `AttackData`
                    // uses the same result.
                    if (base.__n218dce40be32f613cff79013(criticalChance.value))
                    {
                        isCriticalHit = true;
                    }
                    else
                    {
                        isCriticalHit = false;
                    }
                    bool hitNpc = false;
                    for (int i = 0; i < targets.Count; i++)
                    {
                        // Only the first three entries of the query result are considered; any
                        // further entries are ignored.
                        if (i < 3)
                        {
                            ICollision collision = targets[i];
                            Vector3 targetPosition = collision.__nbd4fc42a21f1f860a1030e6e();
                            float deltaX = targetPosition.x - sxa.position.x;
                            // When the target is level with the player, a nonzero offset is
                            // substituted from the `__n1f18d650d205d71d934c3646()` result, so the
                            // facing test still gets a side.
                            if (deltaX == 0f)
                            {
                                if (swy.__n1f18d650d205d71d934c3646())
                                {
                                    deltaX = -1f;
                                }
                                else
                                {
                                    deltaX = 1f;
                                }
                            }
                            // A target is struck only when this check returns false for its
                            // horizontal offset and `facingTolerance`.
                            if (!base.__n43882baa21a7479ae6990c2a(deltaX, facingTolerance.value))
                            {
                                hitAny = true;
                                InteractiveManager.nyw(this, collision, sxn.ToArray());
                                // `hitTarget` becomes true once a struck `BaseNPC` has the same
                                // `__nce43ee4403938454977cd110()` value as `swy.apoh()`; it is
                                // skipped when `apoh()` is null.
                                if (!hitTarget && collision is BaseNPC)
                                {
                                    if (swy.apoh() != null)
                                    {
                                        if (((BaseNPC)collision).__nce43ee4403938454977cd110() == swy.apoh().__nce43ee4403938454977cd110())
                                        {
                                            hitTarget = true;
                                        }
                                    }
                                }
                                if (collision is BaseNPC)
                                {
                                    hitNpc = true;
                                    // The effect is offset from the target by `knockback` along x,
                                    // signed by `__na37473f76d4814e67eb34285`, plus fixed offsets
                                    // of 70 on y and -5 on z.
                                    Vector3 effectPosition = new Vector3((!__na37473f76d4814e67eb34285(collision) ? 1 : -1) * knockback.value, 70f, -5f) + targetPosition;
                                    MonoBasicLevel.levelManager.arnt().zk(32, effectPosition, new int?(1));
                                }
                            }
                        }
                    }
                    if (hitNpc)
                    {
                        __n79c2a5503350b435a0038d95();
                    }
                    if (hitTarget)
                    {
                        swy.udb();
                    }
                    if (hitAny)
                    {
                        swy.ubp();
                    }
                    // Chooses the shake from whether the query found anything, not from whether
                    // anything was struck: a full shake when it did, and a quarter-length one when
                    // it found nothing.
                    if (targets.Count > 0)
                    {
                        ShakeScreen(false);
                    }
                    else
                    {
                        ShakeScreen(true);
                    }
                    tgn(0);
                }
            }
        }

        /// <summary>
        /// Both cases use the same `shakeAmount`; a miss only cuts the duration to a quarter.
        /// </summary>
        private void ShakeScreen(bool missed)
        {
            if (!missed)
            {
                MonoBasicLevel.levelManager.arnh().ajp(shakeAmount, shakeTime);
            }
            else
            {
                MonoBasicLevel.levelManager.arnh().ajp(shakeAmount, shakeTime * 0.25f);
            }
        }

        /// <summary>
        /// Clears every swing timer, including the -0.1 "no pending hit" value, and then re-applies
        /// the clip setup, so no lock or delayed hit from before survives.
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 a, bool b)
        {
            base.__n58f7b0780592032e4d8602a3(a, b);
            attackCooldown.value = 0f;
            attackLockTime = 0f;
            hitDelay = -0.1f;
            __n30f3eb204192f8496e6b3b83();
        }

        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            UpdateAnimation();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 999999;
        }

        /// <summary>
        /// Damage starts at `sxh`; a critical multiplies it by `max(1, 2 + tly)`, so `tly` 0.5
        /// gives 2.5 and `tly` -1.5 gives 1, and marks level 3 instead of 2. The result is then
        /// multiplied by `__n0b427acd4088d248408e38b3()`.
        /// </summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision a)
        {
            Vector3 vector = a.__nbd4fc42a21f1f860a1030e6e();
            float num = sxh.value;
            AttackData.AttackLevel targetLevel;
            if (isCriticalHit)
            {
                num *= Mathf.Max(1f, 2f + swy.tly.value);
                targetLevel = AttackData.AttackLevel.ATTACK_LEVEL3;
            }
            else
            {
                targetLevel = AttackData.AttackLevel.ATTACK_LEVEL2;
            }
            num *= __n0b427acd4088d248408e38b3();
            // The angle is atan2 of the z and x offsets from `sxa` to the target, and this
            // weapon's knockback is passed with mode 1.
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), num, __na37473f76d4814e67eb34285(a), 
                true, knockback.value, Mathf.Atan2(vector.z - sxa.position.z, vector.x - sxa.position.x), 
                DataLogicV2.abif(sxe.value), DataLogicV2.aqxq(sxe.value), 
                DataLogicV2.aqxr(sxe.value), AttackData.AttackRange.ATTACK_RANGE2, AttackData.AttackMode.ATTACK_MODE1, targetLevel));
        }

        public int __nce43ee4403938454977cd110()
        {
            return 0;
        }

        /// <summary>
        /// Sets a new interval, re-times the attack clip to it and updates the ratio used to scale
        /// later lock and hit delays.
        /// </summary>
        public override void __n12200e3db252eac7e87be072(float a)
        {
            attackInterval.value = a;
            swz[attackAnimation].speed = attackAnimationLength / attackInterval.value;
            attackSpeedRatio = a / baseAttackInterval;
        }

        public override float __n471c3cec4a5849072570e14a()
        {
            return attackInterval.value;
        }

        /// <summary>
        /// Clearing the flag stops `UpdateAnimation` from restarting the attack clip this frame.
        /// </summary>
        public override void __n465a2bc90d4b81f7bbea3071()
        {
            attackTriggered = false;
        }
    }
}
