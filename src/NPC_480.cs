/*
 * A boss actor built on NPC_470 that takes its stats from NPC_480_Data for the current scene. It
 * sets up sounds, faces, effects and shader state, and spawns a separate phantom object that
 * follows it. One counter, the phantom hard skin count (0 to 16), links most of the logic. Shield
 * breaks in OnReceiveDamage raise it. A cooldown in UpdatePhantomHardSkin lowers it by one per
 * period, and RailGun and Rob each spend five. Every change re-adds a hard-skin buff, scales skill
 * damage through GetPhantomDeadExtraDamageRate, and sets how many of the eight pearl orbs circle
 * the body in OnUpdateParticle. Each AI tick runs the base AI and then moves and animates the
 * phantom. Animation events call the Skill_ and AnimationEvent_ methods, and OnEndInteraction and
 * OnDestroy stop or destroy the extra objects.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan {
///------------------------------------------
///    BOSS纹章 共创回忆
/// ------------------------------------------ 
public class NPC_480 : NPC_470
{
    /// <summary>
    /// Upper bound for m_PhantomHardSkinCount, enforced by the clamp in SetPhantomParticleTime; at
    /// two counts per pearl, 16 lights exactly the PEARL_CAP of 8 pearls (CeilToInt(16 / 2) = 8).
    /// </summary>
    public const int PHANTOM_HARD_SKIN_CAP = 16;
    public const int PEARL_CAP = 8;
    /// <summary>
    /// Height added above the actor or Body position for every pearl, both while orbiting and while
    /// parked hidden.
    /// </summary>
    public const float PEARL_HEIGHT = 120f;
    public const float PEARL_DISTANCE_NEAR = 140f;
    public const float PEARL_DISTANCE_FAR = 180f;
    /// <summary>
    /// Seconds per full lap of the pearl ring: 3 while m_PearlRotateCoolDown is spent, 1 while it
    /// is still running.
    /// </summary>
    public const float PEARL_ROTATE_DURATION_SLOW = 3f;
    public const float PEARL_ROTATE_DURATION_FAST = 1f;
    /// <summary>
    /// Event ids 4, 5 and 6 match the cases in SetAnimatorStateForAnimationEvent and
    /// PhantomWatchOut.
    /// </summary>
    protected const int ANIM_EVENT_ATTACK_IMPACT = 6;
    protected const int ANIM_PARAM_ATTACK3 = 7;
    /// <summary>
    /// Same value as the case in SetAnimatorState that also clears the Attack3 parameter.
    /// </summary>
    protected const int ANIM_STATE_ATTACK_END = 8;
    protected const int ANIM_EVENT_ATTACK_UP = 4;
    protected const int PHANTOM_ATTACK_UP = 4;
    protected const int PHANTOM_ATTACK_SWEEP = 5;
    /// <summary>
    /// Match the literal 70 offset and the 1 second retarget period in updatePhantomTarget.
    /// </summary>
    protected const float PHANTOM_OFFSET_X = 70f;
    protected const float PHANTOM_TARGET_INTERVAL = 1f;

    /// <summary>
    /// Accumulated phantom hard skin, kept within 0..PHANTOM_HARD_SKIN_CAP and changed only through
    /// SetPhantomParticleTime.
    /// </summary>
    private int m_PhantomHardSkinCount;
    /// <summary>
    /// Seconds left before the count drops by one; it is refilled from m_ParticleAddTimeCondemn
    /// whenever it expires, a positive delta arrives, or the count reaches zero.
    /// </summary>
    private float m_PhantomParticleRecoverCoolDown = 4f;
    private float m_PhantomParticleLeftTime;
    private int m_AttackCfgID = 3;
    /// <summary>
    /// While positive, pearls orbit at radius 180 instead of 140. It is decremented twice per frame
    /// in OnUpdateParticle, so a value of 2 lasts about one second.
    /// </summary>
    private float m_PearlGoToTimeCur;
    private float m_PearlGoToDistance = 140f;
    /// <summary>
    /// While positive, pearls lap every 1 second instead of 3.
    /// </summary>
    private float m_PearlRotateCoolDown;
    private float m_PearlRotateDuringTime = 3f;
    /// <summary>
    /// Four arrays indexed by pearl slot, all sized PEARL_CAP in InitEffect: the particle object,
    /// whether this code started it, its current tilt angle, and the tilt it eases toward.
    /// </summary>
    private GameObject[] m_Pearl;
    private bool[] m_OnPearlPlay;
    private float[] m_PearlDir;
    private float[] m_PearlDirCurOffset;
    /// <summary>
    /// When this reaches zero, every pearl picks a new random tilt target and the timer restarts at
    /// 3 seconds.
    /// </summary>
    private float m_PearlTargetTimeCur;
    private GameObject m_SeelePhantomStartParticle;
    private GameObject m_SeelePhantomEndParticle;
    /// <summary>
    /// Child named Body; its position is the center of the pearl orbit.
    /// </summary>
    private Transform m_BodyTransform;
    /// <summary>
    /// Defaults only; the constructor replaces these with the scene's values from NPC_480_Data.
    /// </summary>
    protected SafeFloat m_ParticleSetTimeAtk = new SafeFloat(0f);
    protected SafeFloat m_ParticleAddTimeCondemn = new SafeFloat(4f);
    protected SafeFloat m_CondemDamage = new SafeFloat(4f);
    protected SafeFloat m_RobDamage = new SafeFloat(4f);
    protected GameObject m_PhantomObj;
    protected Animator m_PhantomAnimator;
    protected Vector3 m_PhantomTargetPos;
    /// <summary>
    /// Holds planar velocity, with x as world x and y as world z.
    /// </summary>
    protected Vector2 m_PhantomVelocity;
    protected float m_PhantomSpeed;
    protected float m_TimeLeftSetPhantomPos;
    protected float m_RandomFlashTime = 2f;
    /// <summary>
    /// Written each tick by updatePhantomAnimation. updatePhantomPos runs before it in
    /// updatePhantom, so it reads the previous tick's value.
    /// </summary>
    protected bool m_InStaying;

    // Constructor
    public NPC_480() {}

    /// <summary>
    /// Fills scene-specific stats first, then runs the inherited setup, then the Init* steps, then
    /// spawns the phantom. InitShader needs m_ColorOffset, so the array is set just before that
    /// call.
    /// </summary>
    public NPC_480(GameObject config,// 人物基础信息
                    int actorType,
                    int runtimeID,
                    bool isIndependent,
                    int level,
                    List<int> attackConfigIDList,
                    List<int> cloakConfigIDList,
                    List<int> damageConfigIDList,
                    List<int> deadReasonConfigIDList,
                    List<int> deadExitConfigIDList,
                    bool usingPhyCol,
                    bool isEnemy,
                    int controlID) {
        // Every NPC_480_Data lookup below is keyed by this scene ID, and InitPropertyList receives
        // it as well.
        int sceneID = MonoBasicLevel.levelManager.GetSceneID();
        m_BaseStrengthBaisc = 60;
        m_BaseStrengthGrowth = NPC_480_Data.GetPrpStrengthGrowth(sceneID);
        m_BaseStrengthLevel = 100; // 等级限制
        m_BaseStrengthUpgrade = NPC_480_Data.GetPrpStrengthUpgrade(sceneID);
        m_DetectRadius = 120f; // 视野

        // 命中率
        m_HitRatePerAnim = 1f;
        m_MaxHp = 866; // 初始血量
        m_MaxHardSkin = 5;
        // 調整開發時的參數
        m_Hp = new SafeFloat(NPC_480_Data.GetPrpHp(sceneID));
        m_PhantomDamage = new SafeFloat(NPC_480_Data.GetPrpPhantomDamage(sceneID));
        m_PhantomDps = new SafeFloat(NPC_480_Data.GetPrpPhantomDps(sceneID));
        m_PhantomDeadHp = new SafeFloat(NPC_480_Data.GetPrpPhantomDeadHp(sceneID));
        m_PhantomDeadTime = new SafeFloat(NPC_480_Data.GetPrpPhantomDeadTime(sceneID));
        m_ParticleSetTimeAtk = new SafeFloat(NPC_480_Data.GetPrpParticleSetTimeAtk(sceneID));
        // 灵魂大剑恢复时间
        m_ParticleAddTimeCondemn = new SafeFloat(NPC_480_Data.GetPrpParticleAddTimeCondemn(sceneID));
        m_CondemDamage = new SafeFloat(NPC_480_Data.GetPrpCondemDamage(sceneID));
        m_RobDamage = new SafeFloat(NPC_480_Data.GetPrpRobDamage(sceneID));
        m_PearDps = NPC_480_Data.KL_APerIncHardSkin;
        m_PhantomHardEx = NPC_480_Data.KL_BIncHardSkin;
        m_PhantomDeadExtraDamageRateStagger = NPC_480_Data.KL_ExtraDamageRate;
        m_PhantomDeadExtraDamageRateHp = NPC_480_Data.KL_ExtraDamageRateHp;
        m_PhantomDeadExtraDamageRateTime = NPC_480_Data.KL_ExtraDamageRateTime;
        m_StaggerMaxTick = NPC_480_Data.KL_HardSkinTick;
        m_StaggerLen = NPC_480_Data.KL_HardSkinWhite;
        m_UpTimeBorder = NPC_480_Data.KL_HardSkinAddTimeBorder;
        m_AttackCfgID = NPC_480_Data.KL_AttackCfgID;

        // Runs before the lookups and Init* calls below, which read m_CachedTransform,
        // m_CachedObj, m_Animator and m_Face.
        InitPropertyList(config, 805319936, // 继承NPC470实例化
            actorType, runtimeID, level, attackConfigIDList, cloakConfigIDList,
            damageConfigIDList, deadReasonConfigIDList, deadExitConfigIDList,
            usingPhyCol, isEnemy, controlID, sceneID);

        m_BodyTransform = m_CachedTransform.Find("Body");

        InitEffect();

        InitFace();

        InitAudio();

        // Read by InitShader, which copies index 0 into m_TimeAtState when the actor is not
        // independent.
        m_ColorOffset = new float[]{1.6f, 0f, 3.4f};

        InitShader(isIndependent);

        // 幽影
        if (m_PhantomObj == null) {
            // The phantom is instantiated without a parent, so it moves on its own and OnDestroy
            // removes it separately.
            m_PhantomObj = GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("DynamicObject/NPC480Phantom/NPC480Phantom")) as GameObject;
            ShurikenParticleManager.SetRenderQueue(m_PhantomObj.transform, 3100);

            // Material
            m_PhantomObj.GetComponent<MonoNPC480Phantom>().InitFromNPC(this);

            // 动画
            m_PhantomAnimator = m_PhantomObj.GetComponent<Animator>();

            // 设置初始位置
            m_PhantomTargetPos = GetPosition();
            // Starts the phantom 100 units to the right of the boss and 20 deeper in z, before the
            // first retarget moves it to the 70-unit follow spot.
            m_PhantomTargetPos.x += 100f;
            m_PhantomTargetPos.z += 20f;

            m_PhantomObj.transform.position = m_PhantomTargetPos; 

            // A positive direction makes the phantom's x scale negative (see SetPhantomX).
            SetPhantomX(1f);
        }
    }

    #region Init
    /// <summary>
    /// Appends eight non-looping sources in a fixed order: blade up, sweep, impact, condemn, rob,
    /// phantom flash, phantom hide, phantom skill. Any index into m_AudioList depends on this order
    /// and on what was in the list before.
    /// </summary>
    protected override void InitAudio() {
        var atkUp = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC480/NPC480BladeUp"))).GetComponent<AudioSource>();
        atkUp.loop = false;
        m_AudioList.Add(atkUp);
        var atkSweep = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC480/NPC480BladeSweep"))).GetComponent<AudioSource>();
        atkSweep.loop = false;
        m_AudioList.Add(atkSweep);
        var atkImpact = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC480/NPC480BladeImpact"))).GetComponent<AudioSource>();
        atkImpact.loop = false;
        m_AudioList.Add(atkImpact);
        var condem = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC480/NPC480Condem"))).GetComponent<AudioSource>();
        condem.loop = false;
        m_AudioList.Add(condem);
        var rob = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC480/NPC480Rob"))).GetComponent<AudioSource>();
        rob.loop = false;
        m_AudioList.Add(rob);
        var phantomFlash = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC480/NPC480PhantomFlash"))).GetComponent<AudioSource>();
        phantomFlash.loop = false;
        m_AudioList.Add(phantomFlash);
        var phantomHide = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC480/NPC480PhantomHide"))).GetComponent<AudioSource>();
        phantomHide.loop = false;
        m_AudioList.Add(phantomHide);
        var phantomImpact = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC480/NPC480PhantomSkill"))).GetComponent<AudioSource>();
        phantomImpact.loop = false;
        m_AudioList.Add(phantomImpact);
    }

    /// <summary>
    /// Clears the visibility timers and gives m_RandomLTR a random start between 0 and 5 seconds.
    /// It then creates the NPC_480_AI. A dependent actor enters state 0 through SetAnimatorState
    /// with m_TimeAtState set from m_ColorOffset[0]; an independent one sets the animator and
    /// m_CurrState to 1 directly.
    /// </summary>
    protected override void InitShader(bool isIndependent) {
        m_InvisibleTime = 0f;
        m_TotalInvisibleTime = 0f;
        m_VisibleTime = 0f;
        m_TotalVisibleTime = 0f;
        m_RandomLTR = Random.value * 5f;

        m_AI = new NPC_480_AI(this);

        m_CachedObj.GetComponent<MonoNPC480Script>().InitState(this);
        if (!isIndependent) {
            m_CurrState = 0;
            m_TimeAtState = m_ColorOffset[0];
            SetAnimatorState("State", m_CurrState);
        } else {
            m_Animator.SetInteger("State", 1);
            m_CurrState = 1;
        }
    }

    protected override void InitEffect() {
        // The blade effects' pools (61 to 63) are made ahead of the first swing.
        MonoBasicLevel.levelManager.GetFx().pn(61);
        MonoBasicLevel.levelManager.GetFx().pn(62);
        MonoBasicLevel.levelManager.GetFx().pn(63);

        // Hand trail and its particle child are moved to render queue 3100, the same queue used
        // for the pearls, phantom and condemn particles.
        m_HandLightTrail = m_CachedTransform.Find("Body/UpBody/LeftArm/LeftArmDown2/LeftHand/HandLight").
            GetComponent<PigeonCoopToolkit.Effects.Trails.Trail>();
        m_HandLightTrail.TrailData.TrailMaterial.renderQueue = 3100;
        ShurikenParticleManager.SetRenderQueue(m_HandLightTrail.transform.Find("NPC480HandLight"), 3100);

        // The null checks keep a second call from creating duplicate condemn particles.
        if (m_SeelePhantomStartParticle == null) {
            m_SeelePhantomStartParticle = GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/NPC480SeeleCondemnStart")) as GameObject;
            ShurikenParticleManager.SetRenderQueue(m_SeelePhantomStartParticle.transform, 3100);
        }
        if (m_SeelePhantomEndParticle == null) {
            m_SeelePhantomEndParticle = GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/NPC480SeeleCondemnEnd")) as GameObject;
            ShurikenParticleManager.SetRenderQueue(m_SeelePhantomEndParticle.transform, 3100);
        }

        // Pearls start stopped, parked at the actor position raised by PEARL_HEIGHT, with zero
        // tilt; OnUpdateParticle decides each frame which ones play.
        m_Pearl = new GameObject[PEARL_CAP];
        m_OnPearlPlay = new bool[PEARL_CAP];
        m_PearlDir = new float[PEARL_CAP];
        m_PearlDirCurOffset = new float[PEARL_CAP];
        for (int i = 0; i < PEARL_CAP; i++) {
            m_Pearl[i] = GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/NPC480Pearl")) as GameObject;
            ShurikenParticleManager.SetRenderQueue(m_Pearl[i].transform, 3100);
            m_Pearl[i].transform.position = GetPosition();
            m_Pearl[i].transform.TransY(PEARL_HEIGHT);
            m_OnPearlPlay[i] = false;
            m_PearlDir[i] = 0f;
            m_PearlDirCurOffset[i] = 0f;
        }
    }

    /// <summary>
    /// Three attack faces share the idle priority. The Skill3 face, set by Skill_CondemStart, uses
    /// the skill-animation priority. Attack1..3 are chosen by events 4..6 in
    /// SetAnimatorStateForAnimationEvent.
    /// </summary>
    protected override void InitFace() {
        // 造型
        m_Face.Add(new BaseCharacterFace((int)AnimationParamID.Attack1,
            (int)NPC_480_Data.FacePriority.FACE_IDLE_PIORITY, 1.1f, NPC_480_Data.KL_HeadAtk1, (int)CProperty.PropertyType.FlashTime,
            NPC_480_Data.KL_EyeAtk1, NPC_480_Data.KL_MouthAtk1));
        m_Face.Add(new BaseCharacterFace((int)AnimationParamID.Attack2,
            (int)NPC_480_Data.FacePriority.FACE_IDLE_PIORITY, 1.1f, NPC_480_Data.KL_HeadAtk2, (int)CProperty.PropertyType.FlashTime,
            NPC_480_Data.KL_EyeAtk2, NPC_480_Data.KL_MouthAtk2));
        m_Face.Add(new BaseCharacterFace((int)AnimationParamID.Attack3,
            (int)NPC_480_Data.FacePriority.FACE_IDLE_PIORITY, 1.1f, NPC_480_Data.KL_HeadAtk3, (int)CProperty.PropertyType.FlashTime,
            NPC_480_Data.KL_EyeAtk3, NPC_480_Data.KL_MouthAtk3));
        m_Face.Add(new BaseCharacterFace((int)AnimationParamID.Skill3,
            (int)NPC_480_Data.FacePriority.FACE_SKILL_ANIM_PIORITY, 2.2f, NPC_480_Data.KL_HeadSkill3, (int)CProperty.PropertyType.FlashTime,
            NPC_480_Data.KL_EyeSkill3, NPC_480_Data.KL_MouthSkill3));
    }
    #endregion

    #region Common
    public override bool IsAtState() {
        // True only while base layer 0 is in the Npc_470Born state; updatePhantomPos holds the
        // phantom still while this holds.
        return m_Animator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.Npc_470Born");
    }

    /// <summary>
    /// Always writes the integer parameter. Value 8 (ANIM_STATE_ATTACK_END) also clears the Attack3
    /// parameter so the attack cannot re-fire.
    /// </summary>
    public override void SetAnimatorState(string paramName, int paramValue) {
        m_Animator.SetInteger(paramName, paramValue);
        switch (paramValue) {
            case 8: // 动画结束重置状态
                ResetAnimatorState((int)AnimationParamID.Attack3, false);
                break;
        }
    }

    /// <summary>
    /// Phantom movement and animation follow the base AI step, so they see this tick's facing and
    /// position.
    /// </summary>
    protected override void UpdateAIState() { 
        base.UpdateAIState();
        updatePhantom();
    } 

    /// <summary>
    /// Does not call the base version; the per-tick hook here only runs the phantom hard skin
    /// countdown.
    /// </summary>
    protected override void UpdateParticleSetTimeAtkPerTick() {
        UpdatePhantomHardSkin();
    }
    #endregion

    #region Hp
    /// <summary>
    /// Takes the shield count before and after the base damage handling. If a shield broke, it adds
    /// KL_ParticleAddTimeHardSkin times the number of shields already gone. With m_MaxHardSkin 5,
    /// breaking the first (5 to 4) adds 1 unit and breaking the fourth (2 to 1) adds 4, so later
    /// breaks feed more.
    /// </summary>
    protected override void OnReceiveDamage(bool hardSkinVanish, // 破盾改动
                                            float dealDamage,
                                            AttackData.AttackFeature attackFeature,
                                            AttackData.AttackType attackType,
                                            AttackData.AttackLevel attackLevel,
                                            AttackData.AttackRange attackRange,
                                            AttackData.AttackMode attackMode,
                                            IEntity attacker) {
        int lastHardSkin = GetHardSkinCount();
        base.OnReceiveDamage(hardSkinVanish, dealDamage, attackFeature, attackType, attackLevel, attackRange, attackMode, attacker);

        // A killing hit adds nothing to the phantom count.
        if (m_ActorState.IsDead()) {
            return;
        }
        if (GetHardSkinCount() < lastHardSkin) { // 破盾重置
            SetPhantomParticleTime(NPC_480_Data.KL_ParticleAddTimeHardSkin * (m_MaxHardSkin - GetHardSkinCount()));
        }
    }

    /// <summary>
    /// Does nothing while the count is zero, so the recover cooldown stays frozen. Otherwise each
    /// expiry refills the cooldown and removes one count. With m_ParticleAddTimeCondemn at 4, a
    /// count of 3 drains to 0 in about 12 seconds.
    /// </summary>
    private void UpdatePhantomHardSkin() {
        if (m_PhantomHardSkinCount <= 0) {
            return;
        }

        if (m_PhantomParticleLeftTime > 0f) {
            m_PhantomParticleLeftTime -= Time.deltaTime;
        }

        if (m_PhantomParticleRecoverCoolDown > 0f) {
            m_PhantomParticleRecoverCoolDown -=  Time.deltaTime;
            if (m_PhantomParticleRecoverCoolDown <= 0f) {
                m_PhantomParticleRecoverCoolDown = m_ParticleAddTimeCondemn.value;
                SetPhantomParticleTime(- 1);
            }
        }
    }

    public float GetPhantomParticleRecoverCoolDown() {
        return m_PhantomParticleRecoverCoolDown;
    }

    public int GetPhantomHardSkinCount() {
        return m_PhantomHardSkinCount;
    }

    /// <summary>
    /// Only entry point that changes the count. A positive delta restarts the drain cooldown. The
    /// result is clamped to 0..16: 14 + 5 gives 16, and 2 - 5 gives 0, which also refills the
    /// cooldown. A buff is added only if the count actually changed, with break time
    /// KL_HardSkinIncBreakTime + m_ParticleSetTimeAtk * new count.
    /// </summary>
    public void SetPhantomParticleTime(int delta) { // 恢復時間重置
        int lastCount = m_PhantomHardSkinCount;
        if (delta > 0) {
            m_PhantomParticleRecoverCoolDown = m_ParticleAddTimeCondemn.value;
        }
        m_PhantomHardSkinCount += delta;
        m_PhantomHardSkinCount = Mathf.Clamp(m_PhantomHardSkinCount, 0, PHANTOM_HARD_SKIN_CAP);
        if (m_PhantomHardSkinCount == 0) { // 恢复时间重置
            m_PhantomParticleRecoverCoolDown = m_ParticleAddTimeCondemn.value;
        }
        if (m_PhantomHardSkinCount != lastCount) {
            bool add = this.m_BuffManager.AddBuff(new PNPCHardSkinBuff(this, NPC_480_Data.KL_HardSkinIncBreakTime + m_ParticleSetTimeAtk.value * m_PhantomHardSkinCount, 9999f));
        }
    }

    /// <summary>
    /// Linear in the count. Both skills multiply damage by 1 plus this; for example, if
    /// m_PhantomDeadTime is 0.05 and the count is 10, damage is scaled by 1.5.
    /// </summary>
    public override float GetPhantomDeadExtraDamageRate() { // extra damage %。多打幽影extra damage
        return m_PhantomDeadTime.value * m_PhantomHardSkinCount;
    }

    #endregion

    #region Animation
    /// <summary>
    /// Drains the phantom count first, then acts on the current base-layer state. In attack,
    /// RailGun and Condemn states it either fast-forwards the clip at speed 999 when m_CurrState is
    /// 1, or pushes State back to 1. Speed returns to 1 only in the Die and Run branches.
    /// </summary>
    protected override void OnUpdateAnimationEvent() {
        UpdateParticleSetTimeAtkPerTick();

        AnimatorStateInfo curState = m_Animator.GetCurrentAnimatorStateInfo(0);
        if (curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480Born")) {
        } else if (curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480Die")) {
            m_Animator.speed = 1f;
            m_Animator.SetInteger("State", -1);
        } else if (curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480Run")) {
            m_Animator.speed = 1f;

            // The OnHit bool mirrors m_IsOnHit on every Run tick, so it clears as soon as the flag
            // drops.
            if (m_IsOnHit) {
                m_Animator.SetBool("OnHit", true);
                m_Face.SetCurrFace((int)AnimationParamID.OnHit);
            } else {
                m_Animator.SetBool("OnHit", false);
            }

            // 戏份
            if (m_RandomLTR >= 0d) {
                m_RandomLTR -= Time.deltaTime;
            }
            if (m_RandomLTR < 0d) {
                m_RandomLTR = UnityEngine.Random.value * 5f;
                m_Face.SetCurrFace((int)AnimationParamID.Idle);
            }
        } else if (curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480AtkUp")
                   || curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480AtkSweep")
                   || curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480AtkImpact")
                   || curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480LtUp")
                   || curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480LtSweep")
                   || curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480LtImpact")) {
            if (m_CurrState == 1) {
                m_Animator.speed = 999f;
            } else if (m_TimeAtState < 1f && m_CurrState != 2) {
                m_Animator.SetInteger("State", 1);
            }
        } else if (curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480RailGun")) {
            if (m_CurrState == 1) {
                m_Animator.speed = 999f;
            } else if (m_CurrState != 2) {
                m_Animator.SetInteger("State", 1);
            }
        } else if (curState.nameHash == Animator.StringToHash("BaseLayer.NPC_480Condemn")) {
            if (m_CurrState == 1) {
                m_Animator.speed = 999f;
            } else if (m_CurrState != 2) {
                m_Animator.SetInteger("State", 1);
            }
        } 
    }

    public void AnimationEvent_RailGunStart() {
    }

    /// <summary>
    /// The condemn start particle follows the boss 135 units up while it still has live particles.
    /// The rest runs only while alive. It lights CeilToInt(count / 2) pearls, for example 5 counts
    /// give 3 pearls.
    /// </summary>
    protected override void OnUpdateParticle() {
        base.OnUpdateParticle();
        if (m_SeelePhantomStartParticle != null) {
            if (m_SeelePhantomStartParticle.particleSystem.particleCount > 0) {
                m_SeelePhantomStartParticle.transform.position = GetPosition() + new Vector3(0f, 135f, 20f);
            }
        }
        if (IsDead()) {
            return;
        }
        int pearlCount = Mathf.CeilToInt(m_PhantomHardSkinCount / 2f);
        pearlCount = Mathf.Min(pearlCount, PEARL_CAP);
        int realCount = 0;
        for (int i = 0; i < PEARL_CAP; i++) {
            GameObject pearlObj = m_Pearl[i];
            // Pearls beyond the lit number stop; those started here also drop a shield-break
            // effect at their spot, once, since m_OnPearlPlay is cleared right after.
            if (i >= pearlCount) {
                if (pearlObj.particleSystem.isPlaying) {
                    pearlObj.particleSystem.Stop();
                    if (m_OnPearlPlay[i]) {
                        BaseShurikenParticle shurikenParticle = MonoBasicLevel.levelManager.GetShurikenParticlePool().FetchParticle((int)VisualEffect.MONOSTER_SHIELD_BREAK_B, pearlObj.transform.position);
                    }
                    m_OnPearlPlay[i] = false;
                }
            } else {
                if (pearlObj.particleSystem.isStopped) {
                    pearlObj.particleSystem.Play();
                    m_OnPearlPlay[i] = true;
                }
            }
            // realCount also includes stopped pearls whose particles have not faded yet, so they
            // keep orbiting until they are gone rather than snapping to the park spot.
            if (pearlObj.particleSystem.particleCount > 0 || i < pearlCount) {
                realCount++;
            }
        }

        if (IsDead()) {
            return;
        }

        m_PearlTargetTimeCur -= Time.deltaTime;
        // Lap time and radius are chosen before the timers tick down, so the frame a timer is set
        // already uses the fast or wide value.
        if (m_PearlRotateCoolDown <= 0f) {
            m_PearlRotateDuringTime = 3f;
        } else {
            m_PearlRotateDuringTime = 1f;
        }
        if (m_PearlRotateCoolDown > 0f) {
            m_PearlRotateCoolDown -= Time.deltaTime;
        }
        m_PearlGoToTimeCur -= Time.deltaTime;
        if (m_PearlGoToTimeCur <= 0f) {
            m_PearlGoToDistance = 140f;
        } else {
            m_PearlGoToDistance = 180f;
        }
        if (m_PearlGoToTimeCur > 0f) {
            m_PearlGoToTimeCur -= Time.deltaTime;
        }

        for (int i = 0; i < PEARL_CAP; i++) {
            GameObject pearlObj = m_Pearl[i];
            // Every 3 seconds all pearls draw a new integer tilt in -180..179. The current tilt
            // eases toward it at a rate of deltaTime per frame.
            if (m_PearlTargetTimeCur <= 0f) {
                m_PearlDirCurOffset[i] = UnityEngine.Random.Range(-180, 180);
            }
            m_PearlDir[i] = Mathf.Lerp(m_PearlDir[i], m_PearlDirCurOffset[i], 1f * Time.deltaTime);
            if (i < realCount) { // 显示
                // Laps elapsed plus an even phase spread. With realCount 4 and lap time 3, the
                // pearls sit 90 degrees apart and each completes a lap every 3 seconds. realCount
                // is at least i + 1 here, so it is never zero.
                float moveStep = Time.time / m_PearlRotateDuringTime + 1f / realCount * i;
                // Turns a left vector of length m_PearlGoToDistance by the lap angle, tilts it -25
                // degrees on x and by the pearl's own angle on z, then centers it on Body raised
                // by PEARL_HEIGHT. MoveTowards at 1000 units/s smooths jumps when radius or count
                // changes.
                Vector3 goTo = Quaternion.Euler(0, 360f * moveStep % 360f, 0) * Vector3.left * m_PearlGoToDistance;
                goTo = Quaternion.Euler(-25, 0, m_PearlDir[i]) * goTo;
                goTo = m_BodyTransform.position + goTo;
                goTo.y += PEARL_HEIGHT;
                pearlObj.transform.position = Vector3.MoveTowards(pearlObj.transform.position, goTo, 1000 * Time.deltaTime);
            } else { // 不显示
                // Hidden pearls are parked above the actor each frame, so they appear from there
                // when next lit.
                Vector3 goTo = GetPosition();
                goTo.y += PEARL_HEIGHT;
                pearlObj.transform.position = goTo;
            }
        }
        // Reset after the loop so every pearl draws its new tilt in the same frame.
        if (m_PearlTargetTimeCur <= 0f) {
            m_PearlTargetTimeCur = 3f;
        }
    }

    /// <summary>
    /// Maps events 4, 5 and 6 to the Attack1, Attack2 and Attack3 faces; any other value throws
    /// InvalidStateException.
    /// </summary>
    protected override void SetAnimatorStateForAnimationEvent(int stateForAnimationEvent) {
        switch(stateForAnimationEvent) {
            case 4:
                m_Face.SetCurrFace((int)AnimationParamID.Attack1);
            break;
            case 5:
                m_Face.SetCurrFace((int)AnimationParamID.Attack2);
            break;
            case 6:
                m_Face.SetCurrFace((int)AnimationParamID.Attack3);
            break;
            default:
            throw new MoleExceptions.InvalidStateException();
        }
    }
    #endregion

    #region EndInteraction
    /// <summary>
    /// A delta of -100 takes any count (at most 16) to 0, which also refills the cooldown and adds
    /// one last buff if the count was above zero. Playing pearls stop with a break effect, both
    /// condemn particles are stopped and cleared, and the phantom gets its Die trigger before the
    /// base handling runs.
    /// </summary>
    public override void OnEndInteraction(bool diedOnHand, bool isStoryFinsh) {
        SetPhantomParticleTime(-100);
        for (int i = 0; i < PEARL_CAP; i++) {
            GameObject pearlObj = m_Pearl[i];
            if (pearlObj.particleSystem.isPlaying) {
                pearlObj.particleSystem.Stop();
                if (m_OnPearlPlay[i]) {
                    BaseShurikenParticle shurikenParticle = MonoBasicLevel.levelManager.GetShurikenParticlePool().FetchParticle((int)VisualEffect.MONOSTER_SHIELD_BREAK_B, pearlObj.transform.position);
                }
                m_OnPearlPlay[i] = false;
            }
            if (m_SeelePhantomStartParticle != null) {
                m_SeelePhantomStartParticle.particleSystem.Stop();
                m_SeelePhantomStartParticle.particleSystem.Clear();
            }
            
            if (m_SeelePhantomEndParticle != null) {
                m_SeelePhantomEndParticle.particleSystem.Stop();
                m_SeelePhantomEndParticle.particleSystem.Clear();
            }
        }

        if (m_PhantomObj != null) {
            m_PhantomAnimator.SetTrigger("Die");
        }

        base.OnEndInteraction(diedOnHand, isStoryFinsh);
    }
    #endregion

    #region Interface
    /// <summary>
    /// The pearl timers are set only through these two helpers, from the skills and state hooks.
    /// </summary>
    protected void SetPearlRotateCoolDown(float val) {
        m_PearlRotateCoolDown = val;
    }

    protected void SetPearlGoToTime(float val) {
        m_PearlGoToTimeCur = val;
    }

    /// <summary>
    /// Value loaded from KL_AttackCfgID; Skill_RobStart also uses it as the attack's
    /// fixedDeltaPowerAdd.
    /// </summary>
    public override int GetActorAttackCfgID() {
        return m_AttackCfgID;
    }

    /// <summary>
    /// Public route for other code to change the count; it follows the same clamp, cooldown and
    /// buff rules.
    /// </summary>
    public override void SetPhantomParticleTimeExternal(int delta) {
        SetPhantomParticleTime(delta);   
    }

    /// <summary>
    /// While the boss has rage, the AI receives 4 or 5 extra random attacks (the integer Range
    /// excludes 6).
    /// </summary>
    public override void NotifyTargetDead()
    {
        if (GetRageCount() > 0)
        {
            ((NPC_480_AI)m_AI).AddMoreRandomAttack(UnityEngine.Random.Range(4, 6));
        }
    }

    /// <summary>
    /// Aims 300 units ahead of the boss's facing, or at the client player's position when the
    /// player faces right. It applies count-scaled condemn damage in a box of the
    /// RAILGUN_HALF_LENGTH sizes around the truncated x and z, then spends 5 counts.
    /// </summary>
    public void Skill_RailGun() {
        Vector3 railGunTarget = GetPosition();
        railGunTarget.x += IsFacingLeft() ? -300f : 300f;

        var player = MonoBasicLevel.levelManager.GetClientPlayer();
        if (player != null) {
            if (player.isFacingRight()) {
                railGunTarget = player.GetPosition();
            }
        }

        float railGunDamage = m_CondemDamage.value;
        railGunDamage *= 1f + GetPhantomDeadExtraDamageRate();

        var ret = MonoBasicLevel.levelManager.GetNpc470AttackSystem().ApplyAttack((int)railGunTarget.x, (int)railGunTarget.z, railGunDamage, NPC_480_Data.RAILGUN_HALF_LENGTH_X, NPC_480_Data.RAILGUN_HALF_LENGTH_Z, GetActorAttackCfgID(), this);
            
        SetPhantomParticleTime(-5);

        m_Face.SetCurrFace((int)AnimationParamID.Attack2);
    }

    /// <summary>
    /// Plays the start particle 160 up and 20 deeper. It sets both pearl timers to 2, giving
    /// 1-second laps for 2 seconds and the wide radius for about 1 second. It then sends the
    /// phantom into its condemn and shows the Skill3 face.
    /// </summary>
    public void Skill_CondemStart() { // 做坐之前沿着武器积聚粒子
        if (m_SeelePhantomStartParticle != null) {
            m_SeelePhantomStartParticle.transform.position = GetPosition() + new Vector3(0f, 160f, 20f);
            m_SeelePhantomStartParticle.particleSystem.Play();
        }
        SetPearlRotateCoolDown(2f);
        SetPearlGoToTime(2f);
        if (m_PhantomObj != null) {
            Condem();
        }

        m_Face.SetCurrFace((int)AnimationParamID.Skill3);
    }

    /// <summary>
    /// Plays the end burst at the same spot and stops the start particle, which fades from there.
    /// </summary>
    public void Skill_CondemEnd() {
        if (m_SeelePhantomEndParticle != null) {
            m_SeelePhantomEndParticle.transform.position = GetPosition() + new Vector3(0f, 160f, 20f);
            m_SeelePhantomEndParticle.particleSystem.Play();
        }
        if (m_SeelePhantomStartParticle != null) {
            m_SeelePhantomStartParticle.particleSystem.Stop();
        }
    }

    /// <summary>
    /// Applies a ranged slash around the boss's own position with rob damage scaled by the phantom
    /// count, using the listed block layers, with a 0.1 second attack time and a 0.5 second life.
    /// It then shakes the camera and spends 5 counts.
    /// </summary>
    public void Skill_RobStart() {
        List<int> blockLayer = new List<int>();
        blockLayer.Add(1);
        blockLayer.Add(77);
        blockLayer.Add(45);

        Vector3 tmpPos = GetPosition();

        float robDamage = m_RobDamage.value;
        robDamage *= 1f + GetPhantomDeadExtraDamageRate();

        BaseNPCAttack cloak = MonoBasicLevel.levelManager.GetNpc470AttackSystem().ApplyAttack(
           tmpPos,
           this,
           blockLayer,
           new AttackShape_Range(NPC_480_Data.CONDEM_ATK_DMG_RANGE, 1f, 1f), 
           robDamage, 
           robDamage,
           200f, // damage extent radius
           200f, // attack extend total offset
           0f, // attack extend center offset
           0.1f, // attack time
           0.5f, // alive time
           0f, // char recover 
           AttackData.AttackType.ATTACK_TYPE_SLASH,
           null,
           null);
        // Both values are set on the returned attack object straight after ApplyAttack.
        cloak.reducePowerParameter = NPC_480_Data.ROB_REDUCE_POWER_RATE.value;
        cloak.fixedDeltaPowerAdd = GetActorAttackCfgID();
        MonoBasicLevel.levelManager.GetCameraAnimationManager().Shake(0.2f, 15f);

        SetPhantomParticleTime(-5);
    }
    #endregion

    #region OverrideBase
    /// <summary>
    /// Weak, dead and reset states each speed the pearls to 1-second laps for one second.
    /// </summary>
    public override void OnWeakBegin() {
        base.OnWeakBegin();
        SetPearlRotateCoolDown(1f);
    }

    public override void OnDeadBegin() {
        base.OnDeadBegin();
        SetPearlRotateCoolDown(1f);
    }

    public override void OnResetState() {
        base.OnResetState();
        SetPearlRotateCoolDown(1f);
    }

    /// <summary>
    /// Animation event entry; the type picks the phantom attack trigger in PhantomWatchOut.
    /// </summary>
    public void AnimationEvent_PhantomWatchOut(int type) {
        PhantomWatchOut(type);
    }
    #endregion 

    #region Destroy
    /// <summary>
    /// The condemn particles, pearls and phantom were instantiated without a parent, so they are
    /// destroyed one by one here and their references cleared.
    /// </summary>
    public override void OnDestroy() {
        base.OnDestroy();
        if (m_SeelePhantomStartParticle != null) { // 切换場景，自己手動刪除
            GameObject.Destroy(m_SeelePhantomStartParticle);
            m_SeelePhantomStartParticle = null;
        }
        if (m_SeelePhantomEndParticle != null) {
            GameObject.Destroy(m_SeelePhantomEndParticle);
            m_SeelePhantomEndParticle = null;
        }
        if (m_Pearl != null) {
            for (int i = 0; i < PEARL_CAP; i++) {
                GameObject.Destroy(m_Pearl[i]);
                m_Pearl[i] = null;
            }
            m_Pearl = null;
        }
        if (m_PhantomObj != null) {
            GameObject.Destroy(m_PhantomObj);
            m_PhantomObj = null;
        }
    }
    #endregion

    #region PhantomAI
    /// <summary>
    /// While map logic is paused, the phantom's animator is frozen at speed 0 and restored to 1
    /// afterward; the speed is written only when it changes. After death the phantom stops moving
    /// but its animation keeps updating, so its Die state can play.
    /// </summary>
    private void updatePhantom() {
        if (m_PhantomObj != null) {
            if (MonoBasicLevel.levelManager.IsMapLogicPause()) {
                if (m_PhantomAnimator.speed != 0f) {
                    m_PhantomAnimator.speed = 0f;
                }
            } else {
                if (m_PhantomAnimator.speed == 0f) {
                    m_PhantomAnimator.speed = 1f;
                }

                if (!IsDead()) {
                    updatePhantomPos();
                }

                // Animation
                updatePhantomAnimation();
            }
        }
    }

    /// <summary>
    /// Reads layer 0 for the phantom's main state and layer 1 for its flash layer. In Staying, once
    /// the random timer runs out and the flash layer is back in Hide, it fires Flash1 or Flash2
    /// (the integer Range excludes 3) and waits 0.2 to 4 seconds. If the flash layer is not in
    /// Hide, the timer stays expired and is checked again next tick.
    /// </summary>
    private void updatePhantomAnimation() {
        AnimatorStateInfo curState = m_PhantomAnimator.GetCurrentAnimatorStateInfo(0);

        AnimatorStateInfo curFlashState = m_PhantomAnimator.GetCurrentAnimatorStateInfo(1);

        bool isStaying = false;
        if (curState.nameHash == Animator.StringToHash("BaseLayer.Born")) {

        } else if (curState.nameHash == Animator.StringToHash("BaseLayer.Staying")) {
            isStaying = true;

            m_RandomFlashTime -= Time.deltaTime;
            if (m_RandomFlashTime <= 0f) {
                if (curFlashState.nameHash == Animator.StringToHash("FlashLayer.Hide")) {
                    // 随机动作
                    m_RandomFlashTime = UnityEngine.Random.Range(0.2f, 4f);
                    m_PhantomAnimator.SetTrigger("Flash" + UnityEngine.Random.Range(1, 3));
                }
            }
            
        } else if (curState.nameHash == Animator.StringToHash("BaseLayer.Die")) {

        } 

        m_InStaying = isStaying;
    }

    /// <summary>
    /// Moves the phantom only while it is Staying and the boss is not in its born state. The
    /// velocity eases toward the target direction at the current speed with factor 1.5 * deltaTime,
    /// so turns and stops are gradual. The position is shifted in x and z, then aopr is called with
    /// z times DISTANCE_Z_UNIT_ORDER.
    /// </summary>
    private void updatePhantomPos() {
        if (IsAtState()) {
            return;
        }

        if (!m_InStaying) {
            return;
        }

        updatePhantomTarget();
        updatePhantomSpeed();

        var targetPos = m_PhantomTargetPos;
        var diffX = targetPos.x - m_PhantomObj.transform.position.x;
        var diffZ = targetPos.z - m_PhantomObj.transform.position.z;

        float dis = Mathf.Sqrt(diffX * diffX + diffZ * diffZ);

        bool useDampVelocity = true;
        if (useDampVelocity) {
            m_PhantomVelocity = Vector2.Lerp(m_PhantomVelocity, new Vector2(diffX, diffZ).normalized * m_PhantomSpeed, Time.deltaTime * 1.5f);
            m_PhantomObj.transform.TransX(m_PhantomVelocity.x * Time.deltaTime);
            m_PhantomObj.transform.TransZ(m_PhantomVelocity.y * Time.deltaTime);
            m_PhantomObj.transform.aopr(m_PhantomObj.transform.position.z * LevelConstants.DISTANCE_Z_UNIT_ORDER);
        } else {
            m_PhantomVelocity.x = dis > 0 ? (diffX * m_PhantomSpeed / dis) : 0f;
            m_PhantomVelocity.y = dis > 0 ? (diffZ * m_PhantomSpeed / dis) : 0f;

            float currMovmentX = m_PhantomVelocity.x * Time.deltaTime;
            float currMovmentZ = m_PhantomVelocity.y * Time.deltaTime;

            if (Mathf.Abs(currMovmentX) > Mathf.Abs(diffX)) { // 避免抖动
                currMovmentX = diffX;
            }
            if (Mathf.Abs(currMovmentZ) > Mathf.Abs(diffZ)) {
                currMovmentZ = diffZ;
            }

            m_PhantomObj.transform.position = new Vector3(m_PhantomObj.transform.position.x + currMovmentX, (m_PhantomObj.transform.position.z + currMovmentZ) * LevelConstants.DISTANCE_Z_UNIT_ORDER, m_PhantomObj.transform.position.z + currMovmentZ);   
        }   
    }

    /// ---------------------------
    /// TargetPos方式
    /// 1、朝向本体
    /// 2、围绕本体周围，不进入本体
    /// ---------------------------
    private void updatePhantomTarget() { 
        // Every second the target is re-chosen 70 units behind the boss's facing and 20 deeper: a
        // boss at x 500 facing left gives target x 570. Facing is copied every tick.
        m_TimeLeftSetPhantomPos -= Time.deltaTime;
        if (m_TimeLeftSetPhantomPos <= 0f) {
            m_TimeLeftSetPhantomPos = 1f;

            m_PhantomTargetPos = GetPosition();
            m_PhantomTargetPos.x += IsFacingLeft() ? 70f : -70f;

            m_PhantomTargetPos.z += 20f;
        }
        SetPhantomX(IsFacingLeft() ? 1 : -1);
    }

    /// <summary>
    /// Measures the stored target against the boss's current position, not the phantom's. Right
    /// after a retarget the gap is about 72.8 (from the 70 and 20 offsets), which gives speed 300;
    /// it falls to 5 only once the boss has moved within 30 units of that spot.
    /// </summary>
    private void updatePhantomSpeed() { // 距Boss近，慢; 距Boss远，快
        float dis = Vector3.Distance(m_PhantomTargetPos, GetPosition());
        float actSpeed = 0f;
        if (dis > 30f) {
            actSpeed = 300f;
        } else {
            actSpeed = 5f;
        }

        m_PhantomSpeed = actSpeed;
    }

    /// <summary>
    /// Flips only when needed: a positive direction forces a negative x scale, a negative one a
    /// positive scale, and zero leaves it as is.
    /// </summary>
    protected void SetPhantomX(float xDir) {
        if (xDir > 0f) {
            Vector3 ls = m_PhantomObj.transform.localScale;
            if (ls.x > 0f) {
                ls.x = -ls.x;
                m_PhantomObj.transform.localScale = ls;
            }
        } else if (xDir < 0f) {
            Vector3 ls = m_PhantomObj.transform.localScale;
            if (ls.x < 0f) {
                ls.x = -ls.x;
                m_PhantomObj.transform.localScale = ls;
            }
        }
    }

    /// <summary>
    /// A running flash is cancelled first, so the Condem trigger is not layered over a flash.
    /// </summary>
    protected void Condem() {
        if (m_PhantomAnimator.GetCurrentAnimatorStateInfo(1).nameHash != Animator.StringToHash("FlashLayer.Hide")) {
            m_PhantomAnimator.SetTrigger("CancleFlash");
        }
        m_PhantomAnimator.SetTrigger("Condem");
    }

    /// <summary>
    /// Also cancels any flash first. Types 4, 5 and 6 (the PHANTOM_ATTACK and event ids) pick the
    /// AttackUp, AttackSweep and AttackImpact triggers; other values only cancel the flash.
    /// </summary>
    protected void PhantomWatchOut(int type) {
        if (m_PhantomAnimator.GetCurrentAnimatorStateInfo(1).nameHash != Animator.StringToHash("FlashLayer.Hide")) {
            m_PhantomAnimator.SetTrigger("CancleFlash");
        }
        switch(type) {
            case 4:
                m_PhantomAnimator.SetTrigger("AttackUp");
            break;
            case 5:
                m_PhantomAnimator.SetTrigger("AttackSweep");
            break;
            case 6:
                m_PhantomAnimator.SetTrigger("AttackImpact");
            break;
        }
    }

    /// <summary>
    /// These phantom events clear the boss's Skill5, Skill4 and Skill6 parameters so the matching
    /// skill does not start again.
    /// </summary>
    public void AnimationEvent_PhantomSweepStart() {
        ResetAnimatorState((int)AnimationParamID.Skill5, false);
    }
    public void AnimationEvent_PhantomUpStart() {
        ResetAnimatorState((int)AnimationParamID.Skill4, false);
    }

    public void AnimationEvent_PhantomImpactStart() {
        ResetAnimatorState((int)AnimationParamID.Skill6, false);
    }
    #endregion
}
}
