/*
 * Defines how 32-bit entity tags are laid out, plus ready-made tags and tag lists. Bits 28-31 hold
 * the flag (kFlagMask), bits 20-27 and bits 16-19 hold two further fields, bits 8-15 the type byte
 * and bits 0-7 the low byte. Each kMod constant is a flag with some of those fields filled in:
 * kModStopperBrittle, 0x10410100, is flag 1, 0x04 in bits 20-27, 0x1 in bits 16-19 and type 0x01.
 * EntityClassifier.MatchAssignation walks kAssignationOccupyMasks to compare such a constant with
 * a tag, and EntityHasTag tries each entry of an int[] list in turn. The Get... selectors at the
 * end only pick one of the fixed lists, depending on whether the object is on a rotor.
 */
namespace QuavaVan
{
	public static class EntityData
	{
		/// <summary>
		/// Shift of the flag nibble: flag n becomes n &lt;&lt; 28, so kFlagMonster is 2 &lt;&lt;
		/// 28, 0x20000000.
		/// </summary>
		public const int kFlagShift = 28;

		/// <summary>
		/// Shift of the byte in bits 20-27 (kModInSpaceModMask); kModGroundPlatform, 0x10100000, is
		/// flag 1 with 0x01 there.
		/// </summary>
		public const int kModShift = 20;

		/// <summary>
		/// Shift of the nibble in bits 16-19, the field kModMask covers; kModIronWire, 0x10410000,
		/// sets it to 1.
		/// </summary>
		public const int kTagShift = 16;

		/// <summary>
		/// Shift of the type byte in bits 8-15 (kTypeMask); kModBaseMonster, 0x30000100, is flag 3
		/// with type 0x01.
		/// </summary>
		public const int kTypeShift = 8;

		public const int kYFlag = 0;

		public const int kAssignationYmask = 0;

		/// <summary>
		/// The flag constants are n &lt;&lt; kFlagShift for n from 1 to 5 (kYFlagReserved1 is 5).
		/// EntityClassifier.IsPlayer, IsMonster, IsTrap and IsPet compare the top nibble of a tag
		/// with the first four of them.
		/// </summary>
		public const int kFlagPlayer = 268435456;

		public const int kFlagMonster = 536870912;

		public const int kFlagInteractiveObject = 805306368;

		public const int kFlagPet = 1073741824;

		public const int kYFlagReserved1 = 1342177280;

		/// <summary>
		/// -268435456 is 0xF0000000 as a signed int, the whole flag nibble; EntityHasTagFlag
		/// compares tags by this mask alone.
		/// </summary>
		public const int kFlagMask = -268435456;

		/// <summary>
		/// Each kMod value is a complete assignation. Starting from its lowest nonzero field, in
		/// kAssignationOccupyMasks order, every field up to the flag must equal the entity tag's,
		/// zero fields included, for MatchAssignation to accept it.
		/// </summary>
		public const int kModGroundPlatform = 269484032;

		public const int kModAirPlatform = 270532608;

		public const int kModSlopePlatform = 271581184;

		public const int kModDecoration = 272629760;

		public const int kModScenePlatformA = 273678336;

		public const int kModScenePlatformB = 274726912;

		public const int kModSkeletonPlatform = 275775488;

		public const int kModScenePhysX = 537919488;

		public const int kModJumpPad = 538968064;

		public const int kModBreakable = 806354944;

		public const int kModIronWire = 272695296;

		public const int kModDropShadow = 272760832;

		public const int kModStopper = 270598144;

		public const int kModStopperIgnored = 270663680;

		public const int kModStopperBlownAway = 270729216;

		public const int kModStopperThrowable = 270794752;

		public const int kModStopperBox = 270860288;

		public const int kModStopperHiding = 270925824;

		public const int kModStopperLowBar = 270991360;

		public const int kModStopperStone = 271056896;

		public const int kModStopperCanBreak = 269549568;

		public const int kModStopperBrittle = 272695552;

		/// <summary>
		/// kModLimitRangeLeft to Bottom are kModSlopePlatform (0x10300000) with type bytes 0x01 to
		/// 0x04.
		/// </summary>
		public const int kModLimitRangeLeft = 271581440;

		public const int kModLimitRangeRight = 271581696;

		public const int kModLimitRangeTop = 271581952;

		public const int kModLimitRangeBottom = 271582208;

		/// <summary>
		/// kModLimitRangeUp to Lock are kModGroundPlatform with type bytes 0x01 to 0x05.
		/// </summary>
		public const int kModLimitRangeUp = 269484288;

		public const int kModLimitRangeDown = 269484544;

		public const int kModLimitRangeSlopeLeft = 269484800;

		public const int kModLimitRangeSlopeRight = 269485056;

		public const int kModLimitRangeLock = 269485312;

		public const int kModFaceToWallChecker = 270598400;

		public const int kModInverseCornerChecker = 270663936;

		public const int kModStepChecker = 270729472;

		public const int kModClimbFrontChecker = 270795008;

		public const int kModClimbLeftChecker = 270860544;

		public const int kModClimbRightChecker = 270860800;

		public const int kModClimbOnChecker = 270926080;

		public const int kModFollowRangeChecker = 270926336;

		public const int kModSafeZone = 270926592;

		public const int kModOffScreenObject = 273678592;

		public const int kModNpc = 273678848;

		public const int kModTalkMark = 273679104;

		public const int kModCameraController = 273679360;

		public const int kModShaderScriptJustForJump = 273679616;

		public const int kModShowVoiceDataScript = 273679872;

		public const int kModFrameworkTestDraw = 273680128;

		public const int kModMapJumpTrigger = 273680384;

		public const int kModMapJumpableArea = 273680640;

		public const int kModElevator = 273680896;

		public const int kModGuardianAreaLimit = 273681152;

		public const int kModNpcPlatform = 274727168;

		public const int kModRunRefuge = 274727424;

		public const int kModGuardianSceneCenterPlatform = 274727680;

		public const int kModEnemyGround = 272761088;

		public const int kModSlowDownWhenOn = 269549824;

		public const int kModDirectedRefuge = 270991616;

		public const int kModLeftRefuge = 270991872;

		public const int kModCenterRefuge = 270992128;

		public const int kModRightRefuge = 270992384;

		public const int kModLeftRoleRefuse = 270992640;

		public const int kModRightRoleRefuse = 270992896;

		public const int kModHookablePaint = 271057152;

		public const int kModChallengeMissEscape = 275775744;

		public const int kModChallengeMissWidthLimit = 275776000;

		public const int kModChallengeMissDepthLimit = 275776256;

		/// <summary>
		/// The Physx materials are flag 2 with a running type byte. kModPhysxPlatform is 0x20000100
		/// and each next constant adds 0x100, up to kModPhysxReserved4DynamicActiveMat05 at
		/// 0x20005300.
		/// </summary>
		public const int kModPhysxPlatform = 536871168;

		public const int kModVirtualACT = 536871424;

		public const int kModPhysxMat01 = 536871680;

		public const int kModPhysxMat02 = 536871936;

		public const int kModPhysxMat03 = 536872192;

		public const int kModPhysxMat04 = 536872448;

		public const int kModPhysxActiveMat01 = 536872704;

		public const int kModPhysxActiveMat02 = 536872960;

		public const int kModPhysxActiveMat03 = 536873216;

		public const int kModPhysxActiveMat04 = 536873472;

		public const int kModPhysxDynamicMat01 = 536873728;

		public const int kModPhysxDynamicMat02 = 536873984;

		public const int kModPhysxDynamicMat03 = 536874240;

		public const int kModPhysxDynamicMat04 = 536874496;

		public const int kModPhysxDynamicActiveMat01 = 536874752;

		public const int kModPhysxDynamicActiveMat02 = 536875008;

		public const int kModPhysxDynamicActiveMat03 = 536875264;

		public const int kModPhysxDynamicActiveMat04 = 536875520;

		public const int kModPhysxReserved1Mat01 = 536875776;

		public const int kModPhysxReserved1Mat02 = 536876032;

		public const int kModPhysxReserved1Mat03 = 536876288;

		public const int kModPhysxReserved1Mat04 = 536876544;

		public const int kModPhysxReserved1ActiveMat01 = 536876800;

		public const int kModPhysxReserved1ActiveMat02 = 536877056;

		public const int kModPhysxReserved1ActiveMat03 = 536877312;

		public const int kModPhysxReserved1ActiveMat04 = 536877568;

		public const int kModPhysxReserved1DynamicMat01 = 536877824;

		public const int kModPhysxReserved1DynamicMat02 = 536878080;

		public const int kModPhysxReserved1DynamicMat03 = 536878336;

		public const int kModPhysxReserved1DynamicMat04 = 536878592;

		public const int kModPhysxReserved1DynamicActiveMat01 = 536878848;

		public const int kModPhysxReserved1DynamicActiveMat02 = 536879104;

		public const int kModPhysxReserved1DynamicActiveMat03 = 536879360;

		public const int kModPhysxReserved1DynamicActiveMat04 = 536879616;

		public const int kModPhysxReserved2Mat01 = 536879872;

		public const int kModPhysxReserved2Mat02 = 536880128;

		public const int kModPhysxReserved2Mat03 = 536880384;

		public const int kModPhysxReserved2Mat04 = 536880640;

		public const int kModPhysxReserved2ActiveMat01 = 536880896;

		public const int kModPhysxReserved2ActiveMat02 = 536881152;

		public const int kModPhysxReserved2ActiveMat03 = 536881408;

		public const int kModPhysxReserved2ActiveMat04 = 536881664;

		public const int kModPhysxReserved2DynamicMat01 = 536881920;

		public const int kModPhysxReserved2DynamicMat02 = 536882176;

		public const int kModPhysxReserved2DynamicMat03 = 536882432;

		public const int kModPhysxReserved2DynamicMat04 = 536882688;

		public const int kModPhysxReserved2DynamicActiveMat01 = 536882944;

		public const int kModPhysxReserved2DynamicActiveMat02 = 536883200;

		public const int kModPhysxReserved2DynamicActiveMat03 = 536883456;

		public const int kModPhysxReserved2DynamicActiveMat04 = 536883712;

		public const int kModPhysxReserved3Mat01 = 536883968;

		public const int kModPhysxReserved3Mat02 = 536884224;

		public const int kModPhysxReserved3Mat03 = 536884480;

		public const int kModPhysxReserved3Mat04 = 536884736;

		public const int kModPhysxReserved3ActiveMat01 = 536884992;

		public const int kModPhysxReserved3ActiveMat02 = 536885248;

		public const int kModPhysxReserved3ActiveMat03 = 536885504;

		public const int kModPhysxReserved3ActiveMat04 = 536885760;

		public const int kModPhysxReserved3DynamicMat01 = 536886016;

		public const int kModPhysxReserved3DynamicMat02 = 536886272;

		public const int kModPhysxReserved3DynamicMat03 = 536886528;

		public const int kModPhysxReserved3DynamicMat04 = 536886784;

		public const int kModPhysxReserved3DynamicActiveMat01 = 536887040;

		public const int kModPhysxReserved3DynamicActiveMat02 = 536887296;

		public const int kModPhysxReserved3DynamicActiveMat03 = 536887552;

		public const int kModPhysxReserved3DynamicActiveMat04 = 536887808;

		public const int kModPhysxReserved4Mat01 = 536888064;

		public const int kModPhysxReserved4Mat02 = 536888320;

		public const int kModPhysxReserved4Mat03 = 536888576;

		public const int kModPhysxReserved4Mat04 = 536888832;

		public const int kModPhysxReserved4ActiveMat01 = 536889088;

		public const int kModPhysxReserved4ActiveMat02 = 536889344;

		public const int kModPhysxReserved4ActiveMat03 = 536889600;

		public const int kModPhysxReserved4ActiveMat04 = 536889856;

		public const int kModPhysxReserved4DynamicMat01 = 536890112;

		public const int kModPhysxReserved4DynamicMat02 = 536890368;

		public const int kModPhysxReserved4DynamicMat03 = 536890624;

		public const int kModPhysxReserved4DynamicMat04 = 536890880;

		public const int kModPhysxReserved4DynamicActiveMat01 = 536891136;

		public const int kModPhysxReserved4DynamicActiveMat02 = 536891392;

		public const int kModPhysxReserved4DynamicActiveMat03 = 536891648;

		public const int kModPhysxReserved4DynamicActiveMat04 = 536891904;

		public const int kModPhysxReserved4DynamicActiveMat05 = 536892160;

		/// <summary>
		/// kModPhysxMat05 to Mat11 restart the type byte at 0x01 under kModScenePhysX, 0x20100000.
		/// </summary>
		public const int kModPhysxMat05 = 537919744;

		public const int kModPhysxMat06 = 537920000;

		public const int kModPhysxMat07 = 537920256;

		public const int kModPhysxMat08 = 537920512;

		public const int kModPhysxMat09 = 537920768;

		public const int kModPhysxMat10 = 537921024;

		public const int kModPhysxMat11 = 537921280;

		public const int kModBreakWithStealth = 538968320;

		public const int kModBreakWithStealth2 = 538968576;

		/// <summary>
		/// kModBaseMonster starts a run of flag-3 types counting up from 0x01. Some entries in the
		/// run, such as kModNpcFocusHandler and kModLightFog, also carry 0x01 in bits 20-27, so
		/// they match only tags with that field set.
		/// </summary>
		public const int kModBaseMonster = 805306624;

		public const int kModBaseMonsterNoDrop = 805306880;

		public const int kModTargetLocked = 805307136;

		public const int kModAttackMark = 805307392;

		public const int kModNeedDecreaseTimeSpeed = 805307648;

		public const int kModHoldBreath = 805307904;

		public const int kModVisionVerticalRange4BreathTriggerInSEffect = 805308160;

		public const int kModFlyable = 805308416;

		public const int kModDarkForest = 806355200;

		public const int kModWarForest = 806355456;

		public const int kModSuperMonsterTriggerMark = 805308672;

		public const int kModSuperMonsterTriggerMarkInCombat = 805308928;

		public const int kModCanSprint = 805309184;

		public const int kModIsolationDistance = 805309440;

		public const int kModUseInteractiveCameraForced = 805309696;

		public const int kModIgnoreMonsterAttackMark = 805309952;

		public const int kModAskerPosition = 805310208;

		public const int kModConfrontation = 805310464;

		public const int kModConfrontationWarning = 805310720;

		public const int kModCrystalWithStealth = 805310976;

		public const int kModConfrontationCutScene = 805311232;

		public const int kModCutSceneCrystal = 805311488;

		public const int kModConfrontationControlController = 805311744;

		public const int kModConfrontationBasicControlController = 805312000;

		public const int kModStepMovementController = 805312256;

		public const int kModConfrontationTalker = 805312512;

		public const int kModJumBoy = 805312768;

		public const int kModSpeaker = 805313024;

		public const int kModNpcFocusConfig = 805313280;

		public const int kModNpcFocusObject = 805313536;

		public const int kModNpcFocusHandler = 806362368;

		public const int kModVirtualCameraInteractor = 805314048;

		public const int kModNpcDialogTriggerCombatChat = 805314304;

		public const int kModNpcVisionTrigger = 805314560;

		public const int kModJirachiBoss = 805314816;

		public const int kModJirachiPrefabControllerBarMask = 805315072;

		public const int kModMoveButtonSwordMask = 805315328;

		public const int kModBurroundVisionInteractor = 806364160;

		public const int kModLightFog = 806364416;

		public const int kModPerforatedBlocker = 806364672;

		public const int kModSectionalProgressSpeaker = 806364928;

		public const int kModConfrontationInteractNpc = 805316608;

		public const int kModConfrontationInteractMan = 805316864;

		public const int kModDynamicLightFog = 806365696;

		public const int kModBubbleFountainCutScene = 805317376;

		public const int kModBubbleFountainCutScenePrefabController = 805317632;

		public const int kModBubbleFountainThrowingController = 805317888;

		public const int kModBubbleFountainThrown = 805318144;

		public const int kModBubbleFountainGhost = 805318400;

		public const int kModILoveYou = 805318656;

		public const int kModConfrontationMovementController = 806367488;

		public const int kModConfrontationJumpController = 806367744;

		public const int kModConfrontationControlPlayButtonMask = 806368000;

		public const int kModNoteManager = 805319680;

		public const int kModNoteConfigController = 805319936;

		/// <summary>
		/// kModRuntimeClone is 0x40000100 and kModRuntimePhotographClone 0x40000200: flag 4 with
		/// types 1 and 2.
		/// </summary>
		public const int kModRuntimeClone = 1073742080;

		public const int kModRuntimePhotographClone = 1073742336;

		/// <summary>
		/// The config constants are flag 5 (kYFlagReserved1) with type bytes counting up from 0x01.
		/// </summary>
		public const int kModClearAndAddAttackMarkConfig = 1342177536;

		public const int kModClearAndAddAttackDecoderConfig = 1342177792;

		public const int kModClearAndAddSolidRectConfig = 1342178048;

		public const int kModCancelInteractableConfig = 1342178304;

		public const int kModDisableColliderConfig = 1342178560;

		public const int kModLimitRangeConfig = 1342178816;

		public const int kModFootRelatedLimit = 1342179072;

		public const int kModTurnRelatedLimit = 1342179328;

		public const int kModDynamicLimit = 1342179584;

		public const int kModDynamicLimitLock = 1342179840;

		public const int kModDrownChecker = 1342180096;

		public const int kModArea2Config = 1342180352;

		public const int kModArea2DecoConfig = 1342180608;

		public const int kModArea2FixRockConfig = 1342180864;

		public const int kModArea2DrawPotConfig = 1342181120;

		public const int kModArea2LimitStopColliderConfig = 1342181376;

		public const int kModArea2LimitBreakColliderConfig = 1342181632;

		public const int kModArea2LimitCliffConfig = 1342181888;

		public const int kModArea2LimitRidgeConfig = 1342182144;

		public const int kModArea2RampConfig = 1342182400;

		public const int kModArea2TriggerConfig = 1342182656;

		public const int kModArea2UsableSkillConfig = 1342182912;

		public const int kModArea2ShooterIntervalSpacedSRectConfig = 1342183168;

		/// <summary>
		/// Mask of bits 16-19, 0x000F0000, the second entry of kAssignationOccupyMasks.
		/// </summary>
		public const int kModMask = 983040;

		/// <summary>
		/// Mask of bits 20-27, 0x0FF00000, the third entry of kAssignationOccupyMasks.
		/// </summary>
		public const int kModInSpaceModMask = 267386880;

		/// <summary>
		/// Mask of the low byte. MatchAssignation compares it on its own, and only when the
		/// assignation's low byte is nonzero.
		/// </summary>
		public const int kTagMask = 255;

		/// <summary>
		/// Mask of the type byte, 0xFF00, the first entry of kAssignationOccupyMasks.
		/// </summary>
		public const int kTypeMask = 65280;

		/// <summary>
		/// -256 is 0xFFFFFF00: every bit except the low byte.
		/// </summary>
		public const int kNonTagMask = -256;

		/// <summary>
		/// Low-byte values. EntityClassifier.IsNpc and IsAttacker test the low byte against 1 and
		/// 2, and IsAttackerTag accepts 2 or 4.
		/// </summary>
		public const int kAssignationPlayer = 1;

		public const int kAssignationMonster = 2;

		public const int kAssignationInteractiveObject = 3;

		public const int kAssignationPet = 4;

		/// <summary>
		/// MatchAssignation relies on this lowest-first order: it skips masks where the assignation
		/// is zero, then requires every remaining field to equal the tag's. For assignation
		/// 0x30000100 and tag 0x30000105, the first nonzero field is type 0x01 on both and the
		/// higher fields 0, 0 and 3 agree, so it matches; the low byte 5 is ignored because the
		/// assignation's is 0. Tag 0x30000200 fails at the type byte.
		/// </summary>
		public static readonly int[] kAssignationOccupyMasks = new int[4] { 65280, 983040, 267386880, -268435456 };

		/// <summary>
		/// What an enemy's attack searches (the collision manager lists players under 0x40000000 and
		/// enemies under 0x30000000): the player's side, or the enemies when the enemy fights for the
		/// player. The names are the ones the enemies, their bullets and hazards use.
		/// </summary>
		public static readonly int[] nvh = new int[1] { 0x40000000 };
		/// <summary>
		/// Both arrays hold one flag-only assignation, so nuz matches every flag-3 tag and nvh
		/// every flag-4 tag, whatever their lower fields.
		/// </summary>
		public static readonly int[] nuz = new int[1] { 0x30000000 };
		/// <summary>
		/// Every alias on these lines points at the nvh or nuz array itself, so writing an element
		/// through one name shows through all of them; static readonly only stops the fields from
		/// being reassigned.
		/// </summary>
		public static readonly int[] nvg = nvh, nvi = nvh, nvj = nvh, player2 = nvh, NpcAttackTypes = nvh, dynamicobstaclekeywords = nvh, FilterNotVisited = nvh;
		public static readonly int[] nva = nuz, nvb = nuz, enemyAndNpc = nuz, PetAttackTypes = nuz, ENEMY_LAYERS = nuz;
		public static readonly int[] PLAYER_PET_MONSTER_NEUTRAL_QTE_YGGDRASIL_FETTER_LAYER = nvh, HERO_LAYERS = nvh, WhiteFactionEntityIDs = nvh;
		public static readonly int[] PLAYER_PET_MONSTER_NEUTRAL_QTE_YGGDRASIL_FETTER_NPC_LAYER = nuz, HEROREVERSE_LAYERS = nuz, EnemyWithBarrierEntityIDs = nuz, npcLayers = nuz, npcInteractLayers = nuz;
		public static readonly int[] playerTag = nvh, PlayerLayerMask = nvh, avatarMaskLayer = nvh, PlayerFactions = nvh, PLAYER_GROUP_TYPES = nvh;
		public static readonly int[] enemyTag = nuz, NPCLayerMask = nuz, monsterMaskLayer = nuz, MonsterFactions = nuz, NPC_GROUP_TYPES = nuz;
		/// <summary>Both sides, for an enemy that hits everything once no player is left.</summary>
		public static readonly int[] allLayers = new int[2] { 0x40000000, 0x30000000 };

		/// <summary>
		/// What a player's side searches, by whether the player is the duel's enemy player (IsAlly:
		/// 0x40000200): it meets the player's side as the enemies do (nvh); any other player meets
		/// the enemies (0x30000000) and the enemy player. nvk, the weapons' targets, adds the static
		/// objects; nvm is the enemies alone.
		/// </summary>
		public static int[] nvk(bool enemyPlayer) { return enemyPlayer ? nvh : new int[] { 0x30000000, 0x10000000, 0x40000200 }; }
		/// <summary>
		/// The enemy-player case hands back the shared nvh, while every other call builds a new
		/// array, so that result belongs to the caller alone.
		/// </summary>
		public static int[] nvl(bool enemyPlayer) { return enemyPlayer ? nvh : new int[] { 0x30000000, 0x40000200 }; }
		public static int[] nvm(bool enemyPlayer) { return enemyPlayer ? nvh : new int[] { 0x30000000 }; }
		/// <summary>The opponents of a player of the given type, as nvl gives them.</summary>
		public static int[] GetOpponentCamp(int playerType) { return nvl(playerType == 0x40000200); }
		/// <summary>The opponents of a player, as nvl gives them; the buffs pass the player's IsAlly, which is IsAlly.</summary>
		public static int[] GetAllEnemyList(bool enemyPlayer) { return nvl(enemyPlayer); }

		/// <summary>
		/// Read as an EntityHasTag list, a tag matches when any one entry matches. The first two
		/// entries, 0x30000001 and 0x30000004, set only the flag and the low byte, so they match
		/// any flag-3 tag whose low byte is 1 or 4. The rest equal kModRuntimePhotographClone,
		/// kModPhysxMat03, kModPhysxMat04, kModJumpPad, kModGroundPlatform, kModScenePlatformB,
		/// four reserved Physx materials and kModPhysxMat11.
		/// </summary>
		public static readonly int[] kSEffectReservedArgs = new int[13]
		{
			805306369, 805306372, 1073742336, 536872192, 536872448, 538968064, 269484032, 274726912, 536880384, 536887296,
			536888832, 536889344, 537921280
		};

		/// <summary>
		/// The same list as kSEffectReservedArgs without kModGroundPlatform, kModScenePlatformB and
		/// kModPhysxMat11.
		/// </summary>
		public static readonly int[] kProjectileReservedArgs = new int[10]
		{
			805306369, 805306372, 1073742336, 536872192, 536872448, 538968064, 536880384, 536887296, 536888832, 536889344
		};

		/// <summary>
		/// Only the three entries that open all the lists above: the two flag-3 low-byte entries
		/// and kModRuntimePhotographClone.
		/// </summary>
		public static readonly int[] kDynamicReservedArgs = new int[3] { 805306369, 805306372, 1073742336 };

		/// <summary>
		/// kDynamicReservedArgs plus kModJumpPad.
		/// </summary>
		public static readonly int[] kColliderReservedArgs = new int[4] { 805306369, 805306372, 1073742336, 538968064 };

		/// <summary>
		/// kModRuntimeClone and kModGroundPlatform; kRotorReservedArgs keeps only the first of the
		/// two.
		/// </summary>
		public static readonly int[] kColliderOrRotorReservedArgs = new int[2] { 1073742080, 269484032 };

		public static readonly int[] kRotorReservedArgs = new int[1] { 1073742080 };

		/// <summary>
		/// The first twelve entries of kSEffectReservedArgs plus kModRuntimeClone, leaving out
		/// kModPhysxMat11.
		/// </summary>
		public static readonly int[] kReservedArgs = new int[13]
		{
			805306369, 805306372, 1073742336, 536872192, 536872448, 538968064, 269484032, 274726912, 1073742080, 536880384,
			536887296, 536888832, 536889344
		};

		/// <summary>
		/// 0x40000000 is flag-only and matches every flag-4 tag, 0x30000002 matches any flag-3 tag
		/// with low byte 2, and 537919744 equals kModPhysxMat05. The next two lists are pairs taken
		/// from these three, and kSelectedFromOutsideObserverReservedArgs is all three plus
		/// kModGroundPlatform.
		/// </summary>
		public static readonly int[] kShowAndDrawObserverReservedArgs = new int[3] { 1073741824, 805306370, 537919744 };

		public static readonly int[] kOptimizeGreedyAndSpaceObserverReservedArgs = new int[2] { 1073741824, 805306370 };

		public static readonly int[] kSelectedObserverReservedArgs = new int[2] { 1073741824, 537919744 };

		public static readonly int[] kSelectedFromOutsideObserverReservedArgs = new int[4] { 1073741824, 805306370, 537919744, 269484032 };

		/// <summary>
		/// Each selector returns one of the shared static arrays itself, so a write into the result
		/// changes that list for every later caller.
		/// </summary>
		public static int[] GetReservedArgs(bool isOnRotor)
		{
			if (isOnRotor)
			{
				return kColliderOrRotorReservedArgs;
			}
			return kSEffectReservedArgs;
		}

		/// <summary>
		/// On a rotor only kModRuntimeClone is kept; otherwise the projectile list is used.
		/// </summary>
		public static int[] GetReservedArgsExceptCollider(bool isOnRotor)
		{
			if (isOnRotor)
			{
				return kRotorReservedArgs;
			}
			return kProjectileReservedArgs;
		}

		/// <summary>
		/// On a rotor this gives the same pair as GetReservedArgs; otherwise only the three opening
		/// entries.
		/// </summary>
		public static int[] GetReservedArgsExceptColliderOrRotor(bool isOnRotor)
		{
			if (isOnRotor)
			{
				return kColliderOrRotorReservedArgs;
			}
			return kDynamicReservedArgs;
		}

		/// <summary>
		/// Off a rotor this gives kColliderReservedArgs, the three opening entries plus
		/// kModJumpPad.
		/// </summary>
		public static int[] GetReservedArgsSelectedFromOutside(bool isOnRotor)
		{
			if (isOnRotor)
			{
				return kColliderOrRotorReservedArgs;
			}
			return kColliderReservedArgs;
		}
	}
}
