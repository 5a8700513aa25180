/*
 * Runs a melee weapon for the player. The constructor reads per-weapon tables at
 * weaponIndexForVisualFXInfo to get animation names, timing, reach and trail colour, loads the
 * sounds into sxj, and then calls the animation setup method. Each frame, the update method counts
 * down the attack lock, runs UpdateAttack and then UpdateAnimation. attackTriggered carries the
 * start of a swing from UpdateAttack to UpdateAnimation within one frame. A swing begins when the
 * controller reports it and the cooldown has run out, and it resolves after the swing delay:
 * targets are gathered, one critical roll is shared by all of them, at most three are hit, and
 * then extra effects are rolled and one sound is chosen. The interval setter rescales the
 * animation speed, and through attackSpeedScale it also rescales the lock and swing-delay times of
 * later swings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    // 近战武器
    public class PlayerWithNear : BasePlayerState, IAttackerV2
    {
        public const float uuv = 0.25f;
        protected const int HitSoundIndex = 3;
        protected const int WaveSoundIndex = 4;
        protected const int AreaSoundIndex = 5;
        protected const int GeneBallSoundIndex = 6;
        protected const int GoldenDiteSoundIndex = 7;
        protected const float SwordWaveOffset = 110f;
        protected const float SwordWaveSpeed = 1000f;
        protected const float GeneBallOffset = 110f;
        protected const float GeneBallSpeed = 600f;
        protected const int MaxHitTargets = 3;
        /// <summary>
        /// Set true only on the frame a swing starts, and cleared at the start of every update, so
        /// UpdateAnimation sees it for exactly one frame.
        /// </summary>
        protected bool attackTriggered;
        /// <summary>
        /// Counts down each frame in UpdateAttack; a new swing may start only once it is at or
        /// below zero, and starting one resets it to attackInterval.
        /// </summary>
        protected SafeFloat attackCooldown;
        /// <summary>
        /// While positive, sxb is forced to 1 (unless it is 3) both before and after UpdateAttack,
        /// holding the idle branch during a swing.
        /// </summary>
        protected float attackLockTime;
        /// <summary>
        /// A negative value means no swing is pending; starting a swing sets it to swingDelayTime ×
        /// attackSpeedScale, and the hit resolves on the frame it drops below zero.
        /// </summary>
        protected float swingDelay;
        protected string idleAnimation;
        protected string runAnimation;
        protected string attackAnimation;
        protected string idleActionAnimation;
        protected string runActionAnimation;
        protected string idleAdditiveAnimation;
        protected string runTriggerAnimation;
        protected string dieAnimation;
        protected SafeFloat attackInterval;
        protected SafeFloat swingDelayTime;
        protected float attackAnimationLength;
        protected SafeFloat attackLockDuration;
        protected SafeFloat criticalChance;
        protected SafeFloat hitAngle;
        protected int spreadAngle;
        protected SafeFloat attackForce;
        protected SafeFloat attackRange;
        protected SafeFloat attackArcAngle;
        protected SafeFloat attackRangeFactor;
        protected float shakeStrength;
        protected float shakeDuration;
        protected WeaponTrailer weaponTrailer;
        protected float trailTime;
        protected Color trailColor;
        /// <summary>
        /// Rolled once per resolved swing before targets are processed; read later by the damage
        /// builder and by CastSeeleCut, so every target of one swing shares the same result.
        /// </summary>
        protected bool isCriticalHit;
        public PlayerWithNear(
            Animation playerAnimation,
            Transform playerModelContainerTrans,
            BasicPlayer player,
            GameObject unloadMesh,
            int playerSkinId,
            int weaponSkinId,
            int weaponIndex,
            int weaponIndexForVisualFXInfo,
            int[] skillASkinIds,
            int[] skillBSkinIds)
            : base(
                playerAnimation,
                playerModelContainerTrans,
                player,
                playerSkinId,
                weaponSkinId,
                weaponIndex,
                weaponIndexForVisualFXInfo,
                skillASkinIds,
                skillBSkinIds)
        {
            // Animation clip names come from parallel tables indexed by
            // weaponIndexForVisualFXInfo; the setup method indexes swz by these names, so each
            // clip must exist on it.
            this.idleAnimation = WeaponGeneralLogicV2.aaqy[weaponIndexForVisualFXInfo];
            this.runAnimation = WeaponGeneralLogicV2.aaqz[weaponIndexForVisualFXInfo];
            this.attackAnimation = WeaponGeneralLogicV2.aarb[weaponIndexForVisualFXInfo];
            this.idleActionAnimation = WeaponGeneralLogicV2.aarg[weaponIndexForVisualFXInfo];
            this.runActionAnimation = WeaponGeneralLogicV2.aari[weaponIndexForVisualFXInfo];
            this.idleAdditiveAnimation = WeaponGeneralLogicV2.aaqx[weaponIndexForVisualFXInfo];
            this.runTriggerAnimation = WeaponGeneralLogicV2.aark[weaponIndexForVisualFXInfo];
            this.dieAnimation = "All_Die";
            // Seconds between swings: the reciprocal of GetWeaponCriticalRateV2, divided by (1 +
            // player.tma). For example, a value of 2 with tma 0.25 gives 0.5 / 1.25 = 0.4 s,
            // before the twk scaling applied near the end of the constructor.
            this.attackInterval = new SafeFloat(1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2(weaponIndexForVisualFXInfo, weaponSkinId) / (1f + player.tma.value));
            this.attackAnimationLength = 0.333f;
            this.criticalChance = new SafeFloat(WeaponGeneralLogicV2.aapr[weaponIndexForVisualFXInfo]);
            this.hitAngle = new SafeFloat(WeaponGeneralLogicV2.aaps[weaponIndexForVisualFXInfo]);
            this.attackRange = new SafeFloat(WeaponGeneralLogicV2.aapx[weaponIndexForVisualFXInfo]);
            // The lock time is shortened by the same (1 + player.tma) factor as the interval, so
            // both shrink together.
            this.attackLockDuration = new SafeFloat(WeaponGeneralLogicV2.aaqb[weaponIndexForVisualFXInfo] / (1f + player.tma.value));
            this.swingDelayTime = new SafeFloat(WeaponGeneralLogicV2.aaqd[weaponIndexForVisualFXInfo]);
            this.attackArcAngle = new SafeFloat(WeaponGeneralLogicV2.aaqe[weaponIndexForVisualFXInfo]);
            this.attackRangeFactor = new SafeFloat(WeaponGeneralLogicV2.aaqf[weaponIndexForVisualFXInfo]);
            this.shakeStrength = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(weaponIndexForVisualFXInfo);
            this.shakeDuration = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(weaponIndexForVisualFXInfo);
            this.spreadAngle = 0;
            // Force is the table value plus syq, scaled by (1 + swy.tlv); for example, (10 + 2) ×
            // 1.5 = 18.
            this.attackForce = new SafeFloat((WeaponGeneralLogicV2.aapu[weaponIndexForVisualFXInfo] + this.syq.value) * (1f + this.swy.tlv.value));
            // sxn is turned into an array and handed to InteractiveManager.nyw on each hit; the
            // extra entries are added only when levelManager.arpf() is true.
            this.sxn.Add(1);
            if (MonoBasicLevel.levelManager.arpf())
            {
                this.sxn.AddRange(new int[]
                {
                    12,
                    29,
                    31,
                    33,
                    41
                });
            }
            // The table entry is split on underscores: the first part picks the hit sound and the
            // rest picks the trail colour. For example, "blade_red_2" gives "blade" and "red_2".
            // The entry needs at least one underscore for array[1] to exist, and any parts after
            // the third are ignored.
            string[] array = WeaponGeneralLogicV2.aapf[weaponIndexForVisualFXInfo].Split(new char[]
            {
                '_'
            });
            string text = array[0];
            string text2 = array[1] + ((array.Length) <= 2 ? string.Empty : ("_" + array[2]));
            this.trailTime = WeaponGeneralLogicV2.aaqg[weaponIndexForVisualFXInfo];
            // Any suffix not listed falls through to white.
            switch (text2)
            {
                case "white":
                    this.trailColor = Color.white;
                    break;
                case "gold":
                    this.trailColor = Color.yellow;
                    break;
                case "red":
                    this.trailColor = Color.red;
                    break;
                case "green":
                    this.trailColor = new Color(0.6392157f, 1f, 0.16470589f, 1f);
                    break;
                case "blue":
                    this.trailColor = new Color(0.32156864f, 0.6392157f, 0.8862745f, 1f);
                    break;
                case "pupple":
                    this.trailColor = new Color(1f, 0.39215687f, 1f, 1f);
                    break;
                case "yellow":
                    this.trailColor = new Color(1f, 0.9137255f, 0.4f, 1f);
                    break;
                case "red_2":
                    this.trailColor = new Color(1f, 0.4f, 0.4f, 1f);
                    break;
                case "blue_2":
                    this.trailColor = new Color(0.5411765f, 0.4f, 1f, 1f);
                    break;
                case "red_3":
                    this.trailColor = new Color(0.5411765f, 0.4f, 1f, 1f);
                    break;
                case "pink":
                    this.trailColor = new Color(0.5411765f, 0.4f, 1f, 1f);
                    break;
                case "gold_2":
                    this.trailColor = new Color(0.9882353f, 0.7607843f, 0.27450982f, 1f);
                    break;
                case "pink_2":
                    this.trailColor = new Color(1f, 0.41568628f, 0.5803922f, 1f);
                    break;
                default:
                    this.trailColor = Color.white;
                    break;
            }

            // Only these two weapon indexes get the Music4 particle object, parented under the
            // transform found by apna() and offset locally; musicEffect stays null for every other
            // weapon.
            if (weaponIndexForVisualFXInfo == 356 || weaponIndexForVisualFXInfo == 357)
            {
                this.musicEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/Music4")) as GameObject).transform;
                this.musicEffect.parent = this.sxa.Find(this.apna());
                this.musicEffect.localPosition = new Vector3(-120f, 95f, 0.1f);
                ShurikenParticleManager.zl(this.musicEffect, 3100);
                this.musicEffect.localScale = Vector3.one;
            }

            // sound
            AudioSource audioSource = null;
            // A hit sound is added only for "stick" or "blade", so whether it is added shifts the
            // position of each sound that follows in sxj.
            if (text == "stick")
            {
                audioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/StickHit2")) as GameObject).GetComponent<AudioSource>();
            }
            else if (text == "blade")
            {
                audioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/BladeHit2")) as GameObject).GetComponent<AudioSource>();
            }
            if (audioSource != null)
            {
                audioSource.loop = false;
                this.sxj.Add(audioSource);
            }
            // These four effect sounds are always appended after the optional hit sound; like the
            // hit sound, they are set not to loop.
            AudioSource audioSource2 = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/NearWeaponWave")) as GameObject).GetComponent<AudioSource>();
            audioSource2.loop = false;
            this.sxj.Add(audioSource2);
            AudioSource audioSource3 = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/NearWeaponFireRoute")) as GameObject).GetComponent<AudioSource>();
            audioSource3.loop = false;
            this.sxj.Add(audioSource3);
            AudioSource audioSource4 = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/NearWeaponFireRoute")) as GameObject).GetComponent<AudioSource>();
            audioSource4.loop = false;
            this.sxj.Add(audioSource4);
            AudioSource audioSource5 = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/WeaponEffect/GoldenDite")) as GameObject).GetComponent<AudioSource>();
            audioSource5.loop = false;
            this.sxj.Add(audioSource5);
            this.attackTriggered = false;
            // The interval is scaled by swy.twk, and the scaled value is stored as
            // baseAttackInterval on the next line; the interval setter measures attackSpeedScale
            // against it.
            this.attackInterval.value *= this.swy.twk.value;
            this.baseAttackInterval = this.attackInterval.value;
            this.attackSpeedScale = 1f;
            this.attackCooldown = new SafeFloat(0f);
            this.attackLockTime = 0f;
            // -0.1 marks that no swing is pending; the reset method uses the same value.
            this.swingDelay = -0.1f;

            // The animation setup must run after attackInterval is final, because it derives the
            // attack clip speed from it.
            __n30f3eb204192f8496e6b3b83();
        }

        /// <summary>
        /// Sets layers, blend modes and speeds for every clip. The attack clip is additive on layer
        /// 5, with speed attackAnimationLength / attackInterval so one playthrough spans one
        /// interval (0.333 / 0.4 ≈ 0.83). The die clip sits on layer 10 and clamps on its last
        /// frame. This method is also run again by the reset override, which rebuilds weaponTrailer
        /// each time.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            this.swz[this.attackAnimation].layer = 5;
            this.swz[this.attackAnimation].speed = this.attackAnimationLength / this.attackInterval.value;
            this.swz[this.attackAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.idleActionAnimation].layer = 1;
            this.swz[this.idleActionAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.idleActionAnimation].speed = 1.5f;
            this.swz[this.runActionAnimation].layer = 1;
            this.swz[this.runActionAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.runActionAnimation].speed = 2f;
            this.swz[this.idleAdditiveAnimation].layer = 2;
            this.swz[this.idleAdditiveAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.runTriggerAnimation].layer = 1;
            this.swz[this.runTriggerAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.dieAnimation].wrapMode = WrapMode.ClampForever;
            this.swz[this.dieAnimation].layer = 10;
            this.swz[this.dieAnimation].blendMode = AnimationBlendMode.Blend;
            // Random countdown of 0–7 s before UpdateAnimation triggers the next random kji call.
            this.sxl = UnityEngine.Random.value * 7f;
            this.weaponTrailer = new WeaponTrailer(this.swy.apof().transform, this.swy.apof().GetComponentInChildren<WeaponTrail>(), this.trailWidth);
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            this.weaponTrailer.whr();
            // During a lock, unless swy.appl() holds, the base update is skipped and sxb is held
            // at 1 (a value of 3 is kept).
            if (this.attackLockTime > 0.0 && !this.swy.appl())
            {
                if (this.sxb != 3)
                {
                    this.sxb = 1;
                }
            }
            else
            {
                base.__nc555eab45d08845ae9f10d45();
            }

            // When levelManager.arpa() is true, everything below is skipped, so the lock, cooldown
            // and swing delay all stay frozen.
            if (MonoBasicLevel.levelManager.arpa())
            {
                return;
            }

            if (this.attackLockTime > 0.0)
            {
                this.attackLockTime -= Time.deltaTime;
            }

            // Cleared every frame so that only a swing started in this frame's UpdateAttack
            // reaches UpdateAnimation.
            this.attackTriggered = false;
            if (!MonoBasicLevel.levelManager.arnc() && !this.swy.appo())
            {
                this.UpdateAttack();
            }

            // Repeated after UpdateAttack because a swing started this frame has just set
            // attackLockTime.
            if (this.attackLockTime > 0.0 && this.sxb != 3)
            {
                this.sxb = 1;
            }
            this.UpdateAnimation();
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

        private void UpdateAnimation()
        {
            // While tgf is set, no animation changes are made at all.
            if (this.tgf)
            {
                return;
            }
            // When sxb is 3, the die clip is started once with all other clips stopped, and
            // everything else is skipped while it plays.
            if (this.sxb == 3)
            {
                if (!this.swz.IsPlaying(this.dieAnimation))
                {
                    this.swz.Stop();
                    this.swz.Play(this.dieAnimation);
                    this.swy.apoc().kji(6);
                }
                return;
            }
            else if (this.sxb == 1)
            {
                this.swz.CrossFade(this.idleAnimation);
            }
            else if (this.sxb == 2)
            {
                if (this.swz.IsPlaying(this.idleAdditiveAnimation))
                {
                    this.swz.Stop(this.idleAdditiveAnimation);
                }
                // A fade time of 0 switches to the run clip at once; the idle additive clip is
                // stopped first so it does not linger during running.
                this.swz.CrossFade(this.runAnimation, 0f);
            }
            // The sxl countdown from setup: when it passes zero, it is re-rolled to 0–7 s and
            // kji(3) or kji(2) is called with equal odds.
            if (this.sxl >= 0.0)
            {
                this.sxl -= Time.deltaTime;
            }
            else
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
            if (this.swy.apoq())
            {
                this.swz[this.runAnimation].speed = 2.5f;
                this.swy.apoc().kji(5);
            }
            else
            {
                this.swz[this.runAnimation].speed = 1.3f;
                // Once the idle action clip has played through (normalizedTime ≥ 1), it is stopped
                // so it does not sit on its last frame.
                if (this.swz.IsPlaying(this.idleActionAnimation) && this.swz[this.idleActionAnimation].normalizedTime >= 1.0)
                {
                    this.swz.Stop(this.idleActionAnimation);
                }
            }
            // A new swing restarts the attack clip from 0.02 s, whether or not it was already
            // playing, but only when sxb is 1.
            if (this.attackTriggered && this.sxb == 1)
            {
                if (this.swz.IsPlaying(this.attackAnimation))
                {
                    this.swz[this.attackAnimation].time = 0.02f;
                }
                else
                {
                    this.swz.Play(this.attackAnimation);
                    this.swz[this.attackAnimation].time = 0.02f;
                }
            }
            if (this.swz.IsPlaying(this.attackAnimation))
            {
                // The first 70% of the clip plays scaled to the attack interval, and the remainder
                // plays at normal speed 1. For example, with an interval of 0.4 the early speed is
                // 0.333 / 0.4 ≈ 0.83.
                if (this.swz[this.attackAnimation].normalizedTime > 0.7)
                {
                    this.swz[this.attackAnimation].speed = 1f;
                }
                else
                {
                    this.swz[this.attackAnimation].speed = this.attackAnimationLength / this.attackInterval.value;
                }
            }
            if (this.swy.apou())
            {
                if (this.sxb == 1)
                {
                    if (!this.swz.IsPlaying(this.idleActionAnimation))
                    {
                        this.swz.Play(this.idleActionAnimation);
                    }
                }
                else if (this.sxb == 2)
                {
                    if (!this.swz.IsPlaying(this.runActionAnimation))
                    {
                        this.swz.Play(this.runActionAnimation);
                    }
                }
                this.swy.apoc().kji(5);
            }
            // sxc is consumed here, so each time it is set triggers at most one additive clip.
            if (this.sxc)
            {
                this.sxc = false;
                if (this.sxb == 1)
                {
                    if (!this.swz.IsPlaying(this.idleAdditiveAnimation))
                    {
                        bool flag2 = this.swz.Play(this.idleAdditiveAnimation);
                        return;
                    }
                }
                else if (this.sxb == 2 && !this.swz.IsPlaying(this.runTriggerAnimation))
                {
                    bool flag3 = this.swz.Play(this.runTriggerAnimation);
                    this.swz[this.runTriggerAnimation].time = 0.02f;
                }
            }
        }

        private void UpdateAttack()
        {
            // No swing starts or resolves when sxb is 3 or swy.uat() is false, and the cooldown
            // does not tick down in those frames either.
            if (this.sxb == 3 || !this.swy.uat())
            {
                return;
            }
            this.attackCooldown.value -= Time.deltaTime;
            this.attackTriggered = false;
            IController controller = this.swy.apnz();
            // A swing starts when the controller reports 2 for sxd + 1, sxc is false and the
            // cooldown is used up. The lock and swing delay are multiplied by attackSpeedScale, so
            // they shrink when the interval is shortened.
            if (controller.__nbd4fc42a21f1f860a1030e6e((this.sxd) + 1) == 2 && !this.sxc && this.attackCooldown.value <= 0.0)
            {
                this.attackCooldown.value = this.attackInterval.value;
                this.attackLockTime = (this.attackLockDuration.value) * this.attackSpeedScale;
                this.swingDelay = (this.swingDelayTime.value) * this.attackSpeedScale;
                this.attackTriggered = true;
                this.swy.ueb();
            }
            if (this.swingDelay >= 0.0)
            {
                this.swingDelay -= Time.deltaTime;
                // The trail starts once 20% of the unscaled swingDelayTime has passed, only if it
                // is not already running and attackSpeedScale is at least 1. For example, with a
                // delay of 0.2 it starts once swingDelay drops below 0.16.
                if (this.swingDelay < this.swingDelayTime.value * 0.8 && !this.weaponTrailer.apre() && this.attackSpeedScale >= 1.0)
                {
                    this.weaponTrailer.whr(0.35f, 0.2f, this.trailTime, this.trailColor);
                }
                // The swing resolves on the single frame the delay crosses zero; the trail is
                // stopped before targets are processed.
                if (this.swingDelay < 0.0)
                {
                    this.weaponTrailer.whs();
                    this.apnd();
                    this.__nb526b58ea54eb5e51923aaa2();
                    float num = UnityEngine.Random.Range(-this.spreadAngle, this.spreadAngle) * 0.0174532924f;
                    float num2 = num * LevelConstants.agxh;
                    if (this.swy.__n1f18d650d205d71d934c3646())
                    {
                        if (num > 0f)
                        {
                            num = 3.14159274f - num;
                            num2 = 3.14159274f - num2;
                        }
                        else
                        {
                            num = -3.14159274f - num;
                            num2 = -3.14159274f - num2;
                        }
                    }
                    // Arguments: the arc in radians (0.0174532924 is π/180), attackRangeFactor ×
                    // attackRange, attackRange, and a filter from EntityData.nvk of the ally flag.
                    List<ICollision> list = CollisionManager.kjs(this, this.attackArcAngle.value * 0.0174532924f, this.attackRangeFactor.value * this.attackRange.value, this.attackRange.value, EntityData.nvk(this.swy.IsAlly()));
                    bool flag = false;
                    bool flag2 = false;
                    // One roll per swing, taken before the loop, so every target shares it and the
                    // damage builder reads the stored flag.
                    if (base.__n218dce40be32f613cff79013(this.criticalChance.value))
                    {
                        this.isCriticalHit = true;
                    }
                    else
                    {
                        this.isCriticalHit = false;
                    }
                    bool flag3 = false;
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Only the first three entries of the list are processed; any further
                        // entries are ignored.
                        if (i < 3)
                        {
                            ICollision collision = list[i];
                            Vector3 vector = collision.__nbd4fc42a21f1f860a1030e6e();
                            float x = vector.x - this.sxa.position.x;
                            // When the target sits exactly level in x, the facing flag decides the
                            // side, so the angle check always gets a nonzero direction.
                            if (x == 0f)
                            {
                                if (this.swy.__n1f18d650d205d71d934c3646())
                                {
                                    x = -1f;
                                }
                                else
                                {
                                    x = 1f;
                                }
                            }
                            // Targets pass when the base check returns false. Each passing target
                            // is hit via nyw with the sxn ids. flag2 records any hit, flag3 any
                            // BaseNPC hit, and flag a BaseNPC whose id matches swy.apoh().
                            if (!base.__n43882baa21a7479ae6990c2a(x, this.hitAngle.value))
                            {
                                flag2 = true;
                                ICollision collision2 = InteractiveManager.nyw(this, collision, this.sxn.ToArray());
                                if (!flag && collision is BaseNPC)
                                {
                                    if (this.swy.apoh() != null && (collision as BaseNPC).__nce43ee4403938454977cd110() == this.swy.apoh().__nce43ee4403938454977cd110())
                                    {
                                        flag = true;
                                    }
                                }
                                if (collision is BaseNPC)
                                {
                                    flag3 = true;
                                }
                            }
                        }
                    }
                    // The method call and the swy call with tfr happen once per swing, and only if
                    // at least one BaseNPC was hit.
                    if (flag3)
                    {
                        this.__n79c2a5503350b435a0038d95();
                        if (this.tfr.value > 0f)
                        {
                            this.swy.__ne8546cc76760ca144478fd5a(this.tfr.value, true);
                        }
                    }
                    if (flag)
                    {
                        this.swy.udb();
                    }
                    if (flag2)
                    {
                        this.swy.ubp();
                    }
                    this.swy.ueg();
                    // The sword wave and damage area each need a random roll under their chance
                    // values; the gene ball, SeeleCut and golden dites fire whenever their values
                    // are positive.
                    if (UnityEngine.Random.value < this.tcb.value)
                    {
                        this.FireSwordWave();
                    }
                    bool flag4 = false;
                    if (UnityEngine.Random.value < this.tdv.value)
                    {
                        flag4 = true;
                        this.SpawnDamageArea();
                    }
                    bool flag5 = false;
                    if (this.tem.value > 0f)
                    {
                        flag5 = true;
                        this.FireGeneBall();
                    }
                    if (this.tez.value > 0f && this.tfa.value > 0f)
                    {
                        this.CastSeeleCut();
                    }
                    bool flag6 = false;
                    if (this.tfo.value > 0f)
                    {
                        flag6 = true;
                        this.ScatterGoldenDites();
                    }
                    // Exactly one sound plays, in priority order gene ball (6), area (5), golden
                    // dites (7). Otherwise the choice depends on whether the target list was
                    // non-empty, even if no target passed the angle check. Only that non-empty
                    // branch plays 0 or 3 and shakes the camera at full duration.
                    if (flag5)
                    {
                        this.tgn(6);
                    }
                    else if (flag4)
                    {
                        this.tgn(5);
                    }
                    else if (flag6)
                    {
                        this.tgn(7);
                    }
                    else if (list.Count > 0)
                    {
                        if (UnityEngine.Random.value < 0.5)
                        {
                            this.tgn(0);
                        }
                        else
                        {
                            this.tgn(3);
                        }
                        this.ShakeCamera(false);
                        return;
                    }
                    else
                    {
                        this.tgn(4);
                    }
                }
            }
        }

        /// <summary>
        /// With reduced set, the shake keeps the same strength for a quarter of the duration.
        /// </summary>
        private void ShakeCamera(bool reduced)
        {
            if (!reduced)
            {
                MonoBasicLevel.levelManager.arnh().ajp(this.shakeStrength, this.shakeDuration);
                return;
            }
            MonoBasicLevel.levelManager.arnh().ajp(this.shakeStrength, this.shakeDuration * 0.25f);
        }
        /// <summary>
        /// After the base call, the cooldown, lock and pending swing are cleared and the trail is
        /// stopped; setup is then run again, which re-rolls sxl and builds a fresh WeaponTrailer.
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 a, bool b)
        {
            base.__n58f7b0780592032e4d8602a3(a, b);
            this.attackCooldown.value = 0f;
            this.attackLockTime = 0f;
            this.swingDelay = -0.1f;
            this.weaponTrailer.whs();
            this.__n30f3eb204192f8496e6b3b83();
        }

        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            this.UpdateAnimation();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 999999;
        }

        /// <summary>
        /// Damage is (sxh + swy.appg()) × swy.appy(sxd + 1). A critical hit multiplies it by max(1,
        /// 2 + tly): tly 0.5 gives ×2.5, and tly −1.5 is clamped to ×1. The result is then
        /// multiplied by the method's factor, and the direction is the x-z angle from sxa to the
        /// target.
        /// </summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision a)
        {
            Vector3 vector = a.__nbd4fc42a21f1f860a1030e6e();
            float num = (this.sxh.value + this.swy.appg()) * this.swy.appy(this.sxd + 1);
            AttackData.AttackLevel attackLevel;
            if (this.isCriticalHit)
            {
                num *= Mathf.Max(1f, 2f + this.swy.tly.value);
                attackLevel = AttackData.AttackLevel.Big;
            }
            else
            {
                attackLevel = AttackData.AttackLevel.Normal;
            }
            num *= this.__n0b427acd4088d248408e38b3();
            return DataLogicV2.abif(new AttackData(this.__n52b8ce9529783f5de541b487(), num, this.__na37473f76d4814e67eb34285(a), true, this.attackForce.value, Mathf.Atan2(vector.z - this.sxa.position.z, vector.x - this.sxa.position.x), DataLogicV2.abif(this.sxe.value), DataLogicV2.aqxq(this.sxe.value), DataLogicV2.aqxr(this.sxe.value), AttackData.AttackRange.Big, AttackData.AttackMode.Near, attackLevel));
        }

        public int __nce43ee4403938454977cd110()
        {
            return 0;
        }

        /// <summary>
        /// Sets a new interval, updates the clip speed, and derives attackSpeedScale from the base.
        /// For example, a base of 0.4 and a new value of 0.2 give 0.5, which halves later locks and
        /// swing delays and, being below 1, keeps the swing trail from starting.
        /// </summary>
        public override void __n12200e3db252eac7e87be072(float a)
        {
            this.attackInterval.value = a;
            this.swz[this.attackAnimation].speed = this.attackAnimationLength / this.attackInterval.value;
            this.attackSpeedScale = a / this.baseAttackInterval;
        }

        public override float __n471c3cec4a5849072570e14a()
        {
            return this.attackInterval.value;
        }

        public override void __n465a2bc90d4b81f7bbea3071()
        {
            this.attackTriggered = false;
        }

        private void FireSwordWave()
        {
            // A facing flag of true gives −1, so the spawn offset and speed point toward −x.
            float num = (!this.swy.__n1f18d650d205d71d934c3646()) ? 1f : -1f;
            // The wave spawns 110 units ahead along x and moves at 1000 in the facing direction.
            // Its amount is tcc times the same factor used in damage, and arpb() is passed only
            // when tbu is set.
            SwordWave swordWave = MonoBasicLevel.levelManager.arnr().agvv(this.sxa.position + new Vector3(110f * num, 0f, 0f), 1000f * num, this.tcc.value * this.__n0b427acd4088d248408e38b3(), this.tcd.value + this.swy.twj.value, (!this.tbu) ? 0 : MonoBasicLevel.levelManager.arpb(), this.swy, this.swy.__nce43ee4403938454977cd110(), this.sxe.value, this);
        }

        private void SpawnDamageArea()
        {
            float damagePercentage = this.tdw.value;
            float stayTime = 2f;
            float num2 = 200f;
            float num3 = (!this.swy.__n1f18d650d205d71d934c3646()) ? 1f : -1f;
            float num4 = 180f;
            // The area is centred 180 units ahead of swy in x at the same z, with both coordinates
            // truncated to int, and lasts 2 s at size 200.
            MonoBasicLevel.levelManager.arnr().agvv((int)(num3 * num4 + this.swy.__nbd4fc42a21f1f860a1030e6e().x), (int)this.swy.__nbd4fc42a21f1f860a1030e6e().z, damagePercentage, stayTime, num2, this.swy);
        }

        private void FireGeneBall()
        {
            float num = (!this.swy.__n1f18d650d205d71d934c3646()) ? 1f : -1f;
            // The gene ball spawns 110 units ahead and moves at 600 in the facing direction, with
            // amount teo × sxh.
            GeneBall generBall = MonoBasicLevel.levelManager.arnr().agvv(this.sxa.position + new Vector3(110f * num, 0f, 0f), 600f * num, this.teo.value * this.sxh.value, this.tem.value, this.ten.value, this.swy, this);
        }

        private void CastSeeleCut()
        {
            // On a critical swing, the amount tfa × sxh gets the same max(1, 2 + tly) multiplier
            // as the damage builder.
            SeeleCut seeleCut = MonoBasicLevel.levelManager.arnr().agvv(this.swy, this.tfa.value * this.sxh.value * ((!this.isCriticalHit) ? 1f : Mathf.Max(1f, 2f + this.swy.tly.value)), this.tez.value, this.isCriticalHit);
        }

        /// <summary>
        /// Fans 15 dites from +60° down in steps of 120 / 15 = 8°, so the angles are 60, 52, …,
        /// −52, each jittered by ±spreadAngle.
        /// </summary>
        private void ScatterGoldenDites()
        {
            int num = 15;
            float num2 = 60f;
            float num3 = 100f;
            float num4 = this.tfo.value * this.sxh.value;
            float num5 = num2 * 2f / (float)num;
            for (int i = 0; i < num; i++)
            {
                float num6 = num2 - num5 * (float)i;
                float f = UnityEngine.Random.Range(num6 - (float)this.spreadAngle, num6 + (float)this.spreadAngle) * 0.0174532924f;
                float angleY = f * LevelConstants.agxh;
                // Mirrors the fan for the facing flag. For example, 60° becomes π − 60° = 120°,
                // and −52° becomes −π + 52° = −128°, so the fan opens toward −x.
                if (this.swy.__n1f18d650d205d71d934c3646())
                {
                    if (f > 0f)
                    {
                        f = 3.14159274f - f;
                        angleY = 3.14159274f - angleY;
                    }
                    else
                    {
                        f = -3.14159274f - f;
                        angleY = -3.14159274f - angleY;
                    }
                }
                if (this.swy.__n1f18d650d205d71d934c3646())
                {
                    num3 = -num3;
                }
                // Each dite starts 200 units up in z from sxa; its target lies 100 units away at
                // angle f in the x-z plane, with y set from the target z times
                // LevelConstants.agxh.
                Vector3 vector = this.sxa.position + new Vector3(0f, 0f, 200f);
                Vector3 target = vector;
                target.x += Mathf.Abs(num3) * Mathf.Cos(f);
                target.z += Mathf.Abs(num3) * Mathf.Sin(f);
                target.y = target.z * LevelConstants.agxh;
                GoldenDite goldenDite = MonoBasicLevel.levelManager.arnr().agvv(vector, this.swy);
                goldenDite.lte(target, num4);
            }
        }

        public override void __n4d42da678ad4a71319c4d360()
        {
            base.__n4d42da678ad4a71319c4d360();
            // musicEffect exists only for weapon indexes 356 and 357, so the other weapons skip
            // this call.
            if (this.musicEffect != null)
            {
                ShurikenParticleManager.zl(this.musicEffect);
            }
        }

        public override void __n4378cb6f11e6e49c92102e83()
        {
            base.__n4378cb6f11e6e49c92102e83();
            if (this.musicEffect != null)
            {
                ShurikenParticleManager.zn(this.musicEffect);
            }
        }

        // Fields
        protected float trailWidth = 0.001f;
        private float baseAttackInterval;
        /// <summary>
        /// Ratio of the current interval to baseAttackInterval; it starts at 1 and is changed only
        /// by the interval setter.
        /// </summary>
        private float attackSpeedScale;
        private Transform musicEffect;
    }
}
