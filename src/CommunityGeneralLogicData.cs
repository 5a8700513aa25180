/*
 * Loads the guild tables from text assets into static lists and answers lookups on them. Init must
 * run before any getter. It parses the level table and the skill table, then calls
 * LoadLevelLimits, which reads the level table again for extra columns, and LoadBadgeTable. Each
 * table puts row i of the file (after a header line) at index i of every list, so the lists of one
 * table line up by row. The skill effect getters turn a row's stored base and step values into a
 * per-level number, and the UV helpers cut a cell out of an icon sheet of 96-pixel squares.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// One row of the equipment breakdown table; each value is wrapped in SafeInt and read back
	/// through .value.
	/// </summary>
	public class EquipBreakDownDataItem
	{
		private SafeInt equipId;

		private SafeInt breakDownFee;

		private SafeInt gainGuildGold;

		private SafeInt gainGuildActive;

		/// <summary>
		/// Argument order matches the table's columns 0 to 3, as
		/// EquipBreakDownGeneralLogicData.Init passes them.
		/// </summary>
		public EquipBreakDownDataItem(int equipId, int breakDownFee, int gainGuildGold, int gainGuildActive)
		{
			this.equipId = new SafeInt(equipId);
			this.breakDownFee = new SafeInt(breakDownFee);
			this.gainGuildGold = new SafeInt(gainGuildGold);
			this.gainGuildActive = new SafeInt(gainGuildActive);
		}

		public int GetEquipId()
		{
			return this.equipId.value;
		}

		public int GetBreakDownFee()
		{
			return this.breakDownFee.value;
		}

		public int GetGainGuildGold()
		{
			return this.gainGuildGold.value;
		}

		public int GetGainGuildActive()
		{
			return this.gainGuildActive.value;
		}
	}

	public class CommunityGeneralLogicData
	{
		public const int GuildNameLengthMax = 10;

		public const int GuildAnnounceLengthMax = 20;

		public const int GuildDonateNotifyMinMyContri = 20;

		public const int GuildMaxAdmimCnt = 8;

		public const int GuildOnlineStatusDurationMax = 45;

		public const int GuildChangeNameCost = 3;

		public const int GuildJobChangeOK = 0;

		public const int GuildJobChangeCnt_Full = 1;

		public const int GuildJobChangeTar_NotAdmin = 2;

		public const int GuildJobCancelOk = 0;

		public const int GuildJobCancelCnt_Full = 1;

		public const int GuildJobCancelTar_NotAdmin = 2;

		public const int GuildJobCancelTar_NotCoManager = 3;

		public const int GuildBInStatus_invitation = 0;

		public const int GuildBInStatus_appliy = 1;

		public const int GuildBInStatus_admin = 2;

		public const int GuildApplyReceptState_Block = 0;

		public const string GuildFilePath_GuildGeneralLogicData = "Data/GuildGeneralLogicData";

		public const string GuildFilePath_GuildSkillData = "Data/GuildSkillData";

		private const int GuildUVIconLen = 96;

		/// <summary>
		/// Four rows of five flags. Row 1 is all true, row 2 is true only at positions 1 and 4, and
		/// rows 0 and 3 are all false. wmn hands out this same array object, so an edit made
		/// through it changes the table for every reader.
		/// </summary>
		public static List<bool>[] JobPrivTbl = new List<bool>[]
		{
			new List<bool>
			{
				false,
				false,
				false,
				false,
				false
			},
			new List<bool>
			{
				true,
				true,
				true,
				true,
				true
			},
			new List<bool>
			{
				false,
				true,
				false,
				false,
				true
			},
			new List<bool>
			{
				false,
				false,
				false,
				false,
				false
			}
		};

		/// <summary>
		/// Guild level table columns 1, 2 and 3 by row, with the emblem list set to 0 for every
		/// row.
		/// </summary>
		public static SafeList<int> guildLevelTblMin;

		public static SafeList<int> guildLevelTblMax;

		public static SafeList<int> guildLevelTblRewardEmblemId;

		public static SafeList<int> guildLevelTblRewardCostume;

		/// <summary>
		/// Number of skill rows; skill ids with loaded rows run 1..guildSkillTableLen.
		/// </summary>
		public static int guildSkillTableLen;

		public static SafeList<int> guildSkillTblSellGold;

		public static SafeList<int> guildSkillTblStudyGold;

		public static SafeList<int> guildSkillTblStudyContri;

		public static SafeList<int> guildSkillTblActiveId;

		public static int[] guildSkillTblCurLevelIsActive;

		public static int[] guildSkillTblNextLevelIsActive;

		public static int[] guildSkillTblLevelMax;

		public static int[] guildSkillTblEffectNum;

		/// <summary>
		/// Effect count per skill row (column 9); sets how many 7-column effect groups Init reads
		/// from that row.
		/// </summary>
		public static SafeList<int> guildSkillTblefNum;

		/// <summary>
		/// Per skill row, the effect names, and for each name six floats in the same order. The
		/// getters read float 0 as a base and float 3 as its step per level, and floats 1 and 4 for
		/// a second value.
		/// </summary>
		public static SafeList<string>[] guildSkillTblEfName;

		public static List<SafeList<float>>[] guildSkillTblEfValues;

		public CommunityGeneralLogicData()
		{
		}

		public static void Init()
		{
			TextAsset textAsset = AssetBundleData.Load("Data/GuildGeneralLogicData") as TextAsset;
			string[] array = textAsset.text.Split(new char[]
			{
				"\n"[0]
			});
			int i;
			for (i = 0; i < array.Length; i++)
			{
				if (array[i].Length < 1)
				{
					break;
				}
			}
			// Counts the data rows; if no line is empty, every line but the header counts.
			int num = i - 1;
			CommunityGeneralLogicData.guildLevelTblMin = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.guildLevelTblMax = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.guildLevelTblRewardEmblemId = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.guildLevelTblRewardCostume = new SafeList<int>(num + 1);
			for (i = 1; i <= num; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					"\t"[0]
				});
				CommunityGeneralLogicData.guildLevelTblMin[i] = int.Parse(array2[1]);
				CommunityGeneralLogicData.guildLevelTblMax[i] = int.Parse(array2[2]);
				// Column 3 feeds the costume list; the emblem list gets 0 for every row instead of
				// a column value.
				CommunityGeneralLogicData.guildLevelTblRewardEmblemId[i] = 0;
				CommunityGeneralLogicData.guildLevelTblRewardCostume[i] = int.Parse(array2[3]);
			}
			textAsset = (AssetBundleData.Load("Data/GuildSkillData") as TextAsset);
			array = textAsset.text.Split(new char[]
			{
				"\n"[0]
			});
			for (i = 0; i < array.Length; i++)
			{
				if (array[i].Length < 1)
				{
					break;
				}
			}
			num = i - 1;
			CommunityGeneralLogicData.guildSkillTableLen = num;
			CommunityGeneralLogicData.guildSkillTblSellGold = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.guildSkillTblStudyGold = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.guildSkillTblStudyContri = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.guildSkillTblActiveId = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.guildSkillTblCurLevelIsActive = new int[num + 1];
			CommunityGeneralLogicData.guildSkillTblNextLevelIsActive = new int[num + 1];
			CommunityGeneralLogicData.guildSkillTblLevelMax = new int[num + 1];
			CommunityGeneralLogicData.guildSkillTblEffectNum = new int[num + 1];
			CommunityGeneralLogicData.guildSkillTblefNum = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.guildSkillTblEfName = new SafeList<string>[num + 1];
			CommunityGeneralLogicData.guildSkillTblEfValues = new List<SafeList<float>>[num + 1];
			// Skill row layout: columns 1 to 9 are single values, then one 7-column group per
			// effect, made of a name and six floats.
			for (i = 1; i <= num; i++)
			{
				string[] array3 = array[i].Split(new char[]
				{
					"\t"[0]
				});
				CommunityGeneralLogicData.guildSkillTblSellGold[i] = int.Parse(array3[1]);
				CommunityGeneralLogicData.guildSkillTblStudyGold[i] = int.Parse(array3[2]);
				CommunityGeneralLogicData.guildSkillTblStudyContri[i] = int.Parse(array3[3]);
				CommunityGeneralLogicData.guildSkillTblActiveId[i] = int.Parse(array3[4]);
				CommunityGeneralLogicData.guildSkillTblCurLevelIsActive[i] = int.Parse(array3[5]);
				CommunityGeneralLogicData.guildSkillTblNextLevelIsActive[i] = int.Parse(array3[6]);
				CommunityGeneralLogicData.guildSkillTblLevelMax[i] = int.Parse(array3[7]);
				CommunityGeneralLogicData.guildSkillTblEffectNum[i] = int.Parse(array3[8]);
				CommunityGeneralLogicData.guildSkillTblefNum[i] = int.Parse(array3[9]);
				CommunityGeneralLogicData.guildSkillTblEfName[i] = new SafeList<string>();
				CommunityGeneralLogicData.guildSkillTblEfValues[i] = new List<SafeList<float>>();
				// Effect j starts at column 10 + 7 * j. With two effects the names sit at 10 and
				// 17, and their floats at 11..16 and 18..23. The floats parse with
				// InvariantCulture, so a dot is read as the decimal point under any device locale.
				for (int j = 0; j < CommunityGeneralLogicData.guildSkillTblefNum[i]; j++)
				{
					CommunityGeneralLogicData.guildSkillTblEfName[i].Add(array3[10 + 7 * j]);
					SafeList<float> safeList = new SafeList<float>();
					safeList.Add(float.Parse(array3[10 + 7 * j + 1], CultureInfo.InvariantCulture));
					safeList.Add(float.Parse(array3[10 + 7 * j + 2], CultureInfo.InvariantCulture));
					safeList.Add(float.Parse(array3[10 + 7 * j + 3], CultureInfo.InvariantCulture));
					safeList.Add(float.Parse(array3[10 + 7 * j + 4], CultureInfo.InvariantCulture));
					safeList.Add(float.Parse(array3[10 + 7 * j + 5], CultureInfo.InvariantCulture));
					safeList.Add(float.Parse(array3[10 + 7 * j + 6], CultureInfo.InvariantCulture));
					CommunityGeneralLogicData.guildSkillTblEfValues[i].Add(safeList);
				}
			}
			// These two each load their own asset and fill their own lists, independent of the
			// lists filled above.
			CommunityGeneralLogicData.LoadLevelLimits();
			CommunityGeneralLogicData.LoadBadgeTable();
		}

		// Per community level (rows of the guild level table, 1..n): the member limit, the game
		// money the next level costs and the daily bonus count, read from columns 4 to 6 when a row
		// has them and 0 otherwise.
		public static SafeList<int> BadgeMaxCountList;

		public static SafeList<int> BadgeCostGameMoneyList;

		public static SafeList<int> DailyBonusNumList;

		/// <summary>
		/// Reads the level table a second time, for columns 4 to 6. Mathf.Max holds num at 0 for an
		/// empty file, so the lists are still built with one slot and the loop does not run. Rows
		/// with fewer than seven columns are skipped and keep their default slots.
		/// </summary>
		private static void LoadLevelLimits()
		{
			TextAsset textAsset = AssetBundleData.Load("Data/GuildGeneralLogicData") as TextAsset;
			string[] array = textAsset.text.Split(new char[] { '\n' });
			int i;
			for (i = 0; i < array.Length; i++)
			{
				if (array[i].Length < 1)
				{
					break;
				}
			}
			int num = Mathf.Max(i - 1, 0);
			CommunityGeneralLogicData.BadgeMaxCountList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgeCostGameMoneyList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.DailyBonusNumList = new SafeList<int>(num + 1);
			for (i = 1; i <= num; i++)
			{
				string[] array2 = array[i].Split(new char[] { '\t' });
				if (array2.Length >= 7)
				{
					CommunityGeneralLogicData.BadgeMaxCountList[i] = int.Parse(array2[4]);
					CommunityGeneralLogicData.BadgeCostGameMoneyList[i] = int.Parse(array2[5]);
					CommunityGeneralLogicData.DailyBonusNumList[i] = int.Parse(array2[6]);
				}
			}
		}

		/// <summary>
		/// The member limit one level above the given one; the top level keeps its own limit.
		/// </summary>
		public static int GetNextLevelMaxMember(int level)
		{
			// Clamps to the last index of BadgeMaxCountList: with levels 1..10 stored, level 3
			// reads index 4 and level 10 stays at 10. An empty list makes next -1, which gives 0.
			int next = Mathf.Min(level + 1, CommunityGeneralLogicData.BadgeMaxCountList.Length - 1);
			return (next < 0) ? 0 : CommunityGeneralLogicData.BadgeMaxCountList[next];
		}

		// The badge table, Data/GuildBadgeData: a header line, then one tab-separated row a badge,
		// kept at 1..BADGE_COUNT: meta id, max level, name text id, long description text id, buff
		// id, buff type, buff value, buff value type, formula type, price per level, then six
		// formula floats (three bases, then their steps per level).
		public static int BADGE_COUNT;

		public static SafeList<int> BadgeIdList;

		public static SafeList<int> BadgeMaxLevelList;

		public static SafeList<int> BadgeNameList;

		public static SafeList<int> BadgeLongDescriptionList;

		public static SafeList<int> BuffIdList;

		public static SafeList<int> BuffTypeList;

		public static SafeList<int> BuffValueList;

		public static SafeList<int> BadgeBuffValueTypeList;

		public static SafeList<int> BadgeBuffFormulaTypeList;

		public static SafeList<int> BadgePriceList;

		public static List<SafeList<float>>[] BadgeBuffMap;

		public static SafeList<int> BadgeRequiredLevelList;

		public static SafeList<int> BadgeIconList;

		private static void LoadBadgeTable()
		{
			TextAsset textAsset = AssetBundleData.Load("Data/GuildBadgeData") as TextAsset;
			string[] array = textAsset.text.Split(new char[] { '\n' });
			int i;
			for (i = 0; i < array.Length; i++)
			{
				if (array[i].Length < 1)
				{
					break;
				}
			}
			int num = Mathf.Max(i - 1, 0);
			CommunityGeneralLogicData.BADGE_COUNT = num;
			CommunityGeneralLogicData.BadgeIdList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgeMaxLevelList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgeNameList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgeLongDescriptionList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BuffIdList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BuffTypeList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BuffValueList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgeBuffValueTypeList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgeBuffFormulaTypeList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgePriceList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgeBuffMap = new List<SafeList<float>>[num + 1];
			CommunityGeneralLogicData.BadgeRequiredLevelList = new SafeList<int>(num + 1);
			CommunityGeneralLogicData.BadgeIconList = new SafeList<int>(num + 1);
			for (i = 1; i <= num; i++)
			{
				string[] array2 = array[i].Split(new char[] { '\t' });
				CommunityGeneralLogicData.BadgeIdList[i] = int.Parse(array2[0]);
				CommunityGeneralLogicData.BadgeMaxLevelList[i] = int.Parse(array2[1]);
				CommunityGeneralLogicData.BadgeNameList[i] = int.Parse(array2[2]);
				CommunityGeneralLogicData.BadgeLongDescriptionList[i] = int.Parse(array2[3]);
				CommunityGeneralLogicData.BuffIdList[i] = int.Parse(array2[4]);
				CommunityGeneralLogicData.BuffTypeList[i] = int.Parse(array2[5]);
				CommunityGeneralLogicData.BuffValueList[i] = int.Parse(array2[6]);
				CommunityGeneralLogicData.BadgeBuffValueTypeList[i] = int.Parse(array2[7]);
				CommunityGeneralLogicData.BadgeBuffFormulaTypeList[i] = int.Parse(array2[8]);
				CommunityGeneralLogicData.BadgePriceList[i] = int.Parse(array2[9]);
				// The six floats at columns 10..15 become the single entry of the badge's
				// BadgeBuffMap list, read back as BadgeBuffMap[i][0].
				SafeList<float> formula = new SafeList<float>();
				for (int j = 0; j < 6; j++)
				{
					formula.Add(float.Parse(array2[10 + j], CultureInfo.InvariantCulture));
				}
				CommunityGeneralLogicData.BadgeBuffMap[i] = new List<SafeList<float>>();
				CommunityGeneralLogicData.BadgeBuffMap[i].Add(formula);
				// After the formula: the community level the badge needs and its cell in the badge icons.
				CommunityGeneralLogicData.BadgeRequiredLevelList[i] = int.Parse(array2[16]);
				CommunityGeneralLogicData.BadgeIconList[i] = int.Parse(array2[17]);
			}
		}

		/// <summary>
		/// Returns the effect number of the first row whose sell gold equals sellGold, or 0 when
		/// none does; the scan starts at index 0.
		/// </summary>
		public static int GetEffectNumBySellGold(int sellGold)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblSellGold.Length; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblSellGold[i] == sellGold)
				{
					return CommunityGeneralLogicData.guildSkillTblEffectNum[i];
				}
			}
			return 0;
		}

		/// <summary>
		/// Maps a 1-based icon index to the four UV corners of its cell on a sheet of 96-pixel
		/// cells, laid out left to right and top to bottom. Corners come in the order bottom-left,
		/// top-right, bottom-right, top-left. An index of 0 or below is treated as 1. A texureSize
		/// below 96 makes the column count 0, and the modulo then throws DivideByZeroException.
		/// </summary>
		public static Vector2[] GetGuildIconUV(int index, int texureSize, int iconSize)
		{
			Vector2[] array = new Vector2[4];
			if (index <= 0)
			{
				index = 1;
			}
			int num = texureSize / 96;
			int num2 = (index - 1) % num;
			int num3 = (index - 1) / num;
			// U is scaled by the sheet width and V by iconSize. With texureSize 512, iconSize 512
			// and index 7 there are 5 columns, the cell is column 1, row 1, and the step is
			// 0.1875, giving U 0.1875..0.375 and V 0.625..0.8125.
			float num4 = 96f / texureSize;
			float num5 = 96f / iconSize;
			array[0] = new Vector2((float)num2 * num4, 1f - (float)(num3 + 1) * num5);
			array[1] = new Vector2((float)(num2 + 1) * num4, 1f - (float)num3 * num5);
			array[2] = new Vector2((float)(num2 + 1) * num4, 1f - (float)(num3 + 1) * num5);
			array[3] = new Vector2((float)num2 * num4, 1f - (float)num3 * num5);
			return array;
		}

		/// <summary>
		/// Finds the guild_atk_increase effect of a skill row and returns base + (level - 1) *
		/// step, using floats 0 and 3: base 5, step 2 and level 3 give 9, and level 1 gives the
		/// base. A row without that effect throws InvalidStateException, and a skill id with no
		/// loaded row throws from the lookup.
		/// </summary>
		public static float GetAtkIncrease(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_atk_increase")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][0] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][3];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Same formula as GetAtkIncrease, for the guild_ammo_increase effect.
		/// </summary>
		public static float GetAmmoIncrease(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_ammo_increase")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][0] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][3];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Same formula as GetAtkIncrease, for the guild_hp_increase effect.
		/// </summary>
		public static float GetHpIncrease(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_hp_increase")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][0] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][3];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Same formula as GetAtkIncrease, for the guild_gold_increase effect.
		/// </summary>
		public static float GetGoldIncrease(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_gold_increase")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][0] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][3];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Same formula as GetAtkIncrease, for the first value of guild_control_decrease.
		/// </summary>
		public static float GetControlDecrease(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_control_decrease")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][0] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][3];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Second value of guild_control_decrease: float 1 plus (level - 1) times float 4. Values
		/// 1.5 and 0.5 at level 4 give 3.
		/// </summary>
		public static float GetControlDecreaseSecond(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_control_decrease")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][1] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][4];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Same formula as GetAtkIncrease, for the guild_stamina_increase effect.
		/// </summary>
		public static float GetStaminaIncrease(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_stamina_increase")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][0] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][3];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Same formula as GetAtkIncrease, for the first value of guild_move_pick_increase.
		/// </summary>
		public static float GetMovePickIncrease(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_move_pick_increase")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][0] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][3];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Second value of guild_move_pick_increase, from floats 1 and 4, as in
		/// GetControlDecreaseSecond.
		/// </summary>
		public static float GetMovePickIncreaseSecond(int guildSkillId, int level)
		{
			for (int i = 0; i < CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId].Count; i++)
			{
				if (CommunityGeneralLogicData.guildSkillTblEfName[guildSkillId][i] == "guild_move_pick_increase")
				{
					return CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][1] + (float)(level - 1) * CommunityGeneralLogicData.guildSkillTblEfValues[guildSkillId][i][4];
				}
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Jobs 0, 1 and 2 map to text ids 10156, 10157 and 10158; any other job throws
		/// InvalidStateException.
		/// </summary>
		public static int GetJobNameTextId(int jobId)
		{
			int result;
			switch (jobId)
			{
			case 0:
				result = 10156;
				return result;
			case 1:
				result = 10157;
				return result;
			case 2:
				result = 10158;
				return result;
			}
			throw new MoleExceptions.InvalidStateException();
		}

        // The names callers use for the members above.
        public static void wne() { Init(); }
        public static List<bool>[] wmn { get { return JobPrivTbl; } }
        public static int wms { get { return BADGE_COUNT; } }
        // The text id that names a community level difficulty (0 low, 1 mid, 2 high).
        public static int GetLevelHardType(int levelHard) { return MiscData.GetCommunityLevelHardText(levelHard); }
        public static SafeList<int> wmt { get { return BadgeIdList; } }
        /// <summary>
        /// Both aliases use GetGuildIconUV's 96-pixel grid, not the 97-pixel spacing of the emblem
        /// UVs.
        /// </summary>
        public static Vector2[] GetUVFromIconID(int index, int texureSize, int iconSize) { return GetGuildIconUV(index, texureSize, iconSize); }
        public static Vector2[] GetBadgeIconUVs(int index, int texureSize, int iconSize) { return GetGuildIconUV(index, texureSize, iconSize); }
        public static float GetHPIncreaseRateByGuild(int guildSkillId, int level) { return GetHpIncrease(guildSkillId, level); }
        public static float GetAtkBonus(int guildSkillId, int level) { return GetAtkIncrease(guildSkillId, level); }
        public static float GetAmmoBonus(int guildSkillId, int level) { return GetAmmoIncrease(guildSkillId, level); }
        public static float GetHpBonus(int guildSkillId, int level) { return GetHpIncrease(guildSkillId, level); }
        public static float GetGoldBonus(int guildSkillId, int level) { return GetGoldIncrease(guildSkillId, level); }

        /// <summary>
        /// A community's icon ID is its badge's ID (CommunityItem.GetIALC); this gives that badge's
        /// cell in the badge icons (the badge table's icon column), or the ID itself when no badge has it.
        /// </summary>
        public static int TransformFromIconIDToCommonSpriteIndex(int iconId)
        {
            // Linear scan over rows 1..BADGE_COUNT; if ids repeat, the first badge with that id
            // wins.
            for (int i = 1; i <= BADGE_COUNT; i++)
            {
                if (BadgeIdList[i] == iconId)
                {
                    return BadgeIconList[i];
                }
            }
            return iconId;
        }
	}
}
