/*
 * Drives a held, continuous saw-style weapon: while controller slot `sxd + 1` reports 2 the
 * character keeps attacking, and a 1 or 3 stops it. `UpdateAttack` strikes up to three targets at
 * the start of each `attackInterval` cycle. `UpdateAnimation` loops the middle part of the attack
 * clips, standing or moving, and plays end and recover clips when the attack stops. `isAttacking`
 * is the shared flag between the two. `UpdateBladeTexture` swaps the skin's UV mapping between two
 * tables every 0.04 s. The constructor reads per-skin tables and adds looping audio, and
 * `__n30f3eb204192f8496e6b3b83` configures the clip layers and speeds.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PlayerWithZigZaw : BasePlayerState, IAttackerV2
    {
        protected const int ComboCount = 3;
        protected const int AttackLayer = 4;
        private const float UvSwapInterval = 0.04f;
        protected const int MaxHitTargets = 3;

        /// <summary>
        /// True from the frame the button reports 2 until it reports 1 or 3, or until a reset or
        /// `__n465a2bc90d4b81f7bbea3071` clears it; both the strike timing and the looping clips
        /// depend on it.
        /// </summary>
        protected bool isAttacking;
        protected bool attackHeld;
        /// <summary>
        /// Counts down within one attack cycle; a strike happens on each frame where it equals
        /// `attackInterval`, which happens on the first attacking frame and after each reload.
        /// </summary>
        protected float attackTimer;

        protected string idleAnimation;
        protected string moveAnimation;
        protected string moveAttackAnimation;
        protected string attackAnimation;
        protected string attackEndAnimation;
        protected string attackRecoverAnimation;
        protected string extraIdleAnimation;
        protected string extraMoveAnimation;
        protected string actionIdleAnimation;
        protected string actionMoveAnimation;
        protected string dieAnimation;

        protected SafeFloat attackInterval;
        /// <summary>
        /// A short nominal clip length; clip speed is this over the interval, so 0.1 / 0.2 gives
        /// 0.5.
        /// </summary>
        protected float attackAnimationLength;

        protected SafeFloat criticalChance;
        protected SafeFloat facingTolerance;

        protected int spreadAngle;

        protected SafeFloat attackRange;
        protected SafeFloat attackAngle;
        protected SafeFloat attackDepthRatio;

        protected float shakeAmount;
        protected float shakeTime;

        /// <summary>
        /// Starts at 0, so the first texture update swaps right away and then every 0.04 s.
        /// </summary>
        private float uvSwapTimer;
        /// <summary>
        /// Picks which of the two UV tables is applied next, and is flipped after each swap.
        /// </summary>
        private bool useAlternateUv;

        /// <summary>
        /// Holds the two UV tables, indexed by `sxe.value`, that `UpdateBladeTexture` alternates
        /// between.
        /// </summary>
        private RoleTexture roleTexture;

        protected bool isCriticalHit;

        public PlayerWithZigZaw(Animation pAnimation, Transform pTransform, BasicPlayer pBasicPlayer, GameObject pSituationalAnimationTarget, int pHp, int pCharacterLevel, int pWeaponLevel, int pWeaponSkinType, RoleTexture pRoleTexture, int[] pHpConstants, int[] pAttackConstants) : base(pAnimation, pTransform, pBasicPlayer, pHp, pCharacterLevel, pWeaponLevel, pWeaponSkinType, pHpConstants, pAttackConstants)
        {
            roleTexture = pRoleTexture;
            idleAnimation = WeaponGeneralLogicV2.aaqy[pWeaponSkinType];
            moveAnimation = WeaponGeneralLogicV2.aaqz[pWeaponSkinType];
            moveAttackAnimation = WeaponGeneralLogicV2.aara[pWeaponSkinType];
            attackAnimation = WeaponGeneralLogicV2.aarb[pWeaponSkinType];
            attackEndAnimation = WeaponGeneralLogicV2.aard[pWeaponSkinType];
            attackRecoverAnimation = WeaponGeneralLogicV2.aarf[pWeaponSkinType];
            extraIdleAnimation = WeaponGeneralLogicV2.aarg[pWeaponSkinType];
            extraMoveAnimation = WeaponGeneralLogicV2.aari[pWeaponSkinType];
            actionIdleAnimation = WeaponGeneralLogicV2.aaqx[pWeaponSkinType];
            actionMoveAnimation = WeaponGeneralLogicV2.aark[pWeaponSkinType];
            dieAnimation = "All_Die";
            // Seconds per strike: for example a table rate of 4 with `tma` 0 gives 0.25, and this
            // is later multiplied by `twk`.
            attackInterval = new SafeFloat(1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2(pWeaponSkinType, pWeaponLevel) / (1f + pBasicPlayer.tma.value));
            attackAnimationLength = 0.1f;
            criticalChance = new SafeFloat(WeaponGeneralLogicV2.aapr[pWeaponSkinType]);
            facingTolerance = new SafeFloat(WeaponGeneralLogicV2.aaps[pWeaponSkinType]);
            attackRange = new SafeFloat(WeaponGeneralLogicV2.aapx[pWeaponSkinType]);
            attackAngle = new SafeFloat(WeaponGeneralLogicV2.aaqe[pWeaponSkinType]);
            attackDepthRatio = new SafeFloat(WeaponGeneralLogicV2.aaqf[pWeaponSkinType]);
            spreadAngle = 0;
            shakeAmount = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(pWeaponSkinType);
            shakeTime = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(pWeaponSkinType);
            sxn.Add(1);
            if (MonoBasicLevel.levelManager.arpf())
            {
                sxn.AddRange(new int[] { 12, 29, 31, 33, 41 });
            }
            // The first existing audio entry and the idle loop are both set to loop, while the rev
            // sound added after them plays once.
            sxj[0].loop = true;
            AudioSource audioSource = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/ChainsawIdleLoop"))).GetComponent<AudioSource>();
            audioSource.loop = true;
            sxj.Add(audioSource);
            AudioSource audioSource2 = ((GameObject)Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/ChainsawRev"))).GetComponent<AudioSource>();
            audioSource2.loop = false;
            sxj.Add(audioSource2);
            isAttacking = false;
            attackHeld = false;
            // The `twk` scaling is applied before `__n30f3eb204192f8496e6b3b83` so that clip
            // speeds use the final interval.
            attackInterval.value *= swy.twk.value;
            attackTimer = 0f;
            __n30f3eb204192f8496e6b3b83();
        }

        /// <summary>
        /// All the attack clips sit on layer 2 as additive overlays, and their speed is set from
        /// the interval. The die clip uses layer 10 and is clamped so it holds its last frame.
        /// `sxl` gets a random 0 to 7 second countdown.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            swz[attackAnimation].layer = 2;
            swz[attackAnimation].speed = attackAnimationLength / attackInterval.value;
            swz[attackAnimation].blendMode = AnimationBlendMode.Additive;
            swz[attackEndAnimation].layer = 2;
            swz[attackEndAnimation].speed = attackAnimationLength / attackInterval.value;
            swz[attackEndAnimation].blendMode = AnimationBlendMode.Additive;
            swz[attackRecoverAnimation].layer = 2;
            swz[attackRecoverAnimation].blendMode = AnimationBlendMode.Additive;
            swz[moveAttackAnimation].layer = 2;
            swz[moveAttackAnimation].speed = attackAnimationLength / attackInterval.value;
            swz[moveAttackAnimation].blendMode = AnimationBlendMode.Additive;
            swz[extraIdleAnimation].layer = 1;
            swz[extraIdleAnimation].blendMode = AnimationBlendMode.Additive;
            swz[extraIdleAnimation].speed = 1.5f;
            swz[extraMoveAnimation].layer = 1;
            swz[extraMoveAnimation].blendMode = AnimationBlendMode.Additive;
            swz[extraMoveAnimation].speed = 2f;
            swz[actionIdleAnimation].layer = 2;
            swz[actionIdleAnimation].blendMode = AnimationBlendMode.Blend;
            swz[actionMoveAnimation].layer = 1;
            // The move action clip's time is preset to 0.1 s here, while the idle action clip is
            // left unchanged.
            swz[actionMoveAnimation].time = 0.1f;
            swz[actionMoveAnimation].blendMode = AnimationBlendMode.Additive;
            swz[dieAnimation].wrapMode = WrapMode.ClampForever;
            swz[dieAnimation].layer = 10;
            swz[dieAnimation].blendMode = AnimationBlendMode.Blend;
            sxl = Random.value * 7f;
        }

        /// <summary>
        /// Unlike a lock-based weapon, the base update always runs first; the attack step is then
        /// skipped when `arnc()` or `appo()` is true, and both steps are skipped when `arpa()` is
        /// true.
        /// </summary>
        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();

            if (!MonoBasicLevel.levelManager.arpa())
            {
                if (!MonoBasicLevel.levelManager.arnc() && !swy.appo())
                {
                    UpdateAttack();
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
        /// For `sxb` 1 it runs the standing attack cycle: start, then loop between 80% and 0.03 s,
        /// then on release switch to the end clip and at 85% to the recover clip. For `sxb` 2 it
        /// removes the standing attack clips and loops the moving attack clip. `sxb` 3 plays the
        /// die clip once and returns. The random idle cue, speed overlays, `sxc` action clips and
        /// blade texture update follow for the other states.
        /// </summary>
        protected void UpdateAnimation()
        {
            if (tgf)
            {
                return;
            }
            if (sxb == 3)
            {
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
                // The attack clip is started only if neither it nor the end clip is already
                // playing, so holding the attack does not restart it every frame; `tgn(0)` is
                // called on that start.
                if (isAttacking)
                {
                    if (!(swz.IsPlaying(attackAnimation) || swz.IsPlaying(attackEndAnimation)))
                    {
                        if (swz.IsPlaying(moveAnimation))
                        {
                            swz.Stop(moveAnimation);
                        }
                        swz.Play(attackAnimation);
                        swz[attackAnimation].time = 0.02f;
                        tgn(0);
                    }
                }
                else if (swz.IsPlaying(attackAnimation))
                {
                    // On release the end clip continues from the attack clip's current time, for
                    // example 0.05 s, instead of restarting; stopping all clips first clears other
                    // overlays.
                    float time = swz[attackAnimation].time;
                    swz.Stop();
                    swz.Play(attackEndAnimation);
                    swz[attackEndAnimation].time = time;
                    tgn(4);
                }
                else
                {
                    tgn(3);
                }
                // If the move clip is playing the idle clip cross-fades in now; otherwise it is
                // queued to start after the other clips finish.
                if (swz.IsPlaying(moveAnimation))
                {
                    swz.CrossFade(idleAnimation);
                }
                else
                {
                    AnimationState animationState = swz.CrossFadeQueued(idleAnimation, 0f, QueueMode.CompleteOthers);
                }
                if (swz.IsPlaying(moveAttackAnimation))
                {
                    swz.Stop(moveAttackAnimation);
                }
                // Jumping back to 0.03 s once past 80% keeps the attack clip looping its middle
                // section for as long as the attack is held.
                if (swz.IsPlaying(attackAnimation))
                {
                    if (swz[attackAnimation].normalizedTime >= 0.8f)
                    {
                        swz[attackAnimation].time = 0.03f;
                    }
                }
                else if (swz.IsPlaying(attackEndAnimation))
                {
                    // Past 85% the end clip is replaced by the recover clip from 0.02 s, which
                    // finishes the standing attack sequence.
                    if (swz[attackEndAnimation].normalizedTime >= 0.85f)
                    {
                        swz.Stop(attackEndAnimation);
                        swz.Play(attackRecoverAnimation);
                        swz[attackRecoverAnimation].time = 0.02f;
                    }
                }
            }
            else if (sxb == 2)
            {
                // Stationary attack, end, recover and action-idle clips are all stopped first so
                // that only the moving attack overlay can play while `sxb` is 2.
                if (swz.IsPlaying(attackAnimation))
                {
                    swz.Stop(attackAnimation);
                }
                if (swz.IsPlaying(attackEndAnimation))
                {
                    swz.Stop(attackEndAnimation);
                }
                if (swz.IsPlaying(attackRecoverAnimation))
                {
                    swz.Stop(attackRecoverAnimation);
                }
                if (swz.IsPlaying(actionIdleAnimation))
                {
                    swz.Stop(actionIdleAnimation);
                }
                swz.CrossFade(moveAnimation, 0f);
                if (isAttacking)
                {
                    if (!swz.IsPlaying(moveAttackAnimation))
                    {
                        swz[moveAttackAnimation].time = 0.02f;
                        swz.Play(moveAttackAnimation);
                        tgn(0);
                    }
                }
                else
                {
                    if (swz.IsPlaying(moveAttackAnimation))
                    {
                        swz.Stop(moveAttackAnimation);
                    }
                    tgn(3);
                }
                // The moving attack loops by jumping back to 0.02 s at 85%; this is reached only
                // while `isAttacking` is true, because the clip is stopped otherwise.
                if (swz.IsPlaying(moveAttackAnimation))
                {
                    if (swz[moveAttackAnimation].normalizedTime >= 0.85f)
                    {
                        swz[moveAttackAnimation].time = 0.02f;
                    }
                }
            }

            // A random 0 to 7 second countdown; when it expires it is re-rolled and `kji` is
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
            // While `apou()` is true the extra idle or extra move overlay starts for the current
            // `sxb`, and `kji(5)` is called every frame.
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
            // `sxc` is consumed here and starts the matching action clip for idle or move.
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
                    }
                }
            }
            // Runs on every animation update, including the frame that starts the die clip is
            // skipped because that path returns earlier.
            UpdateBladeTexture();
        }

        /// <summary>
        /// Reads controller slot `sxd + 1` each frame: 2 (with `sxc` false) starts attacking and
        /// loads the timer, and 1 or 3 stops it. While attacking it strikes whenever the timer
        /// equals the interval, then counts down and reloads at zero or below. Nothing happens
        /// while `sxb` is 3 or `uat()` is false.
        /// </summary>
        private void UpdateAttack()
        {
            if (sxb == 3 || !swy.uat())
            {
                return;
            }
            IController controller = swy.apnz();
            if (controller.__nbd4fc42a21f1f860a1030e6e(sxd + 1) == 2 && !sxc)
            {
                attackHeld = true;
                if (!isAttacking)
                {
                    isAttacking = true;
                    // The timer is loaded only on the first frame of an attack, so the strike
                    // check below fires on that same frame.
                    attackTimer = attackInterval.value;
                }
            }
            if (controller.__nbd4fc42a21f1f860a1030e6e(sxd + 1) == 1 || controller.__nbd4fc42a21f1f860a1030e6e(sxd + 1) == 3)
            {
                isAttacking = false;
                attackHeld = false;
            }

            if (isAttacking)
            {
                // The exact comparison matches only right after a load or reload. With an interval
                // of 0.3 and 0.1 s frames, it strikes on the first frame and then again after the
                // frame on which the timer reaches zero or below.
                if (Mathf.Abs(attackTimer - attackInterval.value) < float.Epsilon)
                {
                    apnd();
                    __nb526b58ea54eb5e51923aaa2();
                    // Arc in radians, a depth of ratio times range, and the range, filtered by
                    // `nvk` with the ally flag.
                    var nearbyColliders = CollisionManager.kjs(this, 
                        attackAngle.value * Mathf.Deg2Rad,
                        attackDepthRatio.value * attackRange.value,
                        attackRange.value, 
                        EntityData.nvk(swy.IsAlly()));
                    bool hitTarget = false;
                    // One critical roll per strike, shared by every target struck in it and read
                    // later by `__n3b1b7a15d2ef91320f5ba77`.
                    if (base.__n218dce40be32f613cff79013(criticalChance.value))
                    {
                        isCriticalHit = true;
                    }
                    else
                    {
                        isCriticalHit = false;
                    }
                    float deltaX;
                    bool hasNpc = false;
                    for (int j = 0; j < nearbyColliders.Count; j++)
                    {
                        // Only the first three results are processed.
                        if (j < 3)
                        {
                            ICollision collision = nearbyColliders[j];
                            Vector3 targetPosition = collision.__nbd4fc42a21f1f860a1030e6e();
                            deltaX = targetPosition.x - sxa.position.x;
                            // A target exactly level with the player gets a nonzero offset chosen
                            // from `__n1f18d650d205d71d934c3646()`, so the facing test always has
                            // a side.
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
                            // Targets are struck only when this returns false for their offset and
                            // `facingTolerance`.
                            if (!base.__n43882baa21a7479ae6990c2a(deltaX, facingTolerance.value))
                            {
                                InteractiveManager.nyw(this, collision, sxn.ToArray());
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
                                    hasNpc = true;
                                }
                            }
                        }
                    }
                    if (hasNpc)
                    {
                        __n79c2a5503350b435a0038d95();
                    }
                    if (hitTarget)
                    {
                        swy.udb();
                    }
                    // Shakes on every strike, even when the query found no targets.
                    ShakeScreen();
                }
                // Counts down after the strike check, so a reload to the interval at zero or below
                // makes the next frame strike.
                attackTimer -= Time.deltaTime;
                if (attackTimer <= 0f)
                {
                    attackTimer = attackInterval.value;
                }
            }
        }

        /// <summary>
        /// Uses the full shake amount and time on every strike.
        /// </summary>
        private void ShakeScreen()
        {
            MonoBasicLevel.levelManager.arnh().ajp(shakeAmount, shakeTime);
        }
        
        /// <summary>
        /// Every 0.04 s it reads the skin mesh's UV array and picks one of the two `roleTexture`
        /// tables for `sxe.value`. It remaps the UVs through `CalculateUvMap`, flips the choice and
        /// writes the array back to `sharedMesh.uv`. That write is what makes the change visible.
        /// </summary>
        protected void UpdateBladeTexture()
        {
            if (uvSwapTimer >= 0f)
            {
                uvSwapTimer -= Time.deltaTime;
                if (uvSwapTimer < 0f)
                {
                    uvSwapTimer = UvSwapInterval;
                    GameObject gameObject = sxa.gameObject;
                    Vector2[] uv = ((SkinnedMeshRenderer)gameObject.transform.Find("Player_Skin").renderer).sharedMesh.uv;
                    // `useAlternateUv` false selects `autoGunGrenadeDictionary`, and true selects
                    // `nearGunGrenadeDictionary`.
                    Vector2[] array = (!useAlternateUv) ? roleTexture.autoGunGrenadeDictionary[sxe.value] : roleTexture.nearGunGrenadeDictionary[sxe.value];
                    RoleUVGeneralLogic.CalculateUvMap(swy.apnp(), RoleUVGeneralLogic.GetWeaponIndex(swy.apnp(), WeaponGeneralLogicV2.aapc[sxe.value]), uv, array);
                    // Flipping the choice before the write-back means the next swap uses the other
                    // table.
                    useAlternateUv = !useAlternateUv;
                    ((SkinnedMeshRenderer)gameObject.transform.Find("Player_Skin").renderer).sharedMesh.uv = uv;
                }
            }
        }

        /// <summary>
        /// Clears the attack timer and flag and then re-applies clip setup, so the attack does not
        /// carry on after the reset.
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 a, bool b)
        {
            base.__n58f7b0780592032e4d8602a3(a, b);
            attackTimer = 0f;
            isAttacking = false;
            __n30f3eb204192f8496e6b3b83();
        }

        /// <summary>
        /// After the base call and one animation update, `tgk` is called with 3 and then 0.
        /// </summary>
        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            UpdateAnimation();
            tgk(3);
            tgk(0);
        }

        /// <summary>
        /// Calls `tgk` with 3 and 0 before the base method, which is the reverse of the order used
        /// in `__na06c8553813cf53188d73c1b`.
        /// </summary>
        public override void __nb9962538acb6bacba419740c()
        {
            tgk(3);
            tgk(0);
            base.__nb9962538acb6bacba419740c();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 999999;
        }

        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision a)
        {
            Vector3 vector = a.__nbd4fc42a21f1f860a1030e6e();
            // Base damage is scaled by `swy.appy` for the same controller slot used for input.
            float num = sxh.value * swy.appy(sxd + 1);
            AttackData.AttackLevel targetLevel;
            if (isCriticalHit)
            {
                // On a critical the multiplier is at least 1, for example `tly` 0.5 gives 2.5, and
                // level 3 is used instead of 2.
                num *= Mathf.Max(1f, 2f + swy.tly.value);
                targetLevel = AttackData.AttackLevel.ATTACK_LEVEL3;
            }
            else
            {
                targetLevel = AttackData.AttackLevel.ATTACK_LEVEL2;
            }
            num *= __n0b427acd4088d248408e38b3();
            // Passes zero knockback and attack mode 2, with the angle taken from atan2 of the z
            // and x offsets from `sxa`.
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), num, __na37473f76d4814e67eb34285(a), 
                true, 0f, Mathf.Atan2(vector.z - sxa.position.z, vector.x - sxa.position.x), 
                DataLogicV2.abif(sxe.value), DataLogicV2.aqxq(sxe.value), 
                DataLogicV2.aqxr(sxe.value), AttackData.AttackRange.ATTACK_RANGE2, AttackData.AttackMode.ATTACK_MODE2, targetLevel));
        }

        public override float __n86e3ab3f13112044c9290547()
        {
            return swy.twe.value;
        }

        public int __nce43ee4403938454977cd110()
        {
            return 0;
        }

        /// <summary>
        /// Clearing the flag stops strikes and, on the next animation update, moves a standing
        /// attack into its end clip.
        /// </summary>
        public override void __n465a2bc90d4b81f7bbea3071()
        {
            isAttacking = false;
        }

        /// <summary>
        /// All three attack clips are re-timed to the new interval; unlike a lock-based weapon
        /// there are no delays to rescale.
        /// </summary>
        public override void __n12200e3db252eac7e87be072(float a)
        {
            attackInterval.value = a;
            swz[attackAnimation].speed = attackAnimationLength / attackInterval.value;
            swz[attackEndAnimation].speed = attackAnimationLength / attackInterval.value;
            swz[moveAttackAnimation].speed = attackAnimationLength / attackInterval.value;
        }

        public override float __n471c3cec4a5849072570e14a()
        {
            return attackInterval.value;
        }
    }
}
