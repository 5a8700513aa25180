/*
 * Holds the player's tuning numbers and combat state, and answers for the player to the many
 * effect, attack and entity interfaces it implements. Most numbers sit in SafeFloat and SafeInt
 * fields that are read and written through .value. Several short names (tic, tie, tio, tir, tiu
 * and others) are properties over a named field, so the two names always read the same storage.
 * Calls take three routes: effects the player owns add a buff through tiu, the buffManager; health
 * changes go to tio, the xper; and attack-side questions are handed to tir, the current weapon
 * state, which must be set before any of those calls. SetupEquipment builds a weapon state by
 * reflection from the weapon's kind and falls back to an empty-handed PlayerWithNull, while the
 * rest are small pieces of state with their own call order, such as the sneak fade timer, the
 * block clock in uag and the prepare-then-switch team-leader flags.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
	public partial class BasicPlayer : IAttackerList, IAttackeeV2, IAttackerV2, IBackStabee, IBehitRegener, IBehitSummoner, IBlackFireBuffer, IBlackHolee, IBleedee, IBlindee, IBlocker, IChaosee, ICollision, IDeFragileDamagee, IDeWeakDamagee, IDeadlyPoisonee, IDirectRatioAttackee, IEntity, IFightingee, IFiree, IFragilee, IFreezee, IFreezer, IHaltee, IHealee, IIceBreakee, IIceShielder, IImmobilizee, IImmobilizer, IImprisonee, IIncAmmoee, ILightFieldee, ILightningBlocker, IMindRobee, IMortalStrikee, IProtectingee, IPullee, IRatioAttackee, ISanHealthee, ISanHitee, ISheepee, ISlowee, IStimulatee, ISummoner, ISuperConductorer, ISwordSwirler, IThunderee, IUntouchabler, IWeakee, IWeaponAbusee, IWeaponWeakee {
		/// <summary>
		/// A public const is copied into each piece of code that reads it when that code is
		/// compiled. A new value therefore reaches callers in other assemblies only once they are
		/// rebuilt, and the same holds for every public const below.
		/// </summary>
		public const float DARK_TO_FIRE_CONVERT_RATIO = 1.25f;
		public const int NORMAL_MAX_COMBO_COUNT = 4;
		public const int LONG_COMBO_MAX_COMBO_COUNT = 2;
		public const int REBOUNCE_COMBO_MAX_COUNT = 4;
		/// <summary>
		/// These caps are float literals, so arithmetic that mixes one with an int promotes the int
		/// to float: 60f divided by an int count of 7 keeps its fraction, about 8.57, instead of
		/// truncating to 8.
		/// </summary>
		public const float MAX_HEALTH = 60f;
		public const float MAX_DARK_MATTER = 300f;
		public const int MAX_SHADER_FEATURE_LEVEL = 16;
		public const int ATTACK_COMBO_CLUTCH_FRAME_COUNT = 4;
		/// <summary>
		/// The private consts below can be read only inside BasicPlayer, including its other
		/// partial declarations, and they cannot differ between instances. A per-player value needs
		/// a field instead.
		/// </summary>
		private const int SPIN_BLADE_NUM = 10;
		private const float SPIN_BLADE_DELAY = 1f;
		private const float SPIN_BLADE_SPEED = 0.5f;
		private const float SPIN_BLADE_LIFE = 0.5f;
		private const float EXPLOSION_FORCE = 0.4f;
		private const float HALT_RADIUS = 8f;
		/// <summary>
		/// Protected rather than private, so classes derived from BasicPlayer can read the revive
		/// time as well.
		/// </summary>
		protected const float REVIVE_TIME = 210f;
		private const float MIN_OXYGEN_TIME = 0.5f;
		/// <summary>
		/// The linger status codes run from 1 to 9 and each is used once. A new status needs a code
		/// no other status has, because code that compares these codes by value cannot tell two
		/// equal codes apart.
		/// </summary>
		public const int LINGER_STATUS_FREEZE = 1;
		public const int LINGER_STATUS_THUNDER = 2;
		public const int LINGER_STATUS_SUPER_CONDUCTOR = 3;
		public const int LINGER_STATUS_DEADLY_POISON = 4;
		public const int LINGER_STATUS_DEWEAK_DAMAGE = 5;
		public const int LINGER_STATUS_DEFRAGILE_DAMAGE = 6;
		public const int LINGER_STATUS_FIRE = 7;
		public const int LINGER_STATUS_SLOW = 8;
		public const int LINGER_STATUS_HALT = 9;
		private const float HIGH_SPEED_RIM_LIGHT_INV = 1f;
		private int m_DamageFlash;
		protected int m_defaultLayer;

		private GameObject m_DeadBodyPrefab;
		private Animation m_Anim;
		private Transform m_BodyTransform;
		private GameObject m_BodyModel;
		private List<BaseNPC> m_LockOnList;
		private bool m_ShowCircleHead;

		private float m_Shield;
		private Flasher m_ShieldFlasher_Ice;
		private Flasher m_ShieldFlasher_Thunder;
		private Flasher m_ShieldFlasher_Lightning;
		private Flasher m_ShieldFlasher_Blocker;
		private Flasher m_ShieldFlasher_SwordSwirl;
		protected XPer m_XPer;
		protected float m_UntouchableRemainTime;
		private float m_TimeInSand;
		private BasePlayerState m_State;
		private BasePlayerState[] m_StateArray;
		private BasePlayerState m_CachedState;
		private BuffManager m_BuffMgr;
		private CVManager m_CVMgr;
		private float m_CurrentAnimLen;
		private float m_CfgAnimLen;
		private float m_CfgCachedAnimLen;
		private float m_CachedCurrentAnimLen;
		private float m_CachedAnimSpeed;
		public bool m_PauseControl;

		/// <summary>
		/// These wrappers hold the player's effect ratios. As FrameUpdate does with uag and
		/// GetDownFallCD does with skill1CD, code reads and writes the number through .value rather
		/// than through the wrapper itself.
		/// </summary>
		public SafeFloat m_EffectAtkRatio;
		public SafeFloat m_EffectAtkRatioV2;
		public SafeFloat m_EffectDielessHealthLimit;
		public SafeFloat m_EffectDefRatio;
		public SafeFloat m_EffectDefRatioV2;
		public SafeFloat m_EffectFlashIntervalRatio;
		public SafeFloat m_EffectLifeDrainRatio;
		public SafeFloat m_EffectLifeDrainRatioV2;
		public SafeFloat m_EffectMaxHpRatio;
		public SafeFloat m_EffectOutAtkBoostRatio;
		public SafeFloat m_EffectOutAtkBoostRatioV2;
		public SafeFloat m_EffectOutSkillBoostRatio;
		public SafeFloat m_EffectOutSkillBoostRatioV2;
		public SafeFloat m_EffectPhysicsAtkRatio;
		public SafeFloat m_EffectPhysicsDefRatio;
		public SafeFloat m_EffectPullBulletRatio;
		public SafeFloat m_EffectReboundRatio;
		public SafeFloat m_EffectRecordAreaRatio;
		public SafeFloat m_EffectSkillAtkRatio;
		public SafeFloat m_EffectSkillDefRatio;
		public SafeFloat m_EffectSlowRatio;
		public SafeFloat m_EffectTimeDropRatio;
		public SafeFloat m_EffectUnderAtkAtkBoostRatio;
		public SafeFloat m_EffectUnderAtkAtkBoostRatioV2;
		public SafeFloat m_EffectUnderAtkBuffRatio;
		public SafeFloat m_EffectUnderAtkShieldRatio;
		public SafeFloat m_EffectParam1;
		public SafeFloat m_EffectParam2;
		public SafeFloat m_EffectParam3;
		public SafeFloat m_EffectParam4;
		public SafeFloat m_EffectParam5;
		public SafeFloat m_EffectParam6;
		public SafeFloat m_EffectParam7;
		public SafeFloat m_EffectParam8;
		protected float m_CfgHP;
		public SafeInt m_EffectOilSpray;
		public SafeInt m_EffectOilSprayV2;
		public SafeFloat m_AllMonstersHpRatio;
		public SafeFloat m_AllMonstersLifeDrainRatio;
		public SafeFloat m_ActiveSkill3AtkRatio;
		public SafeFloat m_ActiveSkill3DefRatio;
		public SafeFloat m_AllMonstersSlowRatio;
		public SafeFloat m_JummpGravityFactor;
		public SafeFloat m_MaxMoveSpeed;
		public SafeFloat m_MoveAcceleratedSpeed;
		public SafeFloat m_MoveDeceleratedSpeed;
		public SafeFloat m_RotateSpeed;
		public SafeFloat m_Weight;
		public SafeFloat m_KnockDownWeight;
		public SafeInt m_ContinueHitHurtRatioCount;
		/// <summary>
		/// A List field with no initializer stays null until something assigns it, so code that
		/// adds to it has to create it first.
		/// </summary>
		public List<ISummonee> m_ISummoneeList;
		public SafeFloat m_BackStabHurtAddRatio;
		public SafeFloat m_CritDamageHurtAddRatio;
		public SafeFloat m_DirectHurtAddRatio;
		public SafeFloat m_DropAtkHurtAddRatio;
		public SafeFloat m_FreezeHurtAddRatio;
		public SafeFloat m_DeadHpSub;
		public SafeFloat m_NormalHurtAddRatio;
		public SafeFloat m_SkillHurtAddRatio;
		public SafeFloat m_RunAttackHurtAddRatio;
		public SafeFloat m_ChangeSkillAtkRatioRatio;
		public SafeFloat m_ChangeSkillDamageDurRatioRatio;
		public SafeFloat m_ChangeSkillDefRatioRatio;
		public SafeFloat m_SkillCDMult;
		public SafeFloat m_AttackSpeedRatio;
		public SafeFloat m_BossStandTime;
		public SafeInt m_SpaceJumpCount;
		public SafeFloat m_EffectRecoverAccelRatio;
		public SafeFloat m_PhysDamageReduceRatio;
		public SafeFloat m_PhysHurtRatio;
		public SafeFloat m_ShakeStateSpeedRatio;
		public SafeFloat m_ShieldHealthLimit;
		public SafeFloat m_SpaceAccelRatio;
		public SafeFloat m_StunBuildRatio;
		public SafeFloat m_StunHurtRatio;
		public SafeFloat m_TransitionHurtRatio;
		public SafeFloat m_AttackFreezeTime;
		public SafeFloat m_BlindMinDist;
		public SafeFloat m_BlindMoveSpd;
		public SafeFloat m_BlindStartDelay;
		public SafeFloat m_BlindTime;
		public SafeFloat m_CloudTrailInterval;
		public SafeFloat m_ConfuseTime;
		public SafeFloat m_CutHpRatio;
		public SafeFloat m_DieFreezeTime;
		public SafeFloat m_EffectDamageImmuneRatio;
		public SafeFloat m_EffectShieldRatio;
		public SafeFloat m_FinalHpCost;
		public SafeFloat m_GatherEffectSkillPowDura;
		public SafeFloat m_GatherEffectSkillPowRatio;
		public SafeFloat m_HaltDOTRatio;
		public SafeFloat m_HurtFreezeTime;
		public SafeFloat m_NoDamageDamageRatio;
		public SafeFloat m_NoHurtDropRatio;
		public SafeFloat m_NoHurtRemoveBadBuffTime;
		public SafeFloat m_NoHurtShieldRatio;
		public SafeFloat m_NoHurtTime;
		public SafeFloat m_NoHurtTimeout;
		public SafeFloat m_OilSprayLevel1SkillPower;
		public SafeFloat m_OilSprayLevel2SkillPower;
		public SafeFloat m_OilSprayLevel3SkillPower;
		public SafeFloat m_PauseControlTime;
		public SafeFloat m_RecoverInterval;
		public SafeFloat m_ShakeTime;
		public SafeFloat m_SkillAtkRatio;
		public SafeFloat m_SkillAtkRatio2;
		public SafeFloat m_SummoneeAdditionalTime;
		public SafeFloat m_TransitionTime;
		public SafeInt m_StunRemoveCount;
		public SafeInt m_RecoverNum;
		public SafeInt m_DeWeakDamageStack;
		public SafeInt m_LightFiledMaxCount;
		public SafeInt m_QuickShootFireNum;
		public SafeFloat m_TransitionToNormalTime;
		public SafeFloat m_UntouchableTime;
		public SafeFloat m_SkillCDTime;
		public SafeFloat m_WeakCount;
		public SafeFloat m_WeakRatio;
		public SafeFloat m_IceImprisonHeight;
		public SafeFloat m_IceImprisonRadius;
		public SafeFloat m_BlackFireAtkDoubleHurtAddRatio;
		public SafeList<float> m_PowerAccumulateHit;
		public SafeList<float> m_PowerAccumulateTimeScale;
		public SafeFloat m_BlackFireComboRatio;
		public SafeFloat m_BlackFireGatherAtkRatio;
		public SafeInt m_SwordSwirlRazorCount;
		public SafeFloat m_BlackFireHaltAtkRatio;
		public SafeFloat m_BlackFireNormalAtkRatio;
		public SafeFloat m_BlackFireSkillAtkRatio;
		public SafeFloat m_BlackFireSpaceAtkRatio;
		public SafeFloat m_BlackFireSpecialAtkRatio;
		public SafeFloat m_BlackFireSpecialHitRate;
		public SafeFloat m_BleedMaxDamage;
		public SafeFloat m_BleedMaxTime;
		public SafeFloat m_BlindRatio;
		public SafeFloat m_ChaosDamageRatio;
		public SafeFloat m_ChaosRatio;
		public SafeFloat m_ChaosTime;
		public SafeFloat m_DeadlyPoisonTime;
		public SafeFloat m_DeFragileDamageMaxTime;
		public SafeFloat m_DeFragileDamageRatio;
		public SafeFloat m_DeFreezeTime;
		public SafeFloat m_DeWeakDamageMaxTime;
		public SafeFloat m_DeWeakDamageRatio;
		public SafeFloat m_DissolveToRatio;
		public SafeFloat m_EffectFuryEveryRatio;
		public SafeFloat m_EffectFuryRatio;
		public SafeFloat m_EffectNwayAttackCnt;
		public SafeInt m_ThunderSkillBullet1Num;
		public SafeFloat m_EffectQuickShootStep;
		public SafeFloat m_EffectQuickShootTime;
		public SafeInt m_UntouchableCounter;
		public SafeFloat m_FireArrayDamageChance;
		public SafeFloat m_FireArrayDamageRatio;
		public SafeFloat m_FireDamageRatio;
		public SafeFloat m_FloatTextNormalDistY;
		public SafeFloat m_FragileTime;
		public SafeFloat m_GatherBalanceEffict;
		public SafeFloat m_GatherHighJumpEffict;
		private float m_LineIdleTime;
		public bool m_PermitFootStep;
		public SafeFloat m_GatherSkillPowEffict;
		public SafeFloat m_GatherStormEffict;
		public SafeFloat m_HealRatio;
		public SafeFloat m_HealTime;
		public SafeFloat m_IceBreakReduceTime;
		public SafeInt m_CountParam1;
		public SafeFloat m_IceShieldHealth;
		public SafeFloat m_ImmobilizeTime;
		public SafeFloat m_ImprisonTime;
		public SafeFloat m_ImprisonSpeed;
		public SafeFloat m_InvincibleTime;
		public SafeFloat m_LightFiledRatio;
		public SafeFloat m_LightFiledTime;
		public SafeFloat m_LightFiledInc;
		public SafeFloat m_MindRobRatio;
		public SafeFloat m_MindRobSkillCDMult;
		public SafeFloat m_MortalStrikeRatio;
		public SafeFloat m_MortalStrikeTime;
		public SafeFloat m_NwayCharge;
		public SafeFloat m_PowerAccumulateCoeff;
		public SafeFloat m_QuickShootSkillCD;
		public SafeFloat m_QuickShootTime;
		public SafeFloat m_QuickShootSkillInterval;
		public SafeFloat m_RaidenParryRatio;
		public SafeFloat m_RecordAreaComboRatio;
		public SafeFloat m_RecordAreaHurtRatio;
		public SafeFloat m_RecordAreaNormalAtkRatio;
		public SafeFloat m_RecordAreaRunAtkRatio;
		public SafeFloat m_ReviveHealth;
		public SafeFloat m_RiseBefindRatio;
		public SafeFloat m_SandBleedMaxTime;
		public SafeFloat m_SandWeakTime;
		public float m_FloatParam1;
		public SafeFloat m_ShieldFixPresetHealth;
		public SafeFloat m_ShieldFixFactor;
		public SafeFloat m_SkillAtkRatioByDuration;
		public float m_FloatParam2;
		public SafeFloat m_SlowIncValue;
		public SafeFloat m_SlowIntervalTime;
		public SafeFloat m_SlowTime;
		public SafeFloat m_SquallComboAtkRatio;
		public SafeFloat m_SquallGatherAtkRatio;
		public SafeFloat m_SquallNormalAtkRatio;
		public SafeFloat m_SquallSkillAtkRatio;
		public float m_FloatParam3;
		public float m_FloatParam4;
		public SafeFloat m_SquallSpecialAtkRatio;
		public SafeFloat m_StunTime;
		public SafeFloat m_SuperConductorRatio;
		public SafeFloat m_SuperConductorTime;
		public SafeFloat m_SwordSwirlAtkRatio;
		public SafeFloat m_SwordSwirlComboRatio;
		public SafeFloat m_SwordSwirlGatherAtkRatio;
		public SafeFloat m_SwordSwirlNormalAtkRatio;
		public SafeInt m_CountParam2;
		public SafeFloat m_SwordSwirlSpecialAtkRatio;
		public SafeFloat m_SwordSwirlATimeInterval;
		public SafeFloat m_SwordSwirlATimeStart;
		public SafeFloat m_SwordSwirlATimeStay;
		public SafeFloat m_SwordSwirlATimeStop;
		public SafeFloat m_SwordSwirlMoveSpan;
		public SafeFloat m_SwordSwirlRazorFlySpeed;
		private float m_InternalValue1;
		public SafeFloat m_SwordSwirlRazorSkyHeight;
		public SafeFloat m_SwordSwirlRazorSkyInterval;
		public SafeFloat m_SwordSwirlSkillAtkRatio;
		public SafeFloat m_SwordSwirlSkillDuration;
		public SafeFloat m_SwordSwirlSkillDurationIncrement;
		public SafeFloat m_SwordSwirlSpaceAtkRatio;
		private float m_InternalValue2;
		public SafeFloat m_SwordSwirlWaveInterval;
		public SafeInt m_CountParam3;
		public SafeInt m_CountParam4;
		private float m_InternalValue3;
		public SafeFloat m_SwordSwirlWaveNumber;
		public SafeFloat m_SwordSwirlWaveSpeed;
		public SafeFloat m_ThunderBallKnockBackForce;
		public SafeFloat m_ThunderCastRatio;
		public SafeFloat m_ThunderImpactRatio;
		public SafeFloat m_ThunderMoveWidth;
		public SafeFloat m_ThunderNwayAngleOffset;
		public SafeFloat m_ThunderSkillBulletSpeed1;
		public SafeFloat m_ThunderSkillBullet3Rotation;
		public SafeFloat m_ThunderSkillBullet2Speed;
		public SafeFloat m_ThunderSkillBullet2MaxSpeed;
		private float m_InternalValue4;
		public SafeFloat m_ThunderSkillBullet2MinSpeed;
		public SafeFloat m_ThunderSkillBullet2Accel;
		private float m_InternalValue5;
		private float m_InternalValue6;
		public SafeFloat m_ThunderSkillBullet2AngleVariance;
		public SafeFloat m_ThunderWaveNumber;
		public SafeFloat m_ToLightningBlockerRatio;
		public SafeInt m_CountParam5;
		public SafeInt m_CountParam6;
		public SafeFloat m_Param1;
		public SafeFloat m_Param2;
		private float m_InternalValue7;
		public SafeFloat m_Param3;
		public SafeFloat m_Param4;
		public SafeFloat m_Param5;
		public float m_FloatParam5;
		private SafeFloat m_InternalParam1;
		private float m_InternalValue8;
		public SafeFloat m_Param6;
		public SafeFloat m_Param7;
		public SafeFloat m_Param8;
		private bool m_InternalFlag;
		public SafeFloat m_Param9;
		public SafeFloat m_Param10;
		public SafeFloat m_Param11;
		public SafeInt m_CountParam7;
		public SafeFloat m_Param12;
		public SafeFloat m_Param13;
		public SafeFloat m_Param14;
		public SafeFloat m_Param15;
		public SafeFloat m_Param16;
		private float m_InternalValue9;
		private SafeFloat m_InternalParam2;
		private float m_InternalValue10;
		public SafeFloat m_Param17;
		public SafeFloat m_Param18;
		public SafeFloat m_Param19;
		public SafeFloat m_Param20;
		public SafeFloat m_Param21;
		public SafeFloat m_Param22;
		public SafeFloat m_Param23;
		public SafeFloat m_Param24;
		public SafeFloat m_Param25;
		public SafeFloat m_Param26;
		public SafeFloat m_Param27;
		public SafeFloat m_Param28;
		private SafeFloat m_InternalParam3;
		private float m_InternalValue11;
		public SafeFloat m_Param29;
		public SafeFloat m_Param30;
		public SafeFloat m_Param31;
		public SafeFloat m_Param32;
		public bool m_ExtraFlag;
		public SafeFloat m_Param33;
		public SafeFloat m_Param34;
		public SafeFloat m_Param35;
		public SafeFloat m_Param36;
		public SafeFloat m_Param37;
		public SafeFloat m_Param38;
		public SafeFloat m_Param39;
		public SafeFloat m_Param40;
		public SafeFloat m_Param41;
		public SafeFloat m_Param42;
		public SafeFloat m_Param43;
		public SafeFloat m_Param44;
		public SafeFloat m_Param45;
		public SafeFloat m_Param46;
		public SafeFloat m_Param47;
		public SafeFloat m_Param48;
		public SafeFloat m_Param49;
		public SafeFloat m_Param50;
		public SafeFloat m_Param51;
		public SafeFloat m_Param52;
		public SafeFloat m_Param53;
		public SafeFloat m_Param54;
		public SafeFloat m_Param55;
		public SafeFloat m_Param56;
		public SafeFloat m_Param57;
		public SafeFloat m_Param58;
		public SafeFloat m_Param59;
		public SafeFloat m_Param60;
		public SafeFloat m_Param61;
		public SafeFloat m_Param62;
		public SafeFloat m_Param63;
		public SafeFloat m_Param64;
		public SafeFloat m_Param65;
		public SafeFloat m_Param66;
		public SafeFloat m_Param67;
		public SafeFloat m_Param68;
		public SafeFloat m_Param69;
		public SafeFloat m_Param70;
		public SafeFloat m_Param71;
		public SafeFloat m_Param72;
		public SafeFloat m_Param73;
		public SafeFloat m_Param74;
		public SafeFloat m_Param75;
		public SafeFloat m_Param76;
		public SafeFloat m_Param77;
		public SafeFloat m_Param78;
		public SafeFloat m_Param79;
		/// <summary>
		/// These are Unity's legacy ParticleEmitter components, the same type as the twn, twp and
		/// later emitter fields further down.
		/// </summary>
		private GameObject m_FireGo;
		private ParticleEmitter m_Fire_MainPE;
		private float m_Fire_RefreshTime;
		private ParticleEmitter m_Fire_MovePE;
		private ParticleEmitter m_Fire_BreakPE;
		private ParticleEmitter m_Fire_DispellPE;
		private int m_IceBreakStatus;
		private GameObject m_IceGo;
		private ParticleEmitter m_IceSteamPE;
		private float m_IceSteamRelativePosY;
		private GameObject m_ThunderGo;
		private ParticleEmitter m_ThunderPE;
		private float m_ThunderRelativePosY;
		private GameObject m_WindGo;
		private ParticleEmitter m_WindPE;
		private bool m_IsDead;
		protected IController m_playerController;
		private ShadowParticle m_ShadowParticle;
		protected CharacterFaceManager m_FaceMgr;
		protected FuryPossiveSkill m_Fury;
		protected UnTouchPossiveSkill m_UnTouch;
		protected SwordSwirlPossiveSkill m_Swirl;
		protected RevivePossiveSkill m_Revive;
		protected MTPossiveSkill m_Mt;
		protected SneakPossiveSkill m_Sylph;
		protected WingmanPossiveSkill m_Wingman;
		protected BlackHoleStackPossiveSkill m_BlackHoleSkillStack;
		protected AttackUpBuffPossiveSkill m_AttackUpBuffPassiveSkill;
		protected PushBackPossiveSkill m_PushBackPossiveSkill;
		private bool m_BeingBackStabbed;
		private bool m_ShowHealthBar;
		private float m_PreBodyAlpha;
		private SafeInt m_LastComboStep;
		protected SafeInt m_ComboStep;
		private bool m_TranformSlowMode;
		protected GameObject m_icon;
		protected Mesh m_SelectedMesh;
		protected float m_SelectedMeshAlpha;
		protected float m_SelectedMeshOffset;
		private RoleTexture m_HandBrush;
		private float m_TimeToDcyHand;
		private float m_TimeToRpdHand;
		private BossPlayerElectEffectParticle m_BossLaserPE;
		private float m_InSandDuration;
		private float m_InSandDurationOffest;
		private Vector3 m_PreGimbalPos;
		private ChaosParticle m_ChaosParticle;
		private HaltParticle m_HaltParticle;
		private GameObject m_BurnBullet;
		public Vector3 m_BulletShotDirection;
		private GameObject m_BulletTarget;
		private float m_ActiveSkill2LastHitTime;
		private GameObject m_DisappearEffect;
		private GameObject m_BlinkEffect;
		private GameObject m_ReappearEffect;
		private GameObject m_CloudEffect;
		private bool m_InCloud;
		private bool m_CannotMove;
		private int m_NoHurtDrop;
		protected int m_xzArriveThold;
		public int m_indexInSets;
		public SafeFloat m_avoidPlayerWeight;
		public SafeFloat m_basePerceiveRange;
		public SafeFloat m_BeDamageRatio;
		public SafeFloat m_DeWeakDamageRatioTheta;
		public SafeFloat m_DisableSkillTime;
		public SafeFloat m_FinalHpCharge;
		public SafeFloat m_HPReduceComboTime;
		public SafeFloat m_HPReduceInterval;
		private float m_InternalValue12;
		protected int m_IntParam;
		/// <summary>
		/// Array fields with no initializer are null until assigned, so reading Length or an
		/// element before then throws NullReferenceException.
		/// </summary>
		protected int[] m_ActiveTag1List;
		protected int[] m_ActiveTag2List;
		protected int[] m_ActiveTag3List;
		protected SafeInt m_AGEActiveSkillDashState;
		protected int[] m_AGEMovement1List;
		protected int[] m_AGEMovement2List;
		protected int[] m_AGEMovement3List;
		protected SafeInt m_AGEMovementState;
		protected int[] m_AGESkill1List;
		protected int[] m_AGESkill2List;
		protected int[] m_AGESkill3List;
		/// <summary>
		/// These matrices are rectangular int[,] arrays, indexed as [row, column], and GetLength(0)
		/// and GetLength(1) give their two sizes, as SetupEquipment does with its property level
		/// map.
		/// </summary>
		protected int[,] m_AttackTagMatrix;
		protected int[,] m_BeHitTagMatrix;
		protected int[,] m_LockOnMatrix;
		protected int m_CachedLockOnTarget;
		protected List<GameObject> m_CachedLockOnTargetList;
		protected int m_State_Kugutsu;
		protected int m_Hp_Kugutsu;
		private float m_TimeToShowHitHighlighting;
		private int m_HittingIntCheck;
		private bool m_WillNotDie;
		private bool m_Tick_IntChk;
		protected GameObject m_IceShieldVisual;
		protected AudioSource m_audioSourceEffect;
		protected SafeFloat m_forceImmdFrozenHealth;
		/// <summary>
		/// Keyed by string and null until assigned. Once it exists, reading a key that was never
		/// added throws KeyNotFoundException, while TryGetValue reports that key as absent.
		/// </summary>
		protected Dictionary<string, GameObject> m_MonkHandObjectPool;
	
		// The fields the constructor and InitDisplay set, and the short-named state the other parts read;
		// a short name that is the same thing as a named field hands on to it.
		public SafeFloat ATK2Time;
		public SafeFloat ATK3StartTime;
		public SafeFloat FULLPOWERTime;
		public SafeFloat GREATWALLTime;
		public SafeFloat aHR;
		public SafeFloat aerielAtkDecFactor;
		public SafeFloat afterLostHealthTriggerCoolDown;
		public SafeFloat allowHitCounter;
		public SafeFloat ammoRes;
		public Animation ani;
		public SafeFloat apCostModFactor;
		public SafeFloat assassinHitTimeThreashold;
		public SafeFloat assassinWeakRatio;
		public SafeFloat atk1Ratio;
		public SafeFloat atk2Ratio;
		public SafeFloat atk3RageFactor;
		public SafeFloat atk3Ratio;
		public SafeFloat atkGhostRatio;
		public SafeFloat attackMinApRatio;
		public SafeFloat attackMirrorDuration;
		public SafeFloat attackMissileDuration;
		public SafeFloat attackSpeedFactor;
		public SafeFloat attackedTimeRemain;
		/// <summary>
		/// The tig property reads and writes this same field, so both names always point at one
		/// list object.
		/// </summary>
		public List<BaseNPC> attackerList;
		public SafeFloat avoidChance;
		public SafeFloat bAVH;
		public SafeFloat bAtk;
		public SafeFloat bBlackFire;
		public SafeFloat bBlackHole;
		public SafeFloat bBlackHoleLimit;
		public SafeFloat bBleedTime;
		public SafeFloat bBlindTime;
		public SafeFloat bCRES;
		public SafeFloat bCRatio;
		public SafeFloat bChaosTime;
		public SafeFloat bCmpAtk;
		public SafeFloat bCmpAtkRatio;
		public SafeFloat bCmpBaseAtk;
		public SafeFloat bCmpBaseDef;
		public SafeFloat bCmpCritRatio;
		public SafeFloat bCmpCritRes;
		public SafeFloat bCmpDefRatio;
		public SafeFloat bCmpDefRes;
		public SafeFloat bCmpDodgeRatio;
		public SafeFloat bCmpIp;
		public SafeFloat bCmpMaxHp;
		public SafeFloat bCmpMaxHpRatio;
		public SafeFloat bCmpRw;
		public SafeFloat bCmpWepAtkRatio;
		public SafeFloat bDEF;
		public SafeFloat bDRatio;
		public SafeFloat bDeadlyPoisonMaxTime;
		public SafeFloat bDeadlyPoisonParticleTime;
		public SafeFloat bDeadlyPoisonTime;
		public SafeList<float> bDeadlyPoisonType;
		public SafeFloat bDefRes;
		public SafeFloat bEnhanceATKFactor;
		public SafeFloat bEnhanceATKTime;
		public SafeFloat bExtraKeepSec;
		public SafeFloat bFightingAtk;
		public SafeInt bFragile;
		public SafeFloat bFreezeTime;
		public SafeFloat bGuillotineCount;
		public SafeFloat bHP;
		public SafeFloat bHitRegenerHp;
		public SafeList<float> bIceShield;
		public SafeFloat bJuanleiCount;
		public SafeFloat bMindBreakKeepTime;
		public SafeFloat bMindRobeTime;
		public SafeFloat bSoulShieldTime;
		public SafeFloat bSuperConductor;
		public SafeFloat bThrR;
		public SafeFloat bahamutHp;
		public SafeFloat baseAtk;
		public SafeFloat baseBaseAtk;
		public SafeFloat baseHp;
		public SafeFloat baseMoveMentSpeedSlow;
		public SafeFloat bearFormSuckKeepTime;
		public SafeFloat bearFormSuckRatio;
		public SafeFloat berserkDamageDecRatio;
		public SafeFloat berserkFormTime;
		public SafeFloat berserkKeepTime;
		public SafeFloat berserkQuickAttackSwitchRatio;
		public SafeFloat bgA;
		public SafeFloat bgd;
		/// <summary>
		/// This field is also exposed as tib, a property with no storage of its own.
		/// </summary>
		public int bitMask;
		public SafeFloat blindAttackFactor;
		public SafeInt blindBeAttackFactor;
		public SafeFloat blindHitNormalAttackAccumuRatio;
		public SafeFloat blockGetMasterSkillAddMpRatio;
		public SafeFloat blockMirrorDuration;
		public SafeFloat bloodBackFlowRatio;
		public SafeInt bloodLostLimitValue;
		public SafeFloat bloodLostValue;
		public SafeFloat bloodyRewardPerBeatFactor;
		public SafeFloat bloodyRewardRatio;
		public SafeFloat boostTime;
		public SafeFloat buffBlackHoleFactor;
		/// <summary>
		/// Each buff the effect methods add goes into this manager through its alias tiu, and each
		/// HasBuff query reads it. It must be assigned before any effect method runs, or those
		/// calls throw NullReferenceException.
		/// </summary>
		public BuffManager buffManager;
		public SafeFloat bulletDodgeRatio;
		public SafeFloat bulletSlow;
		public SafeFloat burnActiveParam;
		public SafeFloat burnAddRatio;
		public SafeFloat burnChance;
		public SafeFloat cWepWeakFactor;
		public SafeFloat cameraPush;
		public SafeInt cameraPushRechargeTime;
		public SafeFloat careerEquipWeaponLevelRate;
		public SafeFloat changeAtk2AtkRatio;
		public SafeFloat changeAtk2Ratio;
		public SafeInt closeHitRatio;
		public SafeFloat combatAtkMultiScale;
		public SafeFloat combatDefMultiScale;
		public SafeFloat comboAtkCount;
		public int conditionalControlFlag;
		public int conditionalControlLimit;
		public SafeInt conductFireRatio;
		public int[] costumeIds;
		public SafeInt costumeIndex;
		public int[,] costumePropLevelMap;
		public int[] costumeStars;
		public List<GameObject> critDamageStack;
		public SafeFloat critRatio;
		public SafeFloat critRres;
		public SafeFloat criticalAttackCoolDown;
		public SafeFloat curATK;
		public SafeFloat curAtkIdx;
		public SafeFloat curCritRatio;
		public SafeFloat curDEF;
		public SafeFloat curDefRes;
		public SafeFloat curDodge;
		public SafeFloat curHP;
		public int curInitATK;
		/// <summary>
		/// The weapon state the player is in now, reached as tir. The attack-side members forward
		/// to it, so each of their answers changes as soon as this field is reassigned.
		/// </summary>
		public BasePlayerState curState;
		public SafeFloat currentCloseLookTime;
		public CVManager cvManager;
		public SafeFloat damageFactorAsShield;
		public SafeFloat damageReduceRatioWithWing;
		public SafeFloat damageReduceTimePassKeepTime;
		public SafeFloat damageReduceTimePassRatio;
		public SafeFloat deadlyAtkFreeRatio;
		public SafeFloat deadlyAtkRatio;
		public SafeFloat deadlyCriThrIgnoreTime;
		public SafeFloat deadlyPoisonKeepATK;
		public SafeFloat deadlyPoisonKeepDEF;
		public SafeFloat deadlyPoisonValue;
		public SafeFloat debuffMoveDownDurationFactor;
		public SafeFloat debuffMoveDownParam;
		public SafeFloat defRes;
		public SafeFloat defWeakFactor;
		// The sneak skill's values under the names the skill reads: its delay, its time, its speed and the plus form's bonus time.
		public SafeFloat delayTransparentTimer { get { return tno; } }
		public SafeFloat dislikeOppositeSexFactor;
		public SafeFloat doAppendAttackFactor;
		public SafeFloat dodgeEnhancePhyDamageRatio;
		public SafeFloat dodgeNpcMagicDamage;
		public SafeFloat dodgeNpcMagicDamageDec;
		public SafeFloat dodgeNpcPhysicalDamage;
		public SafeFloat dodgeNpcPhysicalDamageDec;
		public SafeFloat dodgeNpcPhysicalDamageLimit;
		public SafeFloat dodgeRateDodgeRatio;
		public SafeFloat dodgeRatio;
		public SafeInt doubleKillCount;
		public SafeInt doubleKillEffectTime;
		public GameObject effect_weakProtect;
		public SafeInt encounterCount;
		public SafeFloat energyRestraint;
		public SafeFloat enhanceDefRes;
		public SafeFloat equipSoulValue;
		public bool executeInvincibility;
		public SafeFloat extraCritRatio;
		public SafeFloat extraDamageRatio;
		public SafeFloat extraDodgeRatio;
		/// <summary>The size a thrown bomb or mine gains on top of its weapon's; no passive or costume of this version's tables raises it, so it keeps its starting 0.</summary>
		public SafeFloat extraForce = new SafeFloat(0);
		public SafeFloat extraHealRatio;
		public SafeFloat extraMagazineSize;
		public SafeFloat fBehitHealRatio;
		public SafeFloat fCaptureExpMod;
		public SafeFloat fDodgeSoulRatio;
		public SafeFloat fSoulShieldKeepTime;
		public CharacterFaceManager faceManager;
		public Flasher flasher_block;
		public Flasher flasher_dodge;
		/// <summary>
		/// Each hit flasher has a short alias below (tij to tin). uay flashes flasher_hit and uda
		/// flashes flasher_block, both through aozw(1).
		/// </summary>
		public Flasher flasher_hit;
		public Flasher flasher_hit2;
		public Flasher flasher_parry;
		public SafeFloat fogMaxRecover;
		public SafeFloat fogRadius;
		public SafeFloat fogSpToRecover;
		public SafeFloat forceMoveKeepTime;
		public SafeFloat freezeCritRatio;
		public SafeFloat generalModFactor;
		public GameObject ggfire;
		public SafeFloat ghostMaterialAddRatio;
		/// <summary>
		/// go and trans are the same storage as the tic and tie properties, and
		/// GetSkillSpawnTransform returns trans through tie.
		/// </summary>
		public GameObject go;
		public SafeFloat guanXingCounterHealRatio;
		public SafeFloat guardATK;
		public SafeFloat guardAttackCoolDown;
		public SafeFloat guardBreakKeepTime;
		public SafeFloat guardDEF;
		public SafeFloat guardHitDamageFactor;
		public SafeFloat guardIgnoreRatio;
		public bool hRed;
		public SafeFloat hUB;
		public SafeFloat halfAtkKeepTime;
		public SafeFloat healReduceRatio;
		public SafeFloat heimdallGunRofBonus;
		public int hitCountLimit;
		public SafeFloat hitStopRemainTime;
		public SafeFloat hitStopTime;
		public SafeFloat hostDamageShareRatio;
		public SafeFloat hostFlyingKeepTime;
		public SafeFloat hpBulletMode;
		public SafeFloat hpDamageRatioLimit;
		public SafeFloat hpFreeze;
		public SafeFloat hpHealPerSec;
		public SafeFloat hpRestoreLimitRatio;
		public SafeFloat hpRestoreRatio;
		public SafeFloat iceCritHit;
		public SafeFloat ignoreTimeNpcGBreakRatio;
		public SafeFloat immobilityTime;
		public SafeFloat increaseAp;
		public SafeFloat increaseAttackFactor;
		public SafeFloat increaseBloodLostLimitRatio;
		public SafeFloat increaseDefenceFactor;
		public SafeFloat increaseHpFactor;
		public SafeFloat increaseHpWhenUseSkillFactor;
		public SafeFloat increaseIp;
		public SafeFloat increaseMp;
		public SafeFloat increaseMpPerBeatCount;
		public SafeFloat increasePickItemCoinMod;
		public SafeFloat increaseYh;
		public SafeFloat inelasticityActiveTime;
		public SafeFloat inelasticityDamamgeResFactor;
		public SafeFloat inelasticityTime;
		public SafeFloat invincibilityTime;
		public bool isBounced;
		public bool isHeroLanternMap;
		/// <summary>
		/// isHost backs both IsMainPlayer and isMainPlayer, so the two always answer alike.
		/// </summary>
		public bool isHost;
		public bool isMisaki;
		public bool isNear;
		public bool isOnAir;
		public bool isSheeped;
		public bool isWeakAxisOfAssassinPositive;
		public SafeFloat jitterReduction;
		public SafeFloat knockbackDistance;
		public SafeFloat knockbackElapsedTime;
		public SafeFloat knockbackRemainTime;
		public SafeFloat knockbackSpeed;
		public SafeFloat knockbackTime;
		public SafeFloat lSuckR;
		public float lastBlockTime;
		public float lastDodgeTime;
		public float lastHitRecoverTime;
		public SafeFloat lastHitTime;
		public float lastInvincibleTime;
		public SafeFloat lastMainAttackTime;
		public SafeFloat lastMobileAtkInitTime;
		public SafeFloat lastMobileAtkTime;
		/// <summary>
		/// Nullable: before any direction is stored, this holds null, not a zero vector, and
		/// HasValue reports false.
		/// </summary>
		public Vector3? lastMovementDir;
		public float lastMovementDirChange;
		public float lastMovementTime;
		public float lastSkillTime;
		public int layerMask;
		public SafeFloat lightingEnableTime;
		public SafeFloat lightningRange;
		public SafeFloat logsAtkReplacement;
		public float lookShift;
		public SafeFloat lowHealthWeakTime;
		public SafeFloat lowerMinHurtGhostHpMaxValue;
		public SafeFloat lowerMinHurtGhostHpRatio;
		public SafeFloat m_breakThreshold;
		public SafeFloat magicBlockRatio;
		public SafeFloat magicDamageExtraFactor;
		public SafeFloat magicDamageResFactor;
		public SafeFloat magicDamageShareRatio;
		public SafeFloat magicParryRatio;
		public SafeFloat magicianAtkTimeMod;
		public SafeFloat magicianCoolDownSpeedUpRatio;
		public int[] masterSkillIds;
		public SafeFloat maxMp;
		/// <summary>
		/// Getter only, like delayTransparentTimer. To change this value, write tnp, and this name
		/// then shows the new value.
		/// </summary>
		public SafeFloat maxPlayerTransparentTimer { get { return tnp; } }
		public SafeFloat maxRageValue;
		public SafeFloat maximumAtk;
		public SafeFloat mirrorCD;
		public SafeFloat mirrorRatio;
		public SafeFloat mortalStrikeHitLastNormalAtkTime;
		public SafeFloat moveDownSpeed;
		public SafeFloat moveKeepTime;
		public SafeFloat moveKeepTimeWhenRecoverColor;
		public SafeFloat moveSpeedFactor;
		public SafeFloat mp;
		public SafeFloat mpCostModFactor;
		public SafeFloat mpMin;
		public SafeFloat mpRecoveryRatio;
		public SafeInt mpSkillKeepTime;
		public SafeFloat mpSuckLimit;
		public SafeInt nAmmo;
		public SafeInt nMagazine;
		public SafeFloat ncWepWeakFactor;
		public SafeFloat npcAtkReplacement;
		public SafeInt npcThunderValue;
		public SafeFloat oldUpdateTime;
		public SafeFloat outputSoulValue;
		public SafeFloat panic;
		public SafeFloat performAppendAttack;
		public SafeFloat physicalBlockRatio;
		public SafeFloat physicalDamageExtraFactor;
		public SafeFloat physicalDamageResFactor;
		public SafeFloat physicalDamageShareRatio;
		public SafeFloat physicalParryRatio;
		public SafeFloat playerAtkReplacement;
		public float playerColiderHeight;
		public SafeFloat plyrFireBlessVal;
		public SafeFloat plyrFireResDecValue;
		public SafeFloat plyrFragileFDecValue;
		public SafeFloat plyrIceBlessVal;
		public SafeFloat plyrIncDec;
		public int[] posiSkillIds;
		public int[] possiveIds;
		public int[,] possivePropLevelMap;
		public SafeInt possiveSkillLeftTime;
		public SafeFloat possiveSkillParam_BonusAttackPercent;
		public SafeFloat possiveSkillParam_BonusDefencePercent;
		public SafeFloat possiveSkillParam_Duration;
		public SafeInt possiveSkillParam_EachStack;
		public int[] possiveStars;
		public SafeFloat powerWeedEnhanceCount;
		public SafeInt prayAtkFactor;
		public SafeFloat prayDefFactor;
		public bool prevIsWeakAxisOfAssassinPositive;
		public float primaryColider;
		/// <summary>
		/// The weapon states, one per slot, also reached as tis.
		/// </summary>
		public BasePlayerState[] ps;
		/// <summary>
		/// pwf is a PlayerWithFist. tit hands it out typed as a BasePlayerState, which compiles
		/// only because PlayerWithFist derives from that type.
		/// </summary>
		public PlayerWithFist pwf;
		public SafeFloat randomAbnormalRatio;
		public SafeFloat rangerPhyDamageShareKeepTime;
		public SafeFloat rangerPhyDamageShareRatio;
		public SafeFloat realWeaponAtk;
		public SafeInt recoverATKTimeRemain;
		public SafeFloat recoverEnterColorTime;
		public SafeFloat recoverUnEnterColorTime;
		public SafeFloat reduceMagicDamageRatio;
		public SafeFloat reducePhysicalDamageRatio;
		public SafeFloat reflectRatio;
		public SafeFloat reflectRecoverSpeed;
		public SafeFloat reloadFreeRatio;
		public SafeFloat reloadHpSum;
		public SafeFloat reloadInvincibilityRatio;
		public SafeFloat reloadRatio;
		public SafeFloat riotTime;
		public int roleId;
		public SafeInt roleLevel;
		public SafeFloat rpgSpreadReduction;
		public SafeFloat s1_enhanceCirtratio;
		public SafeFloat scatteringReduction;
		public SafeFloat selfThrInPanic;
		public SafeFloat selfThrInPanicDuration;
		public SafeFloat shakeTime;
		public SafeFloat shieldFactor;
		public SafeFloat shieldHpLimit;
		public SafeFloat shieldInitValue;
		public SafeFloat shieldTopLimit;
		public float sightRange;
		public float sizeRatio;
		/// <summary>
		/// skill1CD is what GetDownFallCD reports through .value.
		/// </summary>
		public SafeFloat skill1CD;
		public SafeFloat skill1CD_Extra;
		public SafeFloat skill1ClickableBuffer;
		public SafeFloat skill1Level;
		public SafeFloat skill1_CT;
		public SafeFloat skill2CD;
		public SafeFloat skill2Level;
		public SafeFloat skill2_CT;
		public SafeFloat skillDamagefactor;
		public SafeFloat skillStrikeFactor;
		public SafeInt skillWeakResFactor;
		public Dictionary<string, GameObject> slowFactorDic;
		public SafeInt soul;
		/// <summary>
		/// Optional: uda plays this only when it has been set, so a player without the sound still
		/// shows its block.
		/// </summary>
		public AudioSource sound_strikeBlocked;
		public SafeFloat specialDisMoveKeepTime;
		public SafeFloat specialReflectDuration;
		public SafeFloat specialReflectMax;
		public SafeFloat specialReflectRatio;
		public SafeFloat specialReflectRecoverCoolDown;
		public SafeFloat speed;
		public float speedFactor;
		public SafeFloat speedKeepTime;
		public SafeFloat staticWillCount;
		public SafeFloat stealthActiveTime;
		public SafeFloat stealthRemainTime;
		public SafeFloat stealthShowTime;
		public SafeFloat superArmorBasedOnHit;
		public SafeFloat superConductAddSpeedKeepTime;
		public SafeFloat superConductReduceSpeedKeepTime;
		public SafeFloat superConductReduceSpeedRatio;
		public SafeFloat superIdleTime;
		public SafeFloat surroundedATK;
		public SafeFloat surroundedDEF;
		public SafeFloat surroundedMinATK;
		public SafeFloat surroundedMinDEF;
		public SafeFloat tAtk;
		public SafeFloat tDef;
		public SafeFloat tHp;
		public SafeFloat tSkill;
		public SafeFloat tempGuardBreakKeepTime;
		public SafeFloat thrInPanic;
		public SafeFloat threatModFactor;
		public SafeFloat threatRatio;
		public SafeFloat threatRatioMaximum;
		public SafeFloat thunderEnableTime;
		public int tia;
		public bool tih;
		// The walk speed: uas and uat keep it within 500 to 700 (a speed-up event adds to it up to 700), so it starts at their floor.
		public float tii = 500f;
		public SafeInt timeAddNpcRage;
		public float timeScale;
		// The speed factor the constructor sets (speedFactor, 1) is the one apow gives and uaq sets.
		public float tiq { get { return speedFactor; } set { speedFactor = value; } }
		public float tiw;
		public float tix;
		public float tiy;
		public float tiz;
		/// <summary>
		/// SetInAirFloating sets tja to 0 and marks isOnAir in the same call.
		/// </summary>
		public float tja;
		public bool tjb;
		public SafeFloat tjc = new SafeFloat(0);
		public SafeFloat tjd = new SafeFloat(0);
		public SafeFloat tje = new SafeFloat(0);
		public SafeFloat tjf = new SafeFloat(0);
		public SafeFloat tjg = new SafeFloat(0);
		public SafeFloat tjh = new SafeFloat(0);
		public SafeFloat tji = new SafeFloat(0);
		public SafeFloat tjj = new SafeFloat(0);
		public SafeFloat tjk = new SafeFloat(0);
		public SafeFloat tjl = new SafeFloat(0);
		public SafeFloat tjm = new SafeFloat(0);
		public SafeFloat tjn = new SafeFloat(0);
		public SafeFloat tjo = new SafeFloat(0);
		public SafeFloat tjp = new SafeFloat(0);
		public SafeFloat tjq = new SafeFloat(0);
		public SafeFloat tjr = new SafeFloat(0);
		public SafeFloat tjs = new SafeFloat(0);
		public SafeFloat tjt = new SafeFloat(0);
		public SafeFloat tju = new SafeFloat(0);
		public SafeFloat tjv = new SafeFloat(0);
		public SafeFloat tjw = new SafeFloat(0);
		public SafeFloat tjx = new SafeFloat(0);
		public SafeFloat tjy = new SafeFloat(0);
		public SafeFloat tjz = new SafeFloat(0);
		public SafeFloat tka = new SafeFloat(0);
		public SafeFloat tkb = new SafeFloat(0);
		public SafeFloat tkc = new SafeFloat(0);
		public SafeFloat tkd = new SafeFloat(0);
		public SafeFloat tke = new SafeFloat(0);
		public SafeFloat tkf = new SafeFloat(0);
		public SafeFloat tkg = new SafeFloat(0);
		public SafeFloat tkh = new SafeFloat(0);
		public SafeFloat tki = new SafeFloat(0);
		public SafeFloat tkj = new SafeFloat(0);
		public SafeInt tkl = new SafeInt(0);
		public SafeInt tkm = new SafeInt(0);
		public SafeFloat tkn = new SafeFloat(0);
		public SafeFloat tko = new SafeFloat(0);
		public SafeFloat tkp = new SafeFloat(0);
		public SafeFloat tkq = new SafeFloat(0);
		public SafeFloat tkr = new SafeFloat(0);
		public SafeFloat tks = new SafeFloat(0);
		public SafeFloat tkt = new SafeFloat(0);
		public SafeFloat tku = new SafeFloat(0);
		public SafeFloat tkv = new SafeFloat(0);
		public SafeFloat tkw = new SafeFloat(0);
		public SafeFloat tkx = new SafeFloat(0);
		public SafeFloat tky = new SafeFloat(0);
		public SafeInt tkz = new SafeInt(0);
		public SafeFloat tlb = new SafeFloat(0);
		public SafeFloat tlc = new SafeFloat(0);
		public SafeFloat tld = new SafeFloat(0);
		public SafeFloat tle = new SafeFloat(0);
		public SafeFloat tlf = new SafeFloat(0);
		public SafeFloat tlg = new SafeFloat(0);
		public SafeFloat tlh = new SafeFloat(0);
		public SafeFloat tli = new SafeFloat(0);
		public SafeFloat tlj = new SafeFloat(0);
		public SafeFloat tlk = new SafeFloat(0);
		public SafeFloat tll = new SafeFloat(0);
		public SafeFloat tlm = new SafeFloat(0);
		public SafeFloat tln = new SafeFloat(0);
		public SafeFloat tlo = new SafeFloat(0);
		public SafeFloat tlp = new SafeFloat(0);
		public SafeInt tlq = new SafeInt(0);
		public SafeFloat tlr = new SafeFloat(0);
		public SafeFloat tls = new SafeFloat(0);
		public SafeFloat tlt = new SafeFloat(0);
		public SafeFloat tlu = new SafeFloat(0);
		public SafeFloat tlv = new SafeFloat(0);
		public SafeFloat tlw = new SafeFloat(0);
		public SafeFloat tlx = new SafeFloat(0);
		public SafeFloat tly = new SafeFloat(0);
		public SafeFloat tlz = new SafeFloat(0);
		public SafeFloat tma = new SafeFloat(0);
		public SafeFloat tmb = new SafeFloat(0);
		public SafeFloat tmc = new SafeFloat(0);
		public SafeFloat tmd = new SafeFloat(0);
		public SafeFloat tme = new SafeFloat(0);
		public SafeFloat tmf = new SafeFloat(0);
		public SafeFloat tmg = new SafeFloat(0);
		public SafeFloat tmh = new SafeFloat(0);
		public SafeFloat tmi = new SafeFloat(0);
		public SafeFloat tmj = new SafeFloat(0);
		public SafeFloat tmk = new SafeFloat(0);
		public SafeFloat tml = new SafeFloat(0);
		public SafeFloat tmm = new SafeFloat(0);
		public SafeFloat tmn = new SafeFloat(0);
		public SafeFloat tmo = new SafeFloat(0);
		public SafeFloat tmp = new SafeFloat(0);
		public SafeFloat tmr = new SafeFloat(0);
		public SafeFloat tms = new SafeFloat(0);
		public SafeFloat tmu = new SafeFloat(0);
		public SafeFloat tmv = new SafeFloat(0);
		public SafeFloat tmw = new SafeFloat(0);
		public SafeFloat tmx = new SafeFloat(0);
		public SafeFloat tmy = new SafeFloat(0);
		public SafeFloat tmz = new SafeFloat(0);
		public SafeFloat tna = new SafeFloat(0);
		public SafeFloat tnb = new SafeFloat(0);
		public SafeFloat tnc = new SafeFloat(0);
		public SafeFloat tnd = new SafeFloat(0);
		public SafeFloat tne = new SafeFloat(0);
		public SafeFloat tnf = new SafeFloat(0);
		public SafeInt tng = new SafeInt(0);
		public SafeInt tnh = new SafeInt(0);
		public SafeInt tni = new SafeInt(0);
		public SafeInt tnj = new SafeInt(0);
		public SafeInt tnk = new SafeInt(0);
		public SafeFloat tnl = new SafeFloat(0);
		public SafeFloat tnm = new SafeFloat(0);
		public SafeFloat tnn = new SafeFloat(0);
		public SafeFloat tno = new SafeFloat(0);
		public SafeFloat tnp = new SafeFloat(0);
		public SafeFloat tnq = new SafeFloat(0);
		public SafeFloat tnr = new SafeFloat(0);
		public SafeFloat tns = new SafeFloat(0);
		public List<float> tnt;
		public List<float> tnu;
		public SafeFloat tnv = new SafeFloat(0);
		public SafeFloat tnw = new SafeFloat(0);
		public SafeInt tnx = new SafeInt(0);
		public SafeFloat tny = new SafeFloat(0);
		public SafeFloat tnz = new SafeFloat(0);
		public SafeFloat toa = new SafeFloat(0);
		public SafeFloat tob = new SafeFloat(0);
		public SafeFloat toc = new SafeFloat(0);
		public SafeFloat tod = new SafeFloat(0);
		public SafeFloat toe = new SafeFloat(0);
		public SafeFloat tof = new SafeFloat(0);
		public SafeFloat tog = new SafeFloat(0);
		public SafeFloat toh = new SafeFloat(0);
		public SafeFloat toi = new SafeFloat(0);
		public SafeFloat toj = new SafeFloat(0);
		public SafeFloat tok = new SafeFloat(0);
		public SafeFloat tol = new SafeFloat(0);
		public SafeFloat tom = new SafeFloat(0);
		public SafeFloat ton = new SafeFloat(0);
		public float tongZiModifyLevel;
		public float tongZiModifyRatio;
		public float tongZiModifyRatioMobileAttack;
		public float tongZiModifyRatioNormalAttack;
		public float tongZiRemainTime;
		public SafeFloat tongZiTime;
		public SafeFloat too = new SafeFloat(0);
		public SafeFloat top = new SafeFloat(0);
		public SafeFloat toq = new SafeFloat(0);
		public SafeFloat tor = new SafeFloat(0);
		public SafeFloat tos = new SafeFloat(0);
		public SafeFloat tot = new SafeFloat(0);
		public float totalLookZ;
		public SafeFloat totemSkillAttack;
		public SafeInt tou = new SafeInt(0);
		public SafeFloat tov = new SafeFloat(0);
		public SafeFloat tow = new SafeFloat(0);
		public SafeInt tox = new SafeInt(0);
		public SafeFloat toy = new SafeFloat(0);
		public SafeFloat toz = new SafeFloat(0);
		public SafeFloat tpa = new SafeFloat(0);
		public SafeFloat tpb = new SafeFloat(0);
		public SafeFloat tpc = new SafeFloat(0);
		public SafeFloat tpd = new SafeFloat(0);
		public SafeFloat tpe = new SafeFloat(0);
		public float tpf;
		/// <summary>
		/// tpg is the guard flag that isGuarding returns. As a bool field it starts false, so a new
		/// player does not block until something sets it.
		/// </summary>
		public bool tpg;
		public SafeFloat tph = new SafeFloat(0);
		public SafeFloat tpi = new SafeFloat(0);
		public SafeFloat tpj = new SafeFloat(0);
		public SafeInt tpm = new SafeInt(0);
		public SafeFloat tpn = new SafeFloat(0);
		public SafeFloat tpo = new SafeFloat(0);
		public SafeFloat tpp = new SafeFloat(0);
		public SafeFloat tpq = new SafeFloat(0);
		public SafeFloat tpr = new SafeFloat(0);
		public SafeFloat tps = new SafeFloat(0);
		public SafeFloat tpt = new SafeFloat(0);
		public SafeFloat tpu = new SafeFloat(0);
		public SafeFloat tpv = new SafeFloat(0);
		public SafeFloat tpw = new SafeFloat(0);
		public SafeFloat tpx = new SafeFloat(0);
		public SafeFloat tpy = new SafeFloat(0);
		public SafeFloat tpz = new SafeFloat(0);
		public SafeFloat tqa = new SafeFloat(0);
		public SafeFloat tqb = new SafeFloat(0);
		public SafeFloat tqc = new SafeFloat(0);
		public SafeFloat tqd = new SafeFloat(0);
		public SafeFloat tqe = new SafeFloat(0);
		public SafeFloat tqf = new SafeFloat(0);
		public SafeFloat tqg = new SafeFloat(0);
		public SafeFloat tqi = new SafeFloat(0);
		public SafeFloat tqj = new SafeFloat(0);
		public SafeFloat tqk = new SafeFloat(0);
		public SafeFloat tql = new SafeFloat(0);
		public SafeFloat tqm = new SafeFloat(0);
		public float tqn;
		public SafeFloat tqo = new SafeFloat(0);
		public SafeFloat tqp = new SafeFloat(0);
		public SafeFloat tqq = new SafeFloat(0);
		public float tqr;
		public SafeFloat tqs = new SafeFloat(0);
		public SafeFloat tqt = new SafeFloat(0);
		public SafeFloat tqu = new SafeFloat(0);
		public SafeFloat tqv = new SafeFloat(0);
		public SafeFloat tqw = new SafeFloat(0);
		public SafeFloat tqx = new SafeFloat(0);
		public SafeFloat tqy = new SafeFloat(0);
		/// <summary>
		/// The hidden move's speed bonus. SetSpeedCoefficient sets or clears it, and StartDisappear
		/// sets it to 0 when the player is shown again.
		/// </summary>
		public float tra;
		public Transform trans;
		public SafeFloat trb = new SafeFloat(0);
		public SafeFloat trc = new SafeFloat(0);
		public SafeFloat trd = new SafeFloat(0);
		public SafeFloat tre = new SafeFloat(0);
		public SafeFloat trf = new SafeFloat(0);
		public SafeFloat trg = new SafeFloat(0);
		public SafeFloat trh = new SafeFloat(0);
		public SafeFloat tri = new SafeFloat(0);
		public SafeInt trj = new SafeInt(0);
		public SafeFloat trk = new SafeFloat(0);
		public SafeFloat trl = new SafeFloat(0);
		public SafeFloat trm = new SafeFloat(0);
		public SafeFloat trn = new SafeFloat(0);
		public SafeFloat tro = new SafeFloat(0);
		public SafeFloat trp = new SafeFloat(0);
		public SafeFloat trq = new SafeFloat(0);
		public SafeFloat trs = new SafeFloat(0);
		public SafeFloat trt = new SafeFloat(0);
		public SafeFloat tru = new SafeFloat(0);
		public SafeFloat trv = new SafeFloat(0);
		public SafeFloat trw = new SafeFloat(0);
		public SafeFloat trx = new SafeFloat(0);
		public float trz;
		public SafeFloat tsa = new SafeFloat(0);
		public SafeInt tsb = new SafeInt(0);
		public SafeInt tsc = new SafeInt(0);
		public SafeFloat tse = new SafeFloat(0);
		public SafeFloat tsf = new SafeFloat(0);
		public SafeFloat tsg = new SafeFloat(0);
		public SafeFloat tsh = new SafeFloat(0);
		public SafeFloat tsi = new SafeFloat(0);
		public SafeFloat tsj = new SafeFloat(0);
		public SafeFloat tsk = new SafeFloat(0);
		/// <summary>
		/// Starts at 0, so ucy, which returns tsl.value, reports no chance until something raises
		/// this value.
		/// </summary>
		public SafeFloat tsl = new SafeFloat(0);
		public SafeFloat tsm = new SafeFloat(0);
		public SafeFloat tsn = new SafeFloat(0);
		public SafeFloat tso = new SafeFloat(0);
		public float tsp;
		public SafeFloat tsq = new SafeFloat(0);
		public SafeFloat tsr = new SafeFloat(0);
		public float tss;
		public float tst;
		public SafeFloat tsu = new SafeFloat(0);
		public SafeFloat tsv = new SafeFloat(0);
		public SafeInt tsx = new SafeInt(0);
		public SafeInt tsy = new SafeInt(0);
		public SafeFloat tsz = new SafeFloat(0);
		public SafeFloat tta = new SafeFloat(0);
		public float ttb;
		public SafeFloat ttc = new SafeFloat(0);
		public SafeFloat ttd = new SafeFloat(0);
		public SafeFloat tte = new SafeFloat(0);
		public float ttf;
		public SafeFloat ttg = new SafeFloat(0);
		public float tth;
		public SafeFloat tti = new SafeFloat(0);
		public SafeFloat ttj = new SafeFloat(0);
		public SafeFloat ttk = new SafeFloat(0);
		public bool ttl;
		public SafeFloat ttm = new SafeFloat(0);
		public SafeFloat ttn = new SafeFloat(0);
		public SafeFloat tto = new SafeFloat(0);
		public SafeFloat ttp = new SafeFloat(0);
		public SafeFloat ttq = new SafeFloat(0);
		public SafeFloat ttr = new SafeFloat(0);
		public SafeFloat tts = new SafeFloat(0);
		public SafeFloat ttt = new SafeFloat(0);
		public SafeFloat ttu = new SafeFloat(0);
		public SafeFloat tty = new SafeFloat(0);
		public SafeFloat ttz = new SafeFloat(0);
		public SafeFloat tua = new SafeFloat(0);
		public SafeFloat tub = new SafeFloat(0);
		public SafeFloat tuc = new SafeFloat(0);
		public SafeFloat tud = new SafeFloat(0);
		public SafeFloat tue = new SafeFloat(0);
		public SafeFloat tuf = new SafeFloat(0);
		public SafeFloat tug = new SafeFloat(0);
		public SafeFloat tuh = new SafeFloat(0);
		public SafeFloat tui = new SafeFloat(0);
		public SafeFloat tuj = new SafeFloat(0);
		public SafeFloat tum = new SafeFloat(0);
		public SafeFloat tun = new SafeFloat(0);
		public SafeFloat tuo = new SafeFloat(0);
		public SafeFloat tup = new SafeFloat(0);
		public bool tuq;
		public SafeFloat tur = new SafeFloat(0);
		public SafeFloat tus = new SafeFloat(0);
		public SafeFloat tut = new SafeFloat(0);
		public SafeFloat tuu = new SafeFloat(0);
		public SafeFloat tuv = new SafeFloat(0);
		public SafeFloat tuw = new SafeFloat(0);
		public SafeFloat tux = new SafeFloat(0);
		public SafeFloat tuy = new SafeFloat(0);
		public SafeFloat tuz = new SafeFloat(0);
		public SafeFloat tva = new SafeFloat(0);
		public SafeFloat tvb = new SafeFloat(0);
		public SafeFloat tvc = new SafeFloat(0);
		public SafeFloat tvd = new SafeFloat(0);
		public SafeFloat tve = new SafeFloat(0);
		public SafeFloat tvf = new SafeFloat(0);
		public SafeFloat tvg = new SafeFloat(0);
		public SafeFloat tvh = new SafeFloat(0);
		public SafeFloat tvi = new SafeFloat(0);
		public SafeFloat tvj = new SafeFloat(0);
		public SafeFloat tvk = new SafeFloat(0);
		public SafeFloat tvl = new SafeFloat(0);
		public SafeFloat tvm = new SafeFloat(0);
		public SafeFloat tvn = new SafeFloat(0);
		public SafeFloat tvo = new SafeFloat(0);
		public SafeFloat tvp = new SafeFloat(0);
		public SafeFloat tvq = new SafeFloat(0);
		public SafeFloat tvr = new SafeFloat(0);
		public SafeFloat tvs = new SafeFloat(0);
		public SafeFloat tvt = new SafeFloat(0);
		// The move speed factor the constructor sets (moveSpeedFactor, 1) is the one the walk multiplies by.
		public SafeFloat tvu { get { return moveSpeedFactor; } set { moveSpeedFactor = value; } }
		public SafeFloat tvv = new SafeFloat(0);
		public SafeFloat twd = new SafeFloat(0);
		public SafeFloat twe = new SafeFloat(0);
		public SafeFloat twf = new SafeFloat(0);
		public SafeFloat twg = new SafeFloat(0);
		public SafeFloat twi = new SafeFloat(0);
		public SafeFloat twj = new SafeFloat(0);
		public SafeFloat twk = new SafeFloat(0);
		public GameObject twm;
		public UnityEngine.ParticleEmitter twn;
		public float two;
		public ParticleEmitter twp;
		public ParticleEmitter twq;
		public ParticleEmitter twr;
		public int tws;
		public Color[] twt;
		public Color[] twu;
		public Color[] twv;
		public GameObject tww;
		public ParticleEmitter twx;
		public float twy;
		public GameObject twz;
		public ParticleEmitter txa;
		public float txb;
		public GameObject txc;
		public ParticleEmitter txd;
		public bool txe;
		public IController txf;
		public BasePreAnimatedParticle txg;
		/// <summary>
		/// The passive skill references: apok returns txn, udd triggers txp after a null check, and
		/// the attack-up call uses txq with no such check.
		/// </summary>
		public FuryPossiveSkill txi;
		public UnTouchPossiveSkill txj;
		public SwordSwirlPossiveSkill txk;
		public RevivePossiveSkill txl;
		public MTPossiveSkill txm;
		public SneakPossiveSkill txn;
		public WingmanPossiveSkill txo;
		public BlackHoleStackPossiveSkill txp;
		public AttackUpBuffPossiveSkill txq;
		public bool txs;
		public bool txt;
		public float txu;
		public SafeInt txv = new SafeInt(0);
		public float tyd;
		public float tye;
		public BaseParticle tyf;
		public float tyg;
		public float tyh;
		public Vector3 tyi;
		public HaltParticle tyk;
		public GameObject tyl;
		public Vector3 tym;
		public GameObject tyn;
		public float tyo;
		public GameObject typ;
		public GameObject tyq;
		public GameObject tyr;
		public GameObject tys;
		public bool tyt;
		public bool tyu;
		public int tyv;
		public int tyx;
		public SafeFloat tyz = new SafeFloat(0);
		public SafeFloat tzb = new SafeFloat(0);
		public SafeFloat tze = new SafeFloat(0);
		public int tzw;
		/// <summary>
		/// Unlike the List and Dictionary fields with no initializer, this list exists from the
		/// start and can be added to at once.
		/// </summary>
		public List<GameObject> tzx = new List<GameObject>();
		public float tzz;
		public float uaa;
		/// <summary>
		/// uac is the hidden flag that StartDisappear flips. A new player starts with it false,
		/// which means shown.
		/// </summary>
		public bool uac;
		public bool uad;
		public GameObject uae;
		public AudioSource uaf;
		/// <summary>
		/// uag is the block clock. FrameUpdate adds each frame's deltaTime only while uag is 0 or
		/// more, so the starting -1 keeps the clock stopped. Setting it to 0 starts it: after
		/// frames of 0.02 s, 0.03 s and 0.05 s it reads 0.1.
		/// </summary>
		public SafeFloat uag = new SafeFloat(-1f);
		/// <summary>
		/// These three dictionaries, like uah above, are null until assigned.
		/// </summary>
		public Dictionary<string, GameObject> uah;
		public bool uai;
		public Dictionary<string, int> uaj;
		public Dictionary<string, int> uak;
		public Dictionary<string, int> ual;
		public SafeFloat unbeatableValue;
		public SafeFloat unlimitedClipKeepTime;
		public SafeFloat unlimitedComboFactor;
		public RoleTexture usingCostumeId;
		public SafeFloat vecCameraKeepTime;
		public SafeFloat vecCameraOffset;
		public SafeFloat vecCameraOffsetTimeRemain;
		public SafeFloat vecCameraOffsetTimeTotal;
		/// <summary>
		/// A field of its own that starts at 0. By contrast, wanderBonusDuration and
		/// wanderSpeedCoefficient below are read-only views of other fields.
		/// </summary>
		public SafeFloat wanderBonusCoefficient = new SafeFloat(0f);
		/// <summary>
		/// Getter only: wanderBonusDuration shows tts and wanderSpeedCoefficient shows tnq, so any
		/// change is written to those two fields.
		/// </summary>
		public SafeFloat wanderBonusDuration { get { return tts; } }
		public SafeFloat wanderSpeedCoefficient { get { return tnq; } }
		public SafeFloat warriorBulletSlowKeepTime;
		public SafeFloat warriorBulletSlowRatio;
		public SafeFloat weakFactor;
		public SafeFloat weakTime;
		public int[] weaponIds;
		public int[,] weaponPropLevelMap;
		public int[] weaponStars;
		public SafeInt wepSkillAttackCount;
		public SafeInt wepSkillAttackIndex;
		public SafeInt wepSkillCardId;
		public int[] wepSkillIds;
		public SafeFloat winSmileDuration;
		public SafeFloat winSmileStartTime;
		public SafeFloat wingBuffDecreaseRagePerSec;
		public SafeFloat wuCaiEnvenomCount;
		public XPer xper;
		/// <summary>
		/// Each of these properties stores nothing itself; it reads and writes the field named in
		/// it. Setting tic therefore sets go, and setting go changes what tic returns.
		/// </summary>
		public GameObject tic { get { return go; } set { go = value; } }
		public Transform tie { get { return trans; } set { trans = value; } }
		public List<BaseNPC> tig { get { return attackerList; } set { attackerList = value; } }
		public Flasher tij { get { return flasher_hit; } set { flasher_hit = value; } }
		public Flasher tik { get { return flasher_hit2; } set { flasher_hit2 = value; } }
		public Flasher til { get { return flasher_block; } set { flasher_block = value; } }
		public Flasher tim { get { return flasher_parry; } set { flasher_parry = value; } }
		public Flasher tin { get { return flasher_dodge; } set { flasher_dodge = value; } }
		public XPer tio { get { return xper; } set { xper = value; } }
		public BasePlayerState tir { get { return curState; } set { curState = value; } }
		public BasePlayerState[] tis { get { return ps; } set { ps = value; } }
		/// <summary>
		/// tit has no setter, so the fist state is replaced through pwf itself.
		/// </summary>
		public BasePlayerState tit { get { return pwf; } }
		public BuffManager tiu { get { return buffManager; } set { buffManager = value; } }
		public CVManager tiv { get { return cvManager; } set { cvManager = value; } }
		public CharacterFaceManager txh { get { return faceManager; } set { faceManager = value; } }
		/// <summary>
		/// txw, tzh and the tzi to tzq properties hand out the role's level, id and equipment
		/// arrays. The arrays are handed out as the same objects, not copies, so writing an element
		/// through tzi changes costumeIds.
		/// </summary>
		public SafeInt txw { get { return roleLevel; } set { roleLevel = value; } }
		public int tzh { get { return roleId; } set { roleId = value; } }
		public int[] tzi { get { return costumeIds; } set { costumeIds = value; } }
		public int[] tzj { get { return weaponIds; } set { weaponIds = value; } }
		public int[] tzk { get { return possiveIds; } set { possiveIds = value; } }
		public int[] tzm { get { return wepSkillIds; } set { wepSkillIds = value; } }
		public int[] tzn { get { return posiSkillIds; } set { posiSkillIds = value; } }
		public int[] tzo { get { return masterSkillIds; } set { masterSkillIds = value; } }
		/// <summary>
		/// tzq hands out costumeStars. possiveStars and weaponStars have no alias here; apno reads
		/// weaponStars directly.
		/// </summary>
		public int[] tzq { get { return costumeStars; } set { costumeStars = value; } }

		// The player's members as the other parts call them, handing on to the ones written.
		public Vector3 GetPosition() { return __nbd4fc42a21f1f860a1030e6e(); }
		/// <summary>
		/// All eight position names return the one call, so every caller gets the same position
		/// whichever name it uses.
		/// </summary>
		public Vector3 getPosition() { return __nbd4fc42a21f1f860a1030e6e(); }
		public Vector3 GetPos() { return __nbd4fc42a21f1f860a1030e6e(); }
		public Vector3 GetCurrentLocation() { return __nbd4fc42a21f1f860a1030e6e(); }
		public Vector3 GetAvatarPosition() { return __nbd4fc42a21f1f860a1030e6e(); }
		public Vector3 GetViewObjPosition() { return __nbd4fc42a21f1f860a1030e6e(); }
		public Vector3 getPositionXYZ() { return __nbd4fc42a21f1f860a1030e6e(); }
		public Vector3 audioManager_getPosition() { return __nbd4fc42a21f1f860a1030e6e(); }
		/// <summary>
		/// IsAlive and IsActive are both the negation of the call behind IsDead, so each of them is
		/// true exactly when IsDead is false.
		/// </summary>
		public bool IsDead() { return apos(); }
		public bool IsAlive() { return !apos(); }
		public bool IsActive() { return !apos(); }
		/// <summary>
		/// The four ID names return one call, so they always agree.
		/// </summary>
		public int GetEntityID() { return __nce43ee4403938454977cd110(); }
		public int GetInstanceID() { return __nce43ee4403938454977cd110(); }
		public int GetPlayerID() { return __nce43ee4403938454977cd110(); }
		public int _GetID() { return __nce43ee4403938454977cd110(); }
		/// <summary>
		/// These six camp names return the same call, as GetEntityType does further down, so they
		/// can stand in for one another.
		/// </summary>
		public int GetActorCamp() { return __ndbc1b4c900ffe48d575b5da5(); }
		public int GetCamp() { return __ndbc1b4c900ffe48d575b5da5(); }
		public int GetEntityCamp() { return __ndbc1b4c900ffe48d575b5da5(); }
		public int GetFaction() { return __ndbc1b4c900ffe48d575b5da5(); }
		public int GetAttackPerspective() { return __ndbc1b4c900ffe48d575b5da5(); }
		public int __n2b4c342f5433ebe591a1da77() { return __ndbc1b4c900ffe48d575b5da5(); }
		public bool IsMainPlayer() { return isHost; }
		public bool isMainPlayer { get { return isHost; } }
		/// <summary>
		/// IsFaceRight and isFacingRight return the facing call as it is. The three left-side names
		/// and getOrient return its negation, so at any moment either the right-side names or the
		/// left-side names are true, never both.
		/// </summary>
		public bool IsFaceRight() { return __n1f18d650d205d71d934c3646(); }
		public bool isFacingRight() { return __n1f18d650d205d71d934c3646(); }
		public bool IsOnSpriteLeft() { return !__n1f18d650d205d71d934c3646(); }
		public bool IsFacingLeft() { return !__n1f18d650d205d71d934c3646(); }
		public bool isFaceToLeft() { return !__n1f18d650d205d71d934c3646(); }
		public GameObject GetModel() { return apof(); }
		/// <summary>The transform the passive skills put their effects on (the one the untouchable, sword swirl and revive skills are built on).</summary>
		public Transform GetSkillSpawnTransform() { return tie; }
		/// <summary>
		/// GetModel and GetPLBody return the same apof() object.
		/// </summary>
		public GameObject GetPLBody() { return apof(); }
		/// <summary>
		/// GetComponentInChildren searches this object and then its children and returns the first
		/// active SkinnedMeshRenderer it finds, or null when there is none. Callers must check the
		/// result for null.
		/// </summary>
		public Renderer GetPLBodySkin() { return apof().GetComponentInChildren<SkinnedMeshRenderer>(); }
		/// <summary>
		/// getEquipWeapon further down returns this same apoa() array.
		/// </summary>
		public BasePlayerState[] GetPlayerStates() { return apoa(); }
		/// <summary>
		/// Both names return tir, so they reflect a change of weapon state at once.
		/// </summary>
		public BasePlayerState apnl() { return tir; }
		public BasePlayerState getCurrentDynamicPlayerState() { return tir; }

		/// <summary>The boss bullet level a level design turns on for this player.</summary>
		private float m_BossBulletLevel;
		/// <summary>
		/// uaw stores the level exactly as given; there is no range check, so a negative level is
		/// kept too.
		/// </summary>
		public void uaw(float a) { m_BossBulletLevel = a; }
		/// <summary>
		/// GetHittedPackage creates this object on its first call by the ?? assignment. Later calls
		/// get that same object back, so whatever one caller puts in it, the next caller sees.
		/// </summary>
		private HittedPackage m_HittedPackage;
		/// <summary>The player's hit package, made on first use.</summary>
		public HittedPackage GetHittedPackage() { return m_HittedPackage ?? (m_HittedPackage = new HittedPackage()); }

		/// <summary>Folds the passive and costume properties into the player's stats.</summary>
		public void SetupEquipment(int[] possiveIds, int[] possiveLevels, int[,] possiveRolls, int[] costumeIds, int[] costumeLevels, int[,] costumeRolls)
		{
			// All the work is done by the six-argument uap overload, which the compiler tells
			// apart from the other uap overloads further down by its parameter list.
			uap(possiveIds, possiveLevels, possiveRolls, costumeIds, costumeLevels, costumeRolls);
		}

		/// <summary>
		/// The weapon state of one slot, chosen by the weapon's kind; an unknown kind gives the
		/// empty-handed state. The slot's row of the property level map is handed to the state.
		/// </summary>
		public BasePlayerState SetupEquipment(int weaponId, int skillId, int star, int slot, int[,] propLevelMap)
		{
			// Copies row slot of the property level map: with a 3 by 5 map and slot 1, levels
			// becomes map[1,0] to map[1,4]. A slot outside the map's rows throws
			// IndexOutOfRangeException here, and a null map throws NullReferenceException.
			int[] levels = new int[propLevelMap.GetLength(1)];
			for (int i = 0; i < levels.Length; i++)
			{
				levels[i] = propLevelMap[slot, i];
			}
			// A new int array holds zeros, so every weapon state is built with all abilities at 0,
			// in an array the same length as levels.
			int[] abilities = new int[levels.Length];
			// A weaponId of 0 or less skips the aapc lookup and falls to the default case below.
			string kind = weaponId > 0 ? WeaponGeneralLogicV2.aapc[weaponId] : string.Empty;
			string type;
			// Twelve kind strings map to a state class name; any other kind leaves type null.
			// autogun_2 and near_2 also change the argument list further down.
			switch (kind)
			{
				case "pistol_1": type = "PlayerWithPistol"; break;
				case "pistol_2": type = "PlayerWithPistol_2"; break;
				case "shotgun_1": type = "PlayerWithShotgun"; break;
				case "autogun_1": type = "PlayerWithAutogun"; break;
				case "autogun_2": type = "PlayerWithAutogun_2"; break;
				case "sniper_1": type = "PlayerWithSniper"; break;
				case "rpg_1": type = "PlayerWithRPG"; break;
				case "near_1": type = "PlayerWithNear"; break;
				case "near_2": type = "PlayerWithZigZaw"; break;
				case "near_3": type = "PlayerWithWhip"; break;
				case "spray_1": type = "PlayerWithSpray"; break;
				case "throw_1": type = "PlayerWithThrow"; break;
				default: type = null; break;
			}
			// By type name: a weapon state still out of the build gives the empty hand instead of keeping the player out.
			System.Type stateType = type == null ? null : System.Type.GetType("QuavaVan." + type);
			// Type.GetType with a namespace-qualified name and no assembly name looks only in the
			// calling assembly and the core library. It returns null rather than throwing when the
			// class is not found, so a kind with no name and a failed lookup both end in
			// PlayerWithNull.
			if (stateType == null)
			{
				// The empty-handed state keeps the slot but gets 0 in place of the star, skill and
				// weapon values.
				return new PlayerWithNull(ani, trans, this, slot, 0);
			}
			// autogun_2 and near_2 take eleven arguments, with usingCostumeId between weaponId and
			// abilities; the other kinds take ten. The order must match a constructor's
			// parameters, because CreateInstance chooses the constructor by the types of these
			// values in order.
			object[] args = kind == "autogun_2" || kind == "near_2"
				? new object[] { ani, trans, this, ggfire, slot, star, skillId, weaponId, usingCostumeId, abilities, levels }
				: new object[] { ani, trans, this, ggfire, slot, star, skillId, weaponId, abilities, levels };
			// CreateInstance throws MissingMethodException when no public constructor fits these
			// arguments, and wraps any exception a constructor throws in a
			// TargetInvocationException. A null argument, such as an unset ggfire, fits any
			// reference-type parameter.
			return (BasePlayerState)System.Activator.CreateInstance(stateType, args);
		}

		// The costume, passive and skill values are all folded in by SetupEquipment and the weapon
		// states; these steps of the constructor have nothing of their own left to do.
		public void InitCostumeAndPossive(int[] costumeIds, int[] costumeStars, int[] possiveIds, int[] possiveStars) { }
		/// <summary>
		/// Each of these bodies is empty, so a call changes nothing and its arguments are ignored.
		/// </summary>
		public void InitSkills() { }
		public void InitMasterSkills() { }
		public void InitPassiveEffects() { }
		public void InitCombatValues() { }
		/// <summary>
		/// The weapon id passed in is ignored, so a change of weapon has no effect through this
		/// call.
		/// </summary>
		public void OnWeaponStateChanged(int weaponId) { }

		/// <summary>A player enters facing right; an enemy player faces left.</summary>
		public bool IsEnterWithAnimation()
		{
			// Returns true exactly when IsAlly is false.
			return !IsAlly();
		}

		/// <summary>Adds ammo to the weapon in hand.</summary>
		public void __n730cf5cef8fe9097fe1f450c(float ratio)
		{
			// Passes the ratio to the current weapon state unchanged. While tir is unset, this
			// throws NullReferenceException.
			tir.__n730cf5cef8fe9097fe1f450c(ratio);
		}

		/// <summary>
		/// What the player's frame (Tick) leaves to the end of it: the player's skill cooldowns and the
		/// block window's clock.
		/// </summary>
		public void FrameUpdate()
		{
			// TickSkill runs first and the clock second. Both run once per call, so calling
			// FrameUpdate twice in one frame advances uag twice.
			TickSkill();
			// Time.deltaTime is scaled game time, so the clock adds nothing while Time.timeScale
			// is 0.
			if (uag.value >= 0f)
			{
				uag.value += Time.deltaTime;
			}
		}

		/// <summary>The wingmen passive skill, whose still timer the wingmen read.</summary>
		public WingmanPossiveSkill apoi() { return txo; }

		/// <summary>The black hole hit something: the black hole stack passive takes a stack and starts its time again.</summary>
		public void udd()
		{
			// Without the black hole stack passive, txp is null and a hit does nothing.
			if (txp != null)
			{
				txp.Trigger();
			}
		}

		/// <summary>The share of damage the player's weapons add on top; none for a player.</summary>
		public virtual float __n91eec9f9e2ad2a65cee124b7()
		{
			// Virtual, so a derived player class may return its own share. Callers should not rely
			// on getting 0.
			return 0f;
		}

		/// <summary>Called once the level has placed the player; a player has nothing more to start.</summary>
		public virtual void __nc555eab45d08845ae9f10d45()
		{
		}

		/// <summary>The per-frame step of what a kind of player shows besides the player itself.</summary>
		protected virtual void __n94190f0fcbf8b25e62422658()
		{
		}
		/// <summary>
		/// tib is the same storage as bitMask.
		/// </summary>
		public int tib { get { return bitMask; } set { bitMask = value; } }

		// How the player takes the effects the level's entities put on it (the interfaces above).
		// Each effect the player has a buff for adds that buff; the player's weapon in hand answers
		// for what the player does to others.
		public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
		{
			// The as cast gives null when tir is null or the current state does not implement
			// IAttackerV2. The method then returns null, so callers must handle a null AttackData.
			IAttackerV2 weapon = tir as IAttackerV2;
			return weapon == null ? null : weapon.__n3b1b07a15d2ef91320f5ba77(target);
		}

		/// <summary>
		/// These forward straight to tir with no null check, unlike the AttackData method above, so
		/// they throw NullReferenceException while no weapon state is set.
		/// </summary>
		public int __na768f894220cdae2ac798d95() { return tir.__na768f894220cdae2ac798d95(); }
		public float __n39ba007e4f3123afdea23f20() { return tir.__n39ba007e4f3123afdea23f20(); }
		public float __n60734cbaf376719209137b4a() { return tir.__n60734cbaf376719209137b4a(); }
		public float __nf54b6bd467e5893e66a69e5e() { return tir.__nf54b6bd467e5893e66a69e5e(); }
		public float __n3e6b344042971bc7334681df() { return tir.__n3e6b344042971bc7334681df(); }
		/// <summary>
		/// The resistance and chance values are passed through unchanged; the weapon state decides
		/// what they mean.
		/// </summary>
		public bool __nd68f7bf845d67f3870c38017(float resistance) { return tir.__nd68f7bf845d67f3870c38017(resistance); }
		public bool __n18950c8fb8da7e567b5db7cd(float chance) { return tir.__n18950c8fb8da7e567b5db7cd(chance); }
		public bool __n433b4a8a8f6146424ec91f28() { return tir.__n433b4a8a8f6146424ec91f28(); }
		public float __n0c296b7a09a3625de8b2f018() { return tir.__n0c296b7a09a3625de8b2f018(); }
		public float __n2981239c2245de27d531e29c() { return tir.__n2981239c2245de27d531e29c(); }
		/// <summary>
		/// The summonee goes to the weapon state, not into m_ISummoneeList.
		/// </summary>
		public void __n488dd18b3472bf98987028cf(ISummonee summonee) { tir.__n488dd18b3472bf98987028cf(summonee); }

		/// <summary>Heals by a share of the player's health.</summary>
		public void __ne8546cc76760ca144478fd5a(float ratio, bool showEffect)
		{
			// This check comes first, so a dead player gets neither the heal nor the effect.
			if (apos())
			{
				return;
			}
			// tio is xper. AddPer takes a share, while the amount heal below calls Add with an
			// absolute amount.
			tio.AddPer(ratio);
			if (showEffect)
			{
				// The heal effect shows only when asked for, so a quiet heal such as uaz passes
				// false.
				uby();
			}
		}

		/// <summary>Heals by an amount of health.</summary>
		public void __n951a5261ad98036aba4de65a(float amount, bool showEffect)
		{
			// The same dead check as the share heal: a dead player is not healed and shows
			// nothing.
			if (apos())
			{
				return;
			}
			tio.Add(amount);
			if (showEffect)
			{
				uby();
			}
		}

		/// <summary>
		/// The fighting buff is added with no dead check, unlike the fire, fragile and freeze
		/// adders below.
		/// </summary>
		public void __n71e44ad13a62c1ea8c843189(float atkScale, float defScale, float duration) { tiu.jpd(new FightingBuff(this, atkScale, defScale, duration)); }
		/// <summary>
		/// The queries here and two lines down read buff ids 15 and 11. HasBuff asks the manager
		/// about its current buffs, so each answer follows buffs as they are added or removed.
		/// </summary>
		public bool __n864eaceabbeec03b16ec5ee4() { return tiu.HasBuff(15); }
		/// <summary>
		/// Fire, fragile and freeze buffs are added only while the player is alive. The fire buff
		/// also carries the attacker's id.
		/// </summary>
		public void __nddc33e37775dda87f02e504e(float damagePerSec, float duration, int attackerId) { if (!apos()) tiu.jpd(new FireBuff(this, damagePerSec, duration, attackerId)); }
		public void __n8d7f7d4d96368539325e532f(float ratio, float duration) { if (!apos()) tiu.jpd(new FragileBuff(this, ratio, duration)); }
		public bool __n01570302732b5458e82bf2b3() { return tiu.HasBuff(11); }
		public void __ndf5a59a3fc11519aaa5e9566(float duration) { if (!apos()) tiu.jpd(new FreezeBuff(this, duration)); }
		/// <summary>
		/// Buff id 3 is one of the ids that appo tests, so while it is present the player counts as
		/// unable to act.
		/// </summary>
		public bool __n988af319139bfea146ca2abd() { return tiu.HasBuff(3); }
		/// <summary>
		/// ProtectingBuff takes the transform first, then ratio before duration, the reverse of
		/// this method's own parameter order. It is added with no dead check.
		/// </summary>
		public void __na784a056866de4b77e188393(float duration, float ratio) { tiu.jpd(new ProtectingBuff(trans, ratio, duration, false)); }
		/// <summary>
		/// IsProtected checks buff id 16.
		/// </summary>
		public bool IsProtected() { return tiu.HasBuff(16); }

		/// <summary>Damage the player takes because it is fragile, weak or frozen is taken as an attack.</summary>
		public void __n537587babf76979b6002f99f(ICollision source, AttackData attack) { __nccbc7e295b64b8522d1a9776(source, attack); }
		/// <summary>
		/// These two, and the one above, all route into the same hit handler as BeAttacked, so all
		/// such damage follows one path.
		/// </summary>
		public void __n3e60aa79a49adc360cb6fd1b(ICollision source, AttackData attack) { __nccbc7e295b64b8522d1a9776(source, attack); }
		public void __n5c6037e17112ad2502ced33a(ICollision source, AttackData attack) { __nccbc7e295b64b8522d1a9776(source, attack); }
		/// <summary>
		/// True while the player is alive, by the same check that IsAlive negates.
		/// </summary>
		public bool __n9b72cde5046c103643401df8() { return !apos(); }

		/// <summary>Regeneration when hit heals by this share of health; the player has none of its own.</summary>
		public float __nd8f68e8a6cc3911d489ff301() { return 0f; }
		/// <summary>
		/// Heals by the share the method above returns, which is 0, without the effect. A dead
		/// player is still skipped by the heal's own check.
		/// </summary>
		public void __n6f8fa5feb9d88713c8bae7c3() { __ne8546cc76760ca144478fd5a(__nd8f68e8a6cc3911d489ff301(), false); }

		// The player resists none of these effects beyond what its buffs do.
		public float __nea46a36dd6711d4b9757a4a3(bool includeBuff) { return 0f; }
		/// <summary>
		/// Every resistance is 0 and includeBuff is ignored, so asking with or without buffs gives
		/// the same answer.
		/// </summary>
		public float __n29562390b2d654a415390612(bool includeBuff) { return 0f; }
		public float __nb733dd90414d2265835f29ce(bool includeBuff) { return 0f; }
		public float __n70e34c863b2cd26829ca7eaf(bool includeBuff) { return 0f; }
		public float __n7c2f2290b282a9630f38a244(bool includeBuff) { return 0f; }
		public float __nf9535535516e208e35e9c0e7(bool includeBuff) { return 0f; }
		public float __n3da5c199770b6698291ece54(bool includeBuff) { return 0f; }
		public float __ne9d820f42392d4d569ee57d5(bool includeBuff) { return 0f; }
		public float __nd4ba2394ffbd157c87ffc31a(bool includeBuff) { return 0f; }
		public float __ndd6af8bada4675afa01944c6(bool includeBuff) { return 0f; }
		public float __naf2c6f1512d1cabedeaf129e() { return 0f; }
		public float __nac9e61d54eb6967e212c06aa() { return 0f; }
		public float __nd4ea3fc5537ce615543ea44f() { return 0f; }

		// Effects the player has no state for: it is never weakened, sheeped, slowed, stimulated,
		// blinded, bled, pulled into a black hole or shielded by ice, and takes them without change.
		public bool __nf36a1756634f1e6665ec124d() { return false; }
		/// <summary>
		/// IsWeakened and the checks beside it always return false, and the effect methods below
		/// have empty bodies, so these effects leave the player as it was.
		/// </summary>
		public bool IsWeakened() { return false; }
		public bool __nc2af9027bdd4ca217729bb92() { return false; }
		public void __n16fdec6a5a7d083d56c1b1c8(float duration, float ratio) { }
		public void __n5d35afa8160ff7c78041b274(float duration, NPCSheepBuff.SheepType sheepType) { }
		public void __nf1833f8544fdcd7c59e04a15(float duration, float ratio, int stackCount) { }
		public void __n101e92e312f838d36a0367f8(float duration, float ratio) { }
		public void __n70b8a1eedb165e0b9517ce29(float duration) { }
		public void __ne0c06eba2f471b2fd8b6b4c8(float damage, float duration, IEntity source) { }
		public void __n372e4987009545e435e6f1e8(float force, float duration, Vector3 center, float range, IEntity source, float damage) { }
		public void __nbd6e29718aa3b7dd0d1df56c(ICollision source) { }
		public void __nc1d6126f82e0c9693fa673c4(ICollision source) { }
		public void __n54468dbf4fa476a33fda4626(float duration, float ratio) { }
		public void __n995f369b6790e697e0b4e94c(ICollision collision) { }
		public void __nd7fc808ff16cc2c88d1d4116() { }

		// The enemy player's health bar: its object, mesh and the bar's full and empty UV x.
		public GameObject txy;
		public Mesh txz;
		public float tya;
		public float tyb;

		/// <summary>The share of health the player has left.</summary>
		public float uea()
		{
			// The share comes from xper, the same object the heal and damage methods change, so it
			// reflects them as soon as they return.
			return tio.GetPer();
		}

		/// <summary>Takes damage: health goes down and the player flashes.</summary>
		public void uay(float damage)
		{
			// A dead player ignores damage, so it does not flash either.
			if (apos())
			{
				return;
			}
			tio.Sub(damage);
			// The flash goes through tij, which is flasher_hit. Unlike uda, this path changes
			// health before flashing.
			tij.aozw(1);
		}

		/// <summary>A frontal hit while blocking is blocked: the player flashes and takes no damage.</summary>
		public void uda(float damage)
		{
			// til is flasher_block, and nothing here touches health.
			til.aozw(1);
			// The sound is optional: with no AudioSource set, the block still shows its flash.
			if (sound_strikeBlocked != null)
			{
				sound_strikeBlocked.Play();
			}
		}

		/// <summary>Whether the player blocks frontal hits.</summary>
		public bool isGuarding()
		{
			// Returns tpg as it stands; the guard is switched on or off by writing that field.
			return tpg;
		}

		/// <summary>Whether the player shrugs knockback off; the player has no such state of its own.</summary>
		public bool appr()
		{
			return false;
		}

		public void __n465a2bc90d4b81f7bbea3071()
		{
			// Forwards to the weapon state with no null check on tir.
			tir.__n465a2bc90d4b81f7bbea3071();
		}

		/// <summary>What the player gains from a hit it lands in PvP; the player gains nothing of its own.</summary>
		public void ubm(float damage, AttackData.AttackRange range)
		{
		}

		/// <summary>How many of the equipped weapons, costumes and passives belong to the given suit.</summary>
		public int uap(int suitId)
		{
			// Adds up the matches from the three lists. With weapons [101, 0], costumes [201] and
			// passives null, where 101 and 201 belong to suit 5, weapons give 1, costumes 1 and
			// passives 0, so uap(5) is 2.
			return CountSuit(weaponIds, suitId) + CountSuit(costumeIds, suitId) + CountSuit(possiveIds, suitId);
		}

		/// <summary>
		/// Counts the ids whose level-1 metadata carries the given suit id.
		/// </summary>
		private static int CountSuit(int[] ids, int suitId)
		{
			int count = 0;
			// Checked before the loop, so a null list adds nothing instead of throwing.
			if (ids == null)
			{
				return 0;
			}
			for (int i = 0; i < ids.Length; i++)
			{
				// Ids of 0 or less are empty slots and are skipped before Create is called. Each
				// counted id builds its metadata at level 1 on every call.
				if (ids[i] > 0 && EquipmentMetaBase.Create(ids[i], 1).GetSeriesId() == suitId)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>Whether the whole outfit is one suit: every equipped costume and weapon of the first costume's suit.</summary>
		public bool uap()
		{
			// With no costume, or an empty first slot, there is no suit to match, so the answer is
			// false.
			if (costumeIds == null || costumeIds.Length == 0 || costumeIds[0] <= 0)
			{
				return false;
			}
			// The suit is taken from the first costume alone.
			int suit = EquipmentMetaBase.Create(costumeIds[0], 1).GetSeriesId();
			int pieces = 0;
			// Counts the filled weapon slots. weaponIds must not be null here, unlike in
			// CountSuit, because .Length is read directly.
			for (int i = 0; i < weaponIds.Length; i++)
			{
				if (weaponIds[i] > 0)
				{
					pieces++;
				}
			}
			// The costume itself is one match, so the total must reach the filled weapon count
			// plus one. With two weapons filled, three matches are needed: both weapons in the
			// suit give 1 + 2 = 3, which is true, while one gives 2, which is false. Passives
			// count too, so a matching passive can stand in for a weapon.
			return uap(suit) >= pieces + 1;
		}

		/// <summary>The multiplier of the gold a level gives.</summary>
		public SafeFloat twl = new SafeFloat(1f);

		/// <summary>
		/// These return the player's arrays and role id as they are, not copies.
		/// </summary>
		public int[] apnk() { return weaponIds; }
		public int[] apno() { return weaponStars; }
		public int[] apns() { return posiSkillIds; }
		public int apnp() { return roleId; }
		public SneakPossiveSkill apok() { return txn; }

		// The sneak skill's calls on its owner. uac marks the player hidden; the hit handler ends the
		// sneak only then. Each change of hiding takes SNEAK_FADE_TIME, and the skill waits for it.
		private const float SNEAK_FADE_TIME = 0.5f;
		/// <summary>
		/// -1 means no fade has started. Time.time is never below 0, so isSneaking is false for a
		/// new player.
		/// </summary>
		private float sneakFadeEnd = -1f;

		/// <summary>Hides the player, or shows it again; shown again, it loses the hidden speed bonus.</summary>
		public void StartDisappear()
		{
			// Each call flips between hidden and shown, so two calls leave the player where it
			// began.
			uac = !uac;
			if (!uac)
			{
				// Only the change to shown clears the speed bonus; the change to hidden keeps
				// whatever tra holds.
				tra = 0f;
			}
			// Every call starts a new fade of SNEAK_FADE_TIME. Called at Time.time 10, the end
			// becomes 10.5; called again at 12, it becomes 12.5. isSneaking therefore covers each
			// fade, not the whole hidden stretch.
			sneakFadeEnd = Time.time + SNEAK_FADE_TIME;
		}

		/// <summary>
		/// True only within the half second after the last StartDisappear call, whichever way that
		/// call flipped.
		/// </summary>
		public bool isSneaking() { return Time.time < sneakFadeEnd; }

		/// <summary>How many holy shields the player has taken on; each adds its count as it begins.</summary>
		private int holyShieldObiStatus;
		/// <summary>
		/// Adds the count with no bound check; int addition wraps silently on overflow by default.
		/// </summary>
		public void AddHolyShieldObiStatus(int count) { holyShieldObiStatus += count; }

		/// <summary>The player can hide, and stay hidden, while it is alive and in control.</summary>
		public bool CanSneak() { return !appo(); }

		/// <summary>The speed bonus the move adds (tra); a bonus not kept is dropped.</summary>
		public void SetSpeedCoefficient(float coefficient, bool keep) { tra = keep ? coefficient : 0f; }

		/// <summary>While the player hides, the living enemies wander instead of following it.</summary>
		public void ApplyWanderDamageCoefficient()
		{
			// Reads the living NPCs from the level manager at the moment of the call, so an enemy
			// that appears later gets no wander buff. Each call asks every living enemy again.
			List<BaseNPC> enemies = MonoBasicLevel.levelManager.getNpcManager().GetLivingNPC();
			for (int i = 0; i < enemies.Count; i++)
			{
				enemies[i].AddWanderBuff();
			}
		}

		/// <summary>Whether the weapon slot holds a weapon.</summary>
		public bool apon(int slot)
		{
			// The range checks run before the index, so a negative or too-large slot gives false
			// instead of throwing. weaponIds itself must be set.
			return slot >= 0 && slot < weaponIds.Length && weaponIds[slot] > 0;
		}

		// The player as the enemy player's AI reads it.
		public BasePlayerState[] getEquipWeapon() { return apoa(); }
		/// <summary>
		/// Current and maximum health both come from xper, the same object the heal and damage
		/// methods change.
		/// </summary>
		public float getCurHP() { return tio.GetCurrent(); }
		public float getMaxHP() { return tio.acpq(); }
		/// <summary>
		/// getOrient is true when the player faces left, the negation of the facing call.
		/// </summary>
		public bool getOrient() { return !__n1f18d650d205d71d934c3646(); }
		/// <summary>
		/// getInFire reads buff id 8.
		/// </summary>
		public bool getInFire() { return tiu.HasBuff(8); }

		/// <summary>A weapon's hit that raised the attack of one weapon kind: the attack-up skill holds it for the given time.</summary>
		public void uap(string weaponKind, float time, float attackUp)
		{
			// txq is used with no null check, so a player without the attack-up passive throws
			// NullReferenceException here.
			txq.beginAttackUpBuff(weaponKind, time, attackUp);
		}

		/// <summary>The push-back skill's bounce: a knockback of its radius, away from the way the player faces.</summary>
		public void PushBack()
		{
			// The radius is cast to int, which drops the fraction: 2.7 becomes 2. The angle is 0
			// when the facing call is true and PI otherwise.
			ucp((int)PushBackPossiveSkill.PushBackRadius, __n1f18d650d205d71d934c3646() ? 0f : Mathf.PI);
		}

		/// <summary>Stops the player's knockback where it is, leaving it held in the air.</summary>
		public void SetInAirFloating()
		{
			// Zeroes tja and marks isOnAir in the same call; setting only one of them would leave
			// the other as it was.
			tja = 0f;
			isOnAir = true;
		}

		/// <summary>The enemy the player last struck back at; the player's shots that hit it land the counter.</summary>
		private BaseNPC counterTarget;

		public BaseNPC apoh()
		{
			// Null before any counter target is set, and again after udb runs.
			return counterTarget;
		}

		/// <summary>A shot has hit the enemy the player struck back at: the counter has landed.</summary>
		public void udb()
		{
			// Clearing the target makes apoh return null until a new target is set.
			counterTarget = null;
		}

		/// <summary>The player's skill cooldown, whose peak the level's data collector records.</summary>
		public float GetDownFallCD()
		{
			// Returns the current value, not a peak; whoever records the peak has to compare
			// successive readings.
			return skill1CD.value;
		}

		/// <summary>Gives the player health, as a weapon's bonus does.</summary>
		public void uaz(float amount)
		{
			// Goes through the amount heal without the effect, so a dead player gets nothing.
			__n951a5261ad98036aba4de65a(amount, false);
		}

		/// <summary>Whether the player cannot act: dead, frozen or imprisoned.</summary>
		public bool appo()
		{
			// Any one of the three conditions makes the player unable to act. Buff id 3 is also
			// what the query after the freeze adder reads.
			return apos() || tiu.HasBuff(3) || tiu.jqc();
		}

		/// <summary>Whether the player can fire.</summary>
		public bool uat()
		{
			// Firing is allowed exactly when appo is false, the same condition CanSneak uses.
			return !appo();
		}

		// The player as the level's other parts ask after it.
		public bool IsPlayer() { return true; }
		/// <summary>
		/// GetEntityType returns the camp call, the same value as GetCamp and its other names.
		/// </summary>
		public int GetEntityType() { return __ndbc1b4c900ffe48d575b5da5(); }
		/// <summary>
		/// Both parts must hold: the first call must be true and ubw() must be false.
		/// </summary>
		public bool IsHittable() { return __ne7cf46a078fed4fafd0b5e3a() && !ubw(); }
		/// <summary>
		/// __Pos_XZ returns the full position from the same call as GetPosition; it does not zero
		/// the height.
		/// </summary>
		public Vector3 __Pos_XZ() { return __nbd4fc42a21f1f860a1030e6e(); }
		/// <summary>Where the last NPC_150 or NPC_160 to be removed stood; each reports it as it goes.</summary>
		public Vector3 lastKilledMeObject;
		/// <summary>
		/// Each report overwrites the last, so only the latest position stays. Before any report,
		/// the field is Vector3.zero.
		/// </summary>
		public void SetLastKilledMeObject(Vector3 position) { lastKilledMeObject = position; }

		/// <summary>The player takes the attack as any hit.</summary>
		public bool AttackWithoutSkill(IEntity attacker, AttackData attack)
		{
			// An attacker that is not an ICollision is passed on as null, and the hit handler's
			// result is returned as it is.
			return __nccbc7e295b64b8522d1a9776(attacker as ICollision, attack);
		}

		public void BeAttacked(ICollision source, AttackData attack)
		{
			// Same handler as AttackWithoutSkill, but its result is not returned.
			__nccbc7e295b64b8522d1a9776(source, attack);
		}

		/// <summary>Takes damage of the given range without an attacker.</summary>
		public void BeAttacked(float damage, AttackData.AttackRange range)
		{
			// The range is ignored. This goes through uay, so a dead player takes nothing and a
			// living one loses health and flashes.
			uay(damage);
		}

		/// <summary>Whether the player may walk: it can act and nothing holds it.</summary>
		public bool apnu()
		{
			// Walking needs both: the player can act, and appk() is false.
			return !appo() && !appk();
		}

		// Nothing sets the player's pushed or led-away moves (tym), so it is never in them.
		public bool udv() { return false; }
		/// <summary>
		/// Like udv above, this always returns false.
		/// </summary>
		public bool udy() { return false; }

		/// <summary>The player's own chance to kill outright.</summary>
		public float ucy()
		{
			// Reads tsl through .value, so it is 0 until tsl is raised.
			return tsl.value;
		}

		/// <summary>Whether one of the weapons the player holds carries the named tag.</summary>
		private bool HasWeaponTag(string tag)
		{
			// Only the weapon slots are searched, not costumes or passives, and empty slots are
			// skipped.
			for (int i = 0; i < weaponIds.Length; i++)
			{
				// Array.IndexOf returns -1 when the tag is absent, and throws
				// ArgumentNullException if aarw gives null. The loop stops at the first weapon
				// that has the tag.
				if (weaponIds[i] > 0 && System.Array.IndexOf(WeaponGeneralLogicV2.aarw(weaponIds[i]), tag) >= 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The player's attack box, which finds the opponent nearest within hit range.</summary>
		public AttackBox getAttackBox() { return new AttackBox(this); }

		// No level of this build makes a QTE monster, so none has appeared.
		public bool isQTEMonsterAppear() { return false; }

		// The friend button's team-leader switch: prepared, then started, and pending until
		// cancelled.
		private bool m_TeamLeaderSwitchPrepared;
		/// <summary>
		/// The two flags move in order: PrepareSwitchTeamLeader sets the first, SwitchTeamLeader
		/// turns it into the second, and CancelSwitchTeamLeader clears both.
		/// </summary>
		private bool m_TeamLeaderSwitching;

		/// <summary>
		/// Preparing again while already prepared changes nothing.
		/// </summary>
		public void PrepareSwitchTeamLeader() { m_TeamLeaderSwitchPrepared = true; }

		public void SwitchTeamLeader()
		{
			// Without an earlier prepare, this call does nothing. Prepare then Switch makes a
			// switch pending; a second Switch needs a new Prepare, but the switch stays pending
			// either way until Cancel.
			if (m_TeamLeaderSwitchPrepared)
			{
				m_TeamLeaderSwitchPrepared = false;
				m_TeamLeaderSwitching = true;
			}
		}

		public void CancelSwitchTeamLeader()
		{
			// Both flags are cleared, so a switch that was prepared but not started is dropped as
			// well.
			m_TeamLeaderSwitchPrepared = false;
			m_TeamLeaderSwitching = false;
		}

		/// <summary>Whether a team-leader switch is pending.</summary>
		public bool doSwitchTeamLeader() { return m_TeamLeaderSwitching; }

		/// <summary>
		/// apnh and apnm each ask whether any held weapon carries their own tag string.
		/// </summary>
		public bool apnh() { return HasWeaponTag("kuuhaku_power"); }
		public bool apnm() { return HasWeaponTag("immunity_love"); }
	}
}
