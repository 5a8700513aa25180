/*
 * Wraps one item the player holds around its table id. The id's thousand range fixes a kind code
 * (1 to 6, 8, 9 or 10), and nearly every getter switches on that code. For kinds 2 to 6 and 10 it
 * subtracts the start of the kind's range; weapons use the id as it is, and pets and chips ask
 * PetGeneralLogic. It then reads the matching table of a per-kind logic class, and throws
 * InvalidStateException for kinds a getter does not serve. Create is the entry point: it picks
 * PetMeta, PetChipMeta or this class from the id. The constructor stores the per-instance state
 * (level or count, exp, stars, own id, suit flag), then InitProps lines up property ids and values
 * from a packet with the table's default order. Level, exp and stars then drive the derived
 * numbers: exp curves, level-ups, score, sort and feed values, and the text that fills property
 * placeholders.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Kinds 8 and 9 are built as the subclasses PetMeta and PetChipMeta, and the virtual getters
	/// here are the members they can override.
	/// </summary>
	public class EquipmentMetaBase
	{
		/// <summary>
		/// Protected, so items are built through Create. Argument names differ from the fields they
		/// fill: count goes into the level field, level goes into exp, and a non-null gtype
		/// replaces the kind GetTypeById would derive from id. InitProps must run last because it
		/// reads both id and type.
		/// </summary>
		protected EquipmentMetaBase(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0)
		{
			this.id = new SafeInt(id);
			this.level = new SafeInt(count);
			
			this.levelProp = new SafeInt(levelProp);
			this.gid = gid;
			this.type = new SafeInt(((gtype == null) ? EquipmentMetaBase.GetTypeById(id) : gtype.Value));
			this.exp = new SafeInt(level);
			this.suitFlag = isSuit;
			
			this.selected = false;
			this.InitProps(propCount, ids, values);
		}
		
		/// <summary>
		/// The class is chosen from the id range alone and gtype is ignored for the choice:
		/// 6000–7999 (kind 8) builds a PetMeta and 8000–8999 (kind 9) a PetChipMeta. A pet receives
		/// only id, count and the property arguments, and a chip only id, count and petValue. gid,
		/// gtype, level and isSuit reach only the base constructor. Ids of 10000 or more throw from
		/// GetTypeById before anything is built.
		/// </summary>
		public static EquipmentMetaBase Create(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0)
		{
			EquipmentMetaBase result;
			if (EquipmentMetaBase.GetTypeById(id) == 8)
			{
				result = new PetMeta(id, count, propCount, ids, values, levelProp);
			}
			else if (EquipmentMetaBase.GetTypeById(id) == 9)
			{
				result = new PetChipMeta(id, count, petValue);
			}
			else
			{
				result = new EquipmentMetaBase(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit);
			}
			return result;
		}
		
		/// <summary>
		/// Maps an id to a kind by its thousand range: 0–999 gives 1, 1000–1999 gives 2, and so on
		/// up to 5000–5999, which gives 6. Both 6000–6999 and 7000–7999 give 8, so kind 7 is never
		/// produced here. Negative ids fall into kind 1. For example, 3250 gives 4 and 7100 gives
		/// 8.
		/// </summary>
		public static int GetTypeById(int id)
		{
			int result;
			if (id < 1000)
			{
				result = 1;
			}
			else if (id < 2000)
			{
				result = 2;
			}
			else if (id < 3000)
			{
				result = 3;
			}
			else if (id < 4000)
			{
				result = 4;
			}
			else if (id < 5000)
			{
				result = 5;
			}
			else if (id < 6000)
			{
				result = 6;
			}
			else if (id < 8000)
			{
				result = 8;
			}
			else if (id < 9000)
			{
				result = 9;
			}
			else if (id < 10000)
			{
				result = 10;
			}
			else
			{
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Writes both raw values with no clamping, unlike GetLevel, which reads a stored 0 as 1.
		/// </summary>
		public void SetLevelAndExp(int level, int exp)
		{
			this.level.value = level;
			this.exp.value = exp;
		}
		
		/// <summary>
		/// Returns the stored kind, which may come from a gtype override rather than the id's
		/// range.
		/// </summary>
		public int GetItemType()
		{
			return this.type.value;
		}
		
		public int GetId()
		{
			return this.id.value;
		}
		
		/// <summary>
		/// The per-instance id, separate from the table id; it stays 0 when the factory was not
		/// given one.
		/// </summary>
		public int GetGid()
		{
			return this.gid;
		}

		// The names callers use: the kind of item, its table id, its own (unique) id and level.
		public int yql() { return this.GetItemType(); }

		// The factory under the names the pages, frames and logic use.
		public static EquipmentMetaBase yql(int id, int count = 1, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0) { return Create(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit, petValue); }
		/// <summary>
		/// Static and taking an id, so it is an overload beside the instance object.GetType(), not
		/// a replacement for it.
		/// </summary>
		public static int GetType(int id) { return GetTypeById(id); }
		public static EquipmentMetaBase _Create(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0) { return Create(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit, petValue); }
		public static EquipmentMetaBase createMeta(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0) { return Create(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit, petValue); }
		public static EquipmentMetaBase CreateEquipment(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0) { return Create(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit, petValue); }
		// Made from its id alone (as a page makes a chip the player does not hold), an item counts none.
		public static EquipmentMetaBase CreateEquipmentMeta(int id, int count = 0, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0) { return Create(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit, petValue); }
		public static EquipmentMetaBase CreateEquipmentMetaBase(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0) { return Create(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit, petValue); }
		public static EquipmentMetaBase GetEquipmentMetaById(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0) { return Create(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit, petValue); }
		public static EquipmentMetaBase GetMetaBase_v2(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0, int gid = 0, int? gtype = null, int level = 0, byte isSuit = 0, int petValue = 0) { return Create(id, count, propCount, ids, values, levelProp, gid, gtype, level, isSuit, petValue); }

		// The names callers use for the members below: the kind, table id, own id, level,
		// stars (the level prop), series, rarity, score, exp, figure and properties.
		public int Type() { return this.GetItemType(); }
		public int TabType { get { return this.GetItemType(); } }
		public int getEquipType() { return this.GetItemType(); }
		public int GetEquipmentType() { return this.GetItemType(); }
		public int GetEquipmentTypeID() { return this.GetItemType(); }
		public int GetEquipmentMetaType() { return this.GetItemType(); }
		public int GetEquipType() { return this.GetItemType(); }
		public int GetGoodType() { return this.GetItemType(); }
		public int GetCategory() { return this.GetItemType(); }
		public int GetEquipmentKind() { return this.GetItemType(); }
		// Roles (characters) are the ids 4000 to 4999.
		public bool IsCharacter() { return this.GetItemType() == 5; }
		public int Id() { return this.GetId(); }
		public int ID { get { return this.GetId(); } }
		public int GetMID() { return this.GetId(); }
		public int GetEquipmentMID() { return this.GetId(); }
		public int GetEquipmentID() { return this.GetId(); }
		public int GetEquipmentId() { return this.GetId(); }
		public int EquipID() { return this.GetId(); }
		public int EquipId { get { return this.GetId(); } }
		public int GetItemID() { return this.GetId(); }
		// An owned material's own id, which the evolve page records for its request and looks up by.
		public int GetMaterialID() { return this.GetGid(); }
		public int EntityId() { return this.GetGid(); }
		public int GetUID() { return this.GetGid(); }
		/// <summary>
		/// Returns the table id from GetId, not the own id from GetGid.
		/// </summary>
		public int dbID { get { return this.GetId(); } }
		public int Level { get { return this.GetLevel(); } }
		public int Lv { get { return this.GetLevel(); } }
		public int getEquipLevel() { return this.GetLevel(); }
		public int MaxLv { get { return this.GetMaxLevel(); } }
		public int Star() { return this.GetLevelProp(); }
		public int GetStar() { return this.GetLevelProp(); }
		public int getEquipStarNum() { return this.GetLevelProp(); }
		public void SetStar(int star) { this.SetLevelProp(star); }
		// The table id the bag counts and finds items by: the evolve rows' materials and the
		// handbook's acquired set (compared with GetId) are table ids.
		public int SuitId() { return this.GetId(); }
		public int Rarity() { return this.GetRarity(); }
		public int GetQuality() { return this.GetRarity(); }
		public int GetQualityLevel() { return this.GetRarity(); }
		public int GetRare() { return this.GetRarity(); }
		public int GetEquipmentRarity() { return this.GetRarity(); }
		/// <summary>
		/// The position of the weapon's type string in WeaponTypes, so this throws for anything but
		/// a weapon.
		/// </summary>
		public int EquipRank() { return this.GetWeaponTypeIndex(); }
		public int Power() { return this.GetScore(); }
		public int getEquipPower() { return this.GetScore(); }
		public int GetName() { return this.GetNameId(); }
		public int GetEquipNameId() { return this.GetNameId(); }
		public int NameTextMapHash { get { return this.GetNameId(); } }
		public int GetFigureID() { return this.GetFigureId(); }
		public int getFigId() { return this.GetFigureId(); }
		public int getDetailModelID() { return this.GetFigureId(); }
		public int GetSEquipmentID() { return this.GetFigureId(); }
		public int GetIconID() { return this.GetFigureId(); }
		public int GetIconId() { return this.GetFigureId(); }
		public EquipmentMetaBase.EQUIPMENT_PARTICLES Particle { get { return this.GetParticles(); } }
		/// <summary>
		/// Reads GetDefense, which throws for anything but a costume.
		/// </summary>
		public int HealthVal { get { return this.GetDefense(); } }
		public string CostText { get { return this.GetCostText(); } }
		public int GetSellingPrice() { return this.GetCost(); }
		public int GetSellValue() { return this.GetCost(); }
		public int GetNextExp() { return this.GetExpToNextLevel(); }
		public int NextExp { get { return this.GetExpToNextLevel(); } }
		public int GetMaxExp() { return this.GetLevelUpExp(); }
		public int GetMaxExpValue() { return this.GetLevelUpExp(); }
		public int GetCumulativeExp() { return this.GetExp(); }
		/// <summary>
		/// Runs from 0 to 1; see GetExpProgress.
		/// </summary>
		public float curExpRatio { get { return this.GetExpProgress(); } }
		public int GetLevelByExp(int count) { return this.GetLevelAfterExp(count); }
		public float GetExpValue(EquipmentMetaBase enemyMeta) { return this.GetFeedValue(enemyMeta); }
		public string GetValue(int index) { return this.GetStatText(index); }
		public int GetSkillNum() { return this.GetPropCount(); }
		public int GetSkillCount() { return this.GetPropCount(); }
		public int GetMaxPropNum() { return this.GetPropCount(); }
		public int GetPropEntryNum() { return this.GetPropCount(); }
		public int GetPropType(int rank) { return this.GetPropId(rank); }
		public int GetInitialProp(int rank) { return this.GetDefaultPropId(rank); }
		public int GetPropLevel(int rank) { return this.GetPropValue(rank); }
		public int __n1f18d650d205d71d934c3646(int rank) { return this.GetPropValue(rank); }
		public int GetPropLevelMax(int rank) { return this.GetPropMaxLevel(rank); }
		public int __nc555eab45d08845ae9f10d45(int rank) { return this.GetPropMaxLevel(rank); }
		public string GetTitle(int rank) { return this.GetPropTitle(rank); }
		public string GetSkillTitle(int rank) { return this.GetPropTitle(rank); }
		public string GetDescrip(int rank) { return this.GetPropDescription(rank); }
		public string GetPropDesc(int rank) { return this.GetPropDescription(rank); }
		public string GetSkillDescription(int rank) { return this.GetPropDescription(rank); }
		public int GetElement(int rank) { return this.GetPropElement(rank); }
		/// <summary>
		/// This and the next alias both return GetScore, so the two totals are always equal.
		/// </summary>
		public int CalcPromoteTotalValue() { return this.GetScore(); }
		public int CalcExpTotalValue() { return this.GetScore(); }
		public int GetPropShowLevel(int rank) { return this.GetPropValue(rank); }
		public int GetUnlockedSkillLevel(int rank) { return this.GetPropValue(rank); }
		public int GetPropWhetherScaleLevel(int rank) { return this.GetPropMaxLevel(rank); }
		public int GetSkillRarityGrade(int rank) { return this.GetPropMaxLevel(rank); }
		/// <summary>
		/// True in the base class for every rank; a subclass may override IsPropUnlocked.
		/// </summary>
		public bool CheckSkillActive(int rank) { return this.IsPropUnlocked(rank); }
		public string GetDynamicDesc(int rank, int lv, Color c0, Color c1) { return this.GetColoredPropDescription(rank, lv, c0, c1); }
		public string GetPropFromLevel(int rank, int lv, Color c0, Color c1) { return this.GetColoredPropDescription(rank, lv, c0, c1); }
		// A weapon's star bonus is read by its table id (the stat it raises) and its stars.
		public int StarPropType { get { return this.GetId(); } }
		/// <summary>
		/// The star bonus fraction, read from the table id and the star count; GetMainStat
		/// multiplies the main stat by one plus this value.
		/// </summary>
		public float StarRatio { get { return WeaponGeneralLogicV2.GetWeaponShowPropHoldV2(this.id.value, this.levelProp.value); } }
		public bool DoShowSuitRedPoint() { return EquipmentGeneralLogic.DoShowSuitRedPoint(this); }
		// An item's count is kept as its level.
		public int GetEquipmentNum() { return this.GetLevel(); }
		/// <summary>
		/// The count shares the level field, so a count of 0 set here reads back as 1 through
		/// GetEquipmentNum, because GetLevel treats 0 or less as 1.
		/// </summary>
		public void SetNum(int count) { this.SetLevel(count); }
		public int GetPetChipNum() { return this.GetLevel(); }
		public int GetChipShowNum() { return this.GetLevel(); }
		/// <summary>
		/// True when GetEvolveId is nonzero; throws for roles, which have no case in GetEvolveId.
		/// </summary>
		public bool CanBeEvoluted() { return this.HasEvolve(); }
		/// <summary>
		/// A plain cast of the kind code, so the result's value is the kind number itself.
		/// </summary>
		public EquipmentMode BaseType { get { return (EquipmentMode)this.GetItemType(); } }
		// The detail page's name and short description under the figure.
		public int GetRequireLevel() { return this.GetLevel(); }
		public int GetRank() { return this.GetRarity(); }
		public int[] GetPropType() { return this.GetPropIds(); }
		public int[] GetPowerUpMaterilIDCandidate() { return this.GetMaterialIds(); }
		public void SetSourceEquipmentDynData(int level, int exp) { this.SetLevelAndExp(level, exp); }
		public int GetTitleTextMapHash() { return this.GetNameId(); }
		/// <summary>
		/// count reaches the constructor's count and is stored as the level field.
		/// </summary>
		public static EquipmentMetaBase NewData(int id, int count) { return Create(id, count); }
		/// <summary>
		/// The level is passed as Create's count, which the constructor stores in the level field.
		/// </summary>
		public static EquipmentMetaBase GenPetForPowerUp(int id, int level) { return Create(id, level); }
		// The evolve rows that start from this item: their targets, their material groups, the
		// player level each opens at (a reading: the row's special-add column) and the ids shown
		// beside them.
		public List<int> _BreakTargetIds() { return EquipmentGeneralLogicData.GetMetaSameEquipPropID(this.GetId()); }
		public List<List<int>> _SuitMaterialGroups() { return EquipmentGeneralLogicData.GetSlotMetaList(this.GetId()); }
		public List<int> _UnlockLevel() { return EquipmentGeneralLogicData.GetSpecialEquip(this.GetId()); }
		public List<int> _SuitShowIds() { return EquipmentGeneralLogicData.GetIDsByMetaId(this.GetId()); }
		// How many of each material an evolve row takes: each part slot of a row names one item.
		public List<List<int>> GetEvolveMaterialFidLists()
		{
			// The result has the same shape as _SuitMaterialGroups: one inner list per row and one
			// entry per slot.
			List<List<int>> counts = new List<List<int>>();
			foreach (List<int> parts in this._SuitMaterialGroups())
			{
				// A row of slots [a, b, c] becomes [1, 1, 1].
				counts.Add(parts.ConvertAll(part => 1));
			}
			return counts;
		}
		// The kind of each evolve row; the evolve table holds only the plain kind, 1.
		public List<int> GetEvolveTypes() { return this._BreakTargetIds().ConvertAll(target => 1); }
		// A material's drop hint: its name text, and its description text (none for other kinds).
		public int GetMaterialHintTitleTextID() { return this.GetNameId(); }
		/// <summary>
		/// For materials (ids 3000–3999) this is zsy at id − 3000, the same text id GetDescription
		/// reads for kind 4.
		/// </summary>
		public int GetMaterialHintDescriptionTextID() { return (this.type.value == 4) ? MaterialGeneralLogic.zsy[this.id.value - 3000] : 0; }
		// The item's user is the item itself, by entity id, as the suits and explorers hold it;
		// the pet in battle controls its own item.
		public int GetWeaponUserId() { return this.EntityId(); }
		/// <summary>
		/// True only when the pet instance id that PetGeneralLogic reports equals this item's gid.
		/// </summary>
		public bool IsEquipControlledByPetCharId() { return PetGeneralLogic.GetPetInstanceId() == this.EntityId(); }

		// Whether the item is new to the player: set when it joins the list, cleared once seen.
		protected bool newFlag;

		public bool NewFlag() { return this.newFlag; }
		public void SetNewFlag(bool flag) { this.newFlag = flag; }

		// Whether the player has locked the item against selling and use as material.
		protected bool locked;

		public bool IsLock() { return this.locked; }
		public void SetLock(bool value) { this.locked = value; }
		/// <summary>
		/// The same flag as IsLock, under a second name.
		/// </summary>
		public bool IsProtected() { return this.locked; }
		
		/// <summary>
		/// A stored level of 0 or less reads as 1 here. IsMaxLevel, GetLevelUpExp() and
		/// GetLevelAfterExp read the raw field instead, so they can disagree with this value for
		/// such items.
		/// </summary>
		public int GetLevel()
		{
			return (this.level.value <= 0) ? 1 : this.level.value;
		}
		
		public void SetLevel(int value)
		{
			this.level.value = value;
		}
		
		public int GetExp()
		{
			return this.exp.value;
		}
		
		/// <summary>
		/// Exp still missing before the next level. For example, with 120 needed and 30 held the
		/// result is 90. Holding as much as needed or more gives 0, and so does an item already at
		/// max level.
		/// </summary>
		public int GetExpToNextLevel()
		{
			int result;
			if (this.IsMaxLevel())
			{
				result = 0;
			}
			else
			{
				result = (this.GetLevelUpExp() <= this.GetExp()) ? 0 : (this.GetLevelUpExp() - this.GetExp());
			}
			return result;
		}
		
		/// <summary>
		/// Returns the code of the exp curve the item follows, which GetLevelUpExp turns into a
		/// table choice. Kinds 9 and 10 return 0, which makes GetLevelUpExp give 0 at every level.
		/// Roles (5) and emblems (6) have no case and throw.
		/// </summary>
		public int GetExpCurve()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aaow[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ymt[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aacu[this.id.value - 2000];
				break;
			case 4:
				result = MaterialGeneralLogic.zsr[this.id.value - 3000];
				break;
			case 10:
				result = 0;
				break;
			case 8:
				result = PetGeneralLogic.GetPetData(this.id.value).GetLvUpExp();
				break;
			case 9:
				result = 0;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Predicts the level reached after adding count exp to the held exp. At each level it
		/// subtracts that level's cost, stops once the pool goes negative, and stops at max level.
		/// Trace: level 3, exp 20 and count 50 give a pool of 70. Level 3 costs 40, leaving 30, so
		/// the level becomes 4. Level 4 costs 60, leaving −30, so the loop stops and returns 4.
		/// </summary>
		public int GetLevelAfterExp(int count)
		{
			// Starts from the raw level field, not the floor-of-1 GetLevel.
			int num = this.level.value;
			int num2 = count + this.GetExp();
			int num3 = this.GetMaxLevel();
			while (true)
			{
				// When the cost is 0 (curve 0, or an unknown curve), the pool never drops, so the
				// level climbs until the max-level check ends the loop.
				int num4 = this.GetLevelUpExp(num);
				num2 -= num4;
				if (num2 < 0)
				{
					break;
				}
				num++;
				// Checked after the increment, so the result never goes past the max level when
				// starting below it.
				if (num >= num3)
				{
					break;
				}
			}
			return num;
		}
		
		/// <summary>
		/// Uses the raw level field as the index into the curve tables.
		/// </summary>
		public int GetLevelUpExp()
		{
			return this.GetLevelUpExp(this.level.value);
		}
		
		/// <summary>
		/// Exp needed at the given level under the item's curve. Pets read one of ten getters of
		/// the PetExp record for that level; other kinds read one of seven shared arrays indexed
		/// directly by level.
		/// </summary>
		public int GetLevelUpExp(int level)
		{
			int result = 0;
			int num = this.GetExpCurve();
			if (this.type.valueWithoutCheck == 8)
			{
				switch (num)
				{
				case 1:
					result = PetGeneralLogic.GetPetExp(level).GetLv();
					break;
				case 2:
					result = PetGeneralLogic.GetPetExp(level).GetTotalExp();
					break;
				case 3:
					result = PetGeneralLogic.GetPetExp(level).GetExpPre();
					break;
				case 4:
					result = PetGeneralLogic.GetPetExp(level).GetMasterLv();
					break;
				case 5:
					result = PetGeneralLogic.GetPetExp(level).GetAdv2Exp();
					break;
				case 6:
					result = PetGeneralLogic.GetPetExp(level).GetAdv1Exp();
					break;
				case 7:
					result = PetGeneralLogic.GetPetExp(level).GetNormalExp();
					break;
				case 8:
					result = PetGeneralLogic.GetPetExp(level).GetCLevel();
					break;
				case 9:
					result = PetGeneralLogic.GetPetExp(level).GetCExp();
					break;
				case 10:
					result = PetGeneralLogic.GetPetExp(level).GetCBonus();
					break;
				}
			}
			else
			{
				// Curve 1 reads wqj and so on through curve 7, which reads wqp. For example, curve
				// 3 at level 5 reads wql[5]. level must be a valid index into the chosen array.
				switch (num)
				{
				case 1:
					result = EquipmentGeneralLogicData.wqj[level];
					break;
				case 2:
					result = EquipmentGeneralLogicData.wqk[level];
					break;
				case 3:
					result = EquipmentGeneralLogicData.wql[level];
					break;
				case 4:
					result = EquipmentGeneralLogicData.wqm[level];
					break;
				case 5:
					result = EquipmentGeneralLogicData.wqn[level];
					break;
				case 6:
					result = EquipmentGeneralLogicData.wqo[level];
					break;
				case 7:
					result = EquipmentGeneralLogicData.wqp[level];
					break;
				}
			}
			// Any curve code without a case, including the 0 that kinds 9 and 10 return, leaves
			// the result at 0.
			return result;
		}
		
		/// <summary>
		/// The fraction of the current level's cost already held, for example 30 of 120 gives 0.25.
		/// Max level reads as full, and a zero cost returns 0 instead of dividing by zero.
		/// </summary>
		public float GetExpProgress()
		{
			float result;
			if (this.IsMaxLevel())
			{
				result = 1f;
			}
			else if (this.GetLevelUpExp() == 0)
			{
				result = 0f;
			}
			else
			{
				result = 1f * this.GetExp() / this.GetLevelUpExp();
			}
			return result;
		}
		
		/// <summary>
		/// The same 0.8 whatever count is passed.
		/// </summary>
		public float GetBaseRate(int count)
		{
			return 0.8f;
		}
		
		/// <summary>
		/// Compares the raw level field. Roles have a max level of 0, so a role counts as maxed
		/// only while its level field is 0.
		/// </summary>
		public bool IsMaxLevel()
		{
			return this.level.value == this.GetMaxLevel();
		}
		
		/// <summary>
		/// The sell price from each kind's table. Roles, pets, chips and operation materials are
		/// worth 0, and emblems (kind 6) throw.
		/// </summary>
		public int GetCost()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aaou[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ymr[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aacs[this.id.value - 2000];
				break;
			case 4:
				result = MaterialGeneralLogic.zsp[this.id.value - 3000];
				break;
			case 5:
			case 8:
			case 9:
			case 10:
				result = 0;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Kinds 1 to 5 get label 10013, a space and GetCost, for example "&lt;label&gt; 120"; a
		/// role always shows 0. Pets, chips and operation materials get an empty string, and kind 6
		/// throws.
		/// </summary>
		public string GetCostText()
		{
			string result;
			switch (this.type.value)
			{
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
				result = LocalizationGeneralLogicData.wvb(10013) + " " + this.GetCost();
				break;
			case 8:
			case 9:
			case 10:
				result = string.Empty;
				break;
			case 6:
			case 7:
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// The localization key of the item's name. Kinds 1 to 5 and 10 come from tables; emblems
		/// from GetEmblemId with a second argument of 0; pets and chips from their PetGeneralLogic
		/// records.
		/// </summary>
		public int GetNameId()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aapg[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ymz[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aacz[this.id.value - 2000];
				break;
			case 4:
				result = MaterialGeneralLogic.zsx[this.id.value - 3000];
				break;
			case 5:
				result = RoleGeneralLogicData.xox[this.id.value - 4000];
				break;
			case 6:
				result = EmblemGeneralLogic.GetEmblemId(this.id.value, 0);
				break;
			case 8:
				result = PetGeneralLogic.GetPetData(this.id.value).GetNameTextKey();
				break;
			case 9:
				result = PetGeneralLogic.GetPetChip(this.id.value).GetNameTextKey();
				break;
			case 10:
				result = OperationMaterialGeneralLogic.zuo[this.id.value - 9000];
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Roles, emblems, pets and operation materials have no group and give 0; chips take the
		/// suit id of their chip record.
		/// </summary>
		public int GetGroupId()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aapk[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ynd[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aadd[this.id.value - 2000];
				break;
			case 4:
				result = MaterialGeneralLogic.ztb[this.id.value - 3000];
				break;
			case 5:
				result = 0;
				break;
			case 6:
				result = 0;
				break;
			case 8:
				result = 0;
				break;
			case 9:
				result = PetGeneralLogic.GetPetChip(this.id.value).GetSuitID();
				break;
			case 10:
				result = 0;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// GetFigurePath turns this number into an asset path.
		/// </summary>
		public int GetFigureId()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aapj[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ync[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aadc[this.id.value - 2000];
				break;
			case 4:
				result = MaterialGeneralLogic.zta[this.id.value - 3000];
				break;
			case 5:
				result = RoleGeneralLogicData.xpc[this.id.value - 4000];
				break;
			case 6:
				result = EmblemGeneralLogic.ypd(this.id.value, 0);
				break;
			case 8:
				result = PetGeneralLogic.GetPetData(this.id.value).GetAvatarSpriteID();
				break;
			case 9:
				result = PetGeneralLogic.GetPetChip(this.id.value).GetSpriteID();
				break;
			case 10:
				result = OperationMaterialGeneralLogic.zur[this.id.value - 9000];
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Roles have rarity 0; every other kind reads its own table or record. GetParticles,
		/// GetScore and GetDisplayRarity for emblems all build on this value.
		/// </summary>
		public int GetRarity()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aaot[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ymq[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aacr[this.id.value - 2000];
				break;
			case 4:
				result = MaterialGeneralLogic.zso[this.id.value - 3000];
				break;
			case 5:
				result = 0;
				break;
			case 6:
				result = EmblemGeneralLogic.ypf(this.id.value, 0);
				break;
			case 8:
				result = PetGeneralLogic.GetPetData(this.id.value).GetQuality();
				break;
			case 9:
				result = PetGeneralLogic.GetPetChip(this.id.value).GetQuality();
				break;
			case 10:
				result = OperationMaterialGeneralLogic.zum[this.id.value - 9000];
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Rarity is read before the switch, so an exception from GetRarity surfaces here first.
		/// For weapons, costumes, passives and pets, rarity up to 2 is NORMAL, 3–4 is SUPER, 5
		/// depends on evolve state, and 6 or more is RAID_SPECIAL.
		/// </summary>
		public EquipmentMetaBase.EQUIPMENT_PARTICLES GetParticles()
		{
			int num = this.GetRarity();
			EquipmentMetaBase.EQUIPMENT_PARTICLES result = EquipmentMetaBase.EQUIPMENT_PARTICLES.NORMAL;
			switch (this.type.value)
			{
			case 1:
			case 2:
			case 3:
			case 8:
				if (num <= 2)
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.NORMAL;
				}
				else if (num <= 4)
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.SUPER;
				}
				else if (num <= 5)
				{
					// At rarity 5 the item shows RAID_SPECIAL only when EquipmentGeneralLogic says
					// it can evolve up and has no suit-show red point; otherwise it shows
					// MAX_LEVEL.
					if (EquipmentGeneralLogic.CheckIfCanEvoUpEquipment(this) && !EquipmentGeneralLogic.HaveRedPointOfSuitShow(this))
					{
						result = EquipmentMetaBase.EQUIPMENT_PARTICLES.RAID_SPECIAL;
					}
					else
					{
						result = EquipmentMetaBase.EQUIPMENT_PARTICLES.MAX_LEVEL;
					}
				}
				else
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.RAID_SPECIAL;
				}
				break;
			// Materials never go beyond MAX_LEVEL, whatever their rarity.
			case 4:
				if (num <= 2)
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.NORMAL;
				}
				else if (num <= 4)
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.SUPER;
				}
				else
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.MAX_LEVEL;
				}
				break;
			case 5:
				result = EquipmentMetaBase.EQUIPMENT_PARTICLES.RAID_SPECIAL;
				break;
			// Chips start one tier higher: up to 4 is SUPER, 5 is MAX_LEVEL, and above 5 is
			// RAID_SPECIAL.
			case 9:
				if (num <= 4)
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.SUPER;
				}
				else if (num <= 5)
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.MAX_LEVEL;
				}
				else
				{
					result = EquipmentMetaBase.EQUIPMENT_PARTICLES.RAID_SPECIAL;
				}
				break;
			case 6:
			case 10:
				result = EquipmentMetaBase.EQUIPMENT_PARTICLES.NORMAL;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// A rarity for display, read from its own tables for kinds 1 to 4; emblems fall back to
		/// GetRarity, and roles and operation materials show 0.
		/// </summary>
		public int GetDisplayRarity()
		{
			int result = 0;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aart[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ynm[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aadk[this.id.value - 2000];
				break;
			case 4:
				result = MaterialGeneralLogic.ztc[this.id.value - 3000];
				break;
			case 5:
				result = 0;
				break;
			case 8:
				result = PetGeneralLogic.GetPetData(this.id.value).GetQuality();
				break;
			case 9:
				result = PetGeneralLogic.GetPetChip(this.id.value).GetQuality();
				break;
			case 6:
				result = this.GetRarity();
				break;
			case 10:
				result = 0;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Roles give 0 and chips 1; pets read it from their data record, and emblems throw.
		/// </summary>
		public int GetMaxLevel()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aaov[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.yms[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aact[this.id.value - 2000];
				break;
			case 4:
				result = MaterialGeneralLogic.zsq[this.id.value - 3000];
				break;
			case 5:
				result = 0;
				break;
			case 8:
				result = PetGeneralLogic.GetPetData(this.id.value).xeo();
				break;
			case 9:
				result = 1;
				break;
			case 10:
				result = OperationMaterialGeneralLogic.zun[this.id.value - 9000];
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Resolves a description text id per kind and localizes it; for chips it then fills the
		/// "#1" and "#2" placeholders.
		/// </summary>
		public string GetDescription()
		{
			int num;
			switch (this.type.value)
			{
			case 1:
				num = WeaponGeneralLogicV2.aaph[this.id.value];
				break;
			case 2:
				num = CostumeGeneralLogicV2.yna[this.id.value - 1000];
				break;
			case 3:
				num = PossiveGeneralLogicV2.aada[this.id.value - 2000];
				break;
			case 4:
				num = MaterialGeneralLogic.zsy[this.id.value - 3000];
				break;
			case 5:
				num = RoleGeneralLogicData.xpa[this.id.value - 4000];
				break;
			case 6:
				// Emblems return their text directly, which skips both the zero check and the chip
				// substitution below.
				return EmblemGeneralLogic.apzx(this.id.value, 0);
			case 8:
				num = PetGeneralLogic.GetPetData(this.id.value).GetDescTextKey();
				break;
			case 9:
				num = PetGeneralLogic.GetPetChip(this.id.value).GetDescTextKey();
				break;
			case 10:
				num = OperationMaterialGeneralLogic.zup[this.id.value - 9000];
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			// A text id of 0 yields an empty string without any lookup.
			string text = ((num == 0) ? string.Empty : LocalizationGeneralLogicData.wvb(num));
			// Substitution needs both kind 9 and a real PetChipMeta instance; an item of kind 9
			// built as another class keeps its placeholders.
			if (this.type.value == 9 && this is PetChipMeta)
			{
				// Every "#1" becomes the chip's yrt() value as text, and every "#2" becomes
				// aqau().
				Regex regex = new Regex("#1");
				if (regex.IsMatch(text))
				{
					string value = (this as PetChipMeta).yrt() + string.Empty;
					text = regex.Replace(text, value);
				}
				Regex regex2 = new Regex("#2");
				if (regex2.IsMatch(text))
				{
					text = regex2.Replace(text, (this as PetChipMeta).aqau());
				}
			}
			return text;
		}
		
		/// <summary>
		/// Emblems give 0; roles have no case and throw, which also makes HasEvolve throw for them.
		/// </summary>
		public int GetEvolveId()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aapi[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ynb[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aadb[this.id.value - 2000];
				break;
			case 8:
				result = PetGeneralLogic.GetPetData(this.id.value).xel();
				break;
			case 9:
				result = PetGeneralLogic.GetPetChip(this.id.value).GetLockedSpriteID();
				break;
			case 4:
				result = MaterialGeneralLogic.zsz[this.id.value - 3000];
				break;
			case 6:
				result = 0;
				break;
			case 10:
				result = OperationMaterialGeneralLogic.zuq[this.id.value - 9000];
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Weapons only; the value comes from the weapon table at the current floored level.
		/// </summary>
		public int GetAmmo()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.GetWeaponStandardAmmoV2(this.id.value, this.GetLevel());
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Weapon damage is the standard damage at the current level times the aapv multiplier,
		/// where a multiplier of 0 counts as 1. For example, 30 with multiplier 3 gives 90, and 30
		/// with multiplier 0 gives 30. Other kinds throw unless a subclass overrides this.
		/// </summary>
		public virtual int GetDamage()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.GetWeaponStandardDamage(this.id.value, this.GetLevel()) * ((WeaponGeneralLogicV2.aapv[this.id.value] == 0) ? 1 : WeaponGeneralLogicV2.aapv[this.id.value]);
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// 0 in the base class; GetStatText shows "-" for a pet whose value is 0.
		/// </summary>
		public virtual float GetCriticalRate()
		{
			return 0f;
		}
		
		/// <summary>
		/// The value read from WeaponGeneralLogicV2.GetWeaponCriticalRateV2 for this weapon and
		/// level, rounded to one decimal: 0.46 becomes 0.5 and 0.44 becomes 0.4.
		/// </summary>
		public virtual float GetFireRate()
		{
			if (this.type.value != 1)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			float num = WeaponGeneralLogicV2.GetWeaponCriticalRateV2(this.id.value, this.GetLevel());
			return Mathf.Round(num * 10f) / 10f;
		}
		
		/// <summary>
		/// Costumes only, looked up by id − 1000 and the current floored level.
		/// </summary>
		public int GetDefense()
		{
			if (this.type.value != 2)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			return CostumeGeneralLogicV2.ynp(this.id.value - 1000, this.GetLevel());
		}
		
		/// <summary>
		/// Pets share one count from PetGeneralLogic.zzu() whatever their id. Materials, emblems,
		/// chips and operation materials have none, and roles read theirs from a table.
		/// </summary>
		public int GetPropCount()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aaqo[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.yng[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aade[this.id.value - 2000];
				break;
			case 4:
				result = 0;
				break;
			case 5:
				result = RoleGeneralLogicData.xpe[this.id.value - 4000];
				break;
			case 6:
				result = 0;
				break;
			case 8:
				result = PetGeneralLogic.zzu();
				break;
			case 9:
				result = 0;
				break;
			case 10:
				result = 0;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// The name of the table's default property at this rank, so it throws wherever
		/// GetDefaultPropId throws.
		/// </summary>
		public virtual string GetPropName(int rank)
		{
			return EquipmentGeneralLogicData.GetAttributeName(this.GetDefaultPropId(rank));
		}
		
		/// <summary>
		/// The property value at a level is the base in column col plus (level − 1) times the
		/// growth stored three columns to the right. For example, a base of 0.1 and growth of 0.02
		/// at level 5 give 0.1 + 4 × 0.02 = 0.18. Roles read the base column alone, with no growth.
		/// </summary>
		public virtual float GetPropParam(int rank, int col, int level)
		{
			float result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aaqq[this.id.value][rank][col] + (float)(level - 1) * WeaponGeneralLogicV2.aaqq[this.id.value][rank][col + 3];
				break;
			case 2:
				result = CostumeGeneralLogicV2.yni[this.id.value - 1000][rank][col] + (float)(level - 1) * CostumeGeneralLogicV2.yni[this.id.value - 1000][rank][col + 3];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aadg[this.id.value - 2000][rank][col] + (float)(level - 1) * PossiveGeneralLogicV2.aadg[this.id.value - 2000][rank][col + 3];
				break;
			case 5:
				result = RoleGeneralLogicData.xpg[this.id.value - 4000][rank][col];
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Reads propIds when InitProps filled them. Otherwise it looks the default property's name
		/// up in wqr and returns the wqq entry at the first matching position, since the two arrays
		/// run in parallel.
		/// </summary>
		public virtual int GetPropId(int index)
		{
			int result;
			if (this.propIds == null)
			{
				string text = this.GetPropName(index);
				for (int i = 0; i < EquipmentGeneralLogicData.wqr.Length; i++)
				{
					if (EquipmentGeneralLogicData.wqr[i] == text)
					{
						result = EquipmentGeneralLogicData.wqq[i];
						return result;
					}
				}
			}
			result = this.propIds[index];
			return result;
		}
		
		/// <summary>
		/// The property id the table assigns to each rank for weapons, costumes and passives; other
		/// kinds throw. InitProps uses it as the order the held properties are arranged in.
		/// </summary>
		public virtual int GetDefaultPropId(int index)
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aaqp[this.id.value][index];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ynh[this.id.value - 1000][index];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aadf[this.id.value - 2000][index];
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// The array's length is GetPropCount, and each slot goes through GetPropId, so stored ids
		/// come before name lookups.
		/// </summary>
		public int[] GetPropIds()
		{
			int[] array = new int[this.GetPropCount()];
			int num = 0;
			while (num < this.GetPropCount())
			{
				array[num] = this.GetPropId(num);
				num++;
			}
			return array;
		}
		
		/// <summary>
		/// Every property counts as unlocked in the base class.
		/// </summary>
		public virtual bool IsPropUnlocked(int index)
		{
			return true;
		}
		
		/// <summary>
		/// The three-argument wrp gives the growth per level for one column of this property; the
		/// two-argument form in GetPropMaxLevel gives its max level.
		/// </summary>
		public virtual float GetPropGrowth(int rank, int index)
		{
			return EquipmentGeneralLogicData.wrp(this.id.value, this.GetPropId(rank), index);
		}
		
		/// <summary>
		/// Reads the value InitProps stored for this rank; kinds that InitProps skips have no list.
		/// </summary>
		public virtual int GetPropValue(int rank)
		{
			return this.propValues[rank];
		}
		
		public virtual int GetPropMaxLevel(int rank)
		{
			return EquipmentGeneralLogicData.wrp(this.id.value, this.GetPropId(rank));
		}
		
		/// <summary>
		/// The base value at level lv plus the property's growth for column col times level. For
		/// example, 0.18 plus a growth of 0.01 times 3 gives 0.21.
		/// </summary>
		public virtual float GetPropParamWithGrowth(int rank, int col, int lv, int level)
		{
			float num = this.GetPropParam(rank, col, lv);
			return num + EquipmentGeneralLogicData.wrp(this.id.value, this.GetPropId(rank), col) * (float)level;
		}
		
		/// <summary>
		/// Only attribute names starting with "TEXT" are treated as localization keys and converted
		/// by wve; any other name gives 0, which GetPropTitle still passes to wvb.
		/// </summary>
		public virtual int GetPropTitleId(int rank)
		{
			string text = EquipmentGeneralLogicData.GetAttributeName(this.GetPropId(rank));
			int result;
			if (!text.StartsWith("TEXT"))
			{
				result = 0;
			}
			else
			{
				result = LocalizationGeneralLogicData.wve(text);
			}
			return result;
		}
		
		/// <summary>
		/// The same rule as GetPropTitleId, but applied to the attribute's skin string.
		/// </summary>
		public virtual int GetPropDescId(int rank)
		{
			string text = EquipmentGeneralLogicData.GetAttributeSkin(this.GetPropId(rank));
			int result;
			if (!text.StartsWith("TEXT"))
			{
				result = 0;
			}
			else
			{
				result = LocalizationGeneralLogicData.wve(text);
			}
			return result;
		}
		
		public string GetPropTitle(int rank)
		{
			return LocalizationGeneralLogicData.wvb(this.GetPropTitleId(rank));
		}
		
		/// <summary>
		/// Fills the numbered placeholders of a property description with values at the current
		/// level.
		/// </summary>
		public string GetPropDescription(int rank)
		{
			int num = this.GetLevel();
			string text = LocalizationGeneralLogicData.wvb(this.GetPropDescId(rank));
			// Placeholders #1 to #6 map to param columns 0 to 5.
			for (int i = 1; i <= 6; i++)
			{
				Regex regex = new Regex("#" + i + "%");
				if (regex.IsMatch(text))
				{
					// "#n%" is handled first, so the value is scaled by 100: a param of 0.125
					// turns "#2%" into "12.5%".
					text = regex.Replace(text, this.FormatNumber(this.GetPropParam(rank, i - 1, num) * 100f) + "%");
				}
				// "4#n" and "6#n" are replaced before the bare "#n", because the bare pattern
				// would otherwise consume their "#n" and leave a stray digit in front. For
				// example, a param of 2.5 turns "4#1" into "10".
				regex = new Regex("4#" + i);
				if (regex.IsMatch(text))
				{
					text = regex.Replace(text, this.FormatNumber(this.GetPropParam(rank, i - 1, num) * 4f));
				}
				regex = new Regex("6#" + i);
				if (regex.IsMatch(text))
				{
					text = regex.Replace(text, this.FormatNumber(this.GetPropParam(rank, i - 1, num) * 6f));
				}
				regex = new Regex("#" + i);
				if (regex.IsMatch(text))
				{
					text = regex.Replace(text, this.FormatNumber(this.GetPropParam(rank, i - 1, num)));
				}
			}
			return text;
		}
		
		/// <summary>
		/// Like GetPropDescription, but values that grow are shown in color c1 inside text colored
		/// c0, with the extra level lv added through the property's growth. Only #1 to #5 are
		/// handled.
		/// </summary>
		public string GetColoredPropDescription(int rank, int lv, Color c0, Color c1)
		{
			int lv2 = this.GetLevel();
			string text = LocalizationGeneralLogicData.wvb(this.GetPropDescId(rank));
			string arg = CommonMenuUIData.jkq(c0);
			string arg2 = CommonMenuUIData.jkq(c1);
			// The whole text is wrapped in c0 first, so each replacement below closes the c0 span,
			// writes its value in c1, and reopens c0.
			text = string.Format("<color=#{0}>{1}</color>", arg, text);
			for (int i = 0; i < 5; i++)
			{
				// The lookbehind skips a "#" right after "=", so the "color=#" tags already in the
				// text are never taken as placeholders.
				Regex regex = new Regex(string.Format("(?<!\\=)#{0}%", i + 1));
				if (regex.IsMatch(text))
				{
					// A property with no growth in this column keeps its plain value in the
					// surrounding c0 color.
					if (this.GetPropGrowth(rank, i) != 0f)
					{
						// In the format, {0} is the value, {1} the c0 code that reopens the base
						// span, and {2} the c1 code for the value.
						text = regex.Replace(text, string.Format("</color><color=#{2}>{0}</color><color=#{1}>", this.FormatNumber(this.GetPropParamWithGrowth(rank, i, lv2, lv) * 100f) + "%", arg, arg2));
					}
					else
					{
						text = regex.Replace(text, this.FormatNumber(this.GetPropParam(rank, i, lv2) * 100f) + "%");
					}
				}
				regex = new Regex(string.Format("(?<!\\=)#{0}", i + 1));
				if (regex.IsMatch(text))
				{
					if (this.GetPropGrowth(rank, i) != 0f)
					{
						text = regex.Replace(text, string.Format("</color><color=#{2}>{0}</color><color=#{1}>", this.FormatNumber(this.GetPropParamWithGrowth(rank, i, lv2, lv)), arg, arg2));
					}
					else
					{
						text = regex.Replace(text, this.FormatNumber(this.GetPropParam(rank, i, lv2)));
					}
				}
			}
			return text;
		}
		
		/// <summary>
		/// 1 when the skill feature string of the property starts with "elemental", otherwise 0.
		/// </summary>
		public int GetPropElement(int rank)
		{
			string text = EquipmentGeneralLogicData.GetSkillFeature(this.GetPropId(rank));
			int result;
			if (text.StartsWith("elemental"))
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}
		
		/// <summary>
		/// Formats with two decimals and trims trailing zeros: 2.00 becomes "2", 1.50 becomes
		/// "1.5", and 12.345 becomes "12.35".
		/// </summary>
		protected string FormatNumber(float f)
		{
			string text = string.Format("{0:f2}", f).Replace(".00", string.Empty);
			if (text.IndexOf(".") != -1 && text.EndsWith("0"))
			{
				text = text.Substring(0, text.Length - 1);
			}
			return text;
		}
		
		/// <summary>
		/// The exp this item gives when used to feed another item, enemyMeta. Pets (8) and emblems
		/// (6) throw.
		/// </summary>
		public float GetFeedValue(EquipmentMetaBase enemyMeta)
		{
			float result;
			switch (this.type.value)
			{
			case 1:
			{
				float num = WeaponGeneralLogicV2.aarx(this.id.value, this.GetLevel());
				// Feeding a weapon multiplies the base by 1.65 when both type strings match and by
				// 1.35 otherwise. For example, a base of 100 gives 165 or 135.
				if (enemyMeta != null && enemyMeta.GetItemType() == this.type.value)
				{
					if (enemyMeta.GetWeaponType() == this.GetWeaponType())
					{
						num *= 1.65f;
					}
					else
					{
						num *= 1.35f;
					}
				}
				result = num;
				break;
			}
			case 2:
			{
				float num = CostumeGeneralLogicV2.yno(this.id.value - 1000, this.GetLevel());
				if (enemyMeta != null && enemyMeta.GetItemType() == this.type.value)
				{
					num *= 1.5f;
				}
				result = num;
				break;
			}
			case 3:
			{
				float num = PossiveGeneralLogicV2.aadm(this.id.value - 2000, this.GetLevel());
				if (enemyMeta != null && enemyMeta.GetItemType() == this.type.value)
				{
					num *= 1.5f;
				}
				result = num;
				break;
			}
			case 4:
			{
				float num = MaterialGeneralLogic.GetSellPrice(this.id.value - 3000, this.GetLevel());
				// With no other item the plain sell price is the feed value.
				if (enemyMeta != null)
				{
					if (enemyMeta.GetItemType() == this.type.value)
					{
						num *= 1.5f;
					}
					else
					{
						// A material whose zsw category is 1, 2 or 3 gets the 1.5 bonus when fed
						// to an item of that kind, and only then.
						switch (MaterialGeneralLogic.zsw[this.id.value - 3000])
						{
						case 1:
							if (enemyMeta.GetItemType() == 1)
							{
								num *= 1.5f;
							}
							break;
						case 2:
							if (enemyMeta.GetItemType() == 2)
							{
								num *= 1.5f;
							}
							break;
						case 3:
							if (enemyMeta.GetItemType() == 3)
							{
								num *= 1.5f;
							}
							break;
						}
					}
				}
				result = num;
				break;
			}
			case 5:
			case 10:
				result = 0f;
				break;
			case 9:
				// Passes enemyMeta's id, so feeding with a chip needs a non-null enemyMeta.
				result = PetGeneralLogic.GetPetFeedExp(this.id.value, enemyMeta.GetId());
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Reads the same table as _BreakTargetIds; virtual so subclasses can supply their own
		/// lists.
		/// </summary>
		public virtual List<int> GetSkillIds()
		{
			return EquipmentGeneralLogicData.GetMetaSameEquipPropID(this.id.value);
		}
		
		public virtual List<int> GetBuffIds()
		{
			return EquipmentGeneralLogicData.GetSpecialEquip(this.id.value);
		}
		
		public virtual List<int> GetEffectIds()
		{
			return EquipmentGeneralLogicData.GetIDsByMetaId(this.id.value);
		}
		
		public virtual List<List<int>> GetSkillGroups()
		{
			return EquipmentGeneralLogicData.GetSlotMetaList(this.id.value);
		}
		
		/// <summary>
		/// A new empty list on each call in the base class.
		/// </summary>
		public virtual List<List<int>> GetExtraGroups()
		{
			return new List<List<int>>();
		}
		
		public virtual List<int> GetTagIds()
		{
			return EquipmentGeneralLogicData.GetMetaIdsByAttributeId(this.id.value);
		}
		
		/// <summary>
		/// The sort key is the per-kind value plus 10000 per star, so stars dominate while the
		/// per-kind value stays below 10000. For example, a value of 350 with 2 stars gives 20350.
		/// Emblems, pets and chips throw.
		/// </summary>
		public int GetSortValue()
		{
			int num;
			switch (this.type.value)
			{
			case 1:
				num = WeaponGeneralLogicV2.aarw(this.id.value, this.GetLevel());
				break;
			case 2:
				num = CostumeGeneralLogicV2.ynn(this.id.value - 1000, this.GetLevel());
				break;
			case 3:
				num = PossiveGeneralLogicV2.aadl(this.id.value - 2000, this.GetLevel());
				break;
			case 4:
				num = MaterialGeneralLogic.GetBuyPrice(this.id.value - 3000, this.GetLevel());
				break;
			case 5:
				num = 0;
				break;
			case 10:
				num = 0;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return num + this.levelProp.value * 10000;
		}
		
		public void SetSelected(bool flag)
		{
			this.selected = flag;
		}
		
		public bool IsSelected()
		{
			return this.selected;
		}
		
		/// <summary>
		/// One line of stat text for rows 1 to 3; any other index returns an empty string. Only
		/// weapons and pets are handled, and all other kinds throw.
		/// </summary>
		public string GetStatText(int index)
		{
			string text = string.Empty;
			switch (this.type.value)
			{
			case 1:
				// Melee weapons show damage, a dash for ammo, and attack speed.
				if (WeaponGeneralLogicV2.aapb[this.id.value] == "near")
				{
					switch (index)
					{
					case 1:
						text = LocalizationGeneralLogicData.wvb(10020) + " " + this.GetDamage();
						break;
					case 2:
						text = LocalizationGeneralLogicData.wvb(10021) + " -";
						break;
					case 3:
						text = string.Concat(new object[]
						{
							LocalizationGeneralLogicData.wvb(10137),
							" ",
							this.GetFireRate(),
							LocalizationGeneralLogicData.wvb(10023)
						});
						break;
					}
				}
				else if (WeaponGeneralLogicV2.aapb[this.id.value] == "place" && WeaponGeneralLogicV2.aapd[this.id.value] == "normal")
				{
					switch (index)
					{
					case 1:
						text = LocalizationGeneralLogicData.wvb(10138) + " " + WeaponGeneralLogicV2.GetWeaponAmmoMaxV2(this.id.value, this.GetLevel());
						break;
					case 2:
						text = LocalizationGeneralLogicData.wvb(10021) + " " + this.GetAmmo();
						break;
					case 3:
						text = string.Concat(new object[]
						{
							LocalizationGeneralLogicData.wvb(10139),
							" ",
							WeaponGeneralLogicV2.GetWeaponOriginAmmoTakenTypeCount(this.id.value, this.GetLevel()),
							"s"
						});
						break;
					}
				}
				else if (WeaponGeneralLogicV2.aapc[this.id.value] == "spray_1")
				{
					switch (index)
					{
					case 1:
						text = LocalizationGeneralLogicData.wvb(10020) + " -";
						break;
					case 2:
						text = LocalizationGeneralLogicData.wvb(10021) + " " + this.GetAmmo();
						break;
					case 3:
						text = string.Concat(new object[]
						{
							LocalizationGeneralLogicData.wvb(10022),
							" ",
							this.GetFireRate(),
							LocalizationGeneralLogicData.wvb(10023)
						});
						break;
					}
				}
				else
				{
					switch (index)
					{
					case 1:
						text = LocalizationGeneralLogicData.wvb(10020) + " " + this.GetDamage();
						break;
					case 2:
						text = LocalizationGeneralLogicData.wvb(10021) + " " + this.GetAmmo();
						break;
					case 3:
						text = string.Concat(new object[]
						{
							LocalizationGeneralLogicData.wvb(10022),
							" ",
							this.GetFireRate(),
							LocalizationGeneralLogicData.wvb(10023)
						});
						break;
					}
				}
				break;
			case 8:
				switch (index)
				{
				case 1:
				{
					int num = this.GetDamage();
					// A damage of 0 shows as "-".
					text = LocalizationGeneralLogicData.wvb(10020) + " " + ((num != 0) ? (num + string.Empty) : "-");
					break;
				}
				case 2:
				{
					float num2 = this.GetCriticalRate();
					// The rate is cut to a whole percent: 0.155 shows "15 %".
					text = LocalizationGeneralLogicData.wvb(10984) + " " + ((num2 != 0f) ? ((int)(num2 * 100f) + " %") : "-");
					break;
				}
				case 3:
				{
					float num3 = this.GetFireRate();
					// The value is inverted and shown with one decimal: 0.5 becomes "2.0" followed
					// by text 10023.
					text = LocalizationGeneralLogicData.wvb(10137) + " " + ((num3 != 0f) ? (1f / num3).ToString("f1") + LocalizationGeneralLogicData.wvb(10023) : "-");
					break;
				}
				}
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return text;
		}
		
		/// <summary>
		/// The raw type string that GetFeedValue compares between two weapons; throws for other
		/// kinds.
		/// </summary>
		public string GetWeaponType()
		{
			if (this.type.value != 1)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			return WeaponGeneralLogicV2.aapb[this.id.value];
		}
		
		/// <summary>
		/// For example, "sniper" gives 3. A string not in WeaponTypes gives 0, the same as
		/// "pistol".
		/// </summary>
		public int GetWeaponTypeIndex()
		{
			int result = 0;
			if (this.type.value != 1)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			for (int i = 0; i < EquipmentMetaBase.WeaponTypes.Length; i++)
			{
				if (WeaponGeneralLogicV2.aapb[this.id.value] == EquipmentMetaBase.WeaponTypes[i])
				{
					result = i;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Pets read their initial active skill from their data record; kinds 4, 5, 6, 9 and 10
		/// give 0.
		/// </summary>
		public int GetSkillId()
		{
			int result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aaqr[this.id.value];
				break;
			case 2:
				result = CostumeGeneralLogicV2.ynj[this.id.value - 1000];
				break;
			case 3:
				result = PossiveGeneralLogicV2.aadh[this.id.value - 2000];
				break;
			case 4:
				result = 0;
				break;
			case 5:
				result = 0;
				break;
			case 6:
				result = 0;
				break;
			case 8:
				result = PetGeneralLogic.GetPetData(this.id.value).GetInitActiveSkillIID();
				break;
			case 9:
				result = 0;
				break;
			case 10:
				result = 0;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// Only weapons, costumes and passives return an array; all other kinds return null, so
		/// callers must check.
		/// </summary>
		public int[] GetMaterialIds()
		{
			int[] result;
			switch (this.type.value)
			{
			case 1:
				result = WeaponGeneralLogicV2.aarx(this.id.value);
				break;
			case 2:
				result = CostumeGeneralLogicV2.apyr(this.id.value - 1000);
				break;
			case 3:
				result = PossiveGeneralLogicV2.aqqz(this.id.value - 2000);
				break;
			case 4:
				result = null;
				break;
			case 5:
				result = null;
				break;
			case 6:
				result = null;
				break;
			case 8:
				result = null;
				break;
			case 9:
				result = null;
				break;
			case 10:
				result = null;
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		/// <summary>
		/// The score is rarity × level × 10, raised by the star factor and by the highest property
		/// value. For example, rarity 4 at level 10 gives 400 before the MiscData factors.
		/// Fractions are dropped by the final cast.
		/// </summary>
		public int GetScore()
		{
			int num = this.GetRarity() * this.GetLevel() * 10;
			int num2 = 0;
			for (int i = 0; i < this.GetPropCount(); i++)
			{
				if (this.GetPropValue(i) > num2)
				{
					num2 = this.GetPropValue(i);
				}
			}
			return (int)((float)num * (1f + MiscData.apsn() * (float)this.GetLevelProp()) * (1f + MiscData.apss() * (float)num2));
		}
		
		/// <summary>
		/// Only a flag of exactly 1 counts as a suit.
		/// </summary>
		public bool IsSuit()
		{
			return this.suitFlag == 1;
		}
		
		public int GetLevelProp()
		{
			return this.levelProp.value;
		}
		
		public void SetLevelProp(int levelProps)
		{
			this.levelProp.value = levelProps;
		}
		
		/// <summary>
		/// Returns a new List, so changes to it do not reach propIds.
		/// </summary>
		public List<int> GetPropIdList()
		{
			return new List<int>(this.propIds.ToArray());
		}
		
		public List<int> GetPropValueList()
		{
			return new List<int>(this.propValues.ToArray());
		}
		
		/// <summary>
		/// The main stat at the current level and stars. Weapons use damage or ammo according to
		/// their describe string, times one plus the star bonus: 90 damage with a 0.2 bonus gives
		/// 108. Costumes scale defense the same way, and passives read a value by stars. Materials,
		/// roles and operation materials give 0; emblems, pets and chips throw.
		/// </summary>
		public float GetMainStat()
		{
			float result = 0f;
			int num = this.type.value;
			switch (num)
			{
			case 1:
			{
				string text = WeaponGeneralLogicV2.GetWeaponShowPropDescribe(this.id.value);
				switch (text)
				{
				case "damage":
					result = this.GetDamage() * (1f + WeaponGeneralLogicV2.GetWeaponShowPropHoldV2(this.id.value, this.levelProp.value));
					break;
				case "ammo":
					result = (float)this.GetAmmo() * (1f + WeaponGeneralLogicV2.GetWeaponShowPropHoldV2(this.id.value, this.levelProp.value));
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
				}
				break;
			}
			case 2:
				result = this.GetDefense() * (1f + CostumeGeneralLogicV2.apyq(this.id.value - 1000, this.levelProp.value));
				break;
			case 3:
				result = (float)PossiveGeneralLogicV2.aqqy(this.id.value - 2000, this.levelProp.value);
				break;
			case 4:
			case 10:
				break;
			case 5:
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		
		public int GetSeriesId()
		{
			return EquipmentGeneralLogic._TransfromToExcelSuitId(this.id.value);
		}
		
		public bool HasEvolve()
		{
			return this.GetEvolveId() != 0;
		}
		
		/// <summary>
		/// Skips id 0 and kinds 4, 5, 9 and 10, leaving their property lists unset. Otherwise it
		/// builds propIds and propValues in the table's default order.
		/// </summary>
		protected void InitProps(byte propsCount, int[] ids, int[] values)
		{
			if (this.id.value != 0)
			{
				if (this.type.value != 4)
				{
					if (this.type.value != 10)
					{
						if (this.type.value != 5)
						{
							if (this.type.value != 9)
							{
								// A packet count that differs from the table count, or a count of
								// 0, discards the packet and uses the defaults with values of 0.
								if ((int)propsCount != this.GetPropCount() || (int)propsCount == 0)
								{
									this.propIds = new SafeList<int>(this.GetPropCount());
									this.propValues = new SafeList<int>(this.GetPropCount());
									for (int i = 0; i < this.GetPropCount(); i++)
									{
										this.propIds[i] = this.GetDefaultPropId(i);
										this.propValues[i] = 0;
									}
								}
								else
								{
									this.propIds = new SafeList<int>((int)propsCount);
									this.propValues = new SafeList<int>((int)propsCount);
									for (int i = 0; i < (int)propsCount; i++)
									{
										int num = this.GetDefaultPropId(i);
										bool flag = false;
										// Each default id is looked up anywhere in the packet, and
										// the first match wins. For example, defaults [7, 3] with
										// packet ids [3, 7] and values [2, 5] give ids [7, 3] and
										// values [5, 2].
										for (int j = 0; j < (int)propsCount; j++)
										{
											if (ids[j] == num)
											{
												this.propIds[i] = ids[j];
												this.propValues[i] = values[j];
												flag = true;
												break;
											}
										}
										if (!flag)
										{
											// A default id missing from the packet is logged, then
											// kept with a value of 0.
											SuperDebug.LogError(LogCategory.Assert, "local propID is missing in packet:" + string.Format("{0} {1}", this.id.value, num));
											this.propIds[i] = num;
											this.propValues[i] = 0;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Figures are grouped by hundreds under the path: id 257 gives "Part3/257" and id 5 gives
		/// "Part1/005".
		/// </summary>
		public string GetFigurePath()
		{
			int num = this.GetFigureId();
			return string.Concat(new object[]
			{
				"MenusV2/Equipment/AllEquipmentFigures/Part",
				num / 100 + 1,
				"/",
				num.ToString("000")
			});
		}
		
		/// <summary>
		/// The kind code that selects which table each getter reads.
		/// </summary>
		protected SafeInt type;
		
		/// <summary>
		/// The table id; each getter subtracts the start of the kind's range before indexing.
		/// </summary>
		protected SafeInt id;
		
		protected int gid;
		
		/// <summary>
		/// Holds the level for progressing items and the count for stackable ones.
		/// </summary>
		protected SafeInt level;
		
		protected SafeInt exp;
		
		/// <summary>
		/// A UI selection mark, set only through SetSelected.
		/// </summary>
		protected bool selected;
		
		protected byte suitFlag;
		
		/// <summary>
		/// The star count, used by the score, the sort key, the main stat and StarRatio.
		/// </summary>
		private SafeInt levelProp;
		
		/// <summary>
		/// Parallel to propValues, with one entry per property rank; left unset for the kinds
		/// InitProps skips.
		/// </summary>
		protected SafeList<int> propIds;
		
		protected SafeList<int> propValues;
		
		/// <summary>
		/// Localization ids with the same values as the literals GetStatText passes to wvb.
		/// </summary>
		public const int TextSecondsSuffix = 10023;
		
		public const int TextDamage = 10020;
		
		public const int TextAmmo = 10021;
		
		public const int TextFireRate = 10022;
		
		public const int TextAttackSpeed = 10137;
		
		public const int TextPlaceDamage = 10138;
		
		public const int TextDuration = 10139;
		
		public const int TextCriticalRate = 10984;
		
		/// <summary>
		/// The order defines the indexes GetWeaponTypeIndex returns.
		/// </summary>
		private static readonly string[] WeaponTypes = new string[]
		{
			"pistol",
			"shotgun",
			"autogun",
			"sniper",
			"rpg",
			"near",
			"throw",
			"place",
			"special"
		};
		
		/// <summary>
		/// Display tiers in rising order, chosen by GetParticles from kind and rarity.
		/// </summary>
		public enum EQUIPMENT_PARTICLES
		{
			NORMAL,
			SUPER,
			MAX_LEVEL,
			RAID_SPECIAL
		}
	}
}
