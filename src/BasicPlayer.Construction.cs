/*
 * Builds a player character and brings it to a playable state. The constructor gives every stat
 * field a non-null wrapped default and stores the loadout arrays it is passed. It then
 * instantiates the model, gun effect, block or parry effect and a sound from asset bundles, and
 * runs the equipment, skill and combat Init steps in a fixed order. After that it creates one
 * weapon state per slot, enters the first slot with a positive weapon id, and finishes with
 * InitDisplay. InitAttribute turns role level, first costume, role bonus and mode into the
 * experience holder; it reads several fields, so it runs late in that chain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public partial class BasicPlayer : IImmobilizer, IUntouchabler, ILightningBlocker, ISwordSwirler, IIceShielder, IHealee, IBackStabee, IMortalStrikee, IDeWeakDamagee, IDeFragileDamagee, IImmobilizee, IEntity, IAttackeeV2, ISheepee, IBlocker, IPullee, IAttackerV2, IAttackerList, ISummoner, IMindRobee, ISanHitee, IImprisonee, ISanHealthee, IRatioAttackee, IDirectRatioAttackee, ILightFieldee, ICollision, IWeaponWeakee, IWeaponAbusee, IBehitSummoner, IFreezer, IFreezee, IHaltee, IBleedee, IFiree, IIncAmmoee, IProtectingee, IIceBreakee, IChaosee, IThunderee, IDeadlyPoisonee, IBehitRegener, IBlackFireBuffer, ISlowee, ISuperConductorer, IWeakee, IBlindee, IStimulatee, IBlackHolee, IFragilee, IFightingee
	{
		/// <summary>
		/// Asks PlayerData for the collider height using the level's multiplayer flag and false as
		/// the second argument. The constructor caches playerColiderHeight through the one-argument
		/// overload instead. It is virtual, so a subclass can change the height it reports.
		/// </summary>
		public virtual float GetPlayerColliderHeight()
		{
			return PlayerData.GetColliderHeight(MonoBasicLevel.levelManager.IsMultiplayer(), false);
		}

		/// <summary>
		/// Creates the experience holder from a sum of three parts, scaled twice. Example: aqpr
		/// gives 100, ynp gives 20 and apyq gives 0.5, so num3 = 20 * 1.5 = 30. With a role bonus
		/// of 10 the sum is 140. With fCaptureExpMod 0.2 the value is 140 * 1.2 = 168, and in
		/// single player it stays 168. It reads roleLevel, the first costume, weapon-skill and
		/// costume-star entries, and fCaptureExpMod, so all of these must be set before it is
		/// called.
		/// </summary>
		protected virtual void InitAttribute()
		{
			float baseById = PlayerGeneralLogicV2.aqpr(this.roleLevel.value);
			// Only slot 0 of costumeIds, wepSkillIds and costumeStars is read, so each of these
			// arrays needs at least one element. The star term scales the costume part by 1 plus
			// its result, so a result of 0 leaves the costume part unchanged.
			float num3 = CostumeGeneralLogicV2.ynp(this.costumeIds[0], this.wepSkillIds[0]) * (1f + CostumeGeneralLogicV2.apyq(this.costumeIds[0], this.costumeStars[0]));
			float num4 = (float)RoleGeneralLogic.GetExpBonus(this.roleId);
			// The experience rate applies only in multiplayer; in single player the factor is
			// exactly 1 and has no effect.
			float num5 = (!MonoBasicLevel.levelManager.IsMultiplayer()) ? 1f : PlayerData.GetExpRate(false);
			// The holder is given the true flag and a callback taken from the object that the
			// level manager's arnf returns. That object is resolved once here, not on every call.
			this.xper = new XPer((baseById + num3 + num4) * (1f + this.fCaptureExpMod.value) * num5, true, new Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
		}

		/// <summary>
		/// Loadout arrays are indexed by weapon slot 0 to 2: weaponIds, posiSkillIds and
		/// weaponStars are read at indices 0, 1 and 2 below, so each needs at least three entries.
		/// posX and posY are the spawn cell, and isMainPlayer becomes isHost.
		/// </summary>
		public BasicPlayer(int roleLevel, int roleId, int[] costumeIds, int[] weaponIds, int[] possiveIds, int costumeIndex, int[] wepSkillIds, int[] posiSkillIds, int[] masterSkillIds, int wepSkillCardId, int[] costumeStars, int[] weaponStars, int[] possiveStars, int[,] costumePropLevelMap, int[,] weaponPropLevelMap, int[,] possivePropLevelMap, int posX, int posY, bool isMainPlayer, bool isNear, int bitMask)
		{
			// InitDisplay assigns attackerList again at the end of construction, so this list does
			// not outlive the constructor.
			this.attackerList = new List<BaseNPC>();
			// Every SafeFloat, SafeInt and SafeList field is created here, before any Init step
			// reads its value. Most start at 0. Those that start at 1, 0.5, 99999, 1E+08, 1E+10 or
			// float.MaxValue keep those starting values until some later step overwrites them, so
			// changing a default changes how the player starts.
			this.avoidChance = new SafeFloat(0f);
			this.baseAtk = new SafeFloat(0f);
			this.baseBaseAtk = new SafeFloat(0f);
			this.baseHp = new SafeFloat(0f);
			this.curATK = new SafeFloat(0f);
			this.curCritRatio = new SafeFloat(0f);
			this.maximumAtk = new SafeFloat(0f);
			this.critRatio = new SafeFloat(0f);
			this.critRres = new SafeFloat(0f);
			this.curDEF = new SafeFloat(0f);
			this.curDefRes = new SafeFloat(0f);
			this.dodgeRatio = new SafeFloat(0f);
			this.threatRatio = new SafeFloat(0f);
			this.curHP = new SafeFloat(0f);
			this.fCaptureExpMod = new SafeFloat(0f);
			this.defRes = new SafeFloat(0f);
			this.guardATK = new SafeFloat(0f);
			this.generalModFactor = new SafeFloat(0f);
			this.guardDEF = new SafeFloat(0f);
			this.enhanceDefRes = new SafeFloat(0f);
			this.bAtk = new SafeFloat(0f);
			this.bHP = new SafeFloat(0f);
			this.bDEF = new SafeFloat(0f);
			this.bCRatio = new SafeFloat(0f);
			this.bCRES = new SafeFloat(0f);
			this.bDefRes = new SafeFloat(0f);
			this.bDRatio = new SafeFloat(0f);
			this.bThrR = new SafeFloat(0f);
			this.bAVH = new SafeFloat(0f);
			this.bgd = new SafeFloat(0f);
			this.bgA = new SafeFloat(0f);
			this.threatModFactor = new SafeFloat(0f);
			this.panic = new SafeFloat(0f);
			this.maxRageValue = new SafeFloat(99999f);
			this.nAmmo = new SafeInt(0);
			this.nMagazine = new SafeInt(0);
			this.ammoRes = new SafeFloat(0f);
			this.reloadRatio = new SafeFloat(0f);
			this.reloadInvincibilityRatio = new SafeFloat(0f);
			this.inelasticityDamamgeResFactor = new SafeFloat(0f);
			this.buffBlackHoleFactor = new SafeFloat(0f);
			this.weakFactor = new SafeFloat(0f);
			this.defWeakFactor = new SafeFloat(0f);
			this.cWepWeakFactor = new SafeFloat(0f);
			this.ncWepWeakFactor = new SafeFloat(0f);
			this.deadlyPoisonKeepATK = new SafeFloat(0f);
			this.deadlyPoisonKeepDEF = new SafeFloat(0f);
			this.prayDefFactor = new SafeFloat(0f);
			this.prayAtkFactor = new SafeInt(0);
			this.physicalDamageResFactor = new SafeFloat(0f);
			this.magicDamageResFactor = new SafeFloat(0f);
			this.physicalDamageExtraFactor = new SafeFloat(0f);
			this.magicDamageExtraFactor = new SafeFloat(0f);
			this.deadlyPoisonValue = new SafeFloat(0f);
			this.bloodyRewardPerBeatFactor = new SafeFloat(0f);
			this.bulletDodgeRatio = new SafeFloat(0f);
			this.bahamutHp = new SafeFloat(0f);
			this.lightningRange = new SafeFloat(0f);
			this.guardHitDamageFactor = new SafeFloat(0f);
			this.outputSoulValue = new SafeFloat(0f);
			this.equipSoulValue = new SafeFloat(0f);
			this.npcAtkReplacement = new SafeFloat(0f);
			this.playerAtkReplacement = new SafeFloat(0f);
			this.unbeatableValue = new SafeFloat(99999f);
			this.timeAddNpcRage = new SafeInt(0);
			this.dodgeNpcPhysicalDamage = new SafeFloat(0f);
			this.dodgeNpcPhysicalDamageDec = new SafeFloat(0f);
			this.dodgeNpcPhysicalDamageLimit = new SafeFloat(0f);
			this.dodgeNpcMagicDamage = new SafeFloat(99999f);
			this.dodgeNpcMagicDamageDec = new SafeFloat(0f);
			this.tDef = new SafeFloat(0f);
			this.tAtk = new SafeFloat(0f);
			this.tHp = new SafeFloat(0f);
			this.tSkill = new SafeFloat(0f);
			this.increaseAttackFactor = new SafeFloat(0f);
			this.increaseDefenceFactor = new SafeFloat(0f);
			this.increaseHpFactor = new SafeFloat(1f);
			this.hUB = new SafeFloat(0f);
			this.aHR = new SafeFloat(0f);
			this.lSuckR = new SafeFloat(1f);
			this.increaseAp = new SafeFloat(0f);
			this.increaseIp = new SafeFloat(0f);
			this.maxMp = new SafeFloat(0f);
			this.mp = new SafeFloat(1f);
			this.mpMin = new SafeFloat(0f);
			this.mpSuckLimit = new SafeFloat(0f);
			this.mpRecoveryRatio = new SafeFloat(0f);
			this.increaseMp = new SafeFloat(0f);
			this.increaseYh = new SafeFloat(0f);
			this.apCostModFactor = new SafeFloat(0f);
			this.mpCostModFactor = new SafeFloat(0f);
			this.increaseMpPerBeatCount = new SafeFloat(1f);
			this.shieldTopLimit = new SafeFloat(1f);
			this.shieldInitValue = new SafeFloat(0f);
			this.shieldHpLimit = new SafeFloat(0f);
			this.shieldFactor = new SafeFloat(0f);
			this.damageFactorAsShield = new SafeFloat(0f);
			this.curAtkIdx = new SafeFloat(0f);
			this.atk1Ratio = new SafeFloat(0f);
			this.atk2Ratio = new SafeFloat(0f);
			this.atk3Ratio = new SafeFloat(0f);
			this.skill1Level = new SafeFloat(0f);
			this.skill1CD = new SafeFloat(0f);
			this.skill1_CT = new SafeFloat(0f);
			this.skill1ClickableBuffer = new SafeFloat(0f);
			this.skill1CD_Extra = new SafeFloat(0f);
			this.skillWeakResFactor = new SafeInt(0);
			this.wepSkillAttackCount = new SafeInt(0);
			this.wepSkillAttackIndex = new SafeInt(0);
			this.soul = new SafeInt(0);
			this.bloodLostLimitValue = new SafeInt(0);
			this.increaseBloodLostLimitRatio = new SafeFloat(0f);
			this.skill2Level = new SafeFloat(0f);
			this.bloodLostValue = new SafeFloat(0f);
			this.skill2CD = new SafeFloat(99999f);
			this.skill2_CT = new SafeFloat(0f);
			this.bHitRegenerHp = new SafeFloat(0f);
			this.bChaosTime = new SafeFloat(0f);
			this.bFreezeTime = new SafeFloat(0f);
			// bIceShield and bDeadlyPoisonType are the only list-typed fields here; they start
			// empty rather than with a value.
			this.bIceShield = new SafeList<float>();
			this.bDeadlyPoisonType = new SafeList<float>();
			this.bDeadlyPoisonTime = new SafeFloat(0f);
			this.bDeadlyPoisonMaxTime = new SafeFloat(0f);
			this.bFragile = new SafeInt(0);
			this.bBlackFire = new SafeFloat(0f);
			this.bBleedTime = new SafeFloat(0f);
			this.bBlackHole = new SafeFloat(99999f);
			this.bBlackHoleLimit = new SafeFloat(0f);
			this.bSuperConductor = new SafeFloat(0f);
			this.bBlindTime = new SafeFloat(0f);
			this.bGuillotineCount = new SafeFloat(0f);
			this.bMindRobeTime = new SafeFloat(0f);
			this.bFightingAtk = new SafeFloat(0f);
			this.bSoulShieldTime = new SafeFloat(0f);
			this.bMindBreakKeepTime = new SafeFloat(0f);
			this.invincibilityTime = new SafeFloat(0f);
			this.immobilityTime = new SafeFloat(99999f);
			this.superIdleTime = new SafeFloat(0f);
			this.oldUpdateTime = new SafeFloat(0f);
			this.inelasticityTime = new SafeFloat(0f);
			this.inelasticityActiveTime = new SafeFloat(0f);
			this.lowHealthWeakTime = new SafeFloat(1E+08f);
			this.winSmileStartTime = new SafeFloat(0f);
			this.winSmileDuration = new SafeFloat(0f);
			this.weakTime = new SafeFloat(0f);
			this.aerielAtkDecFactor = new SafeFloat(0f);
			this.npcThunderValue = new SafeInt(0);
			this.lastMainAttackTime = new SafeFloat(0f);
			this.tongZiTime = new SafeFloat(0f);
			this.recoverATKTimeRemain = new SafeInt(99999999);
			this.lastMobileAtkTime = new SafeFloat(0f);
			this.lastMobileAtkInitTime = new SafeFloat(0f);
			this.physicalBlockRatio = new SafeFloat(0f);
			this.magicBlockRatio = new SafeFloat(1f);
			this.physicalParryRatio = new SafeFloat(0f);
			this.magicParryRatio = new SafeFloat(0f);
			this.reducePhysicalDamageRatio = new SafeFloat(0f);
			this.reduceMagicDamageRatio = new SafeFloat(0f);
			this.bloodyRewardRatio = new SafeFloat(0f);
			this.bulletSlow = new SafeFloat(0f);
			this.bJuanleiCount = new SafeFloat(0f);
			this.cameraPush = new SafeFloat(0f);
			this.cameraPushRechargeTime = new SafeInt(0);
			this.guardAttackCoolDown = new SafeFloat(0f);
			this.reflectRatio = new SafeFloat(0f);
			this.specialReflectRatio = new SafeFloat(0f);
			this.specialReflectRecoverCoolDown = new SafeFloat(0f);
			this.specialReflectMax = new SafeFloat(0f);
			this.specialReflectDuration = new SafeFloat(0f);
			this.reflectRecoverSpeed = new SafeFloat(0f);
			this.afterLostHealthTriggerCoolDown = new SafeFloat(99999f);
			this.boostTime = new SafeFloat(0f);
			this.wingBuffDecreaseRagePerSec = new SafeFloat(0f);
			this.hpHealPerSec = new SafeFloat(99999f);
			this.criticalAttackCoolDown = new SafeFloat(0f);
			this.logsAtkReplacement = new SafeFloat(0f);
			this.bCmpRw = new SafeFloat(99999f);
			this.bCmpIp = new SafeFloat(0f);
			this.bCmpMaxHp = new SafeFloat(0f);
			this.bCmpMaxHpRatio = new SafeFloat(0f);
			this.bCmpAtk = new SafeFloat(0f);
			this.bCmpBaseAtk = new SafeFloat(1f);
			this.bCmpAtkRatio = new SafeFloat(0f);
			this.bCmpWepAtkRatio = new SafeFloat(0f);
			this.bCmpBaseDef = new SafeFloat(0f);
			this.bCmpDefRatio = new SafeFloat(0f);
			this.bCmpCritRatio = new SafeFloat(0f);
			this.bCmpCritRes = new SafeFloat(0f);
			this.bCmpDefRes = new SafeFloat(99999f);
			this.threatRatioMaximum = new SafeFloat(0f);
			this.bCmpDodgeRatio = new SafeFloat(0f);
			this.speedKeepTime = new SafeFloat(99999f);
			this.speed = new SafeFloat(0f);
			this.baseMoveMentSpeedSlow = new SafeFloat(0f);
			this.superConductAddSpeedKeepTime = new SafeFloat(0f);
			this.superConductReduceSpeedKeepTime = new SafeFloat(0f);
			this.superConductReduceSpeedRatio = new SafeFloat(99999f);
			this.bDeadlyPoisonParticleTime = new SafeFloat(0f);
			this.vecCameraOffset = new SafeFloat(0f);
			this.vecCameraOffsetTimeRemain = new SafeFloat(1f);
			this.vecCameraOffsetTimeTotal = new SafeFloat(0f);
			this.vecCameraKeepTime = new SafeFloat(0f);
			this.hpDamageRatioLimit = new SafeFloat(0f);
			this.bloodBackFlowRatio = new SafeFloat(0f);
			this.guardBreakKeepTime = new SafeFloat(99999f);
			this.tempGuardBreakKeepTime = new SafeFloat(0f);
			this.riotTime = new SafeFloat(99999f);
			this.conductFireRatio = new SafeInt(0);
			this.halfAtkKeepTime = new SafeFloat(0f);
			this.careerEquipWeaponLevelRate = new SafeFloat(0f);
			this.warriorBulletSlowRatio = new SafeFloat(99999f);
			this.warriorBulletSlowKeepTime = new SafeFloat(0f);
			this.rangerPhyDamageShareRatio = new SafeFloat(0f);
			this.rangerPhyDamageShareKeepTime = new SafeFloat(999999f);
			this.magicianCoolDownSpeedUpRatio = new SafeFloat(0f);
			this.magicianAtkTimeMod = new SafeFloat(0f);
			this.assassinWeakRatio = new SafeFloat(0f);
			this.assassinHitTimeThreashold = new SafeFloat(0f);
			this.lastHitTime = new SafeFloat(1E+10f);
			this.attackedTimeRemain = new SafeFloat(0f);
			this.ATK2Time = new SafeFloat(0f);
			this.ATK3StartTime = new SafeFloat(99999f);
			this.doubleKillEffectTime = new SafeInt(0);
			this.doubleKillCount = new SafeInt(0);
			this.stealthActiveTime = new SafeFloat(0f);
			this.stealthRemainTime = new SafeFloat(0f);
			this.stealthShowTime = new SafeFloat(0f);
			this.bEnhanceATKTime = new SafeFloat(0f);
			this.bEnhanceATKFactor = new SafeFloat(0f);
			this.recoverEnterColorTime = new SafeFloat(0f);
			this.recoverUnEnterColorTime = new SafeFloat(0f);
			this.ignoreTimeNpcGBreakRatio = new SafeFloat(0f);
			this.performAppendAttack = new SafeFloat(0f);
			this.increaseHpWhenUseSkillFactor = new SafeFloat(0f);
			this.thrInPanic = new SafeFloat(99999f);
			this.selfThrInPanic = new SafeFloat(0f);
			this.selfThrInPanicDuration = new SafeFloat(0f);
			this.blindAttackFactor = new SafeFloat(0f);
			this.unlimitedComboFactor = new SafeFloat(0f);
			this.doAppendAttackFactor = new SafeFloat(0f);
			this.blindBeAttackFactor = new SafeInt(0);
			this.mpSkillKeepTime = new SafeInt(0);
			this.changeAtk2Ratio = new SafeFloat(float.MaxValue);
			this.changeAtk2AtkRatio = new SafeFloat(0f);
			this.attackMirrorDuration = new SafeFloat(0f);
			this.blockMirrorDuration = new SafeFloat(0f);
			this.mirrorRatio = new SafeFloat(0f);
			this.mirrorCD = new SafeFloat(15f);
			this.damageReduceRatioWithWing = new SafeFloat(0f);
			this.skillDamagefactor = new SafeFloat(0f);
			this.skillStrikeFactor = new SafeFloat(0f);
			this.damageReduceTimePassRatio = new SafeFloat(0f);
			this.damageReduceTimePassKeepTime = new SafeFloat(0f);
			this.comboAtkCount = new SafeFloat(0f);
			this.closeHitRatio = new SafeInt(0);
			this.atk3RageFactor = new SafeFloat(0f);
			this.attackMinApRatio = new SafeFloat(0f);
			this.moveKeepTime = new SafeFloat(0f);
			this.dodgeEnhancePhyDamageRatio = new SafeFloat(float.MaxValue);
			this.attackMissileDuration = new SafeFloat(0f);
			this.reloadFreeRatio = new SafeFloat(0.5f);
			this.reloadHpSum = new SafeFloat(1f);
			this.unlimitedClipKeepTime = new SafeFloat(0f);
			this.deadlyAtkRatio = new SafeFloat(0f);
			this.deadlyAtkFreeRatio = new SafeFloat(0f);
			this.deadlyCriThrIgnoreTime = new SafeFloat(0f);
			this.fBehitHealRatio = new SafeFloat(0f);
			this.curDodge = new SafeFloat(0f);
			this.bearFormSuckRatio = new SafeFloat(1f);
			this.bearFormSuckKeepTime = new SafeFloat(0f);
			this.berserkDamageDecRatio = new SafeFloat(0f);
			this.berserkQuickAttackSwitchRatio = new SafeFloat(0f);
			this.berserkKeepTime = new SafeFloat(0f);
			this.berserkFormTime = new SafeFloat(3f);
			this.GREATWALLTime = new SafeFloat(0f);
			this.lightingEnableTime = new SafeFloat(0f);
			this.thunderEnableTime = new SafeFloat(float.MaxValue);
			this.fSoulShieldKeepTime = new SafeFloat(0f);
			this.fDodgeSoulRatio = new SafeFloat(0f);
			this.dislikeOppositeSexFactor = new SafeFloat(0f);
			this.randomAbnormalRatio = new SafeFloat(0f);
			this.moveDownSpeed = new SafeFloat(0f);
			this.debuffMoveDownParam = new SafeFloat(0f);
			this.debuffMoveDownDurationFactor = new SafeFloat(0f);
			this.blockGetMasterSkillAddMpRatio = new SafeFloat(0f);
			this.hpRestoreRatio = new SafeFloat(99999f);
			this.hpRestoreLimitRatio = new SafeFloat(0f);
			this.moveKeepTimeWhenRecoverColor = new SafeFloat(0f);
			this.bExtraKeepSec = new SafeFloat(0f);
			this.forceMoveKeepTime = new SafeFloat(0f);
			this.hpFreeze = new SafeFloat(0f);
			this.freezeCritRatio = new SafeFloat(0f);
			this.lowerMinHurtGhostHpRatio = new SafeFloat(0f);
			this.lowerMinHurtGhostHpMaxValue = new SafeFloat(0f);
			this.dodgeRateDodgeRatio = new SafeFloat(0f);
			this.increasePickItemCoinMod = new SafeFloat(0f);
			this.blindHitNormalAttackAccumuRatio = new SafeFloat(0f);
			this.mortalStrikeHitLastNormalAtkTime = new SafeFloat(0f);
			this.guanXingCounterHealRatio = new SafeFloat(0f);
			this.FULLPOWERTime = new SafeFloat(0f);
			this.atkGhostRatio = new SafeFloat(0f);
			this.surroundedATK = new SafeFloat(0f);
			this.surroundedMinATK = new SafeFloat(0f);
			this.surroundedDEF = new SafeFloat(0f);
			this.surroundedMinDEF = new SafeFloat(0f);
			this.powerWeedEnhanceCount = new SafeFloat(0f);
			this.magicDamageShareRatio = new SafeFloat(0f);
			this.physicalDamageShareRatio = new SafeFloat(1f);
			this.hostDamageShareRatio = new SafeFloat(0f);
			this.currentCloseLookTime = new SafeFloat(0f);
			this.allowHitCounter = new SafeFloat(0f);
			this.s1_enhanceCirtratio = new SafeFloat(0f);
			this.specialDisMoveKeepTime = new SafeFloat(0f);
			this.hostFlyingKeepTime = new SafeFloat(0f);
			this.guardIgnoreRatio = new SafeFloat(0f);
			this.ghostMaterialAddRatio = new SafeFloat(0f);
			this.hpBulletMode = new SafeFloat(0f);
			this.wuCaiEnvenomCount = new SafeFloat(0f);
			this.staticWillCount = new SafeFloat(0f);
			this.extraDamageRatio = new SafeFloat(0f);
			this.extraHealRatio = new SafeFloat(0f);
			this.extraCritRatio = new SafeFloat(0f);
			this.extraDodgeRatio = new SafeFloat(0f);
			this.attackSpeedFactor = new SafeFloat(1f);
			this.moveSpeedFactor = new SafeFloat(1f);
			this.knockbackTime = new SafeFloat(0f);
			this.knockbackDistance = new SafeFloat(2.5f);
			this.knockbackSpeed = new SafeFloat(4f);
			this.knockbackRemainTime = new SafeFloat(0f);
			this.knockbackElapsedTime = new SafeFloat(0f);
			this.hitStopTime = new SafeFloat(0f);
			this.hitStopRemainTime = new SafeFloat(0f);
			this.shakeTime = new SafeFloat(0f);
			// timeScale and hitCountLimit are plain fields, not wrapped in the Safe types.
			this.timeScale = 1f;
			this.hitCountLimit = 20;
			// bitMask is stored as given, while layerMask is a fixed constant that the constructor
			// does not take from its arguments.
			this.bitMask = bitMask;
			this.layerMask = 1073742080;
			this.isHost = isMainPlayer;
			this.roleLevel = new SafeInt(roleLevel);
			// Sight range is doubled on large maps: 500 there, 250 everywhere else.
			this.sightRange = MonoBasicLevel.levelManager.IsLargeMap() ? 500f : 250f;
			this.roleId = roleId;
			// Arrays are stored by reference, so later changes the caller makes to these arrays
			// are visible through the player's fields.
			this.costumeIds = costumeIds;
			this.weaponIds = weaponIds;
			this.possiveIds = possiveIds;
			this.costumeIndex = new SafeInt(costumeIndex);
			this.wepSkillIds = wepSkillIds;
			this.posiSkillIds = posiSkillIds;
			this.masterSkillIds = masterSkillIds;
			this.wepSkillCardId = new SafeInt(wepSkillCardId);
			this.costumeStars = costumeStars;
			this.weaponStars = weaponStars;
			this.possiveStars = possiveStars;
			this.costumePropLevelMap = costumePropLevelMap;
			this.weaponPropLevelMap = weaponPropLevelMap;
			this.possivePropLevelMap = possivePropLevelMap;
			this.isNear = isNear;
			// The gun fire effect is instantiated once and later handed to the fist state built
			// below.
			GameObject original = AssetBundleManager.Instance.LoadAsset("Effect/GunFire/GunEffect_04") as GameObject;
			this.ggfire = (UnityEngine.Object.Instantiate(original) as GameObject);
			// The model prefab path depends only on roleId; the costume is applied to the instance
			// afterwards.
			this.go = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset(RoleUVGeneralLogic.GetRoleUVPath(roleId)) as GameObject) as GameObject;
			// The skin mesh is cloned and reassigned as sharedMesh, which gives this player its
			// own mesh object. The face manager in InitDisplay is later given this copy rather
			// than the asset's mesh.
			SkinnedMeshRenderer component = this.go.transform.Find("Player_Skin").GetComponent<SkinnedMeshRenderer>();
			Mesh sharedMesh = component.sharedMesh;
			Mesh sharedMesh2 = (Mesh)UnityEngine.Object.Instantiate(sharedMesh);
			this.go.transform.Find("Player_Skin").GetComponent<SkinnedMeshRenderer>().sharedMesh = sharedMesh2;
			// The first SetupCostume call chooses the costume id from role, weapons, first costume
			// and the host and near flags. The second call applies that chosen id to the
			// instantiated model.
			this.usingCostumeId = RoleUVGeneralLogic.SetupCostume(roleId, weaponIds, costumeIds[0], isMainPlayer, isNear);
			RoleUVGeneralLogic.SetupCostume(roleId, this.usingCostumeId, this.go);
			// Animation and transform are cached here; the weapon states, fist state and
			// positioning below all use them.
			this.ani = this.go.animation;
			this.trans = this.go.transform;
			// The spawn row drives both height and depth. Example: posX 3 and posY 10 give (3, 10
			// * HeightRatio, 10). The same position is written again after the weapon state
			// enters.
			this.trans.position = new Vector3((float)posX, (float)posY * LevelConstants.HeightRatio, (float)posY);
			// Unused assets are unloaded once the model, effect and costume loading is done.
			Resources.UnloadUnusedAssets();
			// The buff manager exists before the Init chain runs, so those steps can use it.
			this.buffManager = new BuffManager();
			// Logs the star arrays and prop-level maps as JSON at debug level 10.
			SuperDebug.Log(10, "costume stars:" + MiniJSON.Json.Serialize(costumeStars) + "\nweapon stars:" + MiniJSON.Json.Serialize(weaponStars) + "\npossive stars:" + MiniJSON.Json.Serialize(possiveStars) + "\ncostume prop level map:" + MiniJSON.Json.Serialize(costumePropLevelMap) + "\nweapon prop level map:" + MiniJSON.Json.Serialize(weaponPropLevelMap) + "\npossive prop level map:" + MiniJSON.Json.Serialize(possivePropLevelMap) + "\n");
			// These Init steps run in this fixed order, and InitAttribute comes after them. Any
			// change they make to fCaptureExpMod therefore feeds into the experience value.
			this.InitCostumeAndPossive(costumeIds, costumeStars, possiveIds, possiveStars);
			this.SetupEquipment(possiveIds, masterSkillIds, possivePropLevelMap, costumeIds, wepSkillIds, costumePropLevelMap);
			this.InitSkills();
			this.InitMasterSkills();
			this.InitPassiveEffects();
			this.InitCombatValues();
			this.InitAttribute();
			this.isHeroLanternMap = MonoBasicLevel.levelManager.IsHeroLanternMap();
			// Builds exactly three weapon states, one per slot. Each gets its slot's weapon id,
			// passive skill id and stars plus the shared weapon prop-level map, and Init runs on
			// each state right after it is built.
			this.ps = new BasePlayerState[3];
			for (int i = 0; i < 3; i++)
			{
				this.ps[i] = this.SetupEquipment(weaponIds[i], posiSkillIds[i], weaponStars[i], i, weaponPropLevelMap);
				this.ps[i].Init();
			}
			// Only when curDodge has been raised above 0 by the earlier steps, every state whose
			// weapon type entry is 21 gets speed factor 1 + curDodge. Example: curDodge 0.25 gives
			// 1.25. At 0 or below, no speed factor is set here.
			if (this.curDodge.value > 0f)
			{
				foreach (BasePlayerState basePlayerState in this.ps)
				{
					if (WeaponGeneralLogicV2.weaponTypes[basePlayerState.GetWeaponId()] == 21)
					{
						basePlayerState.SetSpeedFactor(1f + this.curDodge.value);
					}
				}
			}
			// Picks the starting slot by scanning from slot 0 and wrapping modulo 3 until a weapon
			// id is positive. Example: weaponIds {0, 5, 7} starts on slot 1, and {4, 0, 0} starts
			// on slot 0.
			int num2 = 0;
			while (weaponIds[num2] <= 0)
			{
				num2 = (num2 + 1) % 3;
			}
			this.curState = this.ps[num2];
			// The fist state is built apart from the three slots and shares the animation,
			// transform, player and gun effect. It is initialized here but not made current.
			this.pwf = new PlayerWithFist(this.ani, this.trans, this, this.ggfire, -1, 0, 0);
			this.pwf.Init();
			// The chosen state is entered at the current position, then activated, and only then
			// is the weapon-change handler told its weapon id.
			this.curState.Enter(this.trans.position, this.IsEnterWithAnimation());
			this.curState.Activate();
			this.OnWeaponStateChanged(this.curState.GetWeaponId());
			// Reapplies the spawn position after Enter, so construction ends at the given spawn
			// point whatever Enter did to the transform.
			this.trans.position = new Vector3((float)posX, (float)posY * LevelConstants.HeightRatio, (float)posY);
			// Role voices are loaded before the voice manager for the same role is created.
			AudioData.LoadRoleVoices(roleId);
			this.cvManager = new CVManager(roleId);
			this.isSheeped = false;
			// The tongZi values and most last-event times start at -1, while lastInvincibleTime
			// and lastHitRecoverTime start at 0.
			this.tongZiModifyRatio = -1f;
			this.tongZiModifyRatioNormalAttack = -1f;
			this.tongZiModifyRatioMobileAttack = -1f;
			this.tongZiModifyLevel = -1f;
			this.tongZiRemainTime = -1f;
			this.lastMovementTime = -1f;
			this.lastMovementDirChange = -1f;
			this.lastInvincibleTime = 0f;
			this.lastDodgeTime = -1f;
			this.lastBlockTime = -1f;
			this.lastHitRecoverTime = 0f;
			this.lastSkillTime = -1f;
			this.lastMovementDir = null;
			this.isOnAir = false;
			this.isBounced = false;
			this.conditionalControlFlag = 0;
			this.conditionalControlLimit = 0;
			this.critDamageStack = new List<GameObject>();
			this.curInitATK = 0;
			this.executeInvincibility = true;
			this.speedFactor = 1f;
			// Cached height comes from the one-argument overload, not from
			// GetPlayerColliderHeight, which passes false explicitly.
			this.playerColiderHeight = PlayerData.GetColliderHeight(MonoBasicLevel.levelManager.IsMultiplayer());
			// The hRed flag selects which particle prefab becomes effect_weakProtect: the parry
			// effect when it is set, the block effect otherwise.
			if (this.hRed)
			{
				this.effect_weakProtect = (UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("Effect/PureParticle/ParryEffect")) as GameObject);
			}
			else
			{
				this.effect_weakProtect = (UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("Effect/PureParticle/BlockEffect")) as GameObject);
			}
			// The effect is placed at the player and parented to its transform, so it follows the
			// player. It is drawn at render queue 3110.
			this.effect_weakProtect.transform.position = this.trans.position;
			this.effect_weakProtect.transform.parent = this.trans;
			ShurikenParticleManager.SetRenderQueue(this.effect_weakProtect.transform, 3110);
			// The strike-blocked sound is instantiated as its own object, and only its AudioSource
			// is kept; looping is turned off.
			this.sound_strikeBlocked = ((UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("Audio/Sound/NPC/NPC370/NPC370GirlStrikeBlock")) as GameObject).GetComponent<AudioSource>());
			this.sound_strikeBlocked.loop = false;
			// InitDisplay runs last because it needs the model, the costume id and the transform
			// set up above.
			this.InitDisplay();
		}

		/// <summary>
		/// Sets display state: it zeroes Y rotation and recreates attackerList. It then builds five
		/// flashers on the first skinned mesh renderer under the model, each with its own colour,
		/// timings and count. Next it creates the shadow particle and the six-face manager on the
		/// cloned skin mesh, and resets the assassin-axis flags and encounter counter.
		/// </summary>
		private void InitDisplay()
		{
			TransformExtension.SetRotationY(this.trans, 0f);
			this.attackerList = new List<BaseNPC>();
			// The hit, second hit and block flashers use short equal timings of 0.03 or 0.04 with
			// count 1. Parry uses 0.08 with count 2, and dodge uses 0.5, 1, 0.5 with count 2.
			this.flasher_hit = new Flasher(this.go.GetComponentInChildren<SkinnedMeshRenderer>(), PlayerData.HitFlashColor, 0.03f, 0.03f, 0.03f, 1, null, 0f, true);
			this.flasher_hit2 = new Flasher(this.go.GetComponentInChildren<SkinnedMeshRenderer>(), PlayerData.HitFlashColor2, 0.03f, 0.03f, 0.03f, 1, null, 0f, true);
			this.flasher_block = new Flasher(this.go.GetComponentInChildren<SkinnedMeshRenderer>(), PlayerData.BlockFlashColor, 0.04f, 0.04f, 0.04f, 1, null, 0f, true);
			this.flasher_parry = new Flasher(this.go.GetComponentInChildren<SkinnedMeshRenderer>(), PlayerData.ParryFlashColor, 0.08f, 0.08f, 0.08f, 2, null, 0f, true);
			this.flasher_dodge = new Flasher(this.go.GetComponentInChildren<SkinnedMeshRenderer>(), PlayerData.DodgeFlashColor, 0.5f, 1f, 0.5f, 2, null, 0f, true);
			this.isMisaki = false;
			this.primaryColider = 1f;
			this.lookShift = 0f;
			this.totalLookZ = 0f;
			this.sizeRatio = 0f;
			// superArmorBasedOnHit starts at -1, unlike the stat fields, which the constructor
			// starts at 0 or other fixed values.
			this.superArmorBasedOnHit = new SafeFloat(-1f);
			// The shadow particle comes from the level manager's arns object and is attached to
			// this player's transform.
			this.m_ShadowParticle = MonoBasicLevel.levelManager.arns().pl(this.trans, 1f, false, 1f, 0f, 2f);
			// Face order matters because the manager is built and set with index 1. The sniper
			// face is the only one that uses the costume id chosen in the constructor.
			List<BaseCharacterFace> list = new List<BaseCharacterFace>();
			list.Add(new PlayerNormalFace(this.roleId));
			list.Add(new PlayerFlap1Face(this.roleId));
			list.Add(new PlayerFlap2Face(this.roleId));
			list.Add(new PlayerSniperFace(this.usingCostumeId, this.roleId));
			list.Add(new PlayerHitFace(this.roleId));
			list.Add(new PlayerDieFace(this.roleId));
			this.faceManager = new CharacterFaceManager(list, 1, this.go.transform.Find("Player_Skin").GetComponent<SkinnedMeshRenderer>().sharedMesh);
			this.faceManager.SetFace(1);
			this.isWeakAxisOfAssassinPositive = false;
			this.prevIsWeakAxisOfAssassinPositive = false;
			this.encounterCount = new SafeInt(0, 0f);
			// The health gizmo is attached only when in-game debug display is enabled globally.
			if (GlobalVars.useInGameDebugDisplay)
			{
				MonoGizmoManager.GetInstance().StickPlayerHealth(this);
			}
			// slowFactorDic starts empty and is keyed by string.
			this.slowFactorDic = new Dictionary<string, GameObject>();
		}

		/// <summary>
		/// Three parallel tables of five RGBA colours, indexed the same way. Alpha is 0.7254902 for
		/// every entry here, while the other two tables use 0.5019608 except their fifth entry.
		/// </summary>
		private static readonly Color[] CRIT_DAMAGE_COLOR = new Color[]
		{
			new Color(0.9254902f, 0.4627451f, 0.4627451f, 0.7254902f),
			new Color(0.58431375f, 0.95686275f, 0.7254902f, 0.7254902f),
			new Color(0.49411765f, 0.6862745f, 1f, 0.7254902f),
			new Color(0.9647059f, 0.9490196f, 0.49019608f, 0.7254902f),
			new Color(0.95686275f, 0.5568628f, 1f, 0.7254902f)
		};

		private static readonly Color[] CRIT_DAMAGE_COLOR_HURT = new Color[]
		{
			new Color(1f, 0.3019608f, 0.40392157f, 0.5019608f),
			new Color(0.74509805f, 0.9843137f, 0.8784314f, 0.5019608f),
			new Color(0.47058824f, 0.6509804f, 1f, 0.5019608f),
			new Color(1f, 0.90588236f, 0.5058824f, 0.5019608f),
			new Color(0.9490196f, 0.45490196f, 1f, 0.7254902f)
		};

		private static readonly Color[] CRIT_DAMAGE_COLOR_RECOVER = new Color[]
		{
			new Color(1f, 0.13333334f, 0.13333334f, 0.5019608f),
			new Color(0.12156863f, 0.78039217f, 0.07058824f, 0.5019608f),
			new Color(0.23137255f, 0.5137255f, 0.9764706f, 0.5019608f),
			new Color(0.8980392f, 0.8745098f, 0.11764706f, 0.5019608f),
			new Color(0.84705883f, 0.15294118f, 1f, 0.7254902f)
		};

		/// <summary>
		/// Static, so shared by every BasicPlayer instance; it starts false.
		/// </summary>
		private static bool isInitialized = false;
	}
}
