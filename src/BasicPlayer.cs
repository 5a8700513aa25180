using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
	public partial class BasicPlayer : IAttackerList, IAttackeeV2, IAttackerV2, IBackStabee, IBehitRegener, IBehitSummoner, IBlackFireBuffer, IBlackHolee, IBleedee, IBlindee, IBlocker, IChaosee, ICollision, IDeFragileDamagee, IDeWeakDamagee, IDeadlyPoisonee, IDirectRatioAttackee, IEntity, IFightingee, IFiree, IFragilee, IFreezee, IFreezer, IHaltee, IHealee, IIceBreakee, IIceShielder, IImmobilizee, IImmobilizer, IImprisonee, IIncAmmoee, ILightFieldee, ILightningBlocker, IMindRobee, IMortalStrikee, IProtectingee, IPullee, IRatioAttackee, ISanHealthee, ISanHitee, ISheepee, ISlowee, IStimulatee, ISummoner, ISuperConductorer, ISwordSwirler, IThunderee, IUntouchabler, IWeakee, IWeaponAbusee, IWeaponWeakee {
		/// <summary>
		/// The class is partial, so these fields are the shared state for every other part of the
		/// player's logic. Renaming or retyping one breaks every part that reads it, even if
		/// nothing in this part uses it.
		/// </summary>
		public const float DARK_TO_FIRE_CONVERT_RATIO = 1.25f;
		/// <summary>
		/// Combo limits are counts of steps, not indices. A limit of 4 allows steps 0 to 3 if
		/// m_ComboStep counts from zero. Keep them positive, since a limit of zero would allow no
		/// combo at all.
		/// </summary>
		public const int NORMAL_MAX_COMBO_COUNT = 4;
		public const int LONG_COMBO_MAX_COMBO_COUNT = 2;
		public const int REBOUNCE_COMBO_MAX_COUNT = 4;
		/// <summary>
		/// Health and dark matter caps are floats, so they compare directly with the float HP
		/// values without a cast.
		/// </summary>
		public const float MAX_HEALTH = 60f;
		public const float MAX_DARK_MATTER = 300f;
		public const int MAX_SHADER_FEATURE_LEVEL = 16;
		/// <summary>
		/// This is counted in frames, not seconds, so its real duration depends on the frame rate.
		/// </summary>
		public const int ATTACK_COMBO_CLUTCH_FRAME_COUNT = 4;
		private const int SPIN_BLADE_NUM = 10;
		private const float SPIN_BLADE_DELAY = 1f;
		private const float SPIN_BLADE_SPEED = 0.5f;
		private const float SPIN_BLADE_LIFE = 0.5f;
		private const float EXPLOSION_FORCE = 0.4f;
		private const float HALT_RADIUS = 8f;
		protected const float REVIVE_TIME = 210f;
		private const float MIN_OXYGEN_TIME = 0.5f;
		/// <summary>
		/// The linger status codes are plain int constants, not an enum. Each value from 1 to 9
		/// must stay unique, because a status is identified only by its number. No code here uses
		/// 0, so a new status should take the next free value instead of reusing one.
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
		/// <summary>
		/// Public const values are compiled into any assembly that reads them. If these values
		/// change, code outside this assembly keeps the old number until it is rebuilt.
		/// </summary>
		private const float HIGH_SPEED_RIM_LIGHT_INV = 1f;
		private int m_DamageFlash;
		protected int m_defaultLayer;

		private GameObject m_DeadBodyPrefab;
		private Animation m_Anim;
		private Transform m_BodyTransform;
		private GameObject m_BodyModel;
		/// <summary>
		/// Lock-on candidates are BaseNPC objects. Entries can refer to destroyed Unity objects,
		/// which compare equal to null.
		/// </summary>
		private List<BaseNPC> m_LockOnList;
		private bool m_ShowCircleHead;

		/// <summary>
		/// The shield is a plain float, apart from the SafeFloat shield ratios and limits further
		/// down.
		/// </summary>
		private float m_Shield;
		/// <summary>
		/// Each shield kind has its own flasher, so more than one shield effect can flash at the
		/// same time.
		/// </summary>
		private Flasher m_ShieldFlasher_Ice;
		private Flasher m_ShieldFlasher_Thunder;
		private Flasher m_ShieldFlasher_Lightning;
		private Flasher m_ShieldFlasher_Blocker;
		private Flasher m_ShieldFlasher_SwordSwirl;
		protected XPer m_XPer;
		protected float m_UntouchableRemainTime;
		private float m_TimeInSand;
		/// <summary>
		/// m_State is the active player state. m_StateArray holds the candidates it is picked from.
		/// m_CachedState can hold one state separately from the active one, so changing the active
		/// state does not by itself clear the cached one.
		/// </summary>
		private BasePlayerState m_State;
		private BasePlayerState[] m_StateArray;
		private BasePlayerState m_CachedState;
		private BuffManager m_BuffMgr;
		private CVManager m_CVMgr;
		/// <summary>
		/// The m_Cfg* values sit beside the current and cached lengths, so a configured length and
		/// a runtime length can differ for the same animation.
		/// </summary>
		private float m_CurrentAnimLen;
		private float m_CfgAnimLen;
		private float m_CfgCachedAnimLen;
		private float m_CachedCurrentAnimLen;
		private float m_CachedAnimSpeed;
		public bool m_PauseControl;

		/// <summary>
		/// These tuning values use SafeFloat and SafeInt instead of float and int. Only these
		/// wrapper types are used here, so a value written as a plain float goes through whatever
		/// conversion the wrapper defines.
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
		/// <summary>
		/// The field name is spelled "Jummp". Other parts refer to it by this exact name.
		/// </summary>
		public SafeFloat m_JummpGravityFactor;
		public SafeFloat m_MaxMoveSpeed;
		public SafeFloat m_MoveAcceleratedSpeed;
		public SafeFloat m_MoveDeceleratedSpeed;
		public SafeFloat m_RotateSpeed;
		public SafeFloat m_Weight;
		public SafeFloat m_KnockDownWeight;
		public SafeInt m_ContinueHitHurtRatioCount;
		/// <summary>
		/// This list may be null until something assigns it, since no initializer is given here.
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
		/// <summary>
		/// Both power-accumulate lists are read side by side, so keep the same index meaning in
		/// each when adding entries.
		/// </summary>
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
		/// <summary>
		/// The fields from here on are a mix of public plain floats and SafeFloat values. Check the
		/// declared type before assuming a value is wrapped.
		/// </summary>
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
		/// These effects use the legacy ParticleEmitter component, which has no methods in common
		/// with ParticleSystem.
		/// </summary>
		private GameObject m_FireGo;
		private ParticleEmitter m_Fire_MainPE;
		private float m_Fire_RefreshTime;
		private ParticleEmitter m_Fire_MovePE;
		private ParticleEmitter m_Fire_BreakPE;
		private ParticleEmitter m_Fire_DispellPE;
		/// <summary>
		/// The ice break state is stored as an int, not a bool, so it can hold more than two
		/// states.
		/// </summary>
		private int m_IceBreakStatus;
		private GameObject m_IceGo;
		private ParticleEmitter m_IceSteamPE;
		/// <summary>
		/// These Y values are stored relative to the player, so effects placed with them follow the
		/// player's height.
		/// </summary>
		private float m_IceSteamRelativePosY;
		private GameObject m_ThunderGo;
		private ParticleEmitter m_ThunderPE;
		private float m_ThunderRelativePosY;
		private GameObject m_WindGo;
		private ParticleEmitter m_WindPE;
		/// <summary>
		/// m_IsDead is a private flag. Other parts of this class must set and read it consistently.
		/// </summary>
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
		/// <summary>
		/// Keeping the last combo step apart from the current one lets a change of step be detected
		/// by comparing the two.
		/// </summary>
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
		/// The active tag, movement and skill tables are plain int arrays with no bounds given
		/// here. Index them only within their length.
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
		/// These are rectangular int[,] arrays, so use GetLength(0) and GetLength(1) for their
		/// sizes; Length returns the total cell count.
		/// </summary>
		protected int[,] m_AttackTagMatrix;
		protected int[,] m_BeHitTagMatrix;
		protected int[,] m_LockOnMatrix;
		/// <summary>
		/// m_CachedLockOnTarget is an int, so a lock-on target is recorded by number. The matching
		/// objects are kept separately in m_CachedLockOnTargetList.
		/// </summary>
		protected int m_CachedLockOnTarget;
		protected List<GameObject> m_CachedLockOnTargetList;
		protected int m_State_Kugutsu;
		protected int m_Hp_Kugutsu;
		private float m_TimeToShowHitHighlighting;
		private int m_HittingIntCheck;
		/// <summary>
		/// m_WillNotDie and m_Tick_IntChk are private flags kept alongside the death and hit
		/// checks.
		/// </summary>
		private bool m_WillNotDie;
		private bool m_Tick_IntChk;
		protected GameObject m_IceShieldVisual;
		/// <summary>
		/// One shared AudioSource plays effect sounds. Starting a new clip on it replaces the one
		/// already playing.
		/// </summary>
		protected AudioSource m_audioSourceEffect;
		protected SafeFloat m_forceImmdFrozenHealth;
		/// <summary>
		/// This pool is keyed by string, so a lookup with a key that differs in any character finds
		/// nothing.
		/// </summary>
		protected Dictionary<string, GameObject> m_MonkHandObjectPool;
	}
}
