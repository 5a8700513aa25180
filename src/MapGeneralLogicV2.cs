/*
 * Keeps the game's level-map state in static fields: a metadata dictionary built from
 * MapGeneralLogicDataV2.wyu, one stored 1-based index per stage kind, a rank table and a map mode.
 * zqn() must run first, because it seeds and reads the stored indices, sets mode 0 and builds the
 * dictionary that every lookup, update handler and map filter reads. The update handlers take
 * incoming arrays whose level ids carry a slot offset. They split each id into a slot and a base
 * id, write status into the matching metadata, and set status 5 on levels of the category that the
 * message leaves out. Stage setters store the new index through LanraRaGameDataV2 and then call
 * zqo. Icon drawing caches one material per sheet of 210 icons.
 */
using System;
using System.Collections.Generic;
using QuavaVan;
using UnityEngine;

namespace QuavaVan
{
	public class MapGeneralLogicV2
	{
		/// <summary>
		/// Startup entry point: it must run before any member that touches levelMetaDataMap, which
		/// stays null until the assignment below. For each stage key, the two-argument acqd is
		/// called with 1 whenever the one-argument acqd returns false, so a fresh save starts every
		/// stage at index 1. GetCurMapID then maps that index to the first id of the stage's range;
		/// for example, run-run-run gives 1 + 300 - 1 = 300.
		/// </summary>
		public static void zqn()
		{
			MapGeneralLogicDataV2.wzv();

			if(!LanraRaGameDataV2.acqd().acqd("InNormalStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InNormalStage", 1);
			}
			MapGeneralLogicV2.normalStageIndex = LanraRaGameDataV2.acqd().arep("InNormalStage");

			if(!LanraRaGameDataV2.acqd().acqd("InSpecialStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InSpecialStage", 1);
			}
			MapGeneralLogicV2.specialStageIndex = LanraRaGameDataV2.acqd().arep("InSpecialStage");

			if(!LanraRaGameDataV2.acqd().acqd("InInsideWorldStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InInsideWorldStage", 1);
			}
			MapGeneralLogicV2.insideWorldStageIndex = LanraRaGameDataV2.acqd().arep("InInsideWorldStage");

			if(!LanraRaGameDataV2.acqd().acqd("InRunRunRunStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InRunRunRunStage", 1);
			}
			MapGeneralLogicV2.runRunRunStageIndex = LanraRaGameDataV2.acqd().arep("InRunRunRunStage");
			
			if(!LanraRaGameDataV2.acqd().acqd("InHauntedHouseStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InHauntedHouseStage", 1);
			}
			MapGeneralLogicV2.hauntedHouseStageIndex = LanraRaGameDataV2.acqd().arep("InHauntedHouseStage");

			if(!LanraRaGameDataV2.acqd().acqd("InDeepSeaStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InDeepSeaStage", 1);
			}
			MapGeneralLogicV2.deepSeaStageIndex = LanraRaGameDataV2.acqd().arep("InDeepSeaStage");

			if(!LanraRaGameDataV2.acqd().acqd("InPurchaseLevelStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InPurchaseLevelStage", 1);
			}
			MapGeneralLogicV2.purchaseLevelStageIndex = LanraRaGameDataV2.acqd().arep("InPurchaseLevelStage");

			if(!LanraRaGameDataV2.acqd().acqd("InFactionBattleStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InFactionBattleStage", 1);
			}
			MapGeneralLogicV2.factionBattleStageIndex = LanraRaGameDataV2.acqd().arep("InFactionBattleStage");

			if(!LanraRaGameDataV2.acqd().acqd("InCarnivalStage"))
			{
				LanraRaGameDataV2.acqd().acqd("InCarnivalStage", 1);
			}
			MapGeneralLogicV2.carnivalStageIndex = LanraRaGameDataV2.acqd().arep("InCarnivalStage");

			// Mode 0 makes GetCurMapID return normalStageIndex unchanged.
			MapGeneralLogicV2.mapMode = 0;
			MapGeneralLogicV2.zqo();
			// The dictionary is rebuilt on every call, so any statuses the update handlers wrote
			// since the last build are dropped.
			MapGeneralLogicV2.levelMetaDataMap = MapGeneralLogicV2.CreateLevelMetaDataMap();
			// Each key must equal the zhh() of its own entry; a mismatch is logged and thrown as
			// InvalidStateException, which ends startup.
			foreach(KeyValuePair<int, LevelMetaDataV2> levelMetaData in MapGeneralLogicV2.levelMetaDataMap)
			{
				if (levelMetaData.Key != levelMetaData.Value.zhh())
				{
					string msg = "Level id not equal: "+levelMetaData.Key+", "+levelMetaData.Value.zhh();
					SuperDebug.LogError(-1, msg);
					throw new MoleExceptions.InvalidStateException(msg);
				}
			}
		}

		/// <summary>
		/// Every stage setter and zqp end with this call, after the stored values have changed.
		/// </summary>
		public static void zqo()
		{
			LanraRaGameDataV2.acqd().arem();
		}

		/// <summary>
		/// Passes only the first two keys of zpz to areo ("InNormalStage" and "InSpecialStage"), so
		/// the other two keys are left alone.
		/// </summary>
		public static void zqp()
		{
			for(int i = 0; i < 2; i++)
			{
				LanraRaGameDataV2.acqd().areo(MapGeneralLogicV2.zpz[i]);
			}
			MapGeneralLogicV2.zqo();
		}

		/// <summary>
		/// Creates a new LevelMetaDataV2 for each non-null entry of wyu, keyed by its zhh(); a
		/// duplicate zhh() makes Dictionary.Add throw. All later status writes go to these new
		/// objects, not to the wyu entries. For each slot the per-slot values are copied and zhs is
		/// reset to 0. Then zhh(false), aqhc(0) and aqhe(0) clear the flag and the progress and
		/// crystal fields that UpdateLevelStatus fills from slot 0.
		/// </summary>
		private static Dictionary<int, LevelMetaDataV2> CreateLevelMetaDataMap()
		{
			Dictionary<int, LevelMetaDataV2> dictionary = new Dictionary<int, LevelMetaDataV2>();
			foreach(LevelMetaDataV2 levelMetaData in MapGeneralLogicDataV2.wyu.Values)
			{
				if(levelMetaData != null)
				{
					int num = levelMetaData.zhh();
					dictionary.Add(num, new LevelMetaDataV2(levelMetaData.zhh(), levelMetaData.zhi(), levelMetaData.zhj(), levelMetaData.zhk(), levelMetaData.zhl(), levelMetaData.aqgk(), levelMetaData.GetPosition()));
					// Slots run from 0 to 2, the same range the status loops below use.
					for(int i = 0; i < 3; i++)
					{
						dictionary[num].zhh(i, levelMetaData.GetForceState(i));
						dictionary[num].zhi(i, levelMetaData.GetStars(i));
						dictionary[num].zhh(i, levelMetaData.GetShareTextMapHash(i));
						dictionary[num].zhi(i, levelMetaData.GetBestFaceLoveUidIndex0(i));
						dictionary[num].zhj(i, levelMetaData.zhj(i));
						dictionary[num].zhl(i, levelMetaData.zhl(i));
						dictionary[num].zhn(i, levelMetaData.zhn(i));
						dictionary[num].SetRoleNum(i, levelMetaData.zhp(i));
						dictionary[num].zhh(i, levelMetaData.GetPossibleStarTotalScore(i));
						dictionary[num].zhp(i, levelMetaData.zhq(i));
						dictionary[num].zhq(i, levelMetaData.zhr(i));
						dictionary[num].zhs(i, 0);
					}
					dictionary[num].zhh(false);
					dictionary[num].aqhc(0);
					dictionary[num].aqhe(0);
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Applies a status message. xai gives the slot of each raw id, and subtracting wzp at that
		/// slot leaves the base id. The base id is written back into the caller's levelId array in
		/// place, so passing the same array again would subtract twice. With mask 0 every listed
		/// level is updated; otherwise each set bit is handled on its own, because IsLevelInMask
		/// matches only single-bit masks.
		/// </summary>
		public static void zqn(int levelMask, short[] levelId, byte[] status, byte[] score, byte[] progress, int[] crystalUsage)
		{
			int[] array = new int[levelId.Length];
			for(int i = 0; i < levelId.Length; i++)
			{
				array[i] = MapGeneralLogicDataV2.xai(levelId[i]);
				levelId[i] -= (short)MapGeneralLogicDataV2.wzp[array[i]];
			}
			if(levelMask == 0)
			{
				MapGeneralLogicV2.SaveData(levelId, array, status, score, progress, crystalUsage);
			}
			else
			{
				// Example: mask 6 runs the masked SaveData for 2 and then for 4. Bits with no case
				// in IsLevelInMask, such as 64 and those above 16384, match no level and change
				// nothing.
				for(int j = 0; j < 32; j++)
				{
					if((levelMask & 1 << j) != 0)
					{
						MapGeneralLogicV2.SaveData(1 << j, levelId, array, status, score, progress, crystalUsage);
					}
				}
				// This runs only on the masked path. Any slot whose zhs is still -1 gets status 0
				// when the level's map is below 100 or aqgr() is true, and 5 otherwise.
				List<int> list = MapGeneralLogicV2.aqkw();
				foreach(int current in list)
				{
					LevelMetaDataV2 levelMetaData = MapGeneralLogicV2.levelMetaDataMap[current];
					if(levelMetaData != null)
					{
						for(int k = 0; k < 3; k++)
						{
							if(levelMetaData.zhs(k) == -1)
							{
								LevelMetaDataV2 levelMetaDataV = levelMetaData;
								int num = k;
								int num2;
								if(levelMetaData.zhk() < 100)
								{
									num2 = 0;
								}
								else if(levelMetaData.aqgr())
								{
									num2 = 0;
								}
								else
								{
									num2 = 5;
								}
								levelMetaDataV.zhr(num, num2);
							}
						}
					}
				}
			}
			// The map page is redrawn on both paths, but only when an object tagged MapPageManager
			// exists.
			if(GameObject.FindWithTag("MapPageManager"))
			{
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().RefreshLevelMap();
			}
		}

		/// <summary>
		/// Unmasked path: every id must be a key of levelMetaDataMap, because zqn(short) uses the
		/// dictionary indexer and throws KeyNotFoundException otherwise. A null entry is skipped
		/// inside UpdateLevelStatus.
		/// </summary>
		private static void SaveData(short[] levelId, int[] level_index_mod, byte[] status, byte[] score, byte[] progress, int[] crystalUsage)
		{
			for(int i = 0; i < levelId.Length; i++)
			{
				LevelMetaDataV2 currentLevelMeta = MapGeneralLogicV2.zqn(levelId[i]);
				MapGeneralLogicV2.UpdateLevelStatus(currentLevelMeta, level_index_mod[i], status[i], score[i], progress[i], crystalUsage[i]);
			}
		}

		/// <summary>
		/// Updates only the listed levels that fall inside the mask and records their ids. For any
		/// mask except 1, each in-mask level missing from the message gets status 5 in all three
		/// slots. Normal-map levels (mask 1) that are missing from a message keep their stored
		/// status.
		/// </summary>
		private static void SaveData(int levelMask, short[] levelId, int[] level_index_mod, byte[] status, byte[] score, byte[] progress, int[] crystalUsage)
		{
			HashSet<short> hashSet = new HashSet<short>();
			for(int i = 0; i < levelId.Length; i++)
			{
				LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.zqn(levelId[i]);
				if(levelMetaDataV != null)
				{
					if(MapGeneralLogicV2.IsLevelInMask(levelMetaDataV, levelMask))
					{
						MapGeneralLogicV2.UpdateLevelStatus(levelMetaDataV, level_index_mod[i], status[i], score[i], progress[i], crystalUsage[i]);
						hashSet.Add((short)levelMetaDataV.zhh());
					}
				}
			}
			if(levelMask != 1)
			{
				foreach(LevelMetaDataV2 current in MapGeneralLogicV2.levelMetaDataMap.Values)
				{
					if(current != null)
					{
						if(!hashSet.Contains((short)current.zhh()))
						{
							if(MapGeneralLogicV2.IsLevelInMask(current, levelMask))
							{
								for(int j = 0; j < 3; j++)
								{
									current.zhr(j, 5);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns one mask bit into a test on the level. Bit 1 matches any map below 100; bits 2 to
		/// 128 and 1024 each match one exact zhk() map id; bits 256, 512, 2048, 4096, 8192 and
		/// 16384 call the level's own predicates. Any other value, including combined bits or 64,
		/// returns false.
		/// </summary>
		private static bool IsLevelInMask(LevelMetaDataV2 levelMeta, int mask)
		{
			bool result = false;
			switch(mask)
			{
			case 1:
				result = (levelMeta.zhk() < 100);
				break;
			case 2:
				result = (levelMeta.zhk() == 102);
				break;
			case 4:
				result = (levelMeta.zhk() == 104);
				break;
			case 8:
				result = (levelMeta.zhk() == 103);
				break;
			case 16:
				result = (levelMeta.zhk() == 101);
				break;
			case 32:
				result = (levelMeta.zhk() == 105);
				break;
			case 128:
				result = (levelMeta.zhk() == 108);
				break;
			case 256:
				result = (levelMeta.aqgr() || levelMeta.aqhm());
				break;
			case 512:
				result = levelMeta.aqgw();
				break;
			case 1024:
				result = (levelMeta.zhk() == 110);
				break;
			case 2048:
				result = levelMeta.aqhl();
				break;
			case 4096:
				result = levelMeta.aqhb();
				break;
			case 8192:
				result = levelMeta.aqhk();
				break;
			case 16384:
				result = levelMeta.zhq();
				break;
			}
			return result;
		}

		/// <summary>
		/// Stores status and score in the given slot. Only slot 0 can raise the zhh(true) or
		/// zhi(true) flags and write progress (aqhc) and crystal usage (aqhe). The branches are
		/// else-if, so the first match wins, in this order: a map below 100, then zhi() == 100,
		/// aqgr(), aqhm(), map 300, maps 600 to 602, and last the remaining maps from 100 up.
		/// </summary>
		private static void UpdateLevelStatus(LevelMetaDataV2 levelMeta, int index, byte status, byte score, byte progress, int crystalUsage)
		{
			if(levelMeta == null)
			{
				return;
			}
			// The branch checks below compare the stored zhs(index) and GetWinCount(index) against the
			// incoming values. They must run before zhr and zhs overwrite those values at the end
			// of this method.
			if(index == 0)
			{
				if(levelMeta.zhk() < 100)
				{
					// Only a stored 0 combined with an incoming status 2 raises zhh(true) here.
					if(levelMeta.zhs(index) == 0 && status == 2)
					{
						levelMeta.zhh(true);
					}
				}
				else if(levelMeta.zhi() == 100)
				{
					// This branch is driven by score: a score above GetWinCount raises zhh(true),
					// and a score of 0 after a positive count raises zhi(true) instead.
					if(levelMeta.GetWinCount(index) < score)
					{
						levelMeta.zhh(true);
					}
					else if(levelMeta.GetWinCount(index) > 0 && score == 0)
					{
						levelMeta.zhi(true);
					}
				}
				else if(levelMeta.aqgr())
				{
					if(levelMeta.zhs(index) == 0 && status == 2)
					{
						levelMeta.zhh(true);
					}
				}
				else if(levelMeta.aqhm())
				{
					if(levelMeta.GetWinCount(index) < score)
					{
						levelMeta.zhh(true);
					}
					else if(levelMeta.GetWinCount(index) > 0 && score == 0)
					{
						levelMeta.zhi(true);
					}
				}
				else if(levelMeta.zhk() >= 300 && levelMeta.zhk() <= 300)
				{
					// The bounds 300 and 300 match map 300 only. This branch and the 600-to-602
					// branch accept a stored 0 or 5 combined with an incoming 2 or 3.
					if((levelMeta.zhs(index) == 0 && status == 3) || (levelMeta.zhs(index) == 0 && status == 2) || (levelMeta.zhs(index) == 5 && status == 2) || (levelMeta.zhs(index) == 5 && status == 3))
					{
						levelMeta.zhh(true);
					}
				}
				else if(levelMeta.zhk() >= 600 && levelMeta.zhk() <= 602)
				{
					if((levelMeta.zhs(index) == 0 && status == 3) || (levelMeta.zhs(index) == 0 && status == 2) || (levelMeta.zhs(index) == 5 && status == 2) || (levelMeta.zhs(index) == 5 && status == 3))
					{
						levelMeta.zhh(true);
					}
				}
				else if(levelMeta.zhk() >= 100)
				{
					// Besides the pairs above, this branch also accepts a stored 2 with an
					// incoming 3.
					if((levelMeta.zhs(index) == 2 && status == 3) || (levelMeta.zhs(index) == 0 && status == 3) || (levelMeta.zhs(index) == 0 && status == 2) || (levelMeta.zhs(index) == 5 && status == 2) || (levelMeta.zhs(index) == 5 && status == 3))
					{
						levelMeta.zhh(true);
					}
				}
				// Progress and crystal usage are written for slot 0 whichever branch ran, even
				// when none matched.
				levelMeta.aqhc(progress);
				levelMeta.aqhe(crystalUsage);
			}
			levelMeta.zhr(index, status);
			levelMeta.zhs(index, score);
		}

		/// <summary>
		/// Handles a community status message. Ids are split into slot and base id in place, as in
		/// the mask overload, and only ids present in the map are used. An entry that is not
		/// already a CommunityLevelMetaData is wrapped in a new one, which replaces it in
		/// levelMetaDataMap, so later lookups return the community type. Only one entry per base id
		/// is expected; a repeat makes dictionary.Add throw.
		/// </summary>
		public static void zqn(byte page, byte flag, int total, int crystalUsage, short[] levelId, byte[] state, short[] score, int[] time)
		{
			Dictionary<short, bool> dictionary = new Dictionary<short, bool>();
			int[] array = new int[levelId.Length];
			for(int l = 0; l < levelId.Length; l++)
			{
				array[l] = MapGeneralLogicDataV2.xai(levelId[l]);
				levelId[l] -= (short)MapGeneralLogicDataV2.wzp[array[l]];
				if(MapGeneralLogicV2.levelMetaDataMap.ContainsKey((int)levelId[l]))
				{
					LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.levelMetaDataMap[(int)levelId[l]];
					CommunityLevelMetaData communityLevelMetaData = (!(levelMetaDataV is CommunityLevelMetaData)) ? new CommunityLevelMetaData(levelMetaDataV) : (levelMetaDataV as CommunityLevelMetaData);
					MapGeneralLogicV2.UpdateCommunityLevel(communityLevelMetaData, array[l], crystalUsage, state[l], score[l], time[l]);
					MapGeneralLogicV2.levelMetaDataMap[(int)levelId[l]] = communityLevelMetaData;
					dictionary.Add((short)communityLevelMetaData.zhh(), true);
				}
			}
			// Only page 0 clears: levels of map 107 missing from the message get status 5 in all
			// slots. Any other page adds entries without clearing.
			if(page == 0)
			{
				foreach(LevelMetaDataV2 current in MapGeneralLogicV2.levelMetaDataMap.Values)
				{
					if(current != null)
					{
						if(current.zhk() == 107)
						{
							if(!dictionary.ContainsKey((short)current.zhh()))
							{
								for(int m = 0; m < 3; m++)
								{
									current.zhr(m, 5);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For slot 0, zhh(true) is raised only when the stored zfg() is 0 and the new state is
		/// not; this check runs before zfg is overwritten. Slot 0 then stores crystal usage, state,
		/// drop and end time. Every slot gets its status through wzv(state).
		/// </summary>
		private static void UpdateCommunityLevel(CommunityLevelMetaData levelMeta, int index, int crystalUsage, byte state, short score, int time)
		{
			if(levelMeta == null)
			{
				return;
			}
			if(index == 0)
			{
				if(levelMeta.zfg() == 0 && state != 0)
				{
					levelMeta.zhh(true);
				}
				levelMeta.aqhe(crystalUsage);
				levelMeta.zfg((int)state);
				levelMeta.SetOwnerSuccessDrop((int)score);
				levelMeta.SetEndTime(time);
			}
			int num = MapGeneralLogicDataV2.wzv(state);
			levelMeta.zhr(index, num);
		}

		/// <summary>
		/// Replaces the whole rank table. If an id repeats, its last value wins. values must hold
		/// at least levelIds.Count items.
		/// </summary>
		public static void zqq(List<short> levelIds, List<short> values)
		{
			if(MapGeneralLogicV2.levelRankMap == null)
			{
				MapGeneralLogicV2.levelRankMap = new Dictionary<int, int>();
			}
			else
			{
				MapGeneralLogicV2.levelRankMap.Clear();
			}
			for(int i = 0; i < levelIds.Count; i++)
			{
				int key = (int)levelIds[i];
				int value = (int)values[i];
				if(MapGeneralLogicV2.levelRankMap.ContainsKey(key))
				{
					MapGeneralLogicV2.levelRankMap[key] = value;
				}
				else
				{
					MapGeneralLogicV2.levelRankMap.Add(key, value);
				}
			}
		}

		/// <summary>
		/// Returns the rank of a level, or 0 when no table has arrived or the id is absent.
		/// zqo(LevelMetaDataV2, int) uses this rank to index wzu.
		/// </summary>
		public static int zqn(int levelId)
		{
			int result = 0;
			if(MapGeneralLogicV2.levelRankMap != null)
			{
				if(MapGeneralLogicV2.levelRankMap.ContainsKey(levelId))
				{
					result = MapGeneralLogicV2.levelRankMap[levelId];
				}
			}
			return result;
		}

		/// <summary>
		/// Throws KeyNotFoundException for an unknown id rather than returning null.
		/// </summary>
		public static LevelMetaDataV2 zqn(short levelId)
		{
			return MapGeneralLogicV2.levelMetaDataMap[(int)levelId];
		}

		/// <summary>
		/// Lists the levels shown on the current map: zhk() must equal GetCurMapID() and the slot 0
		/// status must not be 5. In mode 2 a level must also pass __nbd4fc42a21f1f860a1030e6e with
		/// GetCurMainLevelReqLevDif(). In mode 5 it must be the Normal or Special level listed for
		/// the selected faction in FactionBattleGeneralLogic's table.
		/// </summary>
		public static List<LevelMetaDataV2> aqkv()
		{
			int num = MapGeneralLogicV2.GetCurMapID();
			List<LevelMetaDataV2> list = new List<LevelMetaDataV2>();
			if(MapGeneralLogicV2.levelMetaDataMap != null)
			{
				List<int> list2 = MapGeneralLogicV2.aqkw();
				foreach(int current in list2)
				{
					LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.levelMetaDataMap[current];
					if(levelMetaDataV != null)
					{
						if(levelMetaDataV.zhk() == num && levelMetaDataV.zhs(0) != 5)
						{
							bool flag = true;
							if(MapGeneralLogicV2.aqln())
							{
								flag = levelMetaDataV.__nbd4fc42a21f1f860a1030e6e(InsideWorldGeneralLogic.GetCurMainLevelReqLevDif());
							}
							else if(MapGeneralLogicV2.aqlh())
							{
								Dictionary<FactionID, Dictionary<FactionLevelType, int>> dictionary = FactionBattleGeneralLogic.GetFactionLevelTable();
								FactionID fid = FactionBattleGeneralLogic.GetSelectedFactionId();
								flag = ((dictionary.ContainsKey(fid) && dictionary[fid].ContainsKey(FactionLevelType.Normal) && dictionary[fid][FactionLevelType.Normal] == levelMetaDataV.zhh()) || (dictionary.ContainsKey(fid) && dictionary[fid].ContainsKey(FactionLevelType.Special) && dictionary[fid][FactionLevelType.Special] == levelMetaDataV.zhh()));
							}
							if(flag)
							{
								list.Add(levelMetaDataV);
							}
						}
					}
				}
			}
			return list;
		}

		public static Dictionary<int, LevelMetaDataV2> GetMetaDataDict()
		{
			return MapGeneralLogicV2.levelMetaDataMap;
		}

		/// <summary>
		/// Returns a new list of the keys, so callers iterate a snapshot rather than the live
		/// dictionary.
		/// </summary>
		public static List<int> aqkw()
		{
			return new List<int>(MapGeneralLogicV2.levelMetaDataMap.Keys);
		}

		/// <summary>
		/// Each mode maps its stored 1-based index onto a range of map ids: 3 from 300, 4 from 400,
		/// 5 from 500, 7 from 600, 9 from 650, 8 from 700. Mode 1 goes through wzw, and modes 2, 6
		/// and any unlisted value fall through to ids from 200. Example: deepSeaStageIndex 3 in
		/// mode 7 gives 3 + 600 - 1 = 602.
		/// </summary>
		public static int GetCurMapID()
		{
			if(MapGeneralLogicV2.mapMode == 0)
			{
				return MapGeneralLogicV2.GetCurMapIndex();
			}
			if(MapGeneralLogicV2.mapMode == 1)
			{
				return MapGeneralLogicV2.GetMainWorldMapID();
			}
			if(MapGeneralLogicV2.mapMode == 3)
			{
				return MapGeneralLogicV2.zqq();
			}
			if(MapGeneralLogicV2.mapMode == 4)
			{
				return MapGeneralLogicV2.zqr();
			}
			if(MapGeneralLogicV2.mapMode == 7)
			{
				return MapGeneralLogicV2.zqs();
			}
			if(MapGeneralLogicV2.mapMode == 5)
			{
				return MapGeneralLogicV2.zqu();
			}
			if(MapGeneralLogicV2.mapMode == 8)
			{
				return MapGeneralLogicV2.zqt();
			}
			if(MapGeneralLogicV2.mapMode == 9)
			{
				return MapGeneralLogicV2.zqw();
			}
			return MapGeneralLogicV2.zqv();
		}

		public static int GetCurMapIndex()
		{
			return MapGeneralLogicV2.normalStageIndex;
		}

		public static int GetMainWorldMapID()
		{
			return MapGeneralLogicDataV2.wzw(MapGeneralLogicV2.specialStageIndex);
		}

		public static int zqq()
		{
			return MapGeneralLogicV2.runRunRunStageIndex + 300 - 1;
		}

		public static int zqr()
		{
			return MapGeneralLogicV2.hauntedHouseStageIndex + 400 - 1;
		}

		public static int zqs()
		{
			return MapGeneralLogicV2.deepSeaStageIndex + 600 - 1;
		}

		public static int zqt()
		{
			return MapGeneralLogicV2.purchaseLevelStageIndex + 700 - 1;
		}

		public static int zqu()
		{
			return MapGeneralLogicV2.factionBattleStageIndex + 500 - 1;
		}

		public static int zqv()
		{
			return MapGeneralLogicV2.insideWorldStageIndex + 200 - 1;
		}

		public static int zqw()
		{
			return MapGeneralLogicV2.carnivalStageIndex + 650 - 1;
		}

		/// <summary>
		/// The normal stage stores the map id unchanged, because mode 0 returns normalStageIndex as
		/// it is.
		/// </summary>
		public static void aqlf(int index)
		{
			MapGeneralLogicV2.normalStageIndex = index;
			LanraRaGameDataV2.acqd().acqd("InNormalStage", MapGeneralLogicV2.normalStageIndex);
			MapGeneralLogicV2.zqo();
		}

		public static void zqo(int index)
		{
			// The special stage is stored after conversion through wzv, and GetMainWorldMapID converts it back
			// through wzw.
			MapGeneralLogicV2.specialStageIndex = MapGeneralLogicDataV2.wzv(index);
			LanraRaGameDataV2.acqd().acqd("InSpecialStage", MapGeneralLogicV2.specialStageIndex);
			MapGeneralLogicV2.zqo();
		}

		/// <summary>
		/// This is the inverse of zqq(): map 300 stores 1 and map 305 stores 6. Each setter below
		/// follows the same pattern with its own base: it updates the field, stores it under its
		/// key with the two-argument acqd, then calls zqo. None of them changes mapMode.
		/// </summary>
		public static void zqp(int index)
		{
			MapGeneralLogicV2.runRunRunStageIndex = index - 300 + 1;
			LanraRaGameDataV2.acqd().acqd("InRunRunRunStage", MapGeneralLogicV2.runRunRunStageIndex);
			MapGeneralLogicV2.zqo();
		}

		public static void zqq(int index)
		{
			MapGeneralLogicV2.hauntedHouseStageIndex = index - 400 + 1;
			LanraRaGameDataV2.acqd().acqd("InHauntedHouseStage", MapGeneralLogicV2.hauntedHouseStageIndex);
			MapGeneralLogicV2.zqo();
		}

		public static void zqr(int index)
		{
			MapGeneralLogicV2.deepSeaStageIndex = index - 600 + 1;
			LanraRaGameDataV2.acqd().acqd("InDeepSeaStage", MapGeneralLogicV2.deepSeaStageIndex);
			MapGeneralLogicV2.zqo();
		}

		public static void zqs(int index)
		{
			MapGeneralLogicV2.purchaseLevelStageIndex = index - 700 + 1;
			LanraRaGameDataV2.acqd().acqd("InPurchaseLevelStage", MapGeneralLogicV2.purchaseLevelStageIndex);
			MapGeneralLogicV2.zqo();
		}

		public static void zqt(int index)
		{
			MapGeneralLogicV2.factionBattleStageIndex = index - 500 + 1;
			LanraRaGameDataV2.acqd().acqd("InFactionBattleStage", MapGeneralLogicV2.factionBattleStageIndex);
			MapGeneralLogicV2.zqo();
		}

		public static void zqu(int index)
		{
			MapGeneralLogicV2.carnivalStageIndex = index - 650 + 1;
			LanraRaGameDataV2.acqd().acqd("InCarnivalStage", MapGeneralLogicV2.carnivalStageIndex);
			MapGeneralLogicV2.zqo();
		}

		public static void zqv(int index)
		{
			MapGeneralLogicV2.insideWorldStageIndex = index - 200 + 1;
			LanraRaGameDataV2.acqd().acqd("InInsideWorldStage", MapGeneralLogicV2.insideWorldStageIndex);
			MapGeneralLogicV2.zqo();
		}

		public static bool aqky()
		{
			return MapGeneralLogicV2.mapMode == 0;
		}

		public static bool aqlb()
		{
			return MapGeneralLogicV2.mapMode == 1;
		}

		public static bool aqld()
		{
			return MapGeneralLogicV2.mapMode == 3;
		}

		public static bool aqlg()
		{
			return MapGeneralLogicV2.mapMode == 4;
		}

		public static bool aqlh()
		{
			return MapGeneralLogicV2.mapMode == 5;
		}

		public static bool aqlj()
		{
			return MapGeneralLogicV2.mapMode == 7;
		}

		public static bool aqll()
		{
			return MapGeneralLogicV2.mapMode == 8;
		}

		public static bool aqln()
		{
			return MapGeneralLogicV2.mapMode == 2;
		}

		public static bool aqlp()
		{
			return MapGeneralLogicV2.mapMode == 6;
		}

		public static bool aqlr()
		{
			return MapGeneralLogicV2.mapMode == 9;
		}

		/// <summary>
		/// These setters change only mapMode; GetCurMapID, aqkv and aqlu read it each time they are
		/// called.
		/// </summary>
		public static void aqli()
		{
			MapGeneralLogicV2.mapMode = 0;
		}

		public static void aqlk()
		{
			MapGeneralLogicV2.mapMode = 1;
		}

		public static void aqlm()
		{
			MapGeneralLogicV2.mapMode = 3;
		}

		public static void aqlo()
		{
			MapGeneralLogicV2.mapMode = 4;
		}

		public static void aqlq()
		{
			MapGeneralLogicV2.mapMode = 7;
		}

		public static void aqls()
		{
			MapGeneralLogicV2.mapMode = 8;
		}

		public static void zqx()
		{
			MapGeneralLogicV2.mapMode = 5;
		}

		public static void zqy()
		{
			MapGeneralLogicV2.mapMode = 2;
		}

		public static void zqz()
		{
			MapGeneralLogicV2.mapMode = 6;
		}

		public static void zra()
		{
			MapGeneralLogicV2.mapMode = 9;
		}

		/// <summary>
		/// Both methods throw KeyNotFoundException for an unknown id.
		/// </summary>
		public static bool zqx(int levelId, int index)
		{
			return MapGeneralLogicV2.levelMetaDataMap[levelId].aqhd(index);
		}

		public static bool zqy(int levelId, int index)
		{
			return MapGeneralLogicV2.levelMetaDataMap[levelId].aqhg(index);
		}

		/// <summary>
		/// Returns the highest level id among maps below 100 whose aqhg(0) is true, or 0 when there
		/// is none.
		/// </summary>
		public static int aqlt()
		{
			int num = 0;
			List<int> list = MapGeneralLogicV2.aqkw();
			foreach(int current in list)
			{
				LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.levelMetaDataMap[current];
				if(levelMetaDataV != null)
				{
					if(levelMetaDataV.zhk() < 100)
					{
						if(levelMetaDataV.aqhg(0) && levelMetaDataV.zhh() > num)
						{
							num = levelMetaDataV.zhh();
						}
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Halves the slot's zhl value when zhm() is 1.
		/// </summary>
		public static int CalculateLevelHPMaxNormalEvent(LevelMetaDataV2 levelMeta, int index)
		{
			int num = levelMeta.zhl(index);
			return MapGeneralLogicV2.ScaleByHalf(num, levelMeta.zhm() == 1);
		}

		/// <summary>
		/// Rounds up: 7 halved is 3.5, which returns 4. Without halving, the value passes through
		/// unchanged.
		/// </summary>
		private static int ScaleByHalf(int value, bool half)
		{
			return Mathf.CeilToInt((float)value * ((!half) ? 1f : 0.5f));
		}

		/// <summary>
		/// Starts from zhq(index). When aqgu(index) holds, it adds zhl(index) times the wzu entry
		/// at the level's rank; ranks past the end of the table use its last entry. Example: base
		/// 100, zhl 20 and a wzu entry of 3 give 160. Rank 0 applies when no rank has been
		/// received.
		/// </summary>
		public static int zqo(LevelMetaDataV2 levelMeta, int index)
		{
			int num = levelMeta.zhq(index);
			if(levelMeta.aqgu(index))
			{
				int num2 = MapGeneralLogicV2.zqn(levelMeta.zhh());
				int num3 = MapGeneralLogicDataV2.wzu[MapGeneralLogicDataV2.wzu.Length - 1];
				int num4 = (num2 >= MapGeneralLogicDataV2.wzu.Length) ? num3 : MapGeneralLogicDataV2.wzu[num2];
				int num5 = levelMeta.zhl(index);
				num += num5 * num4;
			}
			return num;
		}

		/// <summary>
		/// Maps the mode to another code: 2 to 3, 1 to 2, 3 to 4, 4 to 6, 5 to 5, 7 to 7, 8 to 8, 9
		/// to 9. Modes 0, 6 and any other value give 1.
		/// </summary>
		public static int aqlu()
		{
			if(MapGeneralLogicV2.aqln())
			{
				return 3;
			}
			if(MapGeneralLogicV2.aqlb())
			{
				return 2;
			}
			if(MapGeneralLogicV2.aqld())
			{
				return 4;
			}
			if(MapGeneralLogicV2.aqlg())
			{
				return 6;
			}
			if(MapGeneralLogicV2.aqlh())
			{
				return 5;
			}
			if(MapGeneralLogicV2.aqlj())
			{
				return 7;
			}
			if(MapGeneralLogicV2.aqll())
			{
				return 8;
			}
			if(MapGeneralLogicV2.aqlr())
			{
				return 9;
			}
			return 1;
		}

		/// <summary>
		/// Returns 3 when the map holds null for the id. An unknown id throws from zqn(short)
		/// before this check is reached.
		/// </summary>
		public static int zqz(int levelId, int index)
		{
			LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.zqn((short)levelId);
			if(levelMetaDataV == null)
			{
				return 3;
			}
			return levelMetaDataV.zhk(index);
		}

		/// <summary>
		/// Copies TopPoint onto the levels present in the map and skips unknown ids.
		/// </summary>
		public static void zqn(Dictionary<int, AdditionalStoryLevel> storyLevels)
		{
			foreach(int current in storyLevels.Keys)
			{
				if(MapGeneralLogicV2.levelMetaDataMap.ContainsKey(current))
				{
					LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.levelMetaDataMap[current];
					if(levelMetaDataV != null)
					{
						levelMetaDataV.SetTopScore(storyLevels[current].TopPoint);
					}
				}
			}
		}

		/// <summary>
		/// Handles a faction status message, with the same in-place split of ids into slot and base
		/// id. There is no page check here: every aqhl() level missing from the message gets status
		/// 5 in all slots. A base id repeated in the message makes dictionary.Add throw.
		/// </summary>
		public static void zqn(int[] levelId, FactionLevelStatus[] status, int[] points)
		{
			Dictionary<short, bool> dictionary = new Dictionary<short, bool>();
			int[] array = new int[levelId.Length];
			for(int i = 0; i < levelId.Length; i++)
			{
				array[i] = MapGeneralLogicDataV2.xai(levelId[i]);
				levelId[i] -= (short)MapGeneralLogicDataV2.wzp[array[i]];
				if(MapGeneralLogicV2.levelMetaDataMap.ContainsKey(levelId[i]))
				{
					LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.levelMetaDataMap[levelId[i]];
					MapGeneralLogicV2.UpdateFactionLevelStatus(levelMetaDataV, array[i], status[i], points[i]);
					MapGeneralLogicV2.levelMetaDataMap[levelId[i]] = levelMetaDataV;
					dictionary.Add((short)levelMetaDataV.zhh(), true);
				}
			}
			foreach(LevelMetaDataV2 current in MapGeneralLogicV2.levelMetaDataMap.Values)
			{
				if(current != null)
				{
					if(current.aqhl())
					{
						if(!dictionary.ContainsKey((short)current.zhh()))
						{
							for(int j = 0; j < 3; j++)
							{
								current.zhr(j, 5);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For slot 0, the points are stored through aqhe, the same setter that holds crystal usage
		/// in the other handlers. Every slot's status comes from wzv(status).
		/// </summary>
		private static void UpdateFactionLevelStatus(LevelMetaDataV2 levelMeta, int index, FactionLevelStatus status, int points)
		{
			if(levelMeta == null)
			{
				return;
			}
			if(index == 0)
			{
				levelMeta.aqhe(points);
			}
			int num = MapGeneralLogicDataV2.wzv(status);
			levelMeta.zhr(index, num);
		}

		/// <summary>
		/// Icons are numbered across sheets of 210. iconIndex / 210 picks the sheet, whose material
		/// is loaded once from the asset bundle and cached in zqm; the remainder is the cell passed
		/// to apsj. Example: 425 uses sheet 2, cell 5. The UVs are computed from the texture's
		/// pixel size, so the method stops when the material or its texture is missing.
		/// </summary>
		public static void zqn(int iconIndex, Transform iconTransform, bool showGrey = false)
		{
			int num = iconIndex / 210;
			// Integer division truncates toward zero, so indexes from -209 to -1 still give sheet
			// 0. Only -210 and below skip the material swap.
			if(num >= 0)
			{
				if(!MapGeneralLogicV2.zqm.ContainsKey(num))
				{
					MapGeneralLogicV2.zqm.Add(num, AssetBundleManager.abl().apbh("MenusV2/Map/MapIcons/MapIcons" + num) as Material);
				}
				iconTransform.renderer.material = MapGeneralLogicV2.zqm[num];
				iconIndex -= num * 210;
			}
			if(iconTransform.renderer.material == null || iconTransform.renderer.material.mainTexture == null)
			{
				return;
			}
			int width = iconTransform.renderer.material.mainTexture.width;
			int height = iconTransform.renderer.material.mainTexture.height;
			iconTransform.GetComponent<MeshFilter>().mesh.uv = MapGeneralLogicDataV2.apsj(iconIndex, width, height);
			// The grey overlay is a clone of the icon, made a child named GreyIcon at a local z
			// offset of 0.001. It gets its own shader, a tint with alpha 230/255 and a 100/255
			// grey emission. Each call with showGrey adds another clone.
			if(showGrey)
			{
				Transform transform = (UnityEngine.Object.Instantiate(iconTransform.gameObject) as GameObject).transform;
				transform.gameObject.name = "GreyIcon";
				transform.parent = iconTransform;
				transform.localPosition = new Vector3(0f, 0f, 0.001f);
				// The grey copy shows the same cell of the sheet as the icon it covers.
				transform.GetComponent<MeshFilter>().mesh.uv = MapGeneralLogicDataV2.apsj(iconIndex, width, height);
				transform.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
				transform.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f, 230f / 255f));
				transform.renderer.material.SetColor("_Emission", new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f));
			}
			else
			{
				// Without grey, the first child named GreyIcon is destroyed, if there is one.
				Transform transform2 = iconTransform.transform.Find("GreyIcon");
				if(transform2 != null)
				{
					UnityEngine.Object.Destroy(transform2.gameObject);
				}
			}
		}

		/// <summary>
		/// These are the stored stage keys; zqp passes only the first two to areo.
		/// </summary>
		protected static readonly string[] zpz = new string[]
		{
			"InNormalStage",
			"InSpecialStage",
			"InInsideWorldStage",
			"InAdditionalStoryStage"
		};

		private const int DefaultLevelMask = 2;

		public const int zpt = 0;

		public const int zpu = 1;

		public const int zpv = 2;

		public const int zpw = 3;

		/// <summary>
		/// Holds sheet materials by sheet number. Entries are added on first use and are never
		/// removed here.
		/// </summary>
		public static Dictionary<int, Material> zqm = new Dictionary<int, Material>();

		/// <summary>
		/// Stays null until zqn() runs. The community handler may replace entries with
		/// CommunityLevelMetaData.
		/// </summary>
		private static Dictionary<int, LevelMetaDataV2> levelMetaDataMap;

		/// <summary>
		/// The stage indices are 1-based as stored; GetCurMapID adds each mode's base minus one.
		/// </summary>
		private static int normalStageIndex;

		private static int specialStageIndex;

		private static int insideWorldStageIndex;

		private static int runRunRunStageIndex;

		private static int hauntedHouseStageIndex;

		private static int factionBattleStageIndex;

		private static int deepSeaStageIndex;

		private static int purchaseLevelStageIndex;

		private static int carnivalStageIndex;

		/// <summary>
		/// Matches the literal 210 used as the sheet size in the icon method.
		/// </summary>
		public const int zpx = 210;
		public const int zpy = 0;

		/// <summary>
		/// Stays null until zqq(List, List) first runs.
		/// </summary>
		private static Dictionary<int, int> levelRankMap;

		/// <summary>
		/// Mode values run from 0 to 9; zqn() sets 0.
		/// </summary>
		private static int mapMode;

        // The names callers use for the members above.
        public static LevelMetaDataV2 GetLevelMetaData(short levelId) { return zqn(levelId); }
        /// <summary>
        /// Reads stage_map through the indexer, so an unknown id throws.
        /// </summary>
        public static MapGeneralLogicDataV2.StageData GetMapDataByID(short mapId) { return MapGeneralLogicDataV2.stage_map[mapId]; }
        /// <summary>Whether the level's slot is open (the tutorial asks it of level 1, slot 0).</summary>
        public static bool HaveHeChengYu(int levelId, int index) { return zqy(levelId, index); }
        public static void setLevelMapIconListImg(int iconIndex, Transform iconTransform, bool showGrey) { zqn(iconIndex, iconTransform, showGrey); }
        /// <summary>A level's hit points in a mode: its base value, grown with its rank (zqo); during an event the halved value (CalculateLevelHPMaxNormalEvent).</summary>
        public static int CalculateLevelHPMax(LevelMetaDataV2 levelMeta, int mode) { return zqo(levelMeta, mode); }
        public static LevelMetaDataV2 GetAdditionalStoryLevelMetaDataByID(short levelId) { return zqn(levelId); }
        public static LevelMetaDataV2 GetLevelMetaDataFromLevelUID(short levelId) { return zqn(levelId); }
        public static LevelMetaDataV2 GetLevelMetaDataById(short levelId) { return zqn(levelId); }
        public static int GetInsideWorldMapID() { return zqv(); }
        public static int GetTravellingMapID() { return zqq(); }
        public static int GetHauntedHouseMapID() { return zqr(); }
        public static int GetFactionBattleMapID() { return zqu(); }
        public static int GetDeepSeaMapID() { return zqs(); }
        public static int GetPurchaseMapID() { return zqt(); }
        /// <summary>
        /// The highest difficulty slot open on any level of the map: a slot counts once its status
        /// is neither unknown (-1), locked (0) nor absent (5). Below EASY while none is.
        /// </summary>
        public static BattleEnum.LevelDifficulty GetLevelMaxDifficulty()
        {
            int max = -1;
            if (levelMetaDataMap != null)
            {
                foreach (LevelMetaDataV2 levelMeta in levelMetaDataMap.Values)
                {
                    // The loop starts past the current best, so slots already found are not
                    // checked again. If the first level opens slots 0 and 1, max becomes 1 and
                    // later levels test only slot 2 upward. The bound is the length of wzp, and a
                    // null level ends the loop at once.
                    for (int i = max + 1; levelMeta != null && i < MapGeneralLogicDataV2.wzp.Length; i++)
                    {
                        int status = levelMeta.zhs(i);
                        if (status != -1 && status != 0 && status != 5)
                        {
                            max = i;
                        }
                    }
                }
            }
            return (BattleEnum.LevelDifficulty)max;
        }
        // The map the player was on before a jump to another stage, kept for the way back.
        private static int lastMapIdBeforeEntering;
        /// <summary>
        /// Records the id for the mode active at the time of the call, so it must be called before
        /// mapMode changes.
        /// </summary>
        public static void SetLastMapIdBeforeEntering() { lastMapIdBeforeEntering = GetCurMapID(); }
        // Moves the map to a special stage, given by its map id (the community stage is 0x6b).
        public static void UpdateCurrentMapId(int mapId) { aqlk(); zqo(mapId); }
        /// <summary>
        /// Marks the portal levels of a special map (its id as zhk() gives it)
        /// newly opened, as UpdateLevelStatus does when such a level opens, so their buttons move
        /// in; nothing while no map is loaded.
        /// </summary>
        public static void ValidatePortal(int mapId)
        {
            if (levelMetaDataMap == null)
            {
                return;
            }
            // Every level whose zhk() equals mapId gets zhh(true), whatever its status.
            foreach (LevelMetaDataV2 levelMeta in levelMetaDataMap.Values)
            {
                if (levelMeta != null && levelMeta.zhk() == mapId)
                {
                    levelMeta.zhh(true);
                }
            }
        }
	}
}
