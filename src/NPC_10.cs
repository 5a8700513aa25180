/*
 * Drives an enemy that walks toward a target, dashes in for repeated close hits, and fires arrows
 * from a distance. Its state lives in odp (0 spawning, 1 moving, 2 close combat, 5 bow, 3 dying),
 * with odq as a countdown and odo holding each state's starting duration at the same index. One
 * overridden method picks the animation for the current state and another runs its logic, and both
 * throw for any other state number. The constructor fills stats from NPC_10_Data for the current
 * level and then resets, which sets up the animations and picks the first state. The bow values
 * are static, so all instances share them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
public class NPC_10 : BaseNPC {
    #region 计算判定区常量
    /// <summary>
    /// SHOOT and SWORD_ATTACK index the sound list oax, with SWORD_ATTACK and SWORD_ATTACK + 1 as
    /// the two bow sounds. BOW_ATTACK is the state number in odp and also the index of that state's
    /// duration in odo.
    /// </summary>
    protected const int SHOOT = 2;
    protected const int BOW_ATTACK = 5;
    protected const int SWORD_ATTACK = 4;
    #endregion

    #region 常量
    /// <summary>
    /// Seconds into each loop of the far-attack clip at which the first bow sound starts; the
    /// window is 0.1 s wide.
    /// </summary>
    protected const float BOW_SHOOT_DURATION = 0.5f;
    protected const int BOW_SHOOT_TRIGGER = 5;
    protected const float STRAFE_RATIO = 1.45f;
    protected const float SWORD_ATTACK_RANGE = 5f;
    #endregion

    #region CLIP
    protected int entityTypeId;
    protected string runClip;
    protected string hitClip;
    protected string nearAttackClip;
    protected string farAttackClip;
    protected string takeArrowClip;
    protected string dieClip;
    protected string bornClip;
    #endregion

    #region 做动作用计时器
    /// <summary>
    /// Close-combat phase: isNearAttacking is false while dashing toward the target and true once
    /// in reach; nearAttackTimer counts down to the next hit.
    /// </summary>
    protected float nearAttackTimer;
    protected bool isNearAttacking;
    #endregion

    #region 技能判定
    /// <summary>
    /// bowCooldownTimer counts down only during CanBowAttack calls with the target in range.
    /// bowAnimStarted makes the bow state cross-fade its clip, takeArrowPending replays the
    /// take-arrow clip in state 1, and arrowFired limits each bow state to one arrow.
    /// </summary>
    protected float bowCooldownTimer;
    protected bool bowAnimStarted;
    protected bool takeArrowPending;
    protected bool arrowFired;
    #endregion

    #region 移动和战斗
    /// <summary>
    /// Render queue of the first material, cached on reset and restored when the spawn state ends.
    /// </summary>
    protected int originalRenderQueue;
    protected float nearAttackInterval;
    /// <summary>
    /// Each threshold is extended by the target's own value. Dashing stops under dashStopRange,
    /// hitting starts under nearAttackRange and ends above nearAttackExitRange, so 65 &lt; 90 &lt;
    /// 100 stops the NPC from flickering between states at the edge.
    /// </summary>
    protected float nearAttackRange;
    protected float dashStopRange;
    protected float nearAttackExitRange;
    /// <summary>
    /// Depth offsets are multiplied by this before the close-combat range checks, so reach along z
    /// is shorter: a target 100 away purely in z counts as 80.
    /// </summary>
    protected float depthRatio;
    protected float dashSpeed;
    public float attackPower;
    /// <summary>
    /// Static, so each construction overwrites these for every instance of this class and its
    /// subclasses.
    /// </summary>
    protected static float bowCooldown;  //攻击CD
    protected static float bowDrawRatio;
    public static float arrowAttackPower;  //弓箭攻击力
    protected static float arrowSpeed;
    protected static float bowRange;
    // The shared values above under the names NPC_200 uses.
    protected static float farAttackSpeed { get { return bowCooldown; } set { bowCooldown = value; } }
    protected static float farAttackDelay { get { return bowDrawRatio; } set { bowDrawRatio = value; } }
    public static float farAttackPower { get { return arrowAttackPower; } set { arrowAttackPower = value; } }
    protected static float arrowRange { get { return bowRange; } set { bowRange = value; } }
    #endregion

    #region 其它状态
    /// <summary>
    /// Seconds until the next idle cue in state 1; reseeded to 0–5 s each time it runs out.
    /// </summary>
    protected float idleTimer;
    #endregion

    #region 构造函数
    public NPC_10(GameObject gameObject, int camp, int groupId, bool isClientFlipped, int belongToCampId, List<int> buffIds, List<int> buffActorIds, List<int> buffThisLevelMinusIds, List<int> buffNextLevelMinusIds, List<int> buffEntityIds, bool enableBounty, bool enableItemDrop, int corId) {
        // Level id that selects the stat rows read from NPC_10_Data.
        int id = MonoBasicLevel.levelManager.aroz();
        entityTypeId = 805306880;
        runClip = "NPC_10Run";
        hitClip = "NPC_10Hit";
        nearAttackClip = "NPC_10NearAttack";
        farAttackClip = "NPC_10FarAttack";
        takeArrowClip = "NPC_10TakeArrow";
        // Random death clip: a value below 0.10 gives Die_3 (10%), below 0.55 gives Die_2 (45%),
        // and anything else gives Die_1 (45%).
        float prob = Random.value;
        if (prob < 0.10f) {
            dieClip = "NPC_10Die_3";
        }
        else if (prob < 0.55f) {
            dieClip = "NPC_10Die_2";
        }
        else {
            dieClip = "NPC_10Die_1";
        }
        bornClip = "NPC_10Born";
        oba = 60;
        obb = NPC_10_Data.cgs(id);
        obc = 100;
        obd = 50f;
        obe = 50f;
        obf = 120f;
        obg = 1f;
        obh = 866f;
        obm = NPC_10_Data.apdj(id);
        nearAttackInterval = 0.11f;
        nearAttackRange = 90f;
        dashStopRange = 65f;
        nearAttackExitRange = 100f;
        depthRatio = 0.8f;
        dashSpeed = 800f;
        attackPower = NPC_10_Data.cgt(id);
        bowCooldown = NPC_10_Data.cgv(id);
        bowDrawRatio = 0.834f;
        arrowAttackPower = NPC_10_Data.cgw(id);
        arrowSpeed = 2000f;
        bowRange = 550f;
        odn = NPC_10_Data.cgu(id);
        // Base setup runs here. The override below reads odm and ofb, which this constructor does
        // not set before this point.
        ogc(gameObject, 805306880, camp, groupId, belongToCampId, buffIds, buffActorIds, buffThisLevelMinusIds, buffNextLevelMinusIds, buffEntityIds, enableBounty, enableItemDrop, corId);
        // When this base condition holds, melee power comes from odm, and bow cooldown and arrow
        // power come from UniqueNPCData keyed by ofb, replacing the level values.
        if (__nd06c8c4e25bc1b0d9a54de5e()) {
            attackPower = odm;
            bowCooldown = UniqueNPCData.iwq[ofb];
            arrowAttackPower = UniqueNPCData.GetAttack(ofb);
        }

        // Two one-shot sounds are appended to oax, so their positions in the list follow whatever
        // the base setup already added.
        AudioSource bowDraw = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/BowDraw")) as GameObject).GetComponent<AudioSource>();
        bowDraw.loop = false;
        oax.Add(bowDraw);
        AudioSource arrowShot = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/ArrowShot")) as GameObject).GetComponent<AudioSource>();
        arrowShot.loop = false;
        oax.Add(arrowShot);
        // Starting countdowns per state: 0.6 s for spawning, 3.4 s for dying and 1.916 s for the
        // bow. The entries for states 1 and 2 stay 0.
        odo = new float[] { 0.6f, 0f, 0f, 3.4f, 0f, 0f };
        odo[5] = 1.916f;
        // Reset runs last, so animation setup sees the final clips and the bow cooldown starts
        // from its final value.
        __naf6e7a8f6997348343d9e0e7(isClientFlipped);
    }

    /// <summary>
    /// Lets a subclass skip this class's stat setup, fill the fields itself and then call InitNPC
    /// with its own entity type.
    /// </summary>
    protected NPC_10() : base() {
    }

    protected void InitNPC(GameObject gameObject, int entityType, int camp, int groupId, int belongToCampId, List<int> buffIds, List<int> buffActorIds, List<int> buffThisLevelMinusIds, List<int> buffNextLevelMinusIds, List<int> buffEntityIds, bool enableBounty, bool enableItemDrop, int corId) {
        ogc(gameObject, entityType, camp, groupId, belongToCampId, buffIds, buffActorIds, buffThisLevelMinusIds, buffNextLevelMinusIds, buffEntityIds, enableBounty, enableItemDrop, corId);
    }
    #endregion

    #region 动画
    /// <summary>
    /// Run speed is obe / obd (1.0 with this class's 50 and 50), cut to about 77% when the base
    /// condition used in the constructor holds. Hit and take-arrow clips sit on layer 3 with
    /// additive blending so they play over the run animation. Death and spawn clips clamp, so their
    /// last frame holds.
    /// </summary>
    public override void __n30f3eb204192f8496e6b3b83() {
        oaq.wrapMode = WrapMode.Loop;
        float speed;
        if (__nd06c8c4e25bc1b0d9a54de5e()) {
            speed = obe / obd * 0.7692308f;
        }
        else {
            speed = obe / obd;
        }
        oaq[runClip].speed = speed;
        oaq[hitClip].layer = 3;
        oaq[hitClip].blendMode = AnimationBlendMode.Additive;
        oaq[hitClip].weight = 1.0f;
        oaq[hitClip].wrapMode = WrapMode.Once;
        oaq[hitClip].speed = 1.0f;
        oaq[dieClip].speed = 1.2f;
        oaq[dieClip].wrapMode = WrapMode.ClampForever;

        oaq[takeArrowClip].layer = 3;
        oaq[takeArrowClip].blendMode = AnimationBlendMode.Additive;
        oaq[takeArrowClip].weight = 1.0f;
        oaq[takeArrowClip].wrapMode = WrapMode.Once;

        oaq[bornClip].wrapMode = WrapMode.ClampForever;
    }
    #endregion

    #region 重置
    /// <summary>
    /// Clears the timers and knockback, rebuilds the animation settings and fills the bow cooldown,
    /// so a new or reset NPC waits one whole cooldown before its first shot. Unless recognized, it
    /// enters the spawn state for odo[0] seconds; otherwise it starts in state 1. The idle cue gets
    /// a random 0–5 s delay.
    /// </summary>
    protected override void __naf6e7a8f6997348343d9e0e7(bool recognized) {
        odt = 0f;
        odu = 0f;
        __n30f3eb204192f8496e6b3b83();
        nearAttackTimer = 0f;
        isNearAttacking = false;
        bowCooldownTimer = bowCooldown;
        bowAnimStarted = false;
        takeArrowPending = false;
        arrowFired = false;
        originalRenderQueue = ((Renderer)__n5aed7c4675fb4d97c356f668()).materials[0].renderQueue;
        odr = 0f;
        ods = 0f;
        if (!recognized) {
            odp = 0;
            odq = odo[0];
            __n1b47e3acf9cd496936430df4();
        }
        else {
            odp = 1;
        }

        idleTimer = Random.value * 5f;
    }
    #endregion

    #region 状态转换函数
    /// <summary>
    /// Chooses the animations for the current state on each call; the state changes themselves
    /// happen in the next method.
    /// </summary>
    protected override void __nca6c6588fa01171b20074034() {
        switch (odp) {
            case 0:
                oaq.CrossFade(bornClip);
                break;
            case 1:
                oaq.CrossFade(runClip);
                // The idle countdown runs only in this state. When it goes below zero it is
                // reseeded and cue 2 is sent through odx.
                if (idleTimer >= 0f) {
                    idleTimer -= Time.deltaTime;
                }

                if (oaz) {
                    oaq.Play(hitClip);
                    odx.kji(3);
                }

                if (idleTimer < 0f) {
                    idleTimer = Random.value * 5f;
                    odx.kji(2);
                }
                // This flag stays set after a shot until the bow flags are cleared further down,
                // and until then each call restarts the take-arrow clip at 0.02 s.
                if (takeArrowPending) {
                    oaq.Play(takeArrowClip);
                    oaq[takeArrowClip].time = 0.02f;
                }
                break;
            case 2: 
                oaq.CrossFade(nearAttackClip, 0.1f);
                break;
            case BOW_ATTACK: 
                if (bowAnimStarted) {
                    oaq.CrossFade(farAttackClip, 0.1f);
                }
                // Finds the time within the current loop of the far-attack clip. With a 2 s clip
                // at 4.55 s, state is 2 and relative is 0.55, inside the 0.5–0.6 window, so the
                // first bow sound starts.
                int state = (int)(oaq[farAttackClip].time / oaq[farAttackClip].length);
                float relative =
                    oaq[farAttackClip].time - oaq[farAttackClip].length * state;
                if (relative > BOW_SHOOT_DURATION
                    && relative < BOW_SHOOT_DURATION + 0.1f) {
                    // A sound starts only if it is not already playing and none of the base checks
                    // blocks it.
                    if (!oax[SWORD_ATTACK].isPlaying) {
                        if (!__naa891924644baa2b5f8d6179()) {
                            if (!__n9cf3dfc3c7e7762c2089883a() && !__n988af319139bfea146ca2abd()) {
                                if (!__n4e94a349ac855273f3075374()) {
                                    __n8f6314042f2a1bd8faa382a8(SWORD_ATTACK, false);
                                }
                            }
                        }
                    }
                }
                // A second window, 1.45–1.55 s into the loop, starts the next sound in the list.
                if (relative > 1.45f
                    && relative < 1.45f + 0.1f) {
                    if (!oax[SWORD_ATTACK + 1].isPlaying) {
                        if (!__naa891924644baa2b5f8d6179()) {
                            if (!__n9cf3dfc3c7e7762c2089883a() && !__n988af319139bfea146ca2abd()) {
                                if (!__n4e94a349ac855273f3075374()) {
                                    __n8f6314042f2a1bd8faa382a8(SWORD_ATTACK + 1, false);
                                }
                            }
                        }
                    }
                }
                break;
            case 3:
                if (!__n988af319139bfea146ca2abd()) {
                    // When oem is set, the death clip is forced to Die_2, overriding the random
                    // choice.
                    if (oem) {
                        dieClip = "NPC_10Die_2";
                    }
                    oaq.Play(dieClip);
                    odx.kji(4);
                }
                break;
            default:
                throw new MoleExceptions.InvalidStateException();
        }
    }
    #endregion

    #region 状态执行函数
    /// <summary>
    /// Runs each state's behaviour and moves between states.
    /// </summary>
    protected override void __n4e399d0536e9eb556ea05e7c() {
        switch (odp) {
            case 0:
                // odq still equals its starting value only on the first call after entry, so sound
                // 1 plays once per spawn.
                if (odq == odo[0]) {
                    __n8f6314042f2a1bd8faa382a8(1, false);
                }
                odq -= Time.deltaTime;
                if (odq <= 0f) {
                    ((Renderer)__n5aed7c4675fb4d97c356f668()).materials[0].renderQueue = originalRenderQueue;
                    odp = 1;
                }
                break;
            case 1:
                apjh();
                UpdateMoveTarget();
                // From state 1 the NPC tries close combat first and then the bow, and only when
                // none of the three base checks holds; otherwise it keeps following its move
                // target.
                if (!__n05646391b345038aa5330b36()) {
                    if (!__n4e94a349ac855273f3075374() && !__n25537ca1b3e6d7e7066c7690()) {
                        if (IsInNearAttackRange()) {
                            odp = 2;
                            odq = odo[2];
                        }
                        else if (CanBowAttack()) {
                            // The bow is skipped only when the base check holds and the target's
                            // classification also matches the given mask.
                            if (!__n025988bb70dbf30b6dc64ff8() || !EntityClassifier.MatchAssignation((odv as ICollision).__ndbc1b4c900ffe48d575b5da5(), 1073741824)) {
                                odp = BOW_ATTACK;
                                odq = odo[BOW_ATTACK];
                            }
                        }
                    }
                }
                break;
            case 2:
                UpdateNearAttack();
                break;
            case BOW_ATTACK:
                UpdateBowAttack();
                break;
            case 3:
                __ne07b7ccc462a059149c33aed();
                odq -= Time.deltaTime;
                // Once the dying countdown reaches 0.72 s or less, oav.aozw(6) is called unless
                // oav.aozx() already returns true.
                if (odq <= 0.24f * 3) {
                    if (!oav.aozx()) {
                        oav.aozw(6);
                    }
                }
                break;
            default:
                throw new MoleExceptions.InvalidStateException();
        }
    }
    #endregion

    #region 行为判定函数
    /// <summary>
    /// Distance uses x and depth scaled by depthRatio. dx 60 and dz 100 give sqrt(3600 + 6400) =
    /// 100, which is outside 90 unless the target adds more than 10.
    /// </summary>
    protected bool IsInNearAttackRange() {
        if (!HasMoveTarget()) {
            return false;
        }
        Vector3 targetPos = odv.__nbd4fc42a21f1f860a1030e6e();
        float dx = targetPos.x - oar.position.x;
        float dz = (targetPos.z - oar.position.z) * depthRatio;
        float dist = Mathf.Sqrt(dx * dx + dz * dz);
        if (dist < nearAttackRange + odv.__n452ba1ddef80246c48be7690()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Has two phases. It dashes toward the target until within dashStopRange, then hits at fixed
    /// intervals until the target leaves nearAttackExitRange, which returns it to state 1 and
    /// restarts the bow cooldown.
    /// </summary>
    protected void UpdateNearAttack() {
        if (!HasMoveTarget()) {
            return;
        }

        Vector3 targetPos = odv.__nbd4fc42a21f1f860a1030e6e();
        if (isNearAttacking) {
            float dx = targetPos.x - oar.position.x;
            // Positive scale.x means facing −x, the same way arrows fly, so the NPC mirrors itself
            // whenever the target is on the other side.
            if (dx > 0f && oar.localScale.x > 0f) {
                TransformExtension.aoqi(oar, -oar.localScale.z);
            }
            else if (dx < 0f && oar.localScale.x < 0f) {
                TransformExtension.aoqi(oar, oar.localScale.z);
            }
            // With nearAttackInterval at 0.11, the hit routine runs about nine times a second; the
            // hit sound restarts only once the previous one has ended.
            nearAttackTimer -= Time.deltaTime;
            if (nearAttackTimer <= 0f) {
                nearAttackTimer = nearAttackInterval;
                __n1151f11ed415c0ac26da23db();
                if (!oax[SHOOT].isPlaying) {
                    __n8f6314042f2a1bd8faa382a8(SHOOT, false);
                }
            }
            if (!HasMoveTarget() || Vector2.Distance(
                new Vector2(0f, 0f), 
                new Vector2(
                    targetPos.x - oar.position.x,
                    (targetPos.z - oar.position.z) * depthRatio
                )) 
                > nearAttackExitRange + odv.__n452ba1ddef80246c48be7690()) {
                isNearAttacking = false;
                nearAttackTimer = 0f;
                __n48a107005a3501ec9657e995();
                odp = 1;
                odq = odo[1];
                bowCooldownTimer = bowCooldown;
            }
        }
        else {
            // Moves dashSpeed units per second along the flat direction to the target. If the NPC
            // already stands on the target, the direction is zero and it does not move.
            var ratio = new Vector2(
                targetPos.x - oar.position.x,
                targetPos.z - oar.position.z);
            float dx = ratio.normalized.x * dashSpeed * Time.deltaTime;
            float dz = ratio.normalized.y * dashSpeed * Time.deltaTime;
            
            // Height is derived from depth through LevelConstants.agxh, so y stays tied to z while
            // dashing.
            oar.position = new Vector3(oar.position.x + dx,
                                       (oar.position.z + dz) * LevelConstants.agxh,
                                       oar.position.z + dz);
            if (Vector2.Distance(
                new Vector2(0f, 0f), 
                new Vector2(
                    targetPos.x - oar.position.x,
                    (targetPos.z - oar.position.z) * depthRatio))
                < dashStopRange + odv.__n452ba1ddef80246c48be7690()) {
                // On entering the hit phase, the first hit is scheduled one interval later.
                isNearAttacking = true;
                nearAttackTimer = nearAttackInterval;
                __nc62eb9f702c5de92c10120f5();
            }
        }
    }

    /// <summary>
    /// Picks where the collision manager steers this NPC: its own position when nothing applies,
    /// the target's position, or the level manager's position when there is no target but the base
    /// check holds. The first of three base checks that holds replaces this with the NPC's position
    /// plus its offset. Nothing is set while the opening check holds.
    /// </summary>
    protected void UpdateMoveTarget() {
        if (__na55d69c8253f3bee6326d2ea()) {
            return;
        }

        Vector3 targetPos = oar.position;
        if (HasMoveTarget()) {
            targetPos = odv.__nbd4fc42a21f1f860a1030e6e();
        }
        else if (__n025988bb70dbf30b6dc64ff8()) {
            targetPos = MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e();
        }

        if (__n4e94a349ac855273f3075374()) {
            targetPos = oar.position + oex;
        }
        else if (__n05646391b345038aa5330b36()) {
            targetPos = oar.position + oez;
        }
        else if (__n25537ca1b3e6d7e7066c7690()) {
            targetPos = oar.position + ofa;
        }

        CollisionManager.kjs(this, targetPos);
    }

    /// <summary>
    /// Unlike the close-range check, this distance is not scaled by depthRatio: dx 300 and dz 400
    /// give 500, within 550. The cooldown ticks only during calls made with the target in range,
    /// and the method returns true once it reaches zero.
    /// </summary>
    protected bool CanBowAttack() {
        if (!HasMoveTarget()) {
            return false;
        }
        Vector3 targetPos = odv.__nbd4fc42a21f1f860a1030e6e();
        float dx = targetPos.x - oar.position.x;
        float dz = targetPos.z - oar.position.z;
        float dist = Mathf.Sqrt(dx * dx + dz * dz);
        if (dist <= bowRange) {
            if (bowCooldownTimer > 0f) {
                bowCooldownTimer -= Time.deltaTime;
            }
            if (bowCooldownTimer <= 0f) {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 细节内容
    /// <summary>
    /// Virtual, so subclasses can replace the shot. The arrow fires once, when the countdown drops
    /// below odo[5] × (1 − bowDrawRatio): 1.916 × 0.166 ≈ 0.318 s left, about 1.6 s in. At zero the
    /// NPC returns to state 1, restarts the cooldown and queues the take-arrow clip.
    /// </summary>
    protected virtual void UpdateBowAttack() {
        if (!HasMoveTarget()) {
            return;
        }
        if (odq == odo[BOW_ATTACK]) {
            bowAnimStarted = true;
            arrowFired = false;
        }
        odq -= Time.deltaTime;
        float timer = odo[BOW_ATTACK] * (1f - bowDrawRatio);
        if (odq < timer && !arrowFired) {
            arrowFired = true;
            Vector3 scale = oar.localScale;
            // Arrow speed is negative when scale.x is positive, matching the facing used by the
            // close-range flip.
            if (scale.x > 0f) {
                MonoBasicLevel.levelManager.arnr().agvv((int)oar.position.x, (int)oar.position.z, -arrowSpeed, arrowAttackPower, (float)obq, this, oam);
            }
            else {
                MonoBasicLevel.levelManager.arnr().agvv((int)oar.position.x, (int)oar.position.z, arrowSpeed, arrowAttackPower, (float)obq, this, oam);
            }
        }
        if (odq <= 0f) {
            odp = 1;
            odq = odo[1];
            bowCooldownTimer = bowCooldown;
            takeArrowPending = true;
        }
    }

    #endregion

    #region 基础继承函数
    /// <summary>
    /// Ends an active close-range attack before the base handling runs.
    /// </summary>
    public override void __n2e8646699a09ccbf73a50181(bool first, bool second) {
        if (isNearAttacking) {
            isNearAttacking = false;
            __n48a107005a3501ec9657e995();
        }
        base.__n2e8646699a09ccbf73a50181(first, second);
    }

    /// <summary>
    /// Ignored entirely when oay.arek() is true. After the base handling, the hit clip goes back to
    /// normal speed, undoing the knockback slowdown.
    /// </summary>
    protected override void __n0b8cdd05938091807dbc06c0(bool flag, float value, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) {
        if (oay.arek()) {
            return;
        }
        base.__n0b8cdd05938091807dbc06c0(flag, value, feature, type, level, range, mode, attacker);
        oaq[hitClip].speed = 1f;
    }

    /// <summary>
    /// Force is scaled by obv, obp and a level factor, then truncated to an int. Unless dying, the
    /// NPC returns to state 1, leaves close combat and gains velocity along angle: force 100 at
    /// angle 0 adds 100 to odr and 0 to ods. An expired bow cooldown restarts, but a running one
    /// keeps its progress.
    /// </summary>
    public override void __n86b0fd7a0f97f4f4c0be18e2(int force, float angle) {
        if (oay.arek()) {
            return;
        }
        force = (int)(force * (obv * obp * NPCData.cbf(MonoBasicLevel.levelManager.aroz(), ogc(default(List<int>)))));
        if (odp != 3) {
            odp = 1;
            if (isNearAttacking) {
                isNearAttacking = false;
                __n48a107005a3501ec9657e995();
            }
            if (bowCooldownTimer <= 0f) {
                bowCooldownTimer = bowCooldown;
            }
            odr += force * Mathf.Cos(angle);
            ods += force * Mathf.Sin(angle);
            oaq[hitClip].speed = 0.3f;
        }
    }

    /// <summary>
    /// Clears both bow animation flags after the base handling.
    /// </summary>
    protected override void __nd2e51b03551aa31208530556() {
        base.__nd2e51b03551aa31208530556();
        bowAnimStarted = false;
        takeArrowPending = false;
    }

    /// <summary>
    /// The base handling is skipped while in the bow state.
    /// </summary>
    public override void __n48a107005a3501ec9657e995() {
        if (odp != BOW_ATTACK) {
            base.__n48a107005a3501ec9657e995();
        }
    }

    public override float __n01ba4719c80b6fe911b091a7() {
        return depthRatio;
    }

    /// <summary>
    /// Exit range plus the target's value, for example 100 + 20 = 120, or 100 alone with no target.
    /// </summary>
    public override int __n2b4c342f5433ebe591a1da77() {
        int basic = (int)nearAttackExitRange;
        return basic + ((HasMoveTarget()) ? odv.__n452ba1ddef80246c48be7690() : 0);
    }

    /// <summary>
    /// Builds a light, single-target melee hit using attackPower, aimed by atan2 of the depth and x
    /// offsets to the target, and passes it through DataLogicV2.abif.
    /// </summary>
    public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target) {
        Vector3 targetPos = target.__nbd4fc42a21f1f860a1030e6e();
        return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), attackPower, __n1f18d650d205d71d934c3646(), true, obq, Mathf.Atan2(targetPos.z - oar.position.z, targetPos.x - oar.position.x), AttackData.AttackFeature.None, AttackData.AttackType.Melee, AttackData.AttackSource.Normal, AttackData.AttackRange.Single, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light));
    }

    /// <summary>
    /// arrowAttackPower is static, so this scaling applies to the value that all instances share.
    /// </summary>
    public override void __n66ccdeadef729277d7d3d36f(float hpBase, float atkBase) {
        base.__n66ccdeadef729277d7d3d36f(hpBase, atkBase);
        attackPower *= atkBase;
        arrowAttackPower *= atkBase;
    }
    #endregion
}

}
