/*
 * Base class of the level designs. It holds a stage's layout numbers (borders, lane depths, camera
 * limits, start position, scene and difficulty) with defaults that subclasses overwrite. It also
 * offers protected helpers that subclasses call to spawn NPCs, hazards, static objects and
 * guidance; each helper forwards to a sub-manager reached through MonoBasicLevel.levelManager. The
 * level manager reads the layout through the public getters and drives the design through wrapper
 * methods that call virtual Base* hooks, which do nothing here. Several methods throw
 * AbstractFunctionException and must be overridden before they are reached.
 */
namespace QuavaVan {

using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseLevelDesign {
    private const int WARSHIP_OFFSET_X = 300;
    /// <summary>
    /// Passed as the first argument of ahis when GenerateOpinionBubble places a bubble.
    /// </summary>
    private const int STATIC_OBJECT_ID_OPINIONBUBBLE = 273681152;
    /// <summary>
    /// Used only by GetRandomFriend as a cap: the random pick draws from at most the first 10
    /// sorted candidates.
    /// </summary>
    private const int GROUP_AI_SPECIAL_PROBABILITY_DENOMINATOR = 10;
    /// <summary>
    /// The fixed lower and upper bounds that AddBombProduct hands to NPC_380_Data.eze together with
    /// the caller's dictionary.
    /// </summary>
    private const float NPC380_BOMB_MIN_POSITION = 2f;
    private const float NPC380_BOMB_MAX_POSITION = 30f;
    /// <summary>
    /// The fixed bounds that AddPteroDestroyCount hands to NPC_390_Data.fbr.
    /// </summary>
    private const float NPC390_PTERO_MIN_POSITION = 10f;
    private const float NPC390_PTERO_MAX_POSITION = 20f;

    /// <summary>
    /// m_BossPositionMin and m_bIndicator keep their defaults, 0 and false, unlike the fields
    /// below, which start with explicit values; GetBossPositionMin returns 0 until a subclass sets
    /// it.
    /// </summary>
    protected int m_BossPositionMin;
    protected bool m_bIndicator;
    protected float m_fMaxAngle;
    protected int m_BornPositionMin = 250;
    protected int m_BornPositionMax = 720;
    protected int m_BossPositionMax = 100000;
    /// <summary>
    /// m_BorderBottom and m_BorderUp also bound the random text id range of GenerateOpinionBubble.
    /// </summary>
    protected int m_BorderBottom = 80;
    protected int m_BorderUp = 720;
    protected int m_LevelPositionMin = 100;
    protected int m_LevelPositionMax = 100000;
    /// <summary>
    /// Both edges start at -1000. Since a negative edge means none, a design that never calls
    /// SetBorder or the _take2nd setters has no survival barriers, and GetMinX and GetMaxX both
    /// return -1000.
    /// </summary>
    protected int m_BorderLeft = -1000;
    protected int m_BorderRight = -1000;
    protected int m_ShowPositionOffset = 99000;
    protected bool m_ShowPositionRuleCheck = true;
    protected int m_CreationPos = -300;
    protected int m_CheckPointPos = 320;
    protected int m_BossPos = 4;
    /// <summary>
    /// m_iAdditionalNPCNum is read through the virtual GetAdditionalGeneratedNPCNum, and
    /// m_iNPCNumToBeSpawned through GetPreGeneratedNPCNum; SetPreGeneratedNPCNum overwrites the
    /// latter.
    /// </summary>
    protected int m_iAdditionalNPCNum = 1;
    protected int m_iNPCNumToBeSpawned = 2;
    protected float m_fCameraWingsVScale = 1f;
    protected float m_fCameraWingsHScale = 1f;

    /// <summary>
    /// Eleven values that GetEnvironmentAppearanceProbabilityDistribution returns by reference, so
    /// a caller that writes into the returned array changes it for every design.
    /// </summary>
    protected static readonly float[] m_appearanceProbabilityDistribution = new float[] {3f, 0f, 0f, 0f, 0f, 5f, 0f, 0f, 2f, 0f, 4f};

    /// <summary>
    /// Empty restart hooks for subclasses to override.
    /// </summary>
    public virtual void OnRestartLevel () {

    }

    public virtual void OnWillRestartLevel () {

    }

    /// <summary>
    /// LoadDesignFromInstruction, Setup, ChangeMap, GetBossId and GetCourierId all throw
    /// AbstractFunctionException here, so every subclass that can reach them must override them.
    /// </summary>
    public virtual void LoadDesignFromInstruction () {
        throw new MoleExceptions.AbstractFunctionException ();
    }

    /// <summary>
    /// The survival barriers' second edges, which some task stages set apart from the first
    /// (a negative edge means none).
    /// </summary>
    protected void _take2ndRight (float borderRight) {
        // The float is cast to int, which drops the fraction toward zero: 12.7 becomes 12 and -0.5
        // becomes 0.
        m_BorderRight = (int)borderRight;
    }

    protected void _take2ndLeft (float borderLeft) {
        m_BorderLeft = (int)borderLeft;
    }

    /// <summary>
    /// The stage's level events 1 to 16, on or off as its stage data sets them.
    /// </summary>
    private static readonly bool[] s_LevelEvents = new bool[17];

    /// <summary>
    /// Each setter writes the slot with its own number, so slot 0 is never set. The array is
    /// static, so a flag set by one design stays in place for later designs until it is set again.
    /// </summary>
    public static void _setLevelEvent1 (bool on) { s_LevelEvents[1] = on; }
    public static void _setLevelEvent2 (bool on) { s_LevelEvents[2] = on; }
    public static void _setLevelEvent3 (bool on) { s_LevelEvents[3] = on; }
    public static void _setLevelEvent4 (bool on) { s_LevelEvents[4] = on; }
    public static void _setLevelEvent5 (bool on) { s_LevelEvents[5] = on; }
    public static void _setLevelEvent6 (bool on) { s_LevelEvents[6] = on; }
    public static void _setLevelEvent7 (bool on) { s_LevelEvents[7] = on; }
    public static void _setLevelEvent8 (bool on) { s_LevelEvents[8] = on; }
    public static void _setLevelEvent9 (bool on) { s_LevelEvents[9] = on; }
    public static void _setLevelEvent10 (bool on) { s_LevelEvents[10] = on; }
    public static void _setLevelEvent11 (bool on) { s_LevelEvents[11] = on; }
    public static void _setLevelEvent12 (bool on) { s_LevelEvents[12] = on; }
    public static void _setLevelEvent13 (bool on) { s_LevelEvents[13] = on; }
    public static void _setLevelEvent14 (bool on) { s_LevelEvents[14] = on; }
    public static void _setLevelEvent15 (bool on) { s_LevelEvents[15] = on; }
    public static void _setLevelEvent16 (bool on) { s_LevelEvents[16] = on; }

    /// <summary>
    /// Writes the same two fields as the _take2nd setters; they are read back by GetBorderLeft and
    /// GetBorderRight, agcb and agcc, and GetMinX and GetMaxX.
    /// </summary>
    public virtual void SetBorder (int borderLeft, int borderRight) {
        m_BorderLeft = borderLeft;
        m_BorderRight = borderRight;
    }

    public virtual void Setup (bool isFirstTime) {
        throw new MoleExceptions.AbstractFunctionException ();
    }

    public virtual void ChangeMap (bool isFirstTime) {
        throw new MoleExceptions.AbstractFunctionException ();
    }

    /// <summary>
    /// Returns the same arnk() value as GetOperatorPosition; both are virtual, so a subclass can
    /// change either one alone.
    /// </summary>
    protected virtual Vector3 GetRandomPositionInNPCRange () {
        return MonoBasicLevel.levelManager.arnk ().__nbd4fc42a21f1f860a1030e6e ();
    }

    /// <summary>
    /// Looks up the NPC for an id through arnm().ahex; CheckNeedNPCToBeReplaced treats a null
    /// result as nothing to replace.
    /// </summary>
    protected BaseNPC GetOptimizedNPC (int _iNPCId) {
        return MonoBasicLevel.levelManager.arnm ().ahex (_iNPCId);
    }

    /// <summary>
    /// Both random-choice checks are virtual one-line forwards to arnm(): arqz for the setting
    /// check and ahez for the used check.
    /// </summary>
    protected virtual bool CheckHaveRandomChoiceSetting (int _iChoice) {
        return MonoBasicLevel.levelManager.arnm ().arqz (_iChoice);
    }

    protected virtual bool CheckRandomChoiceUsed (int _iChoice) {
        return MonoBasicLevel.levelManager.arnm ().ahez (_iChoice);
    }

    /// <summary>
    /// True when (replace level + 1) × target space size, plus the NPC's own value from
    /// __nba3d722a88cacce18f229626, stays at or below 1. Level 1, size 0.3 and a value of 0.3 give
    /// 0.6 + 0.3 = 0.9, so true; level 2 with the same numbers gives 1.2, so false. An id with no
    /// NPC gives false.
    /// </summary>
    protected virtual bool CheckNeedNPCToBeReplaced (int _iIndex, float _fTargetSpaceSize, int _iReplaceLevel) {
        BaseNPC curNPC = GetOptimizedNPC (_iIndex);
        if (curNPC == null)
            return false;
        return ((_iReplaceLevel + 1) * _fTargetSpaceSize + curNPC.__nba3d722a88cacce18f229626 () <= 1f);
    }

    protected bool GetUIOpen (int _iNPCId) {
        return MonoBasicLevel.levelManager.arnq ().IsWooden (_iNPCId);
    }

    /// <summary>
    /// The two EnvGas overloads both go to arnr().agvv and differ only in the extra next-generate
    /// time; the fire ring overloads below go to armb and armc instead.
    /// </summary>
    protected EnvGas GenerateEnvGas (
                 int _iPosition,
                 int _iForceLevel,
                 float _fDuration) {
        return MonoBasicLevel.levelManager.arnr ().agvv (
                   _iPosition,
                   _iForceLevel,
                   _fDuration);
    }

    protected EnvGas GenerateEnvGas (
                 int _iPosition,
                 int _iForceLevel,
                 float _fDuration,
                 float _fNextGenerateTime) {
        return MonoBasicLevel.levelManager.arnr ().agvv (
                   _iPosition,
                   _iForceLevel,
                   _fDuration,
                   _fNextGenerateTime);
    }

    protected NPCFireArea GenerateNPCFireRing (
                 int _iPosition,
                 int _iForceLevel,
                 float _fDuration) {
        return MonoBasicLevel.levelManager.arnr ().armb (
                   _iPosition,
                   _iForceLevel,
                   _fDuration);
    }

    protected NPCFireArea GenerateNPCFireRing (
                 int _iPosition,
                 int _iForceLevel,
                 float _fDuration,
                 float _fNextGenerateTime) {
        return MonoBasicLevel.levelManager.arnr ().armc (
                   _iPosition,
                   _iForceLevel,
                   _fDuration,
                   _fNextGenerateTime);
    }

    /// <summary>
    /// FrozenArea, WideFireArea, WorldBossFireArea, faction bases and back missiles also go through
    /// agvv overloads on arnr(), chosen by the argument types. Changing a parameter type here can
    /// therefore pick a different overload.
    /// </summary>
    protected FrozenArea GenerateFrozenArea (
                 int _iPosition,
                 int _iForceLevel,
                 float _fStartBurstTime,
                 float _fDuration,
                 float _fPerDuration) {
        return MonoBasicLevel.levelManager.arnr ().agvv (
                   _iPosition,
                   _iForceLevel,
                   _fStartBurstTime,
                   _fDuration,
                   _fPerDuration);
    }

    protected BossElectThunder GenerateBossElectThunder (
                 int _iPosition,
                 int _iForceLevel,
                 float _fDuration,
                 float _fStartTime,
                 float _fProgressToStart) {
        return MonoBasicLevel.levelManager.arnr ().CreateBossElectThunder (
                   _iPosition,
                   _iForceLevel,
                   _fDuration,
                   _fStartTime,
                   _fProgressToStart);
    }

    /// <summary>
    /// GenerateBossElectThunders and GenerateBossElectThunderBatch return nothing and pass only a
    /// count, to arlk and to arln.
    /// </summary>
    protected void GenerateBossElectThunders (int _iNum) {
        MonoBasicLevel.levelManager.arnr ().arlk (_iNum);
    }

    protected void GenerateBossElectThunderBatch (int _batchNum) {
        MonoBasicLevel.levelManager.arnr ().arln (_batchNum);
    }

    protected WideFireArea GenerateWideFireArea (
                 int _iPosition,
                 float _fDuration,
                 float _fStartBurstTime,
                 float _fCharacterSafeTime) {
        return MonoBasicLevel.levelManager.arnr ().agvv (
                   _iPosition,
                   _fDuration,
                   _fStartBurstTime,
                   _fCharacterSafeTime);
    }

    /// <summary>
    /// Takes an index rather than an area and passes it to arlo.
    /// </summary>
    protected void UnGenerateWideFireArea (int _index) {
        MonoBasicLevel.levelManager.arnr ().arlo (_index);
    }

    protected WorldBossFireArea GenerateWorldBossFireArea (int _forceLevel, float _targetProgress) {
        return MonoBasicLevel.levelManager.arnr ().agvv (_forceLevel, _targetProgress);
    }

    /// <summary>
    /// The text id is a random int from GetBorderBottom up to, but not including, GetBorderUp,
    /// because Unity's int Random.Range excludes its maximum: with the defaults it lies in 80..719.
    /// The call passes false and true as its last two arguments.
    /// </summary>
    protected int GenerateOpinionBubble (int _performID, float targetProgress) {
        int textId = UnityEngine.Random.Range (
                GetBorderBottom (),
                GetBorderUp ());
        return MonoBasicLevel.levelManager.arnq ().ahis (
                   STATIC_OBJECT_ID_OPINIONBUBBLE,
                   _performID,
                   textId,
                   false,
                   true);
    }

    /// <summary>
    /// The tutorial bubble goes through the four-argument ahip overload and returns its int result.
    /// </summary>
    protected int GenerateTutorialBubble (int _staticID, string _textKey, float _posVariation, float _dropRate) {
        return MonoBasicLevel.levelManager.arnq ().ahip (_staticID,
                _textKey,
                _posVariation,
                _dropRate);
    }

    protected FactionBase GenerateFactionBase (FactionID _factionID) {
        // The base sits 300 units to the right of the reference X when the faction differs from
        // the one returned by GetSelectedFactionId, and 300 to the left otherwise.
        int m_PosX = (int)MonoBasicLevel.levelManager.arnh ().apbz ().x +
                      WARSHIP_OFFSET_X *
                      (_factionID != FactionBattleGeneralLogic.GetSelectedFactionId () ? 1 : -1);
        // The y is the midpoint of the lane borders in integer division: borders 80 and 720 give
        // 400.
        int m_PosY = (m_BorderBottom + m_BorderUp) / 2;
        return MonoBasicLevel.levelManager.arnr ().agvv (m_PosX, m_PosY, _factionID);
    }

    protected BackMissle GenerateBackMissile (bool _leftFaction, float _targetProgress) {
        return MonoBasicLevel.levelManager.arnr ().agvv (_leftFaction, _targetProgress);
    }

    // Generate a NPC, return the point.
    protected int GenerateNPC (
                 int _iNPCId,
                 int _iNPCPointNum,
                 int _iPositionRange,
                 bool _randomChoose,
                 List<int> _availablePointNumList,
                 List<int> _availablePositionRangeList) {
        // This short overload passes null for all three veto lists and 0 as the stable random
        // choice id; the long overload below forwards the caller's own values to the same ahex.
        // Both return the point number that ahex reports.
        int _generatedNPCPointNum =
            MonoBasicLevel.levelManager.arnm ().ahex (_iNPCId,
                    _iNPCPointNum,
                    _iPositionRange,
                    _randomChoose,
                    _availablePointNumList,
                    _availablePositionRangeList,
                    null,
                    null,
                    null,
                    0);
        return _generatedNPCPointNum;
    }

    protected int GenerateNPC (
                 int _iNPCId,
                 int _iNPCPointNum,
                 int _iPositionRange,
                 bool _randomChoose,
                 List<int> _availablePointNumList,
                 List<int> _availablePositionRangeList,
                 List<int> _vetoPointNumList,
                 List<int> _vetoPositionRangeList,
                 List<int> _EnvGasVetoPresetList,
                 int _stableRandomChoiceId) {
        int _generatedNPCPointNum =
            MonoBasicLevel.levelManager.arnm ().ahex (_iNPCId,
                    _iNPCPointNum,
                    _iPositionRange,
                    _randomChoose,
                    _availablePointNumList,
                    _availablePositionRangeList,
                    _vetoPointNumList,
                    _vetoPositionRangeList,
                    _EnvGasVetoPresetList,
                    _stableRandomChoiceId);
        return _generatedNPCPointNum;
    }

    protected void AddInteractionPoint (
                 float _iPositionRange,
                 System.Action _callback) {
        // The position range and callback are handed to the level manager's ahak; this method does
        // not run the callback itself.
        MonoBasicLevel.levelManager.ahak (_iPositionRange, _callback);
    }

    protected BaseStaticObject GenerateStaticObject (int _staticID) {
        return MonoBasicLevel.levelManager.arnq ().ahip (_staticID);
    }

    /// <summary>
    /// GetGeneratedPointNum, its runtime-id variant and GetGeneratedPointNumInRange go to ahiq,
    /// ahit and ahir on arnq(), each with the same three arguments.
    /// </summary>
    protected int GetGeneratedPointNum (int _presetId, int _indexInPreset, int _iNPCPointNum) {
        return MonoBasicLevel.levelManager.arnq ().ahiq (_presetId, _indexInPreset, _iNPCPointNum);
    }

    /// <summary>
    /// A runtime id of 0 returns 0 without calling ahit.
    /// </summary>
    protected int GetGeneratedPointNumByRuntimeId (int _runtimeId, int _indexInPreset, int _iNPCPointNum) {
        if (_runtimeId != 0)
            return MonoBasicLevel.levelManager.arnq ().ahit (_runtimeId, _indexInPreset, _iNPCPointNum);
        else
            return 0;
    }

    /// <summary>
    /// Unlike the three-argument overload, this one calls CreateBossGood, passing the extra
    /// position range and NPC id.
    /// </summary>
    protected int GetGeneratedPointNum (int _presetId, int _indexInPreset, int _iNPCPointNum, int _iPositionRange, int _npcId) {
        return MonoBasicLevel.levelManager.arnq ().CreateBossGood (_presetId,
               _indexInPreset,
               _iNPCPointNum,
               _iPositionRange,
               _npcId);
    }

    protected int GetGeneratedPointNumInRange (int _presetId, int _indexInPreset, int _iNPCPointNum) {
        return MonoBasicLevel.levelManager.arnq ().ahir (_presetId, _indexInPreset, _iNPCPointNum);
    }

    /// <summary>
    /// The three float arguments select an ahip overload different from the ones
    /// GenerateStaticObject and GenerateTutorialBubble use.
    /// </summary>
    protected void GenerateStaticObjectAndCache (float _fCachePointNum,
            float _fFlyLength,
            float _fCacheTimeLength) {
        MonoBasicLevel.levelManager.arnq ().ahip (_fCachePointNum,
                _fFlyLength,
                _fCacheTimeLength);
    }

    protected int GenerateUnusableEquip (
                 int _equipId,
                 int _presetId,
                 int _iNPCPointNum,
                 List<int> _availablePointNumList,
                 bool _randomChoose) {
        return MonoBasicLevel.levelManager.arnq ().ahip (_equipId,
                _presetId,
                _iNPCPointNum,
                _availablePointNumList,
                _randomChoose);
    }

    protected int GenerateUnusableEquipWithTarget (
                 int _iPosX,
                 int _iPosZ,
                 List<int> _availablePointNumList,
                 bool _randomChoose) {
        // The target's y is z times LevelConstants.agxh, so the vector is (x, z × agxh, z).
        return MonoBasicLevel.levelManager.arnq ().ahiq (new Vector3 (_iPosX, _iPosZ * LevelConstants.agxh, _iPosZ),
                _availablePointNumList,
                _randomChoose);
    }

    /// <summary>
    /// Returns a unit vector in the x-z plane from the controller's angle in degrees when the
    /// controller's check passes, and the zero vector otherwise: 0° gives (1, 0, 0) and 90° gives
    /// about (0, 0, 1).
    /// </summary>
    protected Vector3 moveVector () {
        SimpleController moveController =
            MonoBasicLevel.levelManager.arni ();

        if (moveController.__n452ba1ddef80246c48be7690 ()) {
            float fAngle = moveController.__nca358758f6d27e6cf4527293 () * Mathf.Deg2Rad;
            return new Vector3 (Mathf.Cos (fAngle), 0, Mathf.Sin (fAngle));
        } else {
            return new Vector3 (0, 0, 0);
        }
    }

    #region Guidance

    /// <summary>
    /// Each guidance method forwards to one UI call on arnj() or StoryGeneralLogic, and several
    /// share a call. The four stick-tutorial methods all call ShowStickTutorial, while
    /// TurnOffControlGuidance and the argument-free TurnOffRescueMoveGuideWin32 both call
    /// HideStickTutorial.
    /// </summary>
    public virtual void TurnOnControlGuidance () {
        MonoBasicLevel.levelManager.arnj ().ShowStickTutorial ();
    }

    public virtual void TurnOffControlGuidance () {
        MonoBasicLevel.levelManager.arnj ().HideStickTutorial ();
    }

    public virtual void TurnOnSlideGuidance () {
        MonoBasicLevel.levelManager.arnj ().ShowStickTutorial ();
    }

    public virtual void TurnOnDialogWin32Bubble (int _winId, int _dialogIndex) {
        StoryGeneralLogic.aakc (_winId, _dialogIndex);
    }

    public virtual void TurnOffDialogWin32Bubble (int _winId, int _dialogIndex) {
        StoryGeneralLogic.aakd (_winId, _dialogIndex);
    }

    public virtual void TurnOffDialogBubbleWin32 (int _dialogWindowId, int _guideWindowId) {
        StoryGeneralLogic.aake (_dialogWindowId, _guideWindowId);
    }

    public virtual void TurnOnGuideWin32 () {
        MonoBasicLevel.levelManager.arnj ().ShowButtonTutorial ();
    }

    public virtual void TurnOnContinusChangeWin32 () {
        MonoBasicLevel.levelManager.arnj ().ShowFriendButtonArrow ();
    }

    public virtual void TurnOnRadarGuide () {
        MonoBasicLevel.levelManager.arnj ().TriggerGoArrow ();
    }

    /// <summary>
    /// The bool, float and int variants here, and ShowGuideText, all reach agoq overloads on
    /// arnj().
    /// </summary>
    public virtual void TurnOnAvoidDamageGuideWin32 (bool _showLeft) {
        MonoBasicLevel.levelManager.arnj ().agoq (_showLeft);
    }

    public virtual void TurnOnNuclearbombGuideWin32(float _showLeft)
    {
        MonoBasicLevel.levelManager.arnj().agoq(_showLeft);
    }

    public virtual void TurnOnEnableRadarGuide (bool _enableRadar) {
        MonoBasicLevel.levelManager.arnj ().agot (_enableRadar);
    }

    /// <summary>
    /// Returns the fixed text id 1243 and is not virtual, so subclasses cannot change it.
    /// </summary>
    public int GetGuideTextId () {
        return 1243;
    }

    public virtual void TurnOnAvoidDamageGuideWin32 (int _index) {
        MonoBasicLevel.levelManager.arnj ().agoq (_index);
    }

    public virtual void TurnOnSwitchCharacterGuideWin32 (bool _showLeft) {
        MonoBasicLevel.levelManager.arnj ().agos (_showLeft);
    }

    public virtual void TurnOffRescueMoveGuideWin32 (int _time, int _duration) {
        MonoBasicLevel.levelManager.arnj ().agqa (_time, _duration);
    }

    /// <summary>
    /// Shows the friend button arrow and then calls ahbe on the level manager, two steps in that
    /// order.
    /// </summary>
    public virtual void TurnOnRescueGuideWin32 () {
        MonoBasicLevel.levelManager.arnj ().ShowFriendButtonArrow ();
        MonoBasicLevel.levelManager.ahbe ();
    }

    public virtual void TurnOnSwitchCharacterGuideWin32 (int _index, int _count, float _duration) {
        MonoBasicLevel.levelManager.arnj ().agos (_index, _count, _duration);
    }

    public virtual void TurnOnGuideTextWin32 (string _textKey) {
        MonoBasicLevel.levelManager.arnj ().ShowTimedHint (_textKey);
    }

    public virtual void TurnOnHotGuidance (bool _enable) {
        MonoBasicLevel.levelManager.ahak (_enable);
    }

    /// <summary>
    /// Shows the text with showLeft false; overriding the two-argument form also changes this one.
    /// </summary>
    public virtual void ShowGuideText (int _textId) {
        ShowGuideText (_textId, false);
    }

    public virtual void ShowGuideText (int _textId, bool _showLeft) {
        MonoBasicLevel.levelManager.arnj ().agoq (_textId, _showLeft);
    }

    public virtual void TurnOnSlidingGuideWin32 () {
        MonoBasicLevel.levelManager.arnj ().ShowStickTutorial ();
    }

    public virtual void TurnOnRelicDetectorGuide () {
        MonoBasicLevel.levelManager.arnj ().ShowButtonTutorial ();
    }

    public virtual void TurnOnPlasterGuide () {
        MonoBasicLevel.levelManager.arnj ().ShowButtonTutorial ();
    }

    public virtual void TurnOnRescueCooldownGuideText () {
        MonoBasicLevel.levelManager.arnj ().ShowHpBarHint ();
    }

    public virtual void TurnOffRescueCooldownGuideText () {
        MonoBasicLevel.levelManager.arnj ().agpu ();
    }

    public virtual void TurnOnSlideGuidanceWin32 () {
        MonoBasicLevel.levelManager.arnj ().ShowStickTutorial ();
    }

    public virtual void FixedUpdateScheduledBehaviors () {
    }

    public virtual void TurnOffGuideWin32 () {
        MonoBasicLevel.levelManager.arnj ().HideButtonTutorial ();
    }

    public virtual void TurnOffAllGuideWin32 () {
        MonoBasicLevel.levelManager.arnj ().agoz ();
    }

    public virtual void TurnOffRescueGuideWin32 () {
        MonoBasicLevel.levelManager.arnj ().HideFriendButtonArrow ();
    }

    public virtual void TurnOffRescueMoveGuideWin32 () {
        MonoBasicLevel.levelManager.arnj ().HideStickTutorial ();
    }

    #endregion

    /// <summary>
    /// m_fMaxAngle is only stored and returned here, and its default is 0.
    /// </summary>
    public virtual void SetMaxAngle (float _fMaxAngle) {
        m_fMaxAngle = _fMaxAngle;
    }

    public virtual float GetMaxAngle () {
        return m_fMaxAngle;
    }

    public int GetMapBottom () {
        return MonoBasicLevel.levelManager.arnk ().ubu ();
    }

    /// <summary>
    /// Both splash hot-guide text ids default to 0 until a subclass overrides them.
    /// </summary>
    public virtual int GetLoadingSplashHotGuideTextId () {
        return 0;
    }

    public virtual int GetPopupSplashHotGuideTextId () {
        return 0;
    }

    public virtual float GetCameraWingsVScale () {
        return m_fCameraWingsVScale;
    }

    public virtual float GetCameraWingsHScale () {
        return m_fCameraWingsHScale;
    }

    /// <summary>
    /// Copies NPCData.bxa without its first entry, so a table of 5 ids gives 4. The table must hold
    /// at least one entry, since a length of 0 gives a negative array size and throws.
    /// </summary>
    public virtual int[] GetSpeicalEnvGasIDList () {
        int[] result = new int [NPCData.bxa.Length - 1];
        for (int i = 0; i < result.Length; i++) {
            result [i] = NPCData.bxa [i + 1];
        }
        return result;
    }

    /// <summary>
    /// Default data from LevelDesignGatheredData.aqwq; __ne52d9c508c502347344d8c07 falls back to
    /// this when BaseGetLevelDesignGatheredData returns null.
    /// </summary>
    public virtual LevelDesignGatheredData GatherLevelDesignDataForChapter () {
        return LevelDesignGatheredData.aqwq ();
    }

    /// <summary>
    /// Reads arnk().apos(), the same call that IsOperatorDead makes.
    /// </summary>
    public virtual bool IsInfiniteLevel () {
        return MonoBasicLevel.levelManager.arnk ().apos ();
    }

    public virtual bool IsInfinitePvp () {
        return MonoBasicLevel.levelManager.arnk ().__n1f18d650d205d71d934c3646 ();
    }

    // The player's sight range and lantern follow these; no design in the tables sets them, so a
    // design on a large map or on a lantern-lit one overrides them.
    public virtual bool IsLargeMap () {
        return false;
    }

    public virtual bool IsHeroLanternMap () {
        return false;
    }

    /// <summary>
    /// The border getters return the raw fields. agcb and agcc return the same values but are
    /// virtual, and GetMinX and GetMaxX go through them, so overriding agcb changes GetMinX but not
    /// GetBorderLeft.
    /// </summary>
    public int GetBorderLeft () {
        return m_BorderLeft;
    }

    public int GetBorderRight () {
        return m_BorderRight;
    }

    public int GetBornPositionMin () {
        return m_BornPositionMin;
    }

    public int GetBornPositionMax () {
        return m_BornPositionMax;
    }

    public int GetBossPositionMin () {
        return m_BossPositionMin;
    }

    public int GetBossPositionMax () {
        return m_BossPositionMax;
    }

    public int GetBorderBottom () {
        return m_BorderBottom;
    }

    public int GetBorderUp () {
        return m_BorderUp;
    }

    public int GetLevelPositionMin () {
        return m_LevelPositionMin;
    }

    public int GetLevelPositionMax () {
        return m_LevelPositionMax;
    }

    public int GetShowPositionOffset () {
        return m_ShowPositionOffset;
    }

    public virtual bool ShowPositionRuleCheck () {
        return m_ShowPositionRuleCheck;
    }

    public int GetCreationPos () {
        return m_CreationPos;
    }

    public int GetCheckPointPos () {
        return m_CheckPointPos;
    }

    public int GetBossPos () {
        return m_BossPos;
    }

    public virtual int GetBossId () {
        throw new MoleExceptions.AbstractFunctionException ();
    }

    public virtual int GetCourierId () {
        throw new MoleExceptions.AbstractFunctionException ();
    }

    public virtual void SetPreGeneratedNPCNum (int _iNPCNum) {
        m_iNPCNumToBeSpawned = _iNPCNum;
    }

    /// <summary>
    /// Returns 2 until SetPreGeneratedNPCNum changes it; this getter is not virtual, so an override
    /// of the setter decides what it returns.
    /// </summary>
    public int GetPreGeneratedNPCNum () {
        return m_iNPCNumToBeSpawned;
    }

    public virtual int GetAdditionalGeneratedNPCNum () {
        return m_iAdditionalNPCNum;
    }

    public virtual int GetStableRandomChoiceNum () {
        return 0;
    }

    public virtual bool GetIndicator () {
        return m_bIndicator;
    }

    public virtual void SetIndicator (bool _b) {
        m_bIndicator = _b;
    }

    /// <summary>
    /// The indicator position and director destination go to ajn and ajr on arnh(), the same
    /// sub-manager whose apbz gives GenerateFactionBase its reference x.
    /// </summary>
    public virtual void SetIndicatorPosition (int _pos) {
        MonoBasicLevel.levelManager.arnh ().ajn (_pos);
    }

    public virtual void SetDirectorDestination () {
        MonoBasicLevel.levelManager.arnh ().ajr ();
    }

    public virtual bool CheckArrestPosition (int _iBeforeEqualPosition, int _iAfterPosition) {
        return MapGeneralLogicV2.zqy (_iBeforeEqualPosition, _iAfterPosition);
    }

    /// <summary>
    /// The wingman and energy settings go through LevelGeneralLogicV2: aqiv is read, aqig turns hot
    /// deploy on, and znh and zni take a float.
    /// </summary>
    public virtual bool GetIsWingmanHot () {
        return LevelGeneralLogicV2.aqiv ();
    }

    public List<BaseEquipment> GetDefaultEquipmentList () {
        return MonoBasicLevel.levelManager.arnq ().GetListEquipping ();
    }

    public virtual void TurnOnHotDeploy () {
        LevelGeneralLogicV2.aqig ();
    }

    public virtual void SetIsWingmanHot (float _isWingmanHot) {
        LevelGeneralLogicV2.znh (_isWingmanHot);
    }

    public virtual void SetIsInfiniteEnergy (float _isInfiniteEnergy) {
        LevelGeneralLogicV2.zni (_isInfiniteEnergy);
    }

    /// <summary>
    /// Places an item through ahis, with the sync flag as its fourth argument and true as its
    /// fifth; the method itself returns nothing.
    /// </summary>
    public virtual void GenerateItem (int _itemLayer, int _itemIndex, int _itemSubIndex, bool _itemListSync) {
        int itemStaticID =
            MonoBasicLevel.levelManager.arnq ().ahis (
                _itemLayer,
                _itemIndex,
                _itemSubIndex,
                _itemListSync,
                true);
    }

    public virtual void SetPowerWarningRed (int _powerWarningRed) {
        LevelGeneralLogicV2.zoi (_powerWarningRed);
    }

    public virtual void SetPowerWarningOrange (int _powerWarningOrange) {
        LevelGeneralLogicV2.zoj (_powerWarningOrange);
    }

    public virtual void SetBossTime (int _bossTime) {
        LevelGeneralLogicV2.zok (_bossTime);
    }

    public virtual void ResetNPCGeneration () {
        MonoBasicLevel.levelManager.arnm ().ahfg ();
    }

    /// <summary>
    /// Turns the player to face right (true) or left, as the NPC manager asks when the player
    /// leaves its creation window past that edge.
    /// </summary>
    public virtual void TurnHead (bool _faceRight) {
        MonoBasicLevel.levelManager.arnk ().uat (_faceRight);
    }

    public int GetDangerRadarStart () {
        return MonoBasicLevel.levelManager.arnm ().arqw ();
    }

    public int GetDangerRadarEnd () {
        return MonoBasicLevel.levelManager.arnm ().arqx ();
    }

    /// <summary>
    /// Writes the value through arnl().arri().uaw; GetBossBulletLevel reads through apnx on the
    /// same object.
    /// </summary>
    public virtual void TurnOnBossBulletLevel (float _value) {
        MonoBasicLevel.levelManager.arnl().arri ().uaw (_value);
    }

    /// <summary>
    /// The boss bullet level is cast to int, which drops any fraction: 2.9 becomes 2.
    /// </summary>
    public int GetBossBulletLevel () {
        return (int) MonoBasicLevel.levelManager.arnl ().arri ().apnx ();
    }

    public virtual void OnPlayerRescueBossSucceeded (float _value) {
    }

    public virtual float[] GetEnvironmentAppearanceProbabilityDistribution () {
        return m_appearanceProbabilityDistribution;
    }

    public virtual int GetAppearanceProbabilityNumber () {
        return 0;
    }

    public virtual int GetPlayerBallForceLevel () {
        return 0;
    }

    public virtual bool IsCannonInfiniteWithMission () {
        return false;
    }

    /// <summary>
    /// Each static setter forwards its value unchanged to one LevelGeneralLogicV2 method, so it
    /// works without a design instance. The parameter names do not match the method names, so the
    /// LevelGeneralLogicV2 method called is the only guide to where a value lands.
    /// </summary>
    public static void SetMaxPower (float _maxPowerThreshold) {
        LevelGeneralLogicV2.znj (_maxPowerThreshold);
    }

    public static void SetMaxSecondBulletLength (float _pteropodScale) {
        LevelGeneralLogicV2.znk (_pteropodScale);
    }

    public static void SetMinSecondBulletLength (float _tapewormDestroyDistance) {
        LevelGeneralLogicV2.znl (_tapewormDestroyDistance);
    }

    public static void SetPowerRetainPercent (float _cannonDensityFactorY) {
        LevelGeneralLogicV2.znm (_cannonDensityFactorY);
    }

    public static void SetFriendHasHeartBrokenRate (float _attenuation) {
        LevelGeneralLogicV2.znn (_attenuation);
    }

    public static void SetUnParticularActionBase (float _eoDistToFFMapDistCoef) {
        LevelGeneralLogicV2.zno (_eoDistToFFMapDistCoef);
    }

    public static void SetMinDistForUnParticularAction (float _eoDistForCharacterScale) {
        LevelGeneralLogicV2.znp (_eoDistForCharacterScale);
    }

    public static void SetMaxDistForUnParticularAction (float _maxTimeout) {
        LevelGeneralLogicV2.znq (_maxTimeout);
    }

    public static void SetDistRatioForUnParticularAction (float _wanderPadding) {
        LevelGeneralLogicV2.znr (_wanderPadding);
    }

    public static void SetListAmeliorationRate (float _roundThreshold) {
        LevelGeneralLogicV2.zns (_roundThreshold);
    }

    public static void SetBattleListAmeliorationRate (float _playerBallPosY) {
        LevelGeneralLogicV2.znt (_playerBallPosY);
    }

    public static void SetScourceOfExplosiveBomb (float _uOffsetX) {
        LevelGeneralLogicV2.znu (_uOffsetX);
    }

    public static void SetScourceOfPterodactyl (float _uOffsetY) {
        LevelGeneralLogicV2.znv (_uOffsetY);
    }

    public static void SetScourceOfParasite (float _uHideY) {
        LevelGeneralLogicV2.znw (_uHideY);
    }

    public static void SetScourceOfDecommissionedLand (float _faEaseTimeout) {
        LevelGeneralLogicV2.znx (_faEaseTimeout);
    }

    public static void SetScourceOfAbandonedRobot (float _faDestSizeRate) {
        LevelGeneralLogicV2.zny (_faDestSizeRate);
    }

    /// <summary>
    /// Picks a random friend from those that fail the IsSpecialStatus check and are not the current one. It
    /// returns null when none qualify.
    /// </summary>
    public static FriendItemV2 GetRandomFriend () {
        List<FriendItemV2> list = FriendGeneralLogicV2.GetFriendList ();
        int currentGirl = PlayerGeneralLogicV2.aqoz ();

        List<FriendItemV2> retList = new List<FriendItemV2> ();

        foreach (var item in list) {
            if (!item.IsSpecialStatus ()) {
                if (item.GetFriendId () != currentGirl)
                    retList.Add (item);
            }
        }
        // The list is sorted with FriendGeneralLogicV2.yzl before the pick, so the cap below takes
        // the first ten in that order: with 25 candidates the index is drawn from 0 to 9, and with
        // 4 candidates from 0 to 3.
        retList.Sort (FriendGeneralLogicV2.yzl);

        if (retList.Count == 0) {
            return null;
        }

        return retList [UnityEngine.Random.Range (0, Mathf.Min (retList.Count, GROUP_AI_SPECIAL_PROBABILITY_DENOMINATOR))];
    }

    /// <summary>
    /// Hands the caller's dictionary to eze with the fixed bounds 2 and 30; AddPteroDestroyCount
    /// does the same with fbr and the bounds 10 and 20.
    /// </summary>
    public static void AddBombProduct (Dictionary<int, int> m_Range) {
        NPC_380_Data.eze (m_Range, NPC380_BOMB_MIN_POSITION, NPC380_BOMB_MAX_POSITION);
    }

    public static void AddPteroDestroyCount (Dictionary<int, int> m_Range) {
        NPC_390_Data.fbr (m_Range, NPC390_PTERO_MIN_POSITION, NPC390_PTERO_MAX_POSITION);
    }

    #region Level flow

    // The lane, the stage and the player's start. The designs set them up in their
    // constructors; the level manager reads them when it builds the level.

    /// <summary>
    /// The stage's right edge.
    /// </summary>
    protected int agat = 100000;
    /// <summary>
    /// The lane's far depth.
    /// </summary>
    protected int agau = 720;
    /// <summary>
    /// The lane's near depth.
    /// </summary>
    protected int agav = 80;
    /// <summary>
    /// The right limit of the camera's centre.
    /// </summary>
    protected int agax = 100000;
    /// <summary>
    /// The first x past the right edge.
    /// </summary>
    protected int agba = 100001;
    /// <summary>
    /// Whether the stage scrolls: the left bound then follows the camera.
    /// </summary>
    protected bool agbb;
    /// <summary>
    /// The player's start x and z.
    /// </summary>
    protected int agbc = 100;
    protected int agbd = 400;
    /// <summary>
    /// The scene id.
    /// </summary>
    protected int agbe;
    /// <summary>
    /// The hard level that indexes the NPC tables; entry 0 of those tables is empty.
    /// </summary>
    protected int agbf = 1;
    /// <summary>
    /// The music of the stage.
    /// </summary>
    protected int agbh;
    /// <summary>
    /// The hp and attack factors of the hard difficulty.
    /// </summary>
    protected float agbj = 1f;
    protected float agbk = 1f;

    /// <summary>
    /// m_PauseTime is written by SetPauseTime and read by GetPauseTime; m_CountDownShown is written
    /// by __n0c296b7a09a3625de8b2f018.
    /// </summary>
    private float m_PauseTime;
    private float m_CountDownShown;

    /// <summary>
    /// Seconds of the level's states: intro 0, finished 5, PvP intro 8 and revive wait 10 are
    /// counted down; the other states are not timed.
    /// </summary>
    private static readonly float[] STATE_DURATIONS = new float[] {2f, 1f, 1f, 1f, 1f, 3f, 1f, 1f, 3f, 1f, 10f, 1f};

    /// <summary>
    /// Returns a copy of STATE_DURATIONS, so a caller that edits the array leaves the twelve-entry
    /// table unchanged for later calls.
    /// </summary>
    public virtual float[] __n42809720add7c9285d851b6b () {
        return (float[])STATE_DURATIONS.Clone ();
    }

    public virtual bool __n4a35ad75f928b2364bae7003 () {
        return agbb;
    }

    /// <summary>
    /// Whether every bonus of the stage's scorer is on offer.
    /// </summary>
    public virtual bool __nc3aefc14ee1131201d705d4d () {
        return false;
    }

    // The camera's centre x limits and its lane.
    public virtual float agbo () {
        // The camera centre's left limit is the start x plus half the screen width, so the
        // screen's left edge lines up with the start x: a start of 100 on a 1280-wide screen gives
        // 100 + 640 = 740.
        return agbu () + GlobalVars.GetScreenWidth () / 2;
    }

    public virtual float agbp () {
        // The right limit is agax minus half the screen width: 100000 − 640 = 99360 on a 1280-wide
        // screen with the default.
        return agax - GlobalVars.GetScreenWidth () / 2;
    }

    /// <summary>
    /// agbq and agbr give the camera's lane as floats from agbs and agbt. Those are virtual, so
    /// overriding them also changes these and GetLevelMinZ, GetLevelMaxZ, GetValidRangeMin and
    /// GetValidRangeMax.
    /// </summary>
    public virtual float agbq () {
        return agbs ();
    }

    public virtual float agbr () {
        return agbt ();
    }

    public virtual int agbs () {
        return agav;
    }

    public virtual int agbt () {
        return agau;
    }

    /// <summary>
    /// agbu and agbx both return agbc, the start x; agbu also feeds agbo and SCREEN_LEFT_X.
    /// </summary>
    public virtual int agbu () {
        return agbc;
    }

    public virtual int agbv () {
        return agat;
    }

    public virtual int agbw () {
        return agba;
    }

    public virtual int agbx () {
        return agbc;
    }

    public virtual int agby () {
        return agbd;
    }

    /// <summary>
    /// agbz and agca return the scene id agbe and the music agbh; LEVEL reads and writes agbe as
    /// well.
    /// </summary>
    public virtual int agbz () {
        return agbe;
    }

    public virtual int agca () {
        return agbh;
    }

    /// <summary>
    /// The survival barriers' edges; a negative edge means the stage has none.
    /// </summary>
    public virtual int agcb () {
        return m_BorderLeft;
    }

    public virtual int agcc () {
        return m_BorderRight;
    }

    // The battle area that the player stays inside: the barriers' edges.
    public int GetMinX () {
        return agcb ();
    }

    public int GetMaxX () {
        return agcc ();
    }

    // The level's extent as the level manager takes it: the stage's right edge and the lane.
    protected int GetLevelMaxX () {
        // GetLevelMaxX, GetLevelMinZ and GetLevelMaxZ go through the virtual agbv, agbs and agbt
        // rather than reading the fields.
        return agbv ();
    }

    protected int GetLevelMinZ () {
        return agbs ();
    }

    protected int GetLevelMaxZ () {
        return agbt ();
    }

    // The scene, the lane's far and near depth and the scroll flag under the names that the
    // arena and thief designs set them by.
    protected int LEVEL {
        get { return agbe; }
        set { agbe = value; }
    }

    protected int SCENE_UP {
        get { return agau; }
        set { agau = value; }
    }

    protected int SCENE_DOWN {
        get { return agav; }
        set { agav = value; }
    }

    protected bool IS_SCROLL_LEVEL {
        get { return agbb; }
        set { agbb = value; }
    }

    // The stage's right edge, the camera's right limit and the first x past the edge under the
    // names that the arena, scroll and thief designs set them by.
    protected int FIXED_SCREEN_UP_X {
        get { return agat; }
        set { agat = value; }
    }

    protected int FIXED_SCREEN_DOWN_X {
        get { return agax; }
        set { agax = value; }
    }

    protected int HUGHT_MIN {
        get { return agba; }
        set { agba = value; }
    }

    // The stage's left x and the start's z, which those designs set as their scroll's start;
    // the written designs hand the same pair to the player's start.
    protected int SCROLL_SPEED {
        get { return agbc; }
        set { agbc = value; }
    }

    protected int SCROLL_START_Z {
        get { return agbd; }
        set { agbd = value; }
    }

    /// <summary>
    /// Read-only and routed through the virtual agbu, unlike SCROLL_SPEED, which reads the field
    /// directly.
    /// </summary>
    protected int SCREEN_LEFT_X {
        get { return agbu (); }
    }

    /// <summary>
    /// Sets the player's start.
    /// </summary>
    protected void __n7cb7c4547cf2653590d7a9ac (int x, int z) {
        agbc = x;
        agbd = z;
    }

    public virtual int __na37473f76d4814e67eb34285 () {
        return agbf;
    }

    /// <summary>
    /// Routes through the virtual __na37473f76d4814e67eb34285, so an override of that method
    /// changes this property too.
    /// </summary>
    public int NPCLevelType {
        get { return __na37473f76d4814e67eb34285 (); }
    }

    // The stage's rewards: factors on the scorer's gold and exp, and flat amounts on top.
    public virtual float __n7fac881506fcb40e1779538a () {
        return 1f;
    }

    public virtual float __nc7b99f1c681eaad2096f54c0 () {
        return 1f;
    }

    public virtual int __n9d1e0e2d9459d06523ad13e2 () {
        return 0;
    }

    public virtual int __nbeead77994cf573341ec17b5 () {
        return 0;
    }

    /// <summary>
    /// The design's own result, which some level types report.
    /// </summary>
    public virtual int __n19e3cd7e6f87199d50a61a6f () {
        return 0;
    }

    public virtual bool __nd41ab920863795a707bd1797 () {
        return false;
    }

    public virtual bool __nbe6554d953b60391e44550af () {
        return false;
    }

    /// <summary>
    /// The coins the stage asks for; 0 when it asks for none.
    /// </summary>
    public virtual int __n1041c8358b05357711c5ed04 () {
        return 0;
    }

    /// <summary>
    /// The upper end of the same count; 0 when the stage asks for none.
    /// </summary>
    public virtual int __n52ea4c3bb569c1f05997042a () {
        return 0;
    }

    /// <summary>
    /// The hp below which the stage keeps its player from falling; 0 keeps nothing.
    /// </summary>
    public virtual float __nfbc5bc32805d29f815000497 () {
        return 0f;
    }

    /// <summary>
    /// The stage's length.
    /// </summary>
    protected virtual int __n064b59039fc2d97b04d82933 () {
        // By default the stage's length is its right edge agat, which is 100000 unless a design
        // sets FIXED_SCREEN_UP_X.
        return agat;
    }

    /// <summary>
    /// Places the stage's final destination.
    /// </summary>
    public virtual void __nce43ee4403938454977cd110 () {
    }

    /// <summary>
    /// A value that the level reports to its design.
    /// </summary>
    public virtual void __ncbc2e44043c8b5adad4fc1a9 (float value) {
    }

    /// <summary>
    /// The seconds that the stage's countdown shows.
    /// </summary>
    protected virtual void __n0c296b7a09a3625de8b2f018 (float secondsLeft) {
        m_CountDownShown = secondsLeft;
    }

    /// <summary>
    /// Draws an object's renderers at the given queue (3100 draws it over transparent scenery).
    /// </summary>
    public void SetRenderQueue (GameObject go, int queue) {
        ShurikenParticleManager.zl (go.transform, queue);
    }

    /// <summary>
    /// Raises an object's renderers to 3100, or (false) hands them back to their shaders' own
    /// queue (-1), as an iceberg does when it starts to melt.
    /// </summary>
    public void SetRenderQueue (GameObject go, bool raised) {
        SetRenderQueue (go, raised ? 3100 : -1);
    }

    // The waves' boss alert and encounter.
    protected virtual void __n90b2d5f2ccd3e9e445f92d77 () {
        SuperDebug.Log (10, "Boss alert.");
    }

    protected virtual void __n7c6348f7ea8a4e831aafe688 () {
        SuperDebug.Log (10, "Encounter.");
    }

    protected Vector3 __n9652595f37edd08c51dfa265 () {
        // Goes through the virtual GetOperatorPosition, so an override there changes this result
        // too.
        return GetOperatorPosition ();
    }

    // The level manager starts, steps and ends the design through these.
    public virtual void __n36a9e7f1c95b82ffb99743e0 () {
        // Each wrapper only calls its Base* hook, which is empty here. A subclass can override
        // either the wrapper or the hook; overriding the wrapper without calling base skips the
        // hook.
        BaseStartPreShow ();
    }

    public virtual void __nffe679bb831c95b67dc17819 () {
        BaseUpdate ();
    }

    public virtual void __n58f7b0780592032e4d8602a3 () {
        BaseSaveDataBeforeEndPreShow ();
    }

    public virtual LevelDesignGatheredData __ne52d9c508c502347344d8c07 () {
        // The hook is asked first. Its default of null makes this fall back to
        // GatherLevelDesignDataForChapter, so a subclass overrides either method to supply its
        // data.
        LevelDesignGatheredData data = BaseGetLevelDesignGatheredData ();
        return (data != null) ? data : GatherLevelDesignDataForChapter ();
    }

    public virtual void BaseStartPreShow () {
    }

    public virtual void BaseUpdate () {
    }

    public virtual void BaseSaveDataBeforeEndPreShow () {
    }

    public virtual LevelDesignGatheredData BaseGetLevelDesignGatheredData () {
        return null;
    }

    public virtual int BaseGetMonsterBossTotalCount () {
        return 0;
    }

    public virtual int BaseGetMonsterTotalCount () {
        return 0;
    }

    /// <summary>
    /// The count the kill-fury skill follows, a stack for each step: the enemies defeated in the
    /// level so far. While a QTE monster is up it follows the same count.
    /// </summary>
    public int GetFuryCheckNum () {
        return MonoBasicLevel.levelManager.getLevelScorer ().getKillCount ();
    }

    public int GetFuryCheckNumUnderQTE () {
        return GetFuryCheckNum ();
    }

    public virtual int GetTowerLevelItemHealingID () {
        return 0;
    }

    public virtual int GetTowerLevelItemAmmoID () {
        return 0;
    }

    /// <summary>
    /// Ends the level with a win or a loss.
    /// </summary>
    public virtual void SetLevelResult (bool isSuccess) {
        // Forwards the win flag straight to the level manager's ahak; nothing is recorded in the
        // design.
        MonoBasicLevel.levelManager.ahak (isSuccess);
    }

    protected void EndLevelDesignPreShow () {
        // Calls the same save hook that __n58f7b0780592032e4d8602a3 calls.
        BaseSaveDataBeforeEndPreShow ();
    }

    /// <summary>
    /// The seconds of calm before the next spawns, as the countdown shows them.
    /// </summary>
    protected void SetPauseTime (float pauseTime) {
        m_PauseTime = pauseTime;
    }

    protected float GetPauseTime () {
        return m_PauseTime;
    }

    protected virtual void OnIsNearToBornChanged (bool isNearToBorn) {
    }

    /// <summary>
    /// The valid range is the lane, agbs to agbt: 80 to 720 with the defaults.
    /// </summary>
    protected int GetValidRangeMin () {
        return agbs ();
    }

    protected int GetValidRangeMax () {
        return agbt ();
    }

    protected virtual Vector3 GetOperatorPosition () {
        return MonoBasicLevel.levelManager.arnk ().__nbd4fc42a21f1f860a1030e6e ();
    }

    /// <summary>
    /// Reads the same arnk().apos() as IsInfiniteLevel; both are virtual and can be overridden
    /// separately.
    /// </summary>
    public virtual bool IsOperatorDead () {
        return MonoBasicLevel.levelManager.arnk ().apos ();
    }

    /// <summary>
    /// Drops a text bubble near x, z, within the random range, for the given seconds.
    /// </summary>
    protected void DropMessage (int x, int z, float randomRange, float duration) {
        // Forwards to GenerateOpinionBubble with perform id 0 and the duration as its second
        // argument, so the bubble's text id is drawn from the lane borders as it is there.
        GenerateOpinionBubble (0, duration);
    }

    // The stage's shared settings, which the stage data carries.
    public static void agbn (float value) { SetMaxPower (value); }
    public static void agbo (float value) { SetMaxSecondBulletLength (value); }
    public static void agbp (float value) { SetMinSecondBulletLength (value); }
    public static void agbq (float value) { SetPowerRetainPercent (value); }
    public static void agbr (float value) { SetFriendHasHeartBrokenRate (value); }
    public static void agbs (float value) { SetUnParticularActionBase (value); }
    public static void agbt (float value) { SetMinDistForUnParticularAction (value); }
    public static void agbu (float value) { SetMaxDistForUnParticularAction (value); }
    public static void agbv (float value) { SetDistRatioForUnParticularAction (value); }
    public static void agbw (float value) { SetListAmeliorationRate (value); }
    public static void agbx (float value) { SetBattleListAmeliorationRate (value); }
    public static void agby (float value) { SetScourceOfExplosiveBomb (value); }
    public static void agbz (float value) { SetScourceOfPterodactyl (value); }
    public static void agca (float value) { SetScourceOfParasite (value); }
    public static void agcb (float value) { SetScourceOfDecommissionedLand (value); }
    public static void agcc (float value) { SetScourceOfAbandonedRobot (value); }

    /// <summary>
    /// Places a static object of the given id at x, z (an item, a destination ...).
    /// </summary>
    public int SpawnMonsterAt (int staticObjectId, int x, int z, bool isDrop, bool adjustZ) {
        // Passes the id, x and z straight to ahis with the two flags and returns ahis's result.
        return MonoBasicLevel.levelManager.arnq ().ahis (staticObjectId, x, z, isDrop, adjustZ);
    }

    #endregion
}

}
