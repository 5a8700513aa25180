/*
 * Loads the weapon table, a tab-separated text asset, into static parallel arrays where a weapon's
 * row number is its id and slot 0 is kept for the bare fist. LoadWeaponData, run by InitStatics,
 * fills every array at once, so all getters need it to have run first. Most stat getters read a
 * pair of columns as a straight line over the level: base plus (level - 1) times growth. The
 * property getters combine per-weapon property blocks with EquipmentGeneralLogicData. The short
 * names at the end expose the same arrays and methods again; ID_TO_WEAPON_TYPE_DICT and
 * AllWeaponId build a new array on each read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace QuavaVan
{
public class WeaponGeneralLogicV2
{
	public const string INT_FIELD_DATA_WEAPON = "Data/WeaponDataV2";//武器数据
	/// <summary>
	/// Set to the number of data rows read, which is also the highest weapon id.
	/// </summary>
	public static int UnlockWeaponCount;
	/// <summary>
	/// Column 0 of each row; slot 0 is left null.
	/// </summary>
	public static string[] WeaponID;
	public static SafeList<int> Level;
	public static SafeList<int> Exp;
	public static SafeList<int> LinkNum;
	public static SafeList<int> IsLock;
	public static SafeList<int> IsEquip;
	public static SafeList<float> EquipX;
	public static SafeList<float> EquipY;
	public static SafeList<float> EquipZ;
	public static SafeList<float> EquipAngle;
	public static SafeList<string> Model;
	public static SafeList<string> Prefab;
	public static SafeList<string> Icon;
	public static SafeList<string> Name;
	public static SafeList<string> Desc;
	
	/// <summary>
	/// ElementType comes from column 89, not from the run of columns 15 to 18 that the other four
	/// use.
	/// </summary>
	public static int[] Type;
	public static int[] Color;
	public static int[] SubType;
	public static int[] Category;
	public static int[] ElementType;
	
	public static SafeList<float> StandardInterval;
	public static SafeList<float> CriticalRate1;
	public static SafeList<float> CriticalRate2;
	public static SafeList<float> CriticalRate3;
	public static SafeList<float> CriticalRate4;
	public static SafeList<float> InitialCriticalRate;
	public static SafeList<float> AttackFaceRate;
	public static SafeList<float> FirestoneGrowthValue;
	public static SafeList<float> KillerGrowthValue;
	public static SafeList<int> DefaultSpecialAdd;
	public static SafeList<int> OriginAtk;
	public static SafeList<int> OriginDamage;
	public static SafeList<float> HitJudgeX;
	public static SafeList<float> HitJudgeY;
	public static SafeList<float> HitJudgeZ;
	public static SafeList<float> HitJudgeRadius;
	public static SafeList<float> UpValue;
	public static SafeList<float> DownValue;
	public static SafeList<float> InitialSpeed;
	public static SafeList<float> AccelerationSpeed;
	public static SafeList<float> ExtraParam1;
	public static SafeList<float> ExtraParam2;
	public static SafeList<int> AccPropType;
	public static SafeList<float> MaxDistance;
	public static SafeList<float> StorageTime;
	public static SafeList<float> ExtraParam3;
	public static SafeList<float> ExtraParam4;
	public static SafeList<int> OriginAmmoMax;
	public static SafeList<float> AmmoMaxGrowth;
	public static SafeList<int> BaseAddCount;
	/// <summary>
	/// Per weapon, the ids of its base properties in table order; BaseAddValue holds, at the same
	/// position, that property's six numbers.
	/// </summary>
	public static SafeList<int>[] BaseAddID;//基础属性
	public static List<SafeList<float>>[] BaseAddValue;
	
	public static int[] FirestoneGetType;
	public static SafeList<float> FirestoneGetValue;
	
	/// <summary>
	/// Column 87, trimmed; the Hold and Ammo getters compare it with "damage" and "ammo".
	/// </summary>
	public static string[] SkillText;//武器技能	
	public static string[] AmmoName;//子弹名称
	public static int[] SkillAdd;//武器技能属性加成	
	
	/// <summary>
	/// Column 91's semicolon list of nonzero ids.
	/// </summary>
	public static SafeList<int>[] AmmoAdd;//子弹技能加成	
	//动画相关
	public static string[] Stand_ReadyAnimName;//站立奔跑的动画
	public static string[] Stand_ByAnimName;
	public static string[] RunAnimName;
	public static string[] RunShootAnimName;
	public static string[] StandByShootAnimName;
	public static string[] StandByShootForRunAnimName;
	public static string[] StandByShootOnceAnimName;
	public static string[] StandByHoldAnimName;
	public static string[] StandByDropAnimName;
	public static string[] HitAnimName;
	public static string[] RunHitAnimName;
	public static string[] RunReadyAnimName;
	public static string[] StandByLoadAnimName;
	public static string[] RunLoadAnimName;
	public static string[] LineAnimName;
	/// <summary>
	/// These are looked up by the weapon's prefab name through WeaponGeneralLogicDataV2.
	/// </summary>
	public static Vector3[] offset;
	public static Vector2[] ammoOffset;
	public static Vector2[] ammolineOffset;
	public static Vector2[] hitOffset;
	public static Vector2[] circleVectorOffset;
	public static int[] ammoloadCount;
	public static int[] AmmoLoadTypeCount;
	/// <summary>
	/// A copy of column 2 (Exp) per row, written even for rows too short to parse.
	/// </summary>
	public static SafeList<int> WeaponColor;
	
	public static void LoadWeaponData ()
	{
		// The asset must exist and be a TextAsset; otherwise the cast yields null and reading text
		// throws.
		TextAsset textAsset = AssetBundleData.LoadAsset(INT_FIELD_DATA_WEAPON) as TextAsset;
		string[] lines = textAsset.text.Split('\n');
		int lineCount = 0;
		// Counts lines up to the first empty one. A header, three rows and a final newline split
		// into five parts with the last one empty, so lineCount is 4. Rows after a blank line are
		// never read.
		while (lineCount < lines.Length && lines[lineCount].Length >= 1) {
			lineCount++;
		}
		int count = lineCount - 1;
		int size = count + 1;
		
		WeaponID = new string[size];
		Level = new SafeList<int>(size);
		Exp = new SafeList<int>(size);
		LinkNum = new SafeList<int>(size);
		IsLock = new SafeList<int>(size);
		IsEquip = new SafeList<int>(size);
		EquipX = new SafeList<float>(size);
		EquipY = new SafeList<float>(size);
		EquipZ = new SafeList<float>(size);
		EquipAngle = new SafeList<float>(size);
		Model = new SafeList<string>(size);
		Prefab = new SafeList<string>(size);
		Icon = new SafeList<string>(size);
		Name = new SafeList<string>(size);
		Desc = new SafeList<string>(size);
		Type = new int[size];
		Color = new int[size];
		SubType = new int[size];
		Category = new int[size];
		ElementType = new int[size];
		StandardInterval = new SafeList<float>(size);
		CriticalRate1 = new SafeList<float>(size);
		CriticalRate2 = new SafeList<float>(size);
		CriticalRate3 = new SafeList<float>(size);
		CriticalRate4 = new SafeList<float>(size);
		InitialCriticalRate = new SafeList<float>(size);
		AttackFaceRate = new SafeList<float>(size);
		FirestoneGrowthValue = new SafeList<float>(size);
		KillerGrowthValue = new SafeList<float>(size);
		DefaultSpecialAdd = new SafeList<int>(size);
		OriginAtk = new SafeList<int>(size);
		OriginDamage = new SafeList<int>(size);
		HitJudgeX = new SafeList<float>(size);
		HitJudgeY = new SafeList<float>(size);
		HitJudgeZ = new SafeList<float>(size);
		HitJudgeRadius = new SafeList<float>(size);
		UpValue = new SafeList<float>(size);
		DownValue = new SafeList<float>(size);
		InitialSpeed = new SafeList<float>(size);
		AccelerationSpeed = new SafeList<float>(size);
		ExtraParam1 = new SafeList<float>(size);
		ExtraParam2 = new SafeList<float>(size);
		AccPropType = new SafeList<int>(size);
		MaxDistance = new SafeList<float>(size);
		StorageTime = new SafeList<float>(size);
		ExtraParam3 = new SafeList<float>(size);
		ExtraParam4 = new SafeList<float>(size);
		OriginAmmoMax = new SafeList<int>(size);
		AmmoMaxGrowth = new SafeList<float>(size);
		BaseAddCount = new SafeList<int>(size);
		BaseAddID = new SafeList<int>[size];
		BaseAddValue = new List<SafeList<float>>[size];
		FirestoneGetType = new int[size];
		FirestoneGetValue = new SafeList<float>(size);
		SkillText = new string[size];
		AmmoName = new string[size];
		SkillAdd = new int[size];
		AmmoAdd = new SafeList<int>[size];
		Stand_ReadyAnimName = new string[size];
		Stand_ByAnimName = new string[size];
		RunAnimName = new string[size];
		RunShootAnimName = new string[size];
		StandByShootAnimName = new string[size];
		StandByShootForRunAnimName = new string[size];
		StandByShootOnceAnimName = new string[size];
		StandByHoldAnimName = new string[size];
		StandByDropAnimName = new string[size];
		HitAnimName = new string[size];
		StandByLoadAnimName = new string[size];
		RunHitAnimName = new string[size];
		RunLoadAnimName = new string[size];
		RunReadyAnimName = new string[size];
		LineAnimName = new string[size];
		offset = new Vector3[size];
		ammoOffset = new Vector2[size];
		ammolineOffset = new Vector2[size];
		hitOffset = new Vector2[size];
		circleVectorOffset = new Vector2[size];
		ammoloadCount = new int[size];
		AmmoLoadTypeCount = new int[size];
		WeaponColor = new SafeList<int>(size);
		UnlockWeaponCount = count;
		
		for (int id = 1; id <= count; id++) {
			string[] cols = lines[id].Split('\t');
			// Rows under 49 columns leave their slot at default values, but the body reads up to
			// column 91, so a row that is parsed needs at least 92 columns.
			if (cols.Length >= 49) {
				WeaponID[id] = cols[0];
				Level[id] = int.Parse(cols[1]);
				Exp[id] = int.Parse(cols[2]);
				LinkNum[id] = int.Parse(cols[3]);
				IsLock[id] = int.Parse(cols[4]);
				IsEquip[id] = int.Parse(cols[5]);
				EquipX[id] = float.Parse(cols[6], CultureInfo.InvariantCulture);
				EquipY[id] = float.Parse(cols[7], CultureInfo.InvariantCulture);
				EquipZ[id] = float.Parse(cols[8], CultureInfo.InvariantCulture);
				EquipAngle[id] = float.Parse(cols[9], CultureInfo.InvariantCulture);
				Model[id] = cols[10];
				Prefab[id] = cols[11];
				Icon[id] = cols[12];
				Name[id] = cols[13];
				Desc[id] = cols[14];
				Type[id] = int.Parse(cols[15]);
				Color[id] = int.Parse(cols[16]);
				SubType[id] = int.Parse(cols[17]);
				Category[id] = int.Parse(cols[18]);
				ElementType[id] = int.Parse(cols[89]);
				StandardInterval[id] = float.Parse(cols[19], CultureInfo.InvariantCulture);
				// The four critical-rate fields are filled out of name order: column 20 goes to
				// CriticalRate2, 21 to CriticalRate4, 22 to CriticalRate1 and 23 to CriticalRate3.
				// The level getters below rely on this mapping.
				CriticalRate2[id] = float.Parse(cols[20], CultureInfo.InvariantCulture);
				CriticalRate4[id] = float.Parse(cols[21], CultureInfo.InvariantCulture);
				CriticalRate1[id] = float.Parse(cols[22], CultureInfo.InvariantCulture);
				CriticalRate3[id] = float.Parse(cols[23], CultureInfo.InvariantCulture);
				InitialCriticalRate[id] = float.Parse(cols[24], CultureInfo.InvariantCulture);
				AttackFaceRate[id] = float.Parse(cols[25], CultureInfo.InvariantCulture);
				FirestoneGrowthValue[id] = float.Parse(cols[26], CultureInfo.InvariantCulture);
				KillerGrowthValue[id] = float.Parse(cols[27], CultureInfo.InvariantCulture);
				DefaultSpecialAdd[id] = int.Parse(cols[28]);
				OriginAtk[id] = int.Parse(cols[29]);
				OriginDamage[id] = int.Parse(cols[30]);
				HitJudgeX[id] = float.Parse(cols[31], CultureInfo.InvariantCulture);
				HitJudgeY[id] = float.Parse(cols[32], CultureInfo.InvariantCulture);
				HitJudgeZ[id] = float.Parse(cols[33], CultureInfo.InvariantCulture);
				HitJudgeRadius[id] = float.Parse(cols[34], CultureInfo.InvariantCulture);
				UpValue[id] = float.Parse(cols[35], CultureInfo.InvariantCulture);
				DownValue[id] = float.Parse(cols[36], CultureInfo.InvariantCulture);
				InitialSpeed[id] = float.Parse(cols[37], CultureInfo.InvariantCulture);
				AccelerationSpeed[id] = float.Parse(cols[38], CultureInfo.InvariantCulture);
				ExtraParam1[id] = float.Parse(cols[39], CultureInfo.InvariantCulture);
				ExtraParam2[id] = float.Parse(cols[40], CultureInfo.InvariantCulture);
				AccPropType[id] = int.Parse(cols[41]);
				MaxDistance[id] = float.Parse(cols[42], CultureInfo.InvariantCulture);
				StorageTime[id] = float.Parse(cols[43], CultureInfo.InvariantCulture);
				ExtraParam3[id] = float.Parse(cols[44], CultureInfo.InvariantCulture);
				ExtraParam4[id] = float.Parse(cols[45], CultureInfo.InvariantCulture);
				OriginAmmoMax[id] = int.Parse(cols[46]);
				AmmoMaxGrowth[id] = float.Parse(cols[47], CultureInfo.InvariantCulture);
				BaseAddCount[id] = int.Parse(cols[48]);
				
				BaseAddID[id] = new SafeList<int>();
				BaseAddValue[id] = new List<SafeList<float>>();
				// Property block j starts at column 49 + 7j with the id, then six floats, so block
				// 1 has its id at 56 and its values at 57 to 62. Five blocks fill columns 49 to
				// 83, just before column 84.
				for (int j = 0; j < BaseAddCount[id]; j++) {
					int col = 49 + 7 * j;
					BaseAddID[id].Add(int.Parse(cols[col]));
					SafeList<float> values = new SafeList<float>();
					for (int k = 1; k <= 6; k++) {
						values.Add(float.Parse(cols[col + k], CultureInfo.InvariantCulture));
					}
					BaseAddValue[id].Add(values);
				}
				
				// Column 85 is skipped; column 86 is the multiplier per base type used by
				// GetWeaponShowPropHoldV2.
				FirestoneGetType[id] = int.Parse(cols[84]);
				FirestoneGetValue[id] = float.Parse(cols[86], CultureInfo.InvariantCulture);
				SkillText[id] = cols[87].Trim();
				AmmoName[id] = cols[88].Trim();
				SkillAdd[id] = int.Parse(cols[90]);
				
				// Entries that fail to parse or are 0 are dropped: "3;0;x;7" keeps 3 and 7.
				string[] ammoAdds = cols[91].Split(';');
				AmmoAdd[id] = new SafeList<int>();
				for (int k = 0; k < ammoAdds.Length; k++) {
					int ammoId = 0;
					if (int.TryParse(ammoAdds[k], out ammoId) && ammoId != 0) {
						AmmoAdd[id].Add(ammoId);
					}
				}
				
				// Every animation name is this prefix from the prefab name plus a fixed suffix, so
				// a prefix P gives P_Run.
				string animPrefix = WeaponGeneralLogicDataV2.GetAnimPrefix(Prefab[id]);
				Stand_ReadyAnimName[id] = animPrefix + "_StandByReady";
				Stand_ByAnimName[id] = animPrefix + "_StandBy";
				RunAnimName[id] = animPrefix + "_Run";
				RunShootAnimName[id] = animPrefix + "_RunShoot";
				StandByShootAnimName[id] = animPrefix + "_StandByShoot";
				StandByShootForRunAnimName[id] = animPrefix + "_StandByShootForRun";
				StandByShootOnceAnimName[id] = animPrefix + "_StandByShootOnce";
				StandByHoldAnimName[id] = animPrefix + "_StandByHold";
				StandByDropAnimName[id] = animPrefix + "_StandByDrop";
				HitAnimName[id] = animPrefix + "_StandByHit";
				StandByLoadAnimName[id] = animPrefix + "_StandByLoad";
				RunHitAnimName[id] = animPrefix + "_RunHit";
				RunLoadAnimName[id] = animPrefix + "_RunLoad";
				RunReadyAnimName[id] = animPrefix + "_RunReady";
				LineAnimName[id] = animPrefix + "_Line";
				
				offset[id] = WeaponGeneralLogicDataV2.GetOffset(Prefab[id]);
				ammoOffset[id] = WeaponGeneralLogicDataV2.GetAmmoOffset(Prefab[id]);
				ammolineOffset[id] = WeaponGeneralLogicDataV2.GetAmmoLineOffset(Prefab[id]);
				hitOffset[id] = WeaponGeneralLogicDataV2.GetHitOffset(Prefab[id]);
				circleVectorOffset[id] = WeaponGeneralLogicDataV2.GetCircleVectorOffset(Prefab[id]);
				ammoloadCount[id] = WeaponGeneralLogicDataV2.GetAmmoLoadCount(Prefab[id]);
				AmmoLoadTypeCount[id] = WeaponGeneralLogicDataV2.GetAmmoLoadTypeCount(Prefab[id]);
			}
			// This sits outside the column check, so a short row still copies its Exp, which is
			// then 0.
			WeaponColor[id] = Exp[id];
		}
		
		// Slot 0 gets only these three values, set after the loop; its other fields keep their
		// defaults.
		Model[0] = "near";
		Prefab[0] = "fist";
		Name[0] = "fist";
	}
	
	//自家方法
	public static void InitStatics ()
	{
		// Reloads the whole table; calling it again replaces every array, and WeaponRarity resets
		// on its next read.
		LoadWeaponData();
	}
	
	public static int GetWeaponStandardAtk(int id, int lv)
	{
		// Columns 6 and 7 as a line over the level, truncated: base 100 and growth 15 at level 3
		// give 100 + 2 × 15 = 130.
		return (int)(EquipX[id] + (lv-1)*EquipY[id]);
	}
	
	public static int GetWeaponStandardDamage(int id, int lv)
	{
		// Columns 8 and 9, in the same shape as the attack curve.
		return (int)(EquipZ[id] + (lv-1)*EquipAngle[id]);
	}
	
	public static int GetWeaponStandardHoldV2(int id, int lv)
	{
		// Column 19 plus (lv - 1) times column 22, which loads into CriticalRate1.
		return (int)(StandardInterval[id] + (lv-1)*CriticalRate1[id]);
	}
	
	public static int GetWeaponStandardHoldV2(int id, int lv, int weaponBaseType)
	{
		int baseAttr = GetWeaponStandardHoldV2(id, lv);
		//only damge syn with porp
		if(weaponBaseType > 0) {
			// Scales only when the base type is above 0 and the weapon's keyword is exactly
			// "damage". Base 200 with a column 86 value of 0.1 and base type 2 gives 200 × 1.2 =
			// 240.
			string prop = GetWeaponShowPropDescribe(id);
			if(prop == "damage") {
					baseAttr = (int)(baseAttr * (1.0 + GetWeaponShowPropHoldV2(id, weaponBaseType)));
			}
		}
		return baseAttr;
	}
	
	public static float GetWeaponCriticalRateV2(int id, int lv)
	{
		// Columns 21 and 24, kept as a float with no truncation.
		return CriticalRate4[id] + (lv - 1)*InitialCriticalRate[id];
	}
	
	//will return number
	//int
	public static int GetWeaponStandardAmmoV2(int id, int lv)
	{
		// Columns 20 and 23.
		return (int)(CriticalRate2[id] + (lv - 1)*CriticalRate3[id]);
	}
	
	public static int GetWeaponStandardAmmoV2(int id, int lv, int weaponBaseType)
	{
		int baseAttr = GetWeaponStandardAmmoV2(id, lv);
		//only ammo syn with porp
		if(weaponBaseType > 0) {
			// Uses the same scaling as the hold value, but for weapons whose keyword is "ammo".
			string prop = GetWeaponShowPropDescribe(id);
			if(prop == "ammo") {
					baseAttr = (int)(baseAttr * (1.0 + GetWeaponShowPropHoldV2(id, weaponBaseType)));
			}
		}
		return baseAttr;
	}
	
	public static int GetWeaponAmmoMaxV2(int id, int lv)
	{
		// Columns 46 and 47.
		return (int)(OriginAmmoMax[id] + (lv -1)*AmmoMaxGrowth[id]);
	}
	
	public static int GetWeaponOriginAmmoTakenTypeCount(int id, int lv)
	{
		// Columns 42 and 43.
		return (int)(MaxDistance[id] + (lv -1)*StorageTime[id]);
	}
	
	public static string[] GetAmmoLoadTypeNames(int id)
	{
		// The fist in slot 0 has no property list, so id 0 returns an empty array.
		if(id == 0) {
			return new string[0];
		}
		string[] names = new string[BaseAddID[id].Count];
		for(int i=0; i<BaseAddID[id].Count; i++) {
			// Names are looked up per property id, in the same order as the blocks in the row.
			names[i] = EquipmentGeneralLogicData.GetPropsName(BaseAddID[id][i]);
		}
		return names;
	}
	
    public static int[] GetAmmoLoadTypeID(int id) {
        if(id == 0) {
            return new int[0];
        }
        // Ids come in block order, matching GetAmmoLoadTypeNames position for position.
        return BaseAddID[id].ToArray();
    }
	
	public static float GetWeaponSkillAddCoefficient(int id, int lv)
	{
		// Returns 1 for every weapon and level.
		return 1.0f;
	}
	
	public static float GetWeaponShowPropBase(int id)
	{
		// Column 86 without the base-type factor.
		return FirestoneGetValue[id];
	}
	
	public static float GetWeaponShowPropHoldV2(int id, int weaponBaseType)
	{
		// Column 86 times the base type, for example 0.1 × 2 = 0.2; base type 0 gives 0.
		return FirestoneGetValue[id] * weaponBaseType;
	}
	
	public static string GetWeaponShowPropDescribe(int id)
	{
        return SkillText[id];
	}
	
	/// <summary>
	/// The shining part: the property's scalable value from EquipmentGeneralLogicData times the
	/// shining level, so a shining level of 0 adds nothing.
	/// </summary>
	public static float AmmoInfoValueFitLevel(int weaponId, int ammoId, int shiningLevel, int valueNum)
	{	
		//normally
		return EquipmentGeneralLogicData.GetPropsScalableValue(weaponId, ammoId, valueNum)* shiningLevel;
	}

    public static int[] GetShowNews(int weaponId) {
        // Needs a parsed weapon id; slot 0 and short rows hold no list here.
        return AmmoAdd[weaponId].ToArray();
    }
	
	//3x2, the first row is original, second is level added  
	public static float AmmoInfoValueFitLevel(int weaponId, int lv, int ammoId, int shiningLevel, int valueNum)
	{	
		// Finds the first block on this weapon with the given property id.
		for(int i=0; i<BaseAddID[weaponId].Count; i++) {
			if(BaseAddID[weaponId][i] == ammoId) {
				// valueNum picks the base among the first three numbers, and its growth sits three
				// places on. valueNum 1 at level 4 gives values[1] + 3 × values[4], plus the
				// shining part.
				float value = BaseAddValue[weaponId][i][valueNum] + (lv - 1) * BaseAddValue[weaponId][i][valueNum + 3] + AmmoInfoValueFitLevel(weaponId, ammoId, shiningLevel, valueNum);
				return value;
			}
		}
	    // Reached when the weapon has no block with that property id.
	    throw new MoleExceptions.InvalidStateException(string.Format(": propID not found {0}, {1}", weaponId, ammoId));
	}

        // The names callers use for the members above.
        public static string[] aarw(int id) { return GetAmmoLoadTypeNames(id); }
        public static string[] GetWeaponTags(int id) { return GetAmmoLoadTypeNames(id); }
        public static float aarx(int weaponId, int lv, int ammoId, int shiningLevel, int valueNum) { return AmmoInfoValueFitLevel(weaponId, lv, ammoId, shiningLevel, valueNum); }
        // A weapon's attack and ammo at a level and base type, as the weapon states ask them.
        public static int aarw(int id, int lv, int weaponBaseType) { return GetWeaponStandardHoldV2(id, lv, weaponBaseType); }
        public static int aarx(int id, int lv, int weaponBaseType) { return GetWeaponStandardAmmoV2(id, lv, weaponBaseType); }
        public static float GetBaseWeaponAttributes(int id) { return GetWeaponShowPropBase(id); }
        // The weapon's own key ("place_rpg_battery_3" ...), column 14, which the players and throwers read as aapf.
        public static SafeList<string> wNameTable { get { return Desc; } }
        /// <summary>
        /// These return the same array object rather than a copy, so writes through them change the
        /// table.
        /// </summary>
        public static string[] weaponId { get { return WeaponID; } }
        // Each weapon's type by its id, as a number: its type key's (column 10, aapb) place among the weapon
        // types, as EquipmentMetaBase.GetWeaponTypeIndex gives it (pistol 0; slot 0, the fist, "near").
        // Columns 15 and 16 (Type and Color) hold the weapon's name and description text ids (aapg, aaph).
        public static int[] ID_TO_WEAPON_TYPE_DICT { get { int[] types = new int[WeaponID.Length]; for (int id = 0; id < types.Length; id++) { types[id] = EquipmentMetaBase.Create(id, 1).GetWeaponTypeIndex(); } return types; } }
        /// <summary>
        /// Each read rebuilds the whole array by calling EquipmentMetaBase.Create for every id, so
        /// a caller reading it in a loop pays that cost every time.
        /// </summary>
        public static int[] weaponTypes { get { return ID_TO_WEAPON_TYPE_DICT; } }
        public static string[] weaponIDList { get { return WeaponID; } }
        public static string[] basicWeapons { get { return WeaponID; } }
        /// <summary>
        /// WeaponID has one extra slot for the fist, so this is the data row count: 3 rows give 3.
        /// </summary>
        public static int AllWeaponNum { get { return WeaponID.Length - 1; } }
        public static int tempMaxConfigId { get { return AllWeaponNum; } }
        public static int s_weaponSlotMaximum { get { return AllWeaponNum; } }
        // The weapon table's columns and curves under the names EquipmentMetaBase uses: a
        // weapon's damage and ammo at a level, its rarity (in use and as the table gives it),
        // its property count, default property ids and property values.
        public static int[] aaot { get { return WeaponRarity; } }
        /// <summary>
        /// aaqo, aaqp and aaqq belong together: entry i of the count, the id list and the value
        /// list describe the same weapon.
        /// </summary>
        public static SafeList<int> aaqo { get { return BaseAddCount; } }
        public static SafeList<int>[] aaqp { get { return BaseAddID; } }
        public static List<SafeList<float>>[] aaqq { get { return BaseAddValue; } }
        // The table's columns under the short names the players, bullets, particles and
        // EquipmentMetaBase read, which follow the fields above in their declared order: cost,
        // level cap and exp curve (columns 3 to 5, as in the costume table); the weapon's type
        // ("near", "place" ...), its series ("spray_1" ...), kind and own key ("elect_shot_1" ...);
        // its name, description, evolve, figure and group ids; its critical chance, facing
        // tolerance, damage multiplier, range, angle and depth; its skill id; its animations;
        // and its shown rarity.
        public static SafeList<int> aaou { get { return LinkNum; } }
        public static SafeList<int> aaov { get { return IsLock; } }
        public static SafeList<int> aaow { get { return IsEquip; } }
        public static SafeList<string> aapb { get { return Model; } }
        public static SafeList<string> aapc { get { return Prefab; } }
        public static SafeList<string> aapd { get { return Icon; } }
        public static SafeList<string> aapf { get { return Desc; } }
        public static int[] aapg { get { return Type; } }
        public static int[] aaph { get { return Color; } }
        public static int[] aapi { get { return SubType; } }
        public static int[] aapj { get { return Category; } }
        public static int[] aapk { get { return ElementType; } }
        public static SafeList<float> aapr { get { return AttackFaceRate; } }
        public static SafeList<float> aaps { get { return FirestoneGrowthValue; } }
        public static SafeList<float> aapt { get { return KillerGrowthValue; } }
        public static SafeList<int> aapu { get { return DefaultSpecialAdd; } }
        public static SafeList<int> aapv { get { return OriginAtk; } }
        public static SafeList<float> aapx { get { return HitJudgeX; } }
        public static SafeList<float> aapy { get { return HitJudgeY; } }
        public static SafeList<float> aaqb { get { return UpValue; } }
        public static SafeList<float> aaqd { get { return InitialSpeed; } }
        public static SafeList<float> aaqe { get { return AccelerationSpeed; } }
        public static SafeList<float> aaqf { get { return ExtraParam1; } }
        public static SafeList<float> aaqg { get { return ExtraParam2; } }
        public static int[] aaqr { get { return FirestoneGetType; } }
        public static int[] aaqv { get { return SkillAdd; } }
        /// <summary>
        /// The animation name arrays follow in the order they were filled in LoadWeaponData.
        /// </summary>
        public static string[] aaqx { get { return Stand_ReadyAnimName; } }
        public static string[] aaqy { get { return Stand_ByAnimName; } }
        public static string[] aaqz { get { return RunAnimName; } }
        public static string[] aara { get { return RunShootAnimName; } }
        public static string[] aarb { get { return StandByShootAnimName; } }
        public static string[] aarc { get { return StandByShootForRunAnimName; } }
        public static string[] aard { get { return StandByShootOnceAnimName; } }
        public static string[] aare { get { return StandByHoldAnimName; } }
        public static string[] aarf { get { return StandByDropAnimName; } }
        public static string[] aarg { get { return HitAnimName; } }
        public static string[] aarh { get { return StandByLoadAnimName; } }
        public static string[] aari { get { return RunHitAnimName; } }
        public static string[] aarj { get { return RunLoadAnimName; } }
        public static string[] aark { get { return RunReadyAnimName; } }
        public static string[] aarl { get { return LineAnimName; } }
        /// <summary>
        /// Offsets and load counts come from the prefab lookups, not from table columns.
        /// </summary>
        public static Vector3[] aarm { get { return offset; } }
        public static Vector2[] aarn { get { return ammoOffset; } }
        public static Vector2[] aaro { get { return ammolineOffset; } }
        public static Vector2[] aarp { get { return hitOffset; } }
        public static Vector2[] aarq { get { return circleVectorOffset; } }
        public static int[] aarr { get { return ammoloadCount; } }
        public static int[] aars { get { return AmmoLoadTypeCount; } }
        /// <summary>
        /// Returns WeaponColor, so the same numbers as column 2.
        /// </summary>
        public static SafeList<int> aart { get { return WeaponColor; } }
        // The sort and feed values (the two linear curves of columns 6 to 9), the material ids,
        // the fire rate (a reading: the one float curve over the level), the star ratio, and the
        // placed weapon's strength and time.
        public static int aarw(int id, int lv) { return GetWeaponStandardAtk(id, lv); }
        /// <summary>
        /// Returns the truncated int damage widened to float, so the result never has a fraction.
        /// </summary>
        public static float aarx(int id, int lv) { return GetWeaponStandardDamage(id, lv); }
        /// <summary>
        /// The overload is chosen by argument count: one int returns the ammo id list, two the
        /// damage curve, three the ammo value and five the property value.
        /// </summary>
        public static int[] aarx(int id) { return GetShowNews(id); }
        /// <summary>The throw weapon's second time curve, on the column pair after the placed weapon's time (GetWeaponOriginAmmoTakenTypeCount's 42 and 43): columns 44 and 45.</summary>
        public static float GetForceObjectBySpikeTimes(int id, int lv) { return ExtraParam3[id] + (lv - 1) * ExtraParam4[id]; }
        /// <summary>The weapon meta ids, 1 to AllWeaponNum; slot 0 is left unused.</summary>
        public static int[] AllWeaponId { get { int[] ids = new int[WeaponID.Length]; for (int i = 1; i < ids.Length; i++) { ids[i] = i; } return ids; } }
        /// <summary>The rarity each weapon has in the table: column 2, as in the costume and material tables.</summary>
        public static int[] WeaponDefaultRarity { get { return Exp.ToArray(); } }
        /// <summary>
        /// WeaponRarity caches against the Exp list object. After LoadWeaponData replaces Exp, the
        /// next read rebuilds the array from Exp.ToArray(). Until then, edits to the returned array
        /// persist across reads.
        /// </summary>
        private static SafeList<int> rarityTable;
        private static int[] weaponRarity;
        /// <summary>The rarity in use, which starts as the table's and may be raised by an evolution chain; a reloaded table starts it again.</summary>
        public static int[] WeaponRarity { get { if (rarityTable != Exp) { rarityTable = Exp; weaponRarity = WeaponDefaultRarity; } return weaponRarity; } }
}
}
