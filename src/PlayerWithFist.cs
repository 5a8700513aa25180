/*
 * Drives a melee fist weapon for a player. The constructor loads per-type swing time and damage
 * from Fist_C_Data, sets tuning values and sounds, then configures animation clips. Each update
 * lets Shoot start a swing on controller input and, after a short delay, strike every entity from
 * the collision query. UpdateAnimation then picks clips from currentStatus and the flags Shoot
 * set. Per-target damage is built on request from the critical flag rolled once per swing, and the
 * shoot-time setter rescales animation speed and swing timing together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QuavaVan
{
    public class PlayerWithFist : BasePlayerState, IAttackerV2
    {
        public const float ATTACK_DURATION = 0.25f;
        protected const int ATTACK_HUMAN_MATERIAL = 3;
        protected const int ATTACK_NPC_MATERIAL = 4;
        protected bool allowShoot;
        protected float shootTimer;
        protected float shootDuration;
        protected float hitDelayTimer;
        protected string animationStandby;
        protected string animationMove;
        protected string animationStandbyAttack;
        protected string animationStandbyHit;
        protected string animationMovingHit;
        protected string animationStandbyWarn;
        protected string animationMovingWarn;
        protected string animationDie;
        protected string animationRunningAttack;
        /// <summary>
        /// Seconds between swings. The attack clips play at shootAnimationDuration divided by this
        /// value, so 0.3 / 0.6 gives speed 0.5.
        /// </summary>
        protected SafeFloat finalShootTime;
        protected SafeFloat hitDelay;
        protected float shootAnimationDuration;
        /// <summary>
        /// How long a swing keeps currentStatus forced to 1, before scaling by speedScale.
        /// </summary>
        protected SafeFloat attackStateDuration;
        protected SafeFloat criticalChance;
        protected SafeFloat attackToPlanDistance;
        protected int deviationAngle;
        protected SafeFloat finalShotValue;
        /// <summary>
        /// hitMaxValue and attackValue feed the attack-field query as 0.5 × 100 = 50 and 100.
        /// </summary>
        protected SafeFloat hitMaxValue;
        protected SafeFloat attackAngle;
        protected SafeFloat attackValue;
        /// <summary>
        /// Damage multiplier for targets whose entity kind matches the mask in the AttackData
        /// builder.
        /// </summary>
        protected SafeFloat targetDamageScale;
        protected float noise;
        protected float noiseAmount;
        protected int selfAttackDamageLastTime;
        protected int selfAttackDamage;
        /// <summary>
        /// Critical flag rolled once per swing and read by the AttackData builder for every target
        /// of that swing.
        /// </summary>
        protected bool isFully;
        private float baseShootTime;
        /// <summary>
        /// Ratio of the current shoot time to baseShootTime. It scales both the attack-state
        /// duration and the hit delay.
        /// </summary>
        private float speedScale;
        #region Main Methods
        public PlayerWithFist(Animation animation, Transform muzzleTransform, BasicPlayer player, GameObject gameObject, int playerId, int type, int data)
            : base(animation, muzzleTransform, player, playerId, type, 0, data, new int[1], new int[1])
        {
            this.animationStandby = "Fist_StandBy";
            this.animationMove = "Fist_Run";
            this.animationStandbyAttack = "Fist_StandByShoot";
            this.animationStandbyHit = "Fist_StandByHit";
            this.animationMovingHit = "Fist_RunHit";
            this.animationStandbyWarn = "Fist_StandByReady";
            this.animationMovingWarn = "Fist_RunReady";
            this.animationDie = "All_Die";
            this.animationRunningAttack = "Fist_RunShoot";
            this.finalShootTime = new SafeFloat(Fist_C_Data.attackSpeed[type]);
            this.shootAnimationDuration = 0.3f;
            this.criticalChance = new SafeFloat(0.05f);
            this.attackToPlanDistance = new SafeFloat(0.1f);
            this.hitMaxValue = new SafeFloat(100f);
            this.attackStateDuration = new SafeFloat(0.4f);
            this.hitDelay = new SafeFloat(0.1f);
            this.attackAngle = new SafeFloat(30f);
            this.attackValue = new SafeFloat(0.5f);
            this.targetDamageScale = new SafeFloat(0.47f);
            this.noise = 0.2f;
            this.noiseAmount = 4.5f;

            this.attackDamage.value = Fist_C_Data.attackValue[type];
            this.deviationAngle = 0;
            // With syq 10 and tlv 0.2 this gives (90 + 10) × 1.2 = 120.
            this.finalShotValue = new SafeFloat((90f + this.syq.value) * (1f + this.player.tlv.value));

            // IDs passed to AttackAtPosition for every target. Entry 1 is always present, and five
            // more are added when arpf() holds.
            this.sxn.Add(1);

            if (MonoBasicLevel.levelManager.arpf())
            {
                this.sxn.AddRange(new int[] { 
                    12, 29, 
                    31, 33, 41 
                });
            }
            // Replaces the default shake values set above with data-driven ones, so the earlier
            // 0.2 and 4.5 never take effect.
            this.noise = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(data);
            this.noiseAmount = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(data);
            AudioSource audioSource;
            if (this.sxg.value == 0)
            {
                audioSource = (GameObject.Instantiate(AssetBundleManager.GetInstance().GetResource("Audio/Sound/Player/Weapons/StickHit2")) as GameObject).GetComponent<AudioSource>();
            }
            else
            {
                audioSource = (GameObject.Instantiate(AssetBundleManager.GetInstance().GetResource("Audio/Sound/Player/Weapons/BladeHit2")) as GameObject).GetComponent<AudioSource>();
            }
            audioSource.loop = false;
            this.audioList.Add(audioSource);

            AudioSource audioSource2 = (GameObject.Instantiate(AssetBundleManager.GetInstance().GetResource("Audio/Sound/Player/Weapons/NearWeaponWave")) as GameObject).GetComponent<AudioSource>();
            audioSource2.loop = false;
            this.audioList.Add(audioSource2);

            this.allowShoot = false;
            // Scaled before baseShootTime is captured, so speedScale starts at exactly 1.
            this.finalShootTime.value *= this.player.twk.value;

            // Kept so the use-scale setter can turn a new shoot time into a ratio against the starting
            // value.
            this.baseShootTime = finalShootTime.value;
            this.speedScale = 1f;
            this.shootTimer = 0;
            this.shootDuration = 0;
            // A negative hitDelayTimer means no pending hit, because Shoot only counts it down
            // from zero or above.
            this.hitDelayTimer = -0.1f;
            // Runs after finalShootTime is scaled, since the attack clip speeds are computed from
            // it.
            __n30f3eb204192f8496e6b3b83();
        }

        /// <summary>
        /// Puts the attack clips on additive layer 5 so they overlay standby or run. Die sits on
        /// layer 10 with ClampForever so it holds its last frame. sxl gets a random 0–7 s countdown
        /// used by UpdateAnimation.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            animation[this.animationStandbyAttack].layer = 5;
            animation[this.animationStandbyAttack].speed = this.shootAnimationDuration / this.finalShootTime.value;
            animation[this.animationStandbyAttack].blendMode = AnimationBlendMode.Additive;
            animation[this.animationRunningAttack].layer = 5;
            animation[this.animationRunningAttack].speed = this.shootAnimationDuration / this.finalShootTime.value;
            animation[this.animationRunningAttack].blendMode = AnimationBlendMode.Additive;
            animation[this.animationStandbyHit].layer = 1;
            animation[this.animationStandbyHit].blendMode = AnimationBlendMode.Additive;
            animation[this.animationStandbyHit].speed = 1.5f;
            animation[this.animationMovingHit].layer = 1;
            animation[this.animationMovingHit].blendMode = AnimationBlendMode.Additive;
            animation[this.animationMovingHit].speed = 2f;
            animation[this.animationStandbyWarn].layer = 2;
            animation[this.animationStandbyWarn].blendMode = AnimationBlendMode.Blend;
            animation[this.animationMovingWarn].layer = 1;
            animation[this.animationMovingWarn].blendMode = AnimationBlendMode.Additive;
            animation[this.animationDie].wrapMode = WrapMode.ClampForever;
            animation[this.animationDie].layer = 10;
            animation[this.animationDie].blendMode = AnimationBlendMode.Blend;
            sxl = UnityEngine.Random.value * 7.0f;
        }

        /// <summary>
        /// While a swing is active and appl() is false, the base update is skipped and status is
        /// pinned to 1 unless it is 3.
        /// </summary>
        public override void __nc555eab45d08845ae9f10d45()
        {
            if (this.shootDuration > 0)
            {
                if (!player.appl())
                {
                    if (this.currentStatus != 3)
                    {
                        this.currentStatus = 1;
                    }
                }
                else
                {
                    base.__nc555eab45d08845ae9f10d45();
                }
            }
            else
            {
                base.__nc555eab45d08845ae9f10d45();
            }
            if (!MonoBasicLevel.levelManager.arpa())
            {
                if (this.shootDuration > 0)
                {
                    this.shootDuration -= Time.deltaTime;
                }
                // Cleared before Shoot, so allowShoot is true only on the update a swing starts,
                // which UpdateAnimation reads right after.
                this.allowShoot = false;
                if (!MonoBasicLevel.levelManager.arnc())
                {
                    if (!this.player.appo())
                    {
                        Shoot();
                    }
                }
                // Reapplied after Shoot because a swing started this update has just set
                // shootDuration.
                if (this.shootDuration > 0 && this.currentStatus != 3)
                {
                    this.currentStatus = 1;
                }
                UpdateAnimation();
            }
        }

        private void UpdateAnimation()
        {
            if (this.tgf)
            {
                return;
            }
            // Status 3 plays the die clip and calls kji(6) only when that clip is not already
            // playing, so both happen once.
            if (currentStatus == 3)
            {
                if (!animation.IsPlaying(this.animationDie))
                {
                    animation.Stop();
                    animation.Play(this.animationDie);
                    player.apoc().kji(6);
                }
                return;
            }
            if (this.currentStatus == 1)
            {
                animation.CrossFade(this.animationStandby);
            }
            else if (this.currentStatus == 2)
            {
                // Switching to running mid-swing carries the standby attack clip's time over to
                // the running attack clip, so the punch continues without restarting.
                if (animation.IsPlaying(this.animationStandbyAttack))
                {
                    float time = animation[this.animationStandbyAttack].time;
                    animation.Stop(this.animationStandbyAttack);
                    animation.Play(this.animationRunningAttack);
                    animation[this.animationRunningAttack].time = time;
                }
                if (animation.IsPlaying(this.animationStandbyWarn))
                {
                    animation.Stop(this.animationStandbyWarn);
                }
                animation.CrossFade(this.animationMove, 0);
            }
            // When the random countdown runs out, it is rerolled to 0–7 s and kji(3) or kji(2) is
            // called with equal chance.
            if (sxl >= 0)
            {
                sxl -= Time.deltaTime;
            }
            else
            {
                sxl = (UnityEngine.Random.value * 7.0f);
                if (UnityEngine.Random.value < 0.5f)
                {
                    player.apoc().kji(3);
                }
                else
                {
                    player.apoc().kji(2);
                }
            }
            // The run clip plays at 2.5 when apoq() holds and at 1.3 otherwise. The standby hit
            // clip is stopped once it has played through.
            if (player.apoq())
            {
                animation[this.animationMove].speed = 2.5f;
                player.apoc().kji(5);
            }
            else
            {
                animation[this.animationMove].speed = 1.3f;
                if (animation.IsPlaying(this.animationStandbyHit))
                {
                    if (animation[this.animationStandbyHit].normalizedTime >= 1)
                    {
                        animation.Stop(this.animationStandbyHit);
                    }
                }
            }
            // A swing starting while standing restarts the attack clip at 0.02 s if it is already
            // playing. Otherwise all clips are stopped and standby plus attack are played fresh.
            if (this.allowShoot && this.currentStatus == 1)
            {
                if (animation.IsPlaying(this.animationStandbyAttack))
                {
                    animation[this.animationStandbyAttack].time = 0.02f;
                }
                else
                {
                    animation.Stop();
                    animation.Play(this.animationStandby);
                    animation.Play(this.animationStandbyAttack);
                    animation[this.animationStandbyAttack].time = 0.02f;
                }
            }
            // Matches the clip to the swing rate for the first 70% and plays the tail at normal
            // speed.
            if (animation.IsPlaying(this.animationStandbyAttack))
            {
                if (animation[this.animationStandbyAttack].normalizedTime > 0.7f)
                {
                    animation[this.animationStandbyAttack].speed = 1f;
                }
                else
                {
                    animation[this.animationStandbyAttack].speed = this.shootAnimationDuration / this.finalShootTime.value;
                }
            }
            // apou() plays the standby or moving hit clip for the current status and calls kji(5).
            if (player.apou())
            {
                if (this.currentStatus == 1)
                {
                    if (!animation.IsPlaying(this.animationStandbyHit))
                    {
                        animation.Play(this.animationStandbyHit);
                    }
                }
                else if (this.currentStatus == 2)
                {
                    if (!animation.IsPlaying(this.animationMovingHit))
                    {
                        animation.Play(this.animationMovingHit);
                    }
                }
                player.apoc().kji(5);
            }
            // Plays the warn animation only once for each time sxc is set.
            if (this.sxc)
            {
                this.sxc = false;
                if (this.currentStatus == 1)
                {
                    if (!animation.IsPlaying(this.animationStandbyWarn))
                    {
                        animation.Play(this.animationStandbyWarn);
                    }
                }
                else if (this.currentStatus == 2)
                {
                    if (!animation.IsPlaying(this.animationMovingWarn))
                    {
                        animation.Play(this.animationMovingWarn);
                        animation[this.animationMovingWarn].time = 0.02f;
                    }
                }
            }
        }

        private void Shoot()
        {
            // Nothing happens during status 3 or while uat() is false. Past that check, shootTimer
            // keeps counting down even with no input.
            if (this.currentStatus == 3 || !player.uat())
            {
                return;
            }
            shootTimer -= Time.deltaTime;
            allowShoot = false;
            IController controller = player.apnz();
            // A swing starts only when the controller for index playerId + 1 reports 2, no warning
            // is pending and the cooldown has expired.
            if (controller.__nbd4fc42a21f1f860a1030e6e(this.playerId + 1) == 2 && !this.sxc && shootTimer <= 0)
            {
                shootTimer = this.finalShootTime.value;
                // With attackStateDuration 0.4, hitDelay 0.1 and speedScale 0.5, the state lasts
                // 0.2 s and the hit lands after 0.05 s.
                this.shootDuration = this.attackStateDuration.value * this.speedScale;
                this.hitDelayTimer = this.hitDelay.value * this.speedScale;
                this.allowShoot = true;
            }
            // The strike fires on the update hitDelayTimer drops below zero. The timer then stays
            // negative, so each swing strikes once.
            if (this.hitDelayTimer >= 0)
            {
                this.hitDelayTimer -= Time.deltaTime;
                if (this.hitDelayTimer < 0)
                {
                    apnd();
                    float nextAngle = (UnityEngine.Random.Range(-deviationAngle, deviationAngle)) * Mathf.Deg2Rad;
                    float fixedAngle = nextAngle * LevelConstants.DOT_DEG2RAD;
                    if (player.__n1f18d650d205d71d934c3646())
                    {
                        if (nextAngle > 0)
                        {
                            nextAngle = Mathf.PI - nextAngle;
                            fixedAngle = Mathf.PI - fixedAngle;
                        }
                        else
                        {
                            nextAngle = -Mathf.PI - nextAngle;
                            fixedAngle = -Mathf.PI - fixedAngle;
                        }
                    }
                    // The 30° attack angle is turned into radians (about 0.524) before the query,
                    // which is filtered by the player's ally side.
                    List<ICollision> ls = CollisionManager.nextAttackField(this, this.attackAngle.value * 0.017453292f, this.attackValue.value * this.hitMaxValue.value, this.hitMaxValue.value, EntityData.nvk(player.IsAlly()));
                    bool hasHitSth = false;
                    if (this.__n218dce40be32f613cff79013(this.criticalChance.value))
                    {
                        isFully = true;
                    }
                    else
                    {
                        isFully = false;
                    }
                    foreach (var entity in ls)
                    {
                        Vector3 vec = entity.GetPos();
                        float next = vec.x - this.muzzleTransform.position.x;
                        // A target level with the muzzle gets ±1 from the facing flag, so the side
                        // test always gets a nonzero offset.
                        if (next == 0)
                        {
                            if (player.__n1f18d650d205d71d934c3646())
                            {
                                next = -1;
                            }
                            else
                            {
                                next = 1;
                            }
                        }
                        // Targets rejected by the side roll with attackToPlanDistance take
                        // no damage.
                        if (!this.__n43882baa21a7479ae6990c2a(next, this.attackToPlanDistance.value))
                        {
                            ICollision flameExplode = InteractiveManager.AttackAtPosition(this, entity, sxn.ToArray());
                            // hasHitSth is set when a struck NPC returns the same ID as
                            // player.apoh(), and udb() is then called once after the loop.
                            if (!hasHitSth)
                            {
                                if (entity is BaseNPC)
                                {
                                    if (player.apoh() != null)
                                    {
                                        if ((entity as BaseNPC).__nce43ee4403938454977cd110() == player.apoh().__nce43ee4403938454977cd110())
                                        {
                                            hasHitSth = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (hasHitSth)
                    {
                        player.udb();
                    }
                    // ls.Count includes targets rejected by the side test, so any entity in the
                    // field triggers tgn(0) or tgn(3) plus the camera shake. An empty field calls
                    // tgn(4) instead.
                    if (ls.Count > 0)
                    {
                        if (UnityEngine.Random.value < 0.5)
                        {
                            tgn(0);
                        }
                        else
                        {
                            tgn(3);
                        }
                        TriggerNoise(false);
                    }
                    else
                    {
                        tgn(4);
                    }
                }
            }
        }

        /// <summary>
        /// A priority shake uses a quarter of noiseAmount, so 3 becomes 0.75, while the range stays
        /// the same.
        /// </summary>
        private void TriggerNoise(bool priority)
        {
            if (!priority)
            {
                MonoBasicLevel.levelManager.arnh().ajp(noise, noiseAmount);
            }
            else
            {
                MonoBasicLevel.levelManager.arnh().ajp(noise, noiseAmount * 0.25f);
            }
        }
        #endregion

        #region Interface Methods
        /// <summary>
        /// Returns the value set by InitSelfAttack.
        /// </summary>
        public override int __n1347c120e654db31caff99d4()
        {
            return this.selfAttackDamage;
        }

        public override int __ndce37f3512b6337d27290436()
        {
            return this.selfAttackDamageLastTime;
        }

        public override void __n01da380a2b8585b596309066(int value)
        {
        }

        public override void __n730cf5cef8fe9097fe1f450c(float value)
        {
        }

        public override void __n7d2862621c8bd4880d60e30b()
        {
        }

        /// <summary>
        /// Clears the swing timers, cancels any pending hit, then reapplies the animation setup
        /// after the base call.
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 pos, bool autoTrans)
        {
            base.__n58f7b0780592032e4d8602a3(pos, autoTrans);
            shootTimer = 0;
            shootDuration = 0;
            hitDelayTimer = -0.1f;
            __n30f3eb204192f8496e6b3b83();
        }

        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            UpdateAnimation();
        }

        public void InitSelfAttack(int SelfAttackDamgeLastTime, int SelfAttackDamge)
        {
            this.selfAttackDamageLastTime = SelfAttackDamgeLastTime;
            this.selfAttackDamage = SelfAttackDamge;
        }

        public void SetPlayerId(int id)
        {
            playerId = id;
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 999999;
        }

        /// <summary>
        /// Damage is attackDamage, times targetDamageScale for matching kinds, times a critical
        /// multiplier, times 1 + tjk. With 40, a match, crit with tly 0.5 and tjk 0.1, that is 40 ×
        /// 0.47 × 2.5 × 1.1 = 51.7.
        /// </summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision collisionRef)
        {
            Vector3 vector = collisionRef.GetPos();
            float finalValue = this.attackDamage.value;
            float scale = EntityClassifier.Matches(collisionRef.GetEntityKind(), 805306368) ? this.targetDamageScale.value : 1f;
            float damage = finalValue * scale;
            AttackData.AttackLevel attackLevel;
            if (this.isFully)
            {
                // Mathf.Max keeps the critical multiplier at 1 or above, so a negative tly never
                // makes a crit weaker than a normal hit.
                damage *= Mathf.Max(1f, 2f + player.tly.value);
                attackLevel = AttackData.AttackLevel.AL_CRI;
            }
            else
            {
                attackLevel = AttackData.AttackLevel.AL_NORMAL;
            }
            damage *= 1 + player.tjk.value;
            // The direction is atan2 in the x–z plane from the muzzle to the target.
            return DataLogicV2.ModifyAttackAttributeScale(new AttackData(this.__n52b8ce9529783f5de541b487(), damage, player.__n1f18d650d205d71d934c3646(), true, this.finalShotValue.value, Mathf.Atan2(vector.z - this.muzzleTransform.position.z, vector.x - this.muzzleTransform.position.x), AttackData.AttackFeature.AF_STRONG_HIT, AttackData.AttackType.AT_PHYSICAL, AttackData.AttackSource.AS_WEAPON_FIST, AttackData.AttackRange.AR_MELEE_NARROW, AttackData.AttackMode.AM_NORMAL, attackLevel));
        }

        public int __nce43ee4403938454977cd110()
        {
            return 0;
        }

        /// <summary>
        /// Sets the new swing time and clip speeds, then derives speedScale against the starting
        /// value. With a base of 0.5 and a new 0.25, the attack state and hit delay halve.
        /// </summary>
        public override void __n12200e3db252eac7e87be072(float value)
        {
            this.finalShootTime.value = value;
            this.animation[this.animationStandbyAttack].speed = this.shootAnimationDuration / this.finalShootTime.value;
            this.animation[this.animationRunningAttack].speed = this.shootAnimationDuration / this.finalShootTime.value;
            this.speedScale = value / this.baseShootTime;
        }

        public override float __n471c3cec4a5849072570e14a()
        {
            return this.finalShootTime.value;
        }

        public override void __n465a2bc90d4b81f7bbea3071()
        {
            this.allowShoot = false;
        }
        #endregion
    }
}
