/*
 * Tracks achievements: a list built once from AchievementGeneralLogicData in display order, and a
 * dictionary of mission progress keyed by achievement id. Init builds the list with every item at
 * status 0. UpdateAchievements then copies server status and progress into it. Once the first
 * server sync has passed, a change from status 0 to 1 pops the achievement up, and a change from 1
 * to 2 ends a pending claim request and plays a UI sound. During a level, SetMissionProgress and
 * AddMissionProgress collect progress after InitMissionProgress has created the dictionary, and
 * StartAchievements folds those gains into achievements not yet reached.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

namespace QuavaVan
{
	public class AchievementGeneralLogic
	{
		/// <summary>
		/// Null until Init runs; every reader except GetSortedAchievements assumes Init has already
		/// run.
		/// </summary>
		private static List<AchievementItem> achievementList;

		/// <summary>
		/// Null until InitMissionProgress creates it; SetMissionProgress, AddMissionProgress and
		/// StartAchievements all dereference it.
		/// </summary>
		private static Dictionary<int, SafeInt> missionProgressDict;

		/// <summary>
		/// False for the first UpdateAchievements call after Init, so the initial server state is
		/// recorded silently, without pop-ups or sounds.
		/// </summary>
		private static bool hasSyncedOnce;
		public static void Init()
		{
			AchievementGeneralLogicData.wku();
            AchievementGeneralLogic.achievementList = new List<AchievementItem>();
            SuperDebug.Log(11, "order list:" + Json.Serialize(AchievementGeneralLogicData.wkt));
            // For each order rank from 1 to wkl, scans the 1-based data arrays for the entry whose
            // wkt equals that rank and adds it. Example: wkt[1] = 2 and wkt[2] = 1 add entry 2 and
            // then entry 1. A rank with no entry is skipped, and when two entries share a rank
            // only the first one is added.
            for (int i = 1; i <= AchievementGeneralLogicData.wkl; i++)
            {
                for (int j = 1; j <= AchievementGeneralLogicData.wkl; j++)
                {
                    if (AchievementGeneralLogicData.wkt[j] == i)
                    {
                        // Arguments by position: id wkm, progress 0, total wkn, starting status 0,
                        // finish status wko, description wkp, title wkq, score wkr, initial
                        // progress wks and order wkt.
                        AchievementGeneralLogic.achievementList.Add(new AchievementItem(AchievementGeneralLogicData.wkm[j], 0, AchievementGeneralLogicData.wkn[j], 0, AchievementGeneralLogicData.wko[j], AchievementGeneralLogicData.wkp[j], AchievementGeneralLogicData.wkq[j], AchievementGeneralLogicData.wkr[j], AchievementGeneralLogicData.wks[j], AchievementGeneralLogicData.wkt[j]));
                        break;
                    }
                }
            }
            AchievementGeneralLogic.hasSyncedOnce = false;
		}
		/// <summary>
		/// infoID, achStatus and progress are parallel arrays read at the same index i; an id not
		/// in the list is ignored.
		/// </summary>
		public static void UpdateAchievements(short[] infoID, byte[] achStatus, int[] progress)
		{
            for (int i = 0; i < infoID.Length; i++)
            {
                for (int j = 0; j < AchievementGeneralLogic.achievementList.Count; j++)
                {
                    if (AchievementGeneralLogic.achievementList[j].GetAchievementId() == (int)infoID[i])
                    {
                        int previousStatus = AchievementGeneralLogic.achievementList[j].GetStatus();
                        AchievementGeneralLogic.achievementList[j].SetStatus((int)achStatus[i]);
                        AchievementGeneralLogic.achievementList[j].SetProgress(progress[i]);
                        if (AchievementGeneralLogic.hasSyncedOnce)
                        {
                            if (previousStatus == 0 && achStatus[i] == 1)
                            {
                                AchievementGeneralLogic.ShowAchievementPop(AchievementGeneralLogic.achievementList[j]);
                            }
                            else
                            {
                                if (previousStatus == 1 && achStatus[i] == 2)
                                {
                                    // The sound plays only when this claim request is still marked
                                    // as in progress, and the request is cleared first.
                                    if (RequestStatusManager.IsRequesting(RequestStatusManager.ACHIEVEMENT_REQUEST_ID))
                                    {
                                        RequestStatusManager.ResetRequest(RequestStatusManager.ACHIEVEMENT_REQUEST_ID);
                                        if (GameObject.FindWithTag("MainMenuTab"))
                                        {
                                            GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(2);
                                        }
                                    }
                                }
                            }
                        }
                        // Stops at the first matching achievement, so each id is expected to
                        // appear only once in the list.
                        break;
                    }
                }
            }
            if (GameObject.FindWithTag("AchievementBoxPageManager"))
            {
                GameObject.FindWithTag("AchievementBoxPageManager").GetComponent<MonoAchievementBoxPageManager>().Refresh();
            }
            // Set only after the page refresh, so every later sync is compared against the state
            // this call stored.
            if (!AchievementGeneralLogic.hasSyncedOnce)
            {
                AchievementGeneralLogic.hasSyncedOnce = true;
            }
		}
		public static List<AchievementItem> GetAchievements()
		{
			return AchievementGeneralLogic.achievementList;
		}
		public static List<AchievementItem> GetSortedAchievements()
		{
			if (AchievementGeneralLogic.achievementList == null)
			{
				return new List<AchievementItem>();
			}
			// Sorts a copy, so the order of the shared list used by GetAchievements and
			// GetAchievementById stays unchanged.
			List<AchievementItem> list = new List<AchievementItem>(AchievementGeneralLogic.achievementList);
			list.Sort(new System.Comparison<AchievementItem>(CompareAchievements));
			return list;
		}
		private static int CompareAchievements(AchievementItem a, AchievementItem b)
		{
			// Status 1 comes before statuses 0 and 2, which rank together; within a rank, lower
			// order comes first. Example: A with status 0 and order 1, and B with status 1 and
			// order 5, sort as B, A.
			int num = GetStatusPriority(a) - GetStatusPriority(b);
			if (num != 0)
			{
				return num;
			}
			return a.GetOrder() - b.GetOrder();
		}
		private static int GetStatusPriority(AchievementItem achievement)
		{
			int result = 0;
			switch (achievement.GetStatus())
			{
			case 1:
				result = 1;
				break;
			case 0:
			case 2:
				result = 2;
				break;
			default:
				// Any status other than 0, 1 or 2 makes the comparison throw, which aborts the
				// sort in GetSortedAchievements.
				throw new MoleExceptions.InvalidStateException();
			}
			return result;
		}
		public static AchievementItem GetAchievementById(int pAchievementId)
		{
			// Linear search that returns the first item with the id, or null if there is none.
			for (int i = 0; i < AchievementGeneralLogic.achievementList.Count; i++)
			{
				if (AchievementGeneralLogic.achievementList[i].GetAchievementId() == pAchievementId)
				{
					return AchievementGeneralLogic.achievementList[i];
				}
			}
			return null;
		}
		/// <summary>
		/// Counts achievements at status 1, the same status that sorts first in the sorted list.
		/// </summary>
		public static int GetUnclaimedCount()
		{
			int num = 0;
			for (int i = 0; i < AchievementGeneralLogic.achievementList.Count; i++)
			{
				if (AchievementGeneralLogic.achievementList[i].GetStatus() == 1)
				{
					num++;
				}
			}
			return num;
		}
		public static void ShowAchievementPop(AchievementItem pAchievementItem)
		{
			MonoAchievementPop.Add(pAchievementItem);
		}
		public static void InitMissionProgress()
		{
			// Replaces any previous dictionary, which drops progress counted in earlier calls.
			AchievementGeneralLogic.missionProgressDict = new Dictionary<int, SafeInt>();
		}
		public static void SetMissionProgress(int pValue, int pMissionId)
		{
			if (!AchievementGeneralLogic.missionProgressDict.ContainsKey(pMissionId))
			{
				// A missing id gets a zero entry first, so the assignment below never fails on a
				// new key.
				AchievementGeneralLogic.missionProgressDict.Add(pMissionId, new SafeInt(0, 0f));
			}
			int value = AchievementGeneralLogic.missionProgressDict[pMissionId].value;
			value = pValue;
			AchievementGeneralLogic.missionProgressDict[pMissionId].value = value;
			SuperDebug.Log(11, string.Concat(new object[]
			{
				value,
				" ",
				AchievementGeneralLogicData.wku(pMissionId)
			}));
		}
		/// <summary>
		/// Accumulates progress. Example: adding 3 and then 2 for id 7 leaves 5, while
		/// SetMissionProgress would overwrite the value instead.
		/// </summary>
		public static void AddMissionProgress(int addValue, int missionId)
		{
			if (!AchievementGeneralLogic.missionProgressDict.ContainsKey(missionId))
			{
				AchievementGeneralLogic.missionProgressDict.Add(missionId, new SafeInt(0, 0f));
			}
			int value = AchievementGeneralLogic.missionProgressDict[missionId].value;
			value += addValue;
			AchievementGeneralLogic.missionProgressDict[missionId].value = value;
			SuperDebug.Log(11, string.Concat(new object[]
			{
				value,
				" ",
				AchievementGeneralLogicData.wku(missionId)
			}));
		}
		/// <summary>
		/// Counts the level's mission progress, kept by achievement id, into the achievements not
		/// yet reached (status 0); one whose progress reaches its total becomes reached (1) and
		/// pops up. The server's next sync then replaces the values with its own.
		/// </summary>
		public static void StartAchievements()
		{
			foreach (AchievementItem item in AchievementGeneralLogic.achievementList)
			{
				SafeInt gained;
				if (item.GetStatus() == 0 && AchievementGeneralLogic.missionProgressDict.TryGetValue(item.GetAchievementId(), out gained))
				{
					// Adds the gain to the clamped progress. Example: total 10, stored progress 8
					// and gain 5 give progress 13; the clamped value of 10 reaches the total, so
					// the item becomes status 1 and pops up.
					item.SetProgress(item.GetClampedProgress() + gained.value);
					if (item.GetClampedProgress() >= item.GetTotalProgress())
					{
						item.SetStatus(1);
						AchievementGeneralLogic.ShowAchievementPop(item);
					}
				}
			}
		}
		/// <summary>
		/// Returns the live dictionary, not a copy, so changes a caller makes show up in
		/// StartAchievements.
		/// </summary>
		public static Dictionary<int, SafeInt> GetMissionProgressDict()
		{
			return AchievementGeneralLogic.missionProgressDict;
		}
	}
}
