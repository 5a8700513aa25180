/*
 * Keeps the pet explorer list in static state and tracks which explorers are in use, rewarded or
 * newly added. Load reads the saved explorer ids from LanraRaGameDataV2 under "PetExplorerIds" as
 * a semicolon list and copies the explorer rows from PetExplorerGeneralLogicData, so it must run
 * before any method that reads _petExplorerList. UpdatePetExplorer and UpdateDatas take incoming
 * state, mark each explorer, queue newly seen ids and save the id list back. Update, when polled,
 * hands the explorer with the earliest future recover time to MonoPetExplorerPop once that time
 * arrives. The helpers build remaining-time text and expected gold bonus figures from chip and
 * explorer types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    public class PetExplorerGeneralLogic
    {
        #region static values

        /// <summary>
        /// Earliest future recover time found by RecalWork; it is DateTime.MaxValue when no
        /// explorer has one, so the check in Update cannot pass.
        /// </summary>
        private static DateTime _recoverTime = DateTime.MaxValue;
        /// <summary>
        /// End times for four slots, set from the times array in UpdatePetExplorer. Icon background
        /// types 1 to 3 read slots 0 to 2, and type 11 reads slot 3. An unset slot holds
        /// DateTime.MinValue, which is not equal to ZERO_DATETIME, so it reaches the last branch of
        /// GetPetExplorerTimeString.
        /// </summary>
        private static DateTime[] _lastTime = new DateTime[4];
        /// <summary>
        /// Ids that appear in an UpdatePetExplorer call but were absent from the previous id list.
        /// The list grows until ClearPOP runs. An id that is dropped and later returns before
        /// clearing is added a second time.
        /// </summary>
        private static List<short> _explorerPopList = new List<short>();

        /// <summary>
        /// Localization text ids chosen by GetPetExplorerTimeString: the first is used when a day
        /// or more remains, the second when at least one hour remains, and the third otherwise.
        /// </summary>
        private const int REMAIN_TIME_ZERO_PLACEHOLDER = 22500;
        private const int REMAIN_TIME_DAY_PLACEHOLDER = 22501;
        private const int REMAIN_TIME_HOUR_PLACEHOLDER = 22502;

        /// <summary>
        /// Marks "no time": GetPetExplorerTimeString starts from it and returns an empty string if
        /// no slot replaces it.
        /// </summary>
        private static DateTime ZERO_DATETIME = new DateTime(1970, 1, 1, 0, 0, 0);

        private static List<PetExplorerItem> _petExplorerList;
        /// <summary>
        /// Holds the id passed to SelectItem, which GetSelectedId returns; it is not a time.
        /// </summary>
        private static int _remainTime;
        /// <summary>
        /// The explorer that owns _recoverTime. RecalWork sets it and Update passes it on.
        /// </summary>
        private static PetExplorerItem _nextExplorer;
        
        /// <summary>
        /// The id list last accepted by UpdatePetExplorer or read in Load. SerializeIds writes this
        /// array to the save.
        /// </summary>
        private static short[] _petExplorerIds;

        #endregion


        #region static functions

        public static void Load()
        {
            PetExplorerGeneralLogicData.Load();
            // A missing key is created empty first, so that GetString below always has a value to
            // read.
            if (!LanraRaGameDataV2.Instance.HasKey("PetExplorerIds"))
            {
                LanraRaGameDataV2.Instance.SetString("PetExplorerIds", string.Empty);
            }

            var idsStr = LanraRaGameDataV2.Instance.GetString("PetExplorerIds");
            // An empty string means there are no ids. Splitting it would give one empty entry that
            // fails to parse.
            if (idsStr == string.Empty)
            {
                _petExplorerIds = new short[0];
            }
            else
            {
                var strs = idsStr.Split(';');
                _petExplorerIds = new short[strs.Length];
                for (int i = 0; i < strs.Length; i++)
                {
                    // Any entry that is not a short, such as "12;x", clears both the saved string
                    // and the array. A bad record therefore loads as no ids, not as a partial
                    // list.
                    if (!short.TryParse(strs[i], out _petExplorerIds[i]))
                    {
                        LanraRaGameDataV2.Instance.SetString("PetExplorerIds", string.Empty);
                        _petExplorerIds = new short[0];
                        break;
                    }
                }
            }
            // Saves the store, so a key that was created or cleared above is kept.
            LocalUpdate();
            // A new list over the same row objects. Flags set through this list later change those
            // rows.
            _petExplorerList = new List<PetExplorerItem>(PetExplorerGeneralLogicData.explorerDataItems);
        }

        public static void LocalUpdate()
        {
            LanraRaGameDataV2.Instance.Save();
        }

        /// <summary>
        /// Joins the ids with ';' in the form that Load parses back. For example, {3, 7, 12} gives
        /// "3;7;12" and an empty array gives an empty string.
        /// </summary>
        private static string SerializeIds()
        {
            string res = string.Empty;
            if (_petExplorerIds.Length > 0)
                res += _petExplorerIds[0].ToString();
            else
                return res;
            for (int i = 1; i < _petExplorerIds.Length; i++)
            {
                res += ';' + _petExplorerIds[i].ToString();
            }

            return res;
        }

        /// <summary>
        /// newids replaces the stored list. times gives a number of seconds from now for each
        /// _lastTime slot, up to four entries.
        /// </summary>
        public static void UpdatePetExplorer(short[] newids, int[] times)
        {
            HashSet<short> set = new HashSet<short>(newids);
            for (int i = 0; i < _petExplorerList.Count; i++)
            {
                // Each explorer is marked in use exactly when its id, cast to short, is in newids.
                _petExplorerList[i].isInUse = set.Contains((short) _petExplorerList[i].id);
                SuperDebug.Log(23,
                    _petExplorerList[i].id + (!_petExplorerList[i].isInUse ? " not in use" : " is in use"));
            }

            // Ids missing from the previous list go to the pop list. For example, old {1,2} and
            // new {2,5} adds only 5. This step must run before _petExplorerIds is replaced below.
            var oldpop = new HashSet<short>(_petExplorerIds);
            for (int i = 0; i < newids.Length; i++)
            {
                if (!oldpop.Contains(newids[i]))
                {
                    _explorerPopList.Add(newids[i]);
                }
            }

            // Each entry becomes an absolute end time. For example, 3600 gives one hour from now.
            for (int i = 0; i < times.Length; i++)
            {
                _lastTime[i] = DateTime.Now.AddSeconds(times[i]);
            }

            // The caller's array is stored by reference, not copied.
            _petExplorerIds = newids;
            LanraRaGameDataV2.Instance.SetString("PetExplorerIds", SerializeIds());
            LocalUpdate();
        }

        private static List<short> GetPOP()
        {
            return _explorerPopList;
        }

        public static int GetPOPCount()
        {
            return _explorerPopList == null ? 0 : _explorerPopList.Count;
        }

        public static bool IsInPop(PetExplorerItem item)
        {
            return _explorerPopList.Contains((short) item.id);
        }

        /// <summary>
        /// Unlike the PetExplorerItem overload, this checks the current id list from
        /// UpdatePetExplorer, not the pop list.
        /// </summary>
        public static bool IsInPop(int id)
        {
            var popSet = new HashSet<short>(_petExplorerIds);
            return popSet.Contains((short)id);
        }

        /// <summary>
        /// Returns false both for an unknown id and for an explorer that UpdateDatas did not find
        /// in its dictionary.
        /// </summary>
        public static bool IsReward(int explorersID)
        {
            for (int i = 0; i < _petExplorerList.Count; i++)
            {
                if (_petExplorerList[i].id == explorersID)
                    return _petExplorerList[i].isReward; ;
            }

            return false;
        }

        public static void ClearPOP()
        {
            _explorerPopList.Clear();
        }

        /// <summary>
        /// Explorers present in dict are marked rewarded and get their icon and gold data. All
        /// others are reset to zeros. fGoldRatio is divided by 10000, so 2500 becomes 0.25.
        /// RecalWork then refreshes the next recover time.
        /// </summary>
        public static void UpdateDatas(Dictionary<int, PetMissionInfo> dict)
        {
            for (int i = 0; i < _petExplorerList.Count; i++)
            {
                if (dict.ContainsKey(_petExplorerList[i].id))
                {
                    var info = dict[_petExplorerList[i].id];
                    _petExplorerList[i].isReward = true;
                    SuperDebug.Log(23, _petExplorerList[i].id + " is in use");
                    _petExplorerList[i].UpdateData((int) info.iIconSkillType, (int) info.iIconBGType,
                        (int) info.iIconBGNumber, info.fGoldRatio / 10000f, (int) info.iFixScore);
                }
                else
                {
                    _petExplorerList[i].isReward = false;
                    _petExplorerList[i].UpdateData(0, 0, 0, 0, 0);
                }
            }
            RecalWork();
        }

        /// <summary>
        /// Picks the explorer whose recoverTime is the earliest one still in the future; past times
        /// are ignored. If none qualifies, _recoverTime becomes MaxValue and _nextExplorer keeps
        /// its earlier value.
        /// </summary>
        private static void RecalWork()
        {
            DateTime nextRecover = DateTime.MaxValue;
            for (int i = 0; i < _petExplorerList.Count; i++)
            {
                var recover = _petExplorerList[i].recoverTime;
                if (recover > DateTime.Now)
                {
                    if (recover < nextRecover)
                    {
                        nextRecover = recover;
                        _nextExplorer = _petExplorerList[i];
                    }
                }
            }
            _recoverTime = nextRecover;
        }

        /// <summary>
        /// On each call, once the earliest recover time has passed, that explorer goes to
        /// MonoPetExplorerPop. RecalWork then skips it because its time is no longer in the future.
        /// </summary>
        public static void Update()
        {
            if (DateTime.Now >= _recoverTime)
            {
                Add2POP(_nextExplorer);
            }

            RecalWork();
        }

        public static void SelectItem(int id)
        {
            _remainTime = id;
        }

        /// <summary>
        /// Includes rewarded explorers even when they are not in use.
        /// </summary>
        public static List<PetExplorerItem> GetInUsePetExplorerList()
        {
            List<PetExplorerItem> res = new List<PetExplorerItem>();
            for (int i = 0; i < _petExplorerList.Count; i++)
            {
                if (_petExplorerList[i].isInUse || _petExplorerList[i].isReward)
                {
                    res.Add(_petExplorerList[i]);
                }
            }

            return res;
        }

        #endregion

        #region Helper
        /// <summary>
        /// The remaining time is split into parts. For example, 2 days 5 hours gives the
        /// REMAIN_TIME_ZERO_PLACEHOLDER text with #1 replaced by 2, and 0 days 3 hours gives the
        /// REMAIN_TIME_DAY_PLACEHOLDER text with #1 replaced by 3. Less than an hour, or a time
        /// already past, gives the REMAIN_TIME_HOUR_PLACEHOLDER text unchanged. diff.Hours is only
        /// the hour part of the remaining time, not the total number of hours.
        /// </summary>
        public static string GetPetExplorerTimeString(int iconBGType)
        {
            DateTime dt = ZERO_DATETIME;
            switch (iconBGType)
            {
                case 1:
                    dt = _lastTime[iconBGType - 1];
                    break;
                case 2:
                    dt = _lastTime[iconBGType - 1];
                    break;
                case 3:
                    dt = _lastTime[iconBGType - 1];
                    break;
                case 11:
                    dt = _lastTime[3];
                    break;
                default:
                    break;
            }
            string res = string.Empty;
            if (!dt.Equals(ZERO_DATETIME))
            {
                var dayPattern = new Regex("#1");
                var diff = dt.Subtract(DateTime.Now);
                if (diff.Days > 0)
                {
                    res = LocalizationGeneralLogicData.GetText(REMAIN_TIME_ZERO_PLACEHOLDER);
                    if (dayPattern.IsMatch(res))
                        res = dayPattern.Replace(res, string.Empty + diff.Days);
                } else if (diff.Hours > 0)
                {
                    res = LocalizationGeneralLogicData.GetText(REMAIN_TIME_DAY_PLACEHOLDER);
                    if (dayPattern.IsMatch(res))
                        res = dayPattern.Replace(res, string.Empty + diff.Hours);
                }
                else
                {
                    res = LocalizationGeneralLogicData.GetText(REMAIN_TIME_HOUR_PLACEHOLDER);
                }
            }
            return res;
        }

        /// <summary>
        /// Searches the monster ids of every explorer that is in use or rewarded.
        /// </summary>
        public static bool IsMonsterInExplore(int monsterId)
        {
            var onworks = GetInUsePetExplorerList();
            for (int i = 0; i < onworks.Count; i++)
            {
                foreach (var monsterid in onworks[i].monsterIds)
                {
                    if (monsterid == monsterId)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when no explorer has the id.
        /// </summary>
        public static PetExplorerItem GetPetExplorerItem(int id)
        {
            var source = _petExplorerList;
            for (int i = 0; i < source.Count; i++)
            {
                if (source[i].id == id)
                    return source[i];
            }
            return null;
        }

        public static void Add2POP(PetExplorerItem item)
        {
            MonoPetExplorerPop.Add(item);
        }

        public static int GetSelectedId()
        {
            return _remainTime;
        }

        /// <summary>
        /// Counts the explorers whose IsValid check holds.
        /// </summary>
        public static int GetValidPetExplorersCount()
        {
            int res = 0;
            for (int i = 0; i < _petExplorerList.Count; i++)
            {
                if (_petExplorerList[i].IsValid())
                    res++;
            }

            return res;
        }

        /// <summary>
        /// A chipid of 0 gives 0. Otherwise the chip's quality gives a base of 0, 0.1, 0.2 or 0.3
        /// for qualities 4 to 7, and 0 for any other quality. The sync rate adds Skill0, twice each
        /// normal skill, SpSkill, and 20 when the ultra skill is CHIP_DROP_UP, then divides by
        /// QualityNum*5 + MaxLevel.
        /// </summary>
        public static float GetExpectedAward(PetExplorerItem explorer, int chipid)
        {
            if (chipid == 0)
                return 0;

            PetMeta chip = EquipmentGeneralLogic.GetEquipment(PetMeta.BaseEquipmentIDToUniqueID((int)chipid)) as PetMeta;
            float chipBySkills = 0;

            switch (chip.QualityNum)
            {
                case 4:
                    chipBySkills = 0f;
                    break;
                case 5:
                    chipBySkills = 0.1f;
                    break;
                case 6:
                    chipBySkills = .2f;
                    break;
                case 7:
                    chipBySkills = .3f;
                    break;
                default:
                    break;
            }
            // gold
            float synchroRate = 0;
            synchroRate += chip.Skill0;
            for (int i = 0; i < chip.NormalSkillLength; i++)
            {
                synchroRate += chip.NormalSkills(i) * 2;
            }
            synchroRate += chip.SpSkill; // sp skill
            synchroRate += (chip.UltraSkillType == PetUltraSkillType.CHIP_DROP_UP ? 1 : 0) * 20; // extra skill
            synchroRate /= chip.QualityNum * 5 + chip.MaxLevel;
            int[] cur = explorer.monsterTypes;
            int[] petTypes = PetGeneralLogic.GetPetData(chipid).MonsterTypes;
            int cnt = 0;
            // Counts every matching pair, so a type repeated in either array counts more than
            // once. Counts above 3 fall to the default and give no bonus.
            for (int i = 0; i < cur.Length; i++)
            {
                for (int j = 0; j < petTypes.Length; j++)
                {
                    if (cur[i] == petTypes[j])
                        cnt++;
                }
            }
            float expercent = 0;
            switch (cnt)
            {
                case 0:
                    expercent = 0f;
                    break;
                case 1:
                    expercent = 0.3f;
                    break;
                case 2:
                    expercent = 0.6f;
                    break;
                case 3:
                    expercent = 1f;
                    break;
                default:
                    break;
            }

            // Worked example: quality 5, Skill0 2, normal skills 1 and 1, SpSkill 0, no ultra
            // skill, MaxLevel 10. The rate is 6/35 ≈ 0.171, so the base plus 0.1 times the rate is
            // ≈ 0.117. Two type matches multiply by 1.6, giving ≈ 0.187.
            return (float)(chipBySkills + 0.1 * synchroRate) * (1f + expercent);
        }

        public static string GetGoldPercentString(PetExplorerItem item, int chipid)
        {
            float percent = GetExpectedAward(item, chipid);
            // Truncates toward zero, so 0.187 shows as "18%".
            return ((int)(percent*100)).ToString() + '%';
        }

        /// <summary>
        /// Adds the awards for chip and level, both passed to GetExpectedAward as chip ids, onto
        /// the item's stored extraGoldRatio and caps the sum at 1. The sum is written back, so
        /// repeated calls keep adding until the cap is reached.
        /// </summary>
        public static int GetGoldPercent(PetExplorerItem item, int chip, int level)
        {
            float percentvalue = Mathf.Min(1f, item.extraGoldRatio +  GetExpectedAward(item, chip) + GetExpectedAward(item, level));
            item.extraGoldRatio = percentvalue;
            return (int)(percentvalue * 100);
        }

        #endregion

        #region static properties

        public static PetExplorerAward CurrentAward { get; set; }
        #endregion

        // The names callers use for the members above.
        public static float GetAddRatio(PetExplorerItem explorer, int chipid) { return GetExpectedAward(explorer, chipid); }
        public static PetExplorerItem GetPetExplorerByID(int id) { return GetPetExplorerItem(id); }
        public static List<PetExplorerItem> GetPetExplorerItemList() { return GetInUsePetExplorerList(); }
        public static bool IsSaveOrRecoveryItem(PetExplorerItem item) { return IsInPop(item); }
        public static bool IsPetExplorerEquipment(int monsterId) { return IsMonsterInExplore(monsterId); }
        public static bool IsAvatarAdrift(int monsterId) { return IsMonsterInExplore(monsterId); }
        public static string GetRecommendAddRatio(PetExplorerItem item, int chipid) { return GetGoldPercentString(item, chipid); }
        public static void SetCurrentExplorerID(int id) { SelectItem(id); }
        public static string GetAdvenureName(int explorerType) { return PetExplorerGeneralLogicData.GetAdventureName(explorerType); }
        /// <summary>The select box's mark of a pet that can be sent: one the player has that is not out on an explorer.</summary>
        public static bool IsHaveRedPoint(PetMeta pet) { return pet != null && !IsMonsterInExplore(pet.GetMID()); }
        // The explorations the task bar's badge counts: those in use whose time has run out, and the
        // explorers free to send.
        public static int GetFinishedExplorationCount()
        {
            // Rewarded explorers that are not in use are not counted, unlike in
            // GetInUsePetExplorerList.
            int res = 0;
            for (int i = 0; i < _petExplorerList.Count; i++)
            {
                if (_petExplorerList[i].isInUse && _petExplorerList[i].IsCompleted())
                    res++;
            }
            return res;
        }
        public static int GetAvailableExplorationCount() { return GetValidPetExplorersCount(); }
    }
}
