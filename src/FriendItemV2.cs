/*
 * Holds one friend's profile as the client receives it: ID, name, level, emblem data, favourite
 * flag, last-active time, and nine equipment slots, each with an ID, level, star, break value and
 * three skill levels and tiers. Setters fill the slots one at a time, and SetPet fills slot 8 from
 * a pet record. The read side turns the slots into display values: a relative last-active text,
 * equipment power and score totals built through EquipmentMetaBase, a role score, and a total HP
 * that combines slot 0, slots 4 to 6, slot 7 and weapon slots 1 to 3. It also derives a progress
 * index, which GetHeadSpriteID returns. One-line aliases at the end give other callers their own
 * names.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
	public class FriendItemV2
	{
		public const int NameTextId = 10112;

		public const int MinutesAgoTextId = 10108;

		public const int HoursAgoTextId = 10109;

		public const int DaysAgoTextId = 10110;

		public const int LongAgoTextId = 10111;

		public const int SkillSlotCount = 3;

		private int baseToukaID;

		private int baseUID;

		private string baseName;

		private int baseLevel;

		private int baseAdventureRank;

		private bool baseIsOnline;

		private int baseLastLoginTime;

		private int[] equipment_id_list;

		private int[] equipment_level_list;

		private int[] pet_level_list;

		private int[] pet_ranking_list;

		private int[,] skill_level_table;

		private int[,] skill_tier_table;

		private int baseAvatarCostumeID;

		private int baseSortOrder;

		private string baseComment;

		private int baseEmblemSeries;

		private PetMeta basePet;

		/// <summary>
		/// Arrays are sized for 9 slots (0 to 8) and 3 skill columns, matching SkillSlotCount;
		/// every slot argument below must stay in 0..8 or the array access throws.
		/// </summary>
		public FriendItemV2(int toukaID)
		{
			this.baseToukaID = toukaID;
			this.baseUID = 0;
			this.baseName = string.Empty;
			this.baseComment = string.Empty;
			this.baseLevel = 0;
			this.baseAdventureRank = 0;
			this.baseIsOnline = false;
			this.baseLastLoginTime = 0;
			this.equipment_id_list = new int[9];
			this.equipment_level_list = new int[9];
			this.pet_level_list = new int[9];
			this.pet_ranking_list = new int[9];
			this.skill_level_table = new int[9, 3];
			this.skill_tier_table = new int[9, 3];
			this.baseAvatarCostumeID = 0;
			this.baseSortOrder = 0;
			this.baseEmblemSeries = 0;
		}

		public void SetFriendId(int id)
		{
			this.baseToukaID = id;
		}

		/// <summary>
		/// Writes the same field that GetStage returns and IsSpecialStatus tests.
		/// </summary>
		public void SetStage(int rank)
		{
			this.baseUID = rank;
		}

		public void SetLastActiveTime(int seconds)
		{
			this.baseLastLoginTime = seconds;
		}

		public void SetNickname(string name)
		{
			this.baseName = name;
		}

		public void SetLevel(int level)
		{
			this.baseLevel = level;
		}

		/// <summary>
		/// The value is dropped unless VIPGeneralLogic.TripOnCustomAvatarEnhancement() returns
		/// true, leaving the emblem at its earlier value (0 for a new item).
		/// </summary>
		public void SetEmblemId(int ar)
		{
			if (!VIPGeneralLogic.TripOnCustomAvatarEnhancement())
			{
				return;
			}
			this.baseAdventureRank = ar;
		}

		public void SetIsFavorite(bool online)
		{
			this.baseIsOnline = online;
		}

		public void SetEquipmentSlot(int slot, int baseID, int level)
		{
			// Stores the ID combined with the slot by EquipmentGeneralLogic.CombineEquipmentID;
			// GetEquipmentTypeId reads it back through DecomposeWeaponHash.
			this.equipment_id_list[slot] = EquipmentGeneralLogic.CombineEquipmentID(baseID, slot);
			this.equipment_level_list[slot] = level;
		}

		public void SetEquipment(int slot, int baseID, int level, int mLevel, byte mSlotCnt, int[] mSlot, byte[] mType)
		{
			this.SetEquipmentSlot(slot, baseID, level);
			// mLevel is what GetEquipmentStarAt returns and mSlotCnt is what GetEquipmentBreak
			// returns.
			this.pet_level_list[slot] = mLevel;
			this.pet_ranking_list[slot] = (int)mSlotCnt;
			// mSlot may hold at most 3 entries and mType at least as many as mSlot, or the copy
			// throws; columns past mSlot.Length keep their earlier values.
			for (int i = 0; i < mSlot.Length; i++)
			{
				this.skill_level_table[slot, i] = mSlot[i];
				this.skill_tier_table[slot, i] = (int)mType[i];
			}
		}

		public void SetScore(int avatar_id)
		{
			this.baseAvatarCostumeID = avatar_id;
		}

		/// <summary>
		/// An empty or null name falls back to the localized NameTextId text followed by the friend
		/// ID.
		/// </summary>
		public string GetDisplayName()
		{
			if (this.baseName != null && this.baseName.Length > 0)
			{
				return this.baseName;
			}
			return LocalizationGeneralLogicData.GetTextV2(10112) + this.baseToukaID;
		}

		public int GetFriendId()
		{
			return this.baseToukaID;
		}

		public string GetNickname()
		{
			return this.baseName;
		}

		public int GetStage()
		{
			return this.baseUID;
		}

		public int GetLastActiveTime()
		{
			return this.baseLastLoginTime;
		}

		public string GetLastActiveText()
		{
			int num = GlobalVars.GetCurrentUnixTimestamp() - this.baseLastLoginTime;
			// Elapsed seconds below 60, including a last-active time in the future, are raised to
			// 60 so the text shows at least one minute. Under an hour shows minutes, under a day
			// hours, under a week days, all by integer division; e.g. 7,300 s gives 2 hours. A
			// week or more shows the fixed long-ago text.
			int num2 = (num < 60) ? 60 : (GlobalVars.GetCurrentUnixTimestamp() - this.baseLastLoginTime);
			// The #1 in each localized template is replaced with the count; a template without #1
			// is returned unchanged.
			Regex regex = new Regex("#1");
			if (num2 < 3600)
			{
				string growUpSkillInfo = LocalizationGeneralLogicData.GetTextV2(10108);
				if (regex.IsMatch(growUpSkillInfo))
				{
					growUpSkillInfo = regex.Replace(growUpSkillInfo, string.Empty + num2 / 60);
				}
				return growUpSkillInfo;
			}
			if (num2 < 86400)
			{
				string growUpSkillInfo2 = LocalizationGeneralLogicData.GetTextV2(10109);
				if (regex.IsMatch(growUpSkillInfo2))
				{
					growUpSkillInfo2 = regex.Replace(growUpSkillInfo2, string.Empty + num2 / 3600);
				}
				return growUpSkillInfo2;
			}
			if (num2 < 604800)
			{
				string growUpSkillInfo3 = LocalizationGeneralLogicData.GetTextV2(10110);
				if (regex.IsMatch(growUpSkillInfo3))
				{
					growUpSkillInfo3 = regex.Replace(growUpSkillInfo3, string.Empty + num2 / 86400);
				}
				return growUpSkillInfo3;
			}
			return LocalizationGeneralLogicData.GetTextV2(10111);
		}

		public int GetLevel()
		{
			return this.baseLevel;
		}

		public int GetEmblemId()
		{
			return this.baseAdventureRank;
		}

		public string GetEmblemName()
		{
			return EmblemGeneralLogic.GetEmblemPath(this.baseEmblemSeries, this.baseAdventureRank);
		}

		public int GetEmblemIndex()
		{
			return EmblemGeneralLogic.GetEmblemId(this.baseEmblemSeries, this.baseAdventureRank);
		}

		public bool GetIsFavorite()
		{
			return this.baseIsOnline;
		}

		public int GetEquipmentTypeId(int slot)
		{
			return EquipmentGeneralLogic.DecomposeWeaponHash(this.equipment_id_list[slot]);
		}

		public int GetEquipmentId(int slot)
		{
			return this.equipment_id_list[slot];
		}

		public int GetEquipmentLevelAt(int slot)
		{
			return this.equipment_level_list[slot];
		}

		public int GetEquipmentStarAt(int slot)
		{
			return this.pet_level_list[slot];
		}

		public int[] GetEquipmentIds()
		{
			// These three getters return copies the caller can change freely; GetSkillLevels and
			// GetSkillTiers below return the live arrays instead.
			int[] array = new int[this.equipment_id_list.Length];
			for (int i = 0; i < this.equipment_id_list.Length; i++)
			{
				array[i] = this.equipment_id_list[i];
			}
			return array;
		}

		public int[] GetEquipmentLevels()
		{
			int[] array = new int[this.equipment_level_list.Length];
			for (int i = 0; i < this.equipment_level_list.Length; i++)
			{
				array[i] = this.equipment_level_list[i];
			}
			return array;
		}

		public int[] GetEquipmentStars()
		{
			int[] array = new int[this.pet_level_list.Length];
			for (int i = 0; i < this.pet_level_list.Length; i++)
			{
				array[i] = this.pet_level_list[i];
			}
			return array;
		}

		public int GetEquipmentBreak(int slot)
		{
			return this.pet_ranking_list[slot];
		}

		/// <summary>
		/// Returns this item's own array, so writes through it change this friend.
		/// </summary>
		public int[,] GetSkillLevels()
		{
			return this.skill_level_table;
		}

		public int[] GetSkillLevelRow(int slot)
		{
			int[] array = new int[3];
			for (int i = 0; i < 3; i++)
			{
				array[i] = this.skill_level_table[slot, i];
			}
			return array;
		}

		public int[,] GetSkillTiers()
		{
			return this.skill_tier_table;
		}

		public int[] GetSkillTierRow(int slot)
		{
			int[] array = new int[3];
			for (int i = 0; i < 3; i++)
			{
				array[i] = this.skill_tier_table[slot, i];
			}
			return array;
		}

		public int GetScore()
		{
			return this.baseAvatarCostumeID;
		}

		/// <summary>
		/// Sums CalcExpTotalValue over every non-empty slot, pet slot 8 included, building each
		/// meta from ID and level only.
		/// </summary>
		public int GetTotalEquipmentPower()
		{
			int num = 0;
			for (int i = 0; i < this.GetEquipmentIds().Length; i++)
			{
				if (this.GetEquipmentId(i) != 0)
				{
					EquipmentMetaBase equipmentMetaBase = EquipmentMetaBase.GetMetaBase_v2(this.GetEquipmentId(i), this.GetEquipmentLevelAt(i), 0, null, null, 0, 0, null, 0, 0, 0);
					num += equipmentMetaBase.CalcExpTotalValue();
				}
			}
			return num;
		}

		public int GetRoleScore()
		{
			// Combines the type of slot 7 with the friend's level.
			return PlayerGeneralLogicV2.GetBattleCharacteristicGap(this.GetEquipmentTypeId(7), this.GetLevel());
		}

		public int GetTotalHp()
		{
			// Slot 7's type feeds the random max-HP bonus; slot 0's type, raised to at least 1,
			// with its level and star drives the CostumeGeneralLogicV2 terms.
			int equipBaseID = this.GetEquipmentTypeId(7);
			int num = Mathf.Max(this.GetEquipmentTypeId(0), 1);
			int maxAscensionLevel = this.equipment_level_list[0];
			int slotLevel = this.pet_level_list[0];
			int[,] array = new int[1, 3];
			int[] array2 = new int[]
			{
				this.GetEquipmentTypeId(4),
				this.GetEquipmentTypeId(5),
				this.GetEquipmentTypeId(6)
			};
			int[] array3 = new int[]
			{
				this.equipment_level_list[4],
				this.equipment_level_list[5],
				this.equipment_level_list[6]
			};
			// array keeps slot 0's three skill tiers and array4 rows 0 to 2 keep the tiers of
			// slots 4 to 6, lined up with array2 and array3.
			int[,] array4 = new int[3, 3];
			for (int i = 0; i < 3; i++)
			{
				array[0, i] = this.skill_tier_table[0, i];
				for (int j = 0; j < 3; j++)
				{
					array4[j, i] = this.skill_tier_table[j + 4, i];
				}
			}
			// Base HP is the level's LevelMaxHP entry plus the ynp term times (1 + the apyq term)
			// plus the role bonus, truncated to int; baseLevel must be a valid index into
			// LevelMaxHP.
			int num2 = (int)(PlayerGeneralLogicDataV2.LevelMaxHP[this.baseLevel] + CostumeGeneralLogicV2.ynp(num, maxAscensionLevel) * (1f + CostumeGeneralLogicV2.apyq(num, slotLevel)) + RoleGeneralLogic.GetRoleRandomPlusMaXHP(equipBaseID));
			float num3 = 0f;
			// Computed once; when true, each black-fire HP enhancement counts twice, once with
			// mode 0 and once with mode 1.
			bool flag = this.BrightFireEnhancementEnabled();
			if (num > 0)
			{
				// yng entries may not exceed 3, because the tiers are read from a
				// three-wide row.
				for (int k = 0; k < CostumeGeneralLogicV2.yng[num]; k++)
				{
					int num4 = CostumeGeneralLogicV2.ynh[num][k];
					string emblemEnhanceType = EquipmentGeneralLogicData.GetEmblemEnhanceType(num4);
					if (emblemEnhanceType == "hp_increase")
					{
						num3 += CostumeGeneralLogicV2.GetEmblemEnhanced(num, maxAscensionLevel, num4, array[0, k], 0);
					}
					else if (emblemEnhanceType == "hp_increase_black_fire_enhance")
					{
						num3 += CostumeGeneralLogicV2.GetEmblemEnhanced(num, maxAscensionLevel, num4, array[0, k], 0);
						if (flag)
						{
							num3 += CostumeGeneralLogicV2.GetEmblemEnhanced(num, maxAscensionLevel, num4, array[0, k], 1);
						}
					}
				}
			}
			// Slots 4 to 6 add their own HP percentages when their type is non-zero; the
			// EnhanceCountTable bound must stay within the three tier columns of array4.
			for (int l = 0; l < array2.Length; l++)
			{
				if (array2[l] > 0)
				{
					for (int m = 0; m < PossiveGeneralLogicV2.EnhanceCountTable[array2[l]]; m++)
					{
						int num5 = PossiveGeneralLogicV2.EnhanceIdTable[array2[l]][m];
						string emblemEnhanceType2 = EquipmentGeneralLogicData.GetEmblemEnhanceType(num5);
						if (emblemEnhanceType2 == "hp_increase")
						{
							num3 += PossiveGeneralLogicV2.GetEmblemEnhancedPercentage(array2[l], array3[l], num5, array4[l, m], 0);
						}
						else if (emblemEnhanceType2 == "hp_increase_black_fire_enhance")
						{
							num3 += PossiveGeneralLogicV2.GetEmblemEnhancedPercentage(array2[l], array3[l], num5, array4[l, m], 0);
							if (flag)
							{
								num3 += PossiveGeneralLogicV2.GetEmblemEnhancedPercentage(array2[l], array3[l], num5, array4[l, m], 1);
							}
						}
					}
				}
			}
			// Percentages add up and scale the base once: base 1000 with 0.1 and 0.15 gives 1250.
			return (int)((float)num2 * (1f + num3));
		}

		/// <summary>
		/// True when any non-empty weapon slot 1 to 3 carries the black_fire_blade tag; the first
		/// hit returns.
		/// </summary>
		private bool BrightFireEnhancementEnabled()
		{
			int[] array = new int[]
			{
				this.GetEquipmentTypeId(1),
				this.GetEquipmentTypeId(2),
				this.GetEquipmentTypeId(3)
			};
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != 0)
				{
					string[] weaponTags = WeaponGeneralLogicV2.GetWeaponTags(array[i]);
					for (int j = 0; j < weaponTags.Length; j++)
					{
						string a = weaponTags[j];
						if (a == "black_fire_blade")
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Index is (slot 7 type − 1) × IndexStride + max(slot 0 type, 1); with a stride of 10,
		/// types 2 and 3 would give 13. NotificationItemV2.GetLevelIndex builds the same index from
		/// a packed int.
		/// </summary>
		public int GetProgressIndex()
		{
			int num = Mathf.Max(this.GetEquipmentTypeId(0), 1);
			int num2 = this.GetEquipmentTypeId(7);
			return (num2 - 1) * CostumeGeneralLogicV2.IndexStride + num;
		}

		public bool IsSpecialStatus()
		{
			// Compares the stage field with one fixed value.
			return this.baseUID == 1280267845;
		}

		public int GetSortOrder()
		{
			return this.baseSortOrder;
		}

		public void SetSortOrder(int order)
		{
			this.baseSortOrder = order;
		}

		public string GetComment()
		{
			return this.baseComment;
		}

		public void SetComment(string comment)
		{
			this.baseComment = comment;
		}

		public void SetEmblemSeries(int series)
		{
			this.baseEmblemSeries = series;
		}

		/// <summary>
		/// Works like GetTotalEquipmentPower but also passes break, skill rows and star, and sums
		/// CalcPromoteTotalValue instead.
		/// </summary>
		public int GetEquipmentScore()
		{
			int num = 0;
			for (int i = 0; i < this.GetEquipmentIds().Length; i++)
			{
				if (this.GetEquipmentId(i) != 0)
				{
					EquipmentMetaBase equipmentMetaBase = EquipmentMetaBase.GetMetaBase_v2(this.GetEquipmentId(i), this.GetEquipmentLevelAt(i), (byte)this.GetEquipmentBreak(i), this.GetSkillLevelRow(i), this.GetSkillTierRow(i), (byte)this.GetEquipmentStarAt(i), 0, null, 0, 0, 0);
					num += equipmentMetaBase.CalcPromoteTotalValue();
				}
			}
			return num;
		}

		public PetMeta GetPet()
		{
			return this.basePet;
		}

		public int GetPetId()
		{
			if (this.basePet != null)
			{
				return this.basePet.GetRealBaseID();
			}
			return 0;
		}

		/// <summary>
		/// A pet with ID 0 leaves the earlier pet and slot 8 unchanged. Otherwise slot 8 takes the
		/// pet's real base ID, level, skill level and break level, plus one skill column per break
		/// level, so a break level above 3 throws.
		/// </summary>
		public void SetPet(PetItem pet)
		{
			if (pet.GetID() != 0)
			{
				this.basePet = new PetMeta(pet);
				this.equipment_id_list[8] = this.basePet.GetRealBaseID();
				this.equipment_level_list[8] = this.basePet.GetLevel();
				this.pet_level_list[8] = this.basePet.GetSkillLevel();
				this.pet_ranking_list[8] = this.basePet.GetBreakLevel();
				for (int i = 0; i < this.basePet.GetBreakLevel(); i++)
				{
					this.skill_level_table[8, i] = this.basePet.GetSlotBaseId()[i];
					this.skill_tier_table[8, i] = this.basePet.GetSlotTypeIds()[i];
				}
			}
		}

		// The names the friend box, frames, dialogs and level helpers use for the members above.
		public int GetFriendID() { return this.GetFriendId(); }
		/// <summary>
		/// GetFriendID, GetFriendUid, GetUserID and GetPublicPlayerID all return the same ID.
		/// </summary>
		public int GetFriendUid() { return this.GetFriendId(); }
		public int GetUserID() { return this.GetFriendId(); }
		public int GetPublicPlayerID() { return this.GetFriendId(); }
		public string GetPlayerName() { return this.GetDisplayName(); }
		public string GetFriendName() { return this.GetDisplayName(); }
		public string GetPlayerNickName() { return this.GetDisplayName(); }
		public string GetNickName() { return this.GetNickname(); }
		public void SetName(string name) { this.SetNickname(name); }
		/// <summary>
		/// Returns the comment field, not the name.
		/// </summary>
		public string GetLeaderNickname() { return this.GetComment(); }
		public int GetPlayerLevel() { return this.GetLevel(); }
		public FriendItemV2 GetFriendInfo() { return this; }
		/// <summary>
		/// The head sprite is the progress index; GetAvatarId returns the value stored by SetScore.
		/// </summary>
		public int GetHeadSpriteID() { return this.GetProgressIndex(); }
		public int GetAvatarId() { return this.GetScore(); }
		public string GetRemindText() { return this.GetLastActiveText(); }
		public bool IsFavoriteFriend() { return this.GetIsFavorite(); }
		public bool DoesSetAsSpecialBest() { return this.IsSpecialStatus(); }
		// The PvP friend box lists friends of the PvP level (30) and up.
		public int GetPlayerFP() { return this.GetLevel(); }
		// Kept per friend: new to the list, its VIP level, and when its friend points were last
		// fetched (ms, against the day's start).
		private bool isNew;
		private int vipLevel;
		private long friendPointsFetchAt;
		public bool IsNew() { return this.isNew; }
		public int GetVipLevel() { return this.vipLevel; }
		public long GetFriendPointsFetchAt() { return this.friendPointsFetchAt; }
		/// <summary>The community a friend shares with the player; empty when the friend is not in it.</summary>
		public string GetSocietyName() { return CommunityGeneralLogic.GetMemberByID(this.baseToukaID) != null ? CommunityGeneralLogic.GetCurrentCommunity().GetCommunityName() : string.Empty; }
		/// <summary>The friend's id as shown text; empty for a friend with no id.</summary>
		public string GetNumericalID() { return this.baseToukaID > 0 ? this.baseToukaID.ToString() : string.Empty; }
	}
}
