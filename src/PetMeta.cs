using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A pet as an item of the player's equipment: its ids, level, mood, skills and the skill values
	/// its table row gives at its skill level. A pet from the server carries its PetItem; one made
	/// from an id alone (a preview) has none and reads as a fresh pet.
	/// </summary>
	public class PetMeta : EquipmentMetaBase
	{
		private PetItem item;

		public PetMeta(int id, int count, byte propCount = 0, int[] ids = null, int[] values = null, byte levelProp = 0)
			: base(id, count, propCount, ids, values, levelProp, BaseEquipmentIDToUniqueID(id))
		{
		}

		public PetMeta(PetItem item)
			: base(item.GetPetID(), 1, gid: BaseEquipmentIDToUniqueID(item.GetPetID()))
		{
			this.item = item;
			SetLevelAndExp(item.GetLevel(), item.GetExp());
		}

		/// <summary>Pets are one of a kind, so a pet's unique id is its base id.</summary>
		public static int BaseEquipmentIDToUniqueID(int baseId)
		{
			return baseId;
		}

		public static int GetEquipmentMetaId(int petId)
		{
			return petId;
		}

		/// <summary>The player's pet of the given id, or null when the player has none.</summary>
		public static PetMeta GetPetMeta(int petId)
		{
			return EquipmentGeneralLogic.GetEquipment(BaseEquipmentIDToUniqueID(petId)) as PetMeta;
		}

		/// <summary>A pet's property slots hold no property until the server's pet item names one (id 0, the unused row).</summary>
		public override int GetDefaultPropId(int index)
		{
			return 0;
		}

		/// <summary>The detail page's attack line: the attack the pet takes into a level at its level
		/// (BasePet's); the pet table holds no attack, crit or rate of its own, so its crit rate stays
		/// the base's 0 and its rate is 0, both shown as "-".</summary>
		public override int GetDamage()
		{
			return (int)(BasePet.ATTACK_PER_LEVEL * Mathf.Max(GetLevel(), 1));
		}

		public override float GetFireRate()
		{
			return 0f;
		}

		/// <summary>The pet skill table holds no text of its own: a pet's skill tab names the skill's
		/// kind (SkillTab's names) and has no name, title or description text (id 0).</summary>
		public override string GetPropName(int rank)
		{
			return string.Empty;
		}

		public override int GetPropTitleId(int rank)
		{
			return 0;
		}

		public override int GetPropDescId(int rank)
		{
			return 0;
		}

		public PetItem GetMeta()
		{
			return item;
		}

		// The pet's colour changes, its resonance and the career value that each colour change
		// adds. The server's pet item carries none of them, so a pet holds none: 0 changes, no
		// resonance and no career values.
		private int discolorNumber;
		private int resonateNumber;
		private int[] careerValues = new int[0];

		public int GetDiscolorNumber() { return discolorNumber; }
		public int GetResonateNumber() { return resonateNumber; }
		public int GetCareerValue(int discolorIndex) { return careerValues[discolorIndex]; }

		private PetDataItem Data
		{
			get { return PetGeneralLogic.GetPetData(GetId()); }
		}

		public int BaseId { get { return GetId(); } }
		public string UniqueId { get { return BaseEquipmentIDToUniqueID(GetId()).ToString(); } }
		public int Exp { get { return GetExp(); } }
		public int MaxLevel { get { return GetMaxLevel(); } }
		public int Concentration { get { return item == null ? 0 : item.GetHapiness(); } }
		public int Skill0 { get { return SkillLevels(0); } }
		public PetUltraSkillType UltraSkillType { get { return item == null ? PetUltraSkillType.Active : item.GetUltraSkillIndex(); } }
		public int SpSkill { get { return (int)UltraSkillType; } }
		public float CurrentSync { get { return GetSYNRatio(); } }
		public int QualityNum { get { return Data == null ? 0 : Data.GetQuality(); } }
		public int NormalSkillLength { get { return item == null ? 0 : item.GetNormalSkillLevels().Length; } }

		/// <summary>The level of the pet's skill in the given slot; 1 for a pet without its item.</summary>
		public int SkillLevels(int slot)
		{
			return item == null ? 1 : item.GetNormalSkillLevel(slot);
		}

		public int NormalSkills(int slot) { return SkillLevels(slot); }
		public int GetRealBaseID() { return GetId(); }
		public int GetMID() { return GetId(); }
		public int GetSkillLevel() { return item == null ? 1 : item.GetNormalSkillLevel(); }
		public int GetStar() { return item == null ? 0 : item.GetHardLevel(); }
		public int GetBreakLevel() { return GetStar(); }
		public int GetSessionNumber() { return GetStar(); }
		public int[] GetSlotBaseId() { return item == null ? new int[0] : item.GetNormalSkillLevels(); }
		public int[] GetSlotTypeIds() { return item == null ? new int[0] : item.GetUnlockLevels(); }
		public float GetEmotion() { return Concentration; }
		public float GetEatenFoodNum() { return GetExp(); }
		public int GetNeededFoodNum() { return GetLevelUpExp(); }
		public bool GetFavorite(int foodType) { return PetGeneralLogic.IsFeedTypeUsable(GetId(), foodType); }
		public int GetPetClass() { return Data == null ? 0 : Data.GetType(); }
		public float GetPetValue() { return GetScore(); }
		public int GetMaxAttackInfo() { return Data == null ? 0 : Data.GetMaxAttackSkillLevel(); }
		public bool HasMaxDefendInfo() { return Data != null && Data.GetMaxPassiveSkillLevel() > 0; }
		public int PowerLimit() { return Data == null ? 0 : Data.GetEvolveMaxLevel(); }

		/// <summary>Synchronisation is the pet's level and its progress to the next.</summary>
		public string GetSYNLevel() { return GetLevel().ToString(); }
		public float GetSYNRatio() { return GetExpProgress(); }
		public float GetMaxSYNLevel() { return GetMaxLevel(); }
		public int GetExpTillNextLevel(int level) { return GetLevelUpExp(level); }

		/// <summary>The skill in the given slot: its type, and its value col (0 or 1) at the pet's level of that skill.</summary>
		public int GetSkillType(int slot)
		{
			return Data == null ? 0 : Data.GetSkillDamageType(slot);
		}

		public float GetSkillValue(int slot, int col)
		{
			PetDataItem data = Data;
			if (data == null)
			{
				return 0f;
			}
			return col == 0 ? data.GetSkillValue1(slot, SkillLevels(slot), 1) : data.GetSkillValue2(slot, SkillLevels(slot));
		}

		public float ysd(int slot, int col) { return GetSkillValue(slot, col); }
		public float GetSkillCoefficient(int slot, int col) { return GetSkillValue(slot, col); }
		public float GetGrowthAttrValue(int slot, int col) { return GetSkillValue(slot, col); }
		public float getLevelValue(int slot, int col) { return GetSkillValue(slot, col); }
		public string __ne77b9a9ae9e30b0dbdb6f510(int slot) { return GetPropName(slot); }
		public string GetGrowthAttrRule(int slot) { return GetPropName(slot); }
		public string getLevelKey(int slot) { return GetPropName(slot); }
		public string GetSkillElement(int slot) { return Data == null ? string.Empty : Data.GetSkillColorType(slot).ToString(); }

		/// <summary>The level the skill in the given slot unlocks at.</summary>
		public float ysd(int slot)
		{
			if (item == null)
			{
				return 0f;
			}
			int[] unlock = item.GetUnlockLevels();
			return slot < unlock.Length ? unlock[slot] : 0f;
		}

		public float GetPropShowLevel(int slot) { return SkillLevels(slot); }
		public float GetSkillCoin(int slot) { return GetSkillValue(slot, 1); }
		public string GetPropActiveCost(int slot) { return GetSkillValue(slot, 0).ToString("f0"); }
		public string GetPropCoolDownDesc(int slot) { return GetSkillValue(slot, 1).ToString("f1"); }

		public string GetDynamicActiveCost(int slot, float level, Color textColor, Color numberColor)
		{
			return "[" + ColorToHex(textColor) + "]" + GetPropName(slot) + "[-] [" + ColorToHex(numberColor) + "]" + GetSkillValue(slot, 0).ToString("f0") + "[-]";
		}

		private static string ColorToHex(Color c)
		{
			return ((int)(c.r * 255f)).ToString("X2") + ((int)(c.g * 255f)).ToString("X2") + ((int)(c.b * 255f)).ToString("X2");
		}

		/// <summary>The star the skill in the given slot is raised to.</summary>
		public int __n1f18d650d205d71d934c3646(int slot)
		{
			return GetStar();
		}

		/// <summary>The skill's second value at the given level and star.</summary>
		public float __nef6cbd2161eaea7943ce8693(int slot, int col, int level, int star)
		{
			return Data == null ? 0f : Data.GetSkillValue2(slot, level, 1, star);
		}
	}
}
