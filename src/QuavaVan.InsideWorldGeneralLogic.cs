/*
 * Keeps the inside world mode's client state in static fields and checks rules against it and
 * InsideWorldConfigData. Server data arrives through setters such as SetSyncInfo, SetUserRankNum,
 * SetRankRewardListDict and SetEnemyResDict. The user challenge number picks the config
 * requirement row that most target lookups read. Init loads the map config and allocates the
 * ranking buffer, exchange list and reward box set, so it must run before those are used.
 * CLevelMetaData holds parsed progression rows per challenge and resolves a value by range row,
 * falling back to the last row without a range.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace QuavaVan
{
    public class InsideWorldGeneralLogic
    {
        public const int LEVEL_DIFF_NORMAL = 1;
        public const int LEVEL_DIFF_CHALLENGE = 2;
        public const int LEVEL_DIFF_ENDLESS = 3;

        public const int REQ_TYPE_PVP = 1;
        public const int REQ_TYPE_FRIEND_BOSS = 2;
        public const int REQ_TYPE_DIFF_MACHINE_NUM = 6;

        /// <summary>
        /// Localization text id of the hint whose XX, YY, ZZ, #( and #) markers
        /// GetRewardEventFirstPurchaseHintMsg fills in.
        /// </summary>
        private const int INSIDE_WORLD_REWARD_EVENT_MSG = 10926;
        public const int INSIDE_WORLD_REQ_RESUME = 1;
        public const int INSIDE_WORLD_REQ_LATEST_CHARACTER = 2;

        /// <summary>
        /// The server's open switch; IsInsideWorldBuffOn also requires that the user has not closed
        /// the mode.
        /// </summary>
        private static bool INSIDE_WORLD_BUFFER_ON = false;
        private static bool _isBufferAttribEffectedByLevelDiff = false;
        private static bool _showRewardEventGetDialog = true;
        private static int _curMainLevelReqLevDif = 0;
        private static int _gameTotalScore = 0;
        /// <summary>
        /// Holds 999 until Init copies the config's initial battle time in; GetLeftTime reads it
        /// through value.
        /// </summary>
        static readonly public SafeInt _leftTime = new SafeInt(999);
        /// <summary>
        /// Backs GetUserChallengeNumber, the index of the config requirement row used by the
        /// target, coefficient and resume level lookups below.
        /// </summary>
        static readonly private SafeInt _endlessTotalLifeTime = new SafeInt(0);
        /// <summary>
        /// Backs GetNumberOfChallengesPassed, which IsUserGemReachReq needs above zero.
        /// </summary>
        static readonly private SafeInt _curLevelPassLifeTime = new SafeInt(0);
        static readonly private SafeInt _totalPassLifeTime = new SafeInt(0);
        static private int _roundStartScore = 0;
        /// <summary>
        /// SetLastReliveTime moves the current value here before storing a new one, so these two
        /// hold the latest two relive times.
        /// </summary>
        static private float _lastReliveTime = 0f;
        static private float _curReliveTime = 0f;
        static private float _battleStartTime = 0f;
        static private bool _twoDayTotalWorldLevelRankingRefreshFlag = false;
        static private int _globalEndlessTotalRankingRewardStage = 0;
        /// <summary>
        /// Replaced wholesale by SetExchangeItemList, which also sorts it.
        /// </summary>
        static private List<ExchangeItem> _endlessExchangeItemList;
        /// <summary>
        /// Reward lists keyed by level or world line id; SetRankRewardListDict sorts each list in
        /// place.
        /// </summary>
        static private Dictionary<int, List<RankRewardItem>> _rankingRewardListDict;
        // rank-type-index to corresponding ranking player item list
        static private List<RankPlayerItem>[] _rankingPlayerDataBuffer;
        /// <summary>
        /// Boost values keyed by id; SetEnemyResDict rebuilds it and GetEnemyResById reads it with
        /// an equipment id. It stays null until the first SetEnemyResDict call.
        /// </summary>
        static private Dictionary<int, int> _curLevelAttributeBoostDict;
        static private bool _isEndlessTotalRankingListGotSuccessful;
        /// <summary>
        /// Ids filled by SetUserSuccessRewardEventSet; IsRewardEventBoxUnopened checks membership.
        /// </summary>
        static private HashSet<int> _unopenRewardEventBoxIdSet;
        /// <summary>
        /// int.MinValue until SetCurOneTimeRewardList stores a level.
        /// </summary>
        static private int _curOneTimeRewardLevelId = int.MinValue;
        /// <summary>
        /// Searched by GetOneTimeRewardFromRewardList and GetFreeGiftRewardFromRewardList, so it
        /// must be set before either runs.
        /// </summary>
        static private RankRewardItem[] _curOneTimeRewardList;
        static private DateTime _globalCurLevelEndTime;
        static public void Init()
        {
            // Loads the map config first, because the next two lines read initial values from
            // InsideWorldConfigData.
            InsideWorldConfigData.GetMapData();
            _leftTime.value = InsideWorldConfigData.KInitBattleTime;
            _curMainLevelReqLevDif = InsideWorldConfigData.KInitReqLevelDifficulty;
            _endlessExchangeItemList = new List<ExchangeItem>();
            _rankingRewardListDict = new Dictionary<int, List<RankRewardItem>>();
            // Seven slots cover (rankType - 1) * 3 + dataType from 0 to 6: rank types 1 and 2 take
            // data types 0 to 2, and rank type 3 only data type 0.
            _rankingPlayerDataBuffer = new List<RankPlayerItem>[7];
            _isEndlessTotalRankingListGotSuccessful = false;
            _unopenRewardEventBoxIdSet = new HashSet<int>();
        }

        static public void SetInsideWorldBuffOn(bool isOn)
        {
            INSIDE_WORLD_BUFFER_ON = isOn;
        }

        public static bool IsInsideWorldBuffOn()
        {
            // Open only while the server switch is on and the user has not closed it.
            return INSIDE_WORLD_BUFFER_ON && !_isInsideWorldBuffClosedByUser;
        }

        static public void SetBufferAttribEffectedByLevelDiff(bool isEffected)
        {
            _isBufferAttribEffectedByLevelDiff = isEffected;
        }

        static public bool IsBufferAttribEffectedByLevelDiff()
        {
            return _isBufferAttribEffectedByLevelDiff;
        }

        static public void SetRewardEventGetDialogVisible(bool isVisible)
        {
            _showRewardEventGetDialog = isVisible;
        }

        static public bool IsRewardEventGetDialogVisible()
        {
            return _showRewardEventGetDialog;
        }

        private static bool _isInsideWorldBuffClosedByUser = false;
        static public void SetInsideWorldBufferClosedByUser(bool isClosed)
        {
            _isInsideWorldBuffClosedByUser = isClosed;
        }

        public static bool IsInsideWorldBufferCloseByUser()
        {
            return _isInsideWorldBuffClosedByUser;
        }

        static public void SetTotalGameScore(int score)
        {
            _gameTotalScore = score;
        }

        static public int GetTotalGameScore()
        {
            return _gameTotalScore;
        }

        static public void SetUserChallengeNumber(int number)
        {
            _endlessTotalLifeTime.value = number;
        }

        static public int GetUserChallengeNumber()
        {
            return _endlessTotalLifeTime.value;
        }

        static public void SetNumberOfChallengesPassed(int number)
        {
            _curLevelPassLifeTime.value = number;
        }

        static public int GetNumberOfChallengesPassed()
        {
            return _curLevelPassLifeTime.value;
        }

        static public void SetTotalNumberOfChallengesPassed(int number)
        {
            _totalPassLifeTime.value = number;
        }

        static public int GetTotalNumberOfChallengesPassed()
        {
            return _totalPassLifeTime.value;
        }

        static public void SetRoundStartScore(int score)
        {
            _roundStartScore = score;
        }

        static public int GetRoundStartScore()
        {
            return _roundStartScore;
        }

        static public void SetLastReliveTime(float reliveTime)
        {
            // Shifts before storing, so calls with 10 and then 25 leave last at 10 and current at
            // 25.
            _lastReliveTime = _curReliveTime;
            _curReliveTime = reliveTime;
        }

        static public float GetLastReliveTime()
        {
            return _lastReliveTime;
        }

        static public float GetCurReliveTime()
        {
            return _curReliveTime;
        }

        static public void SetBattleStartTime(float startTime)
        {
            _battleStartTime = startTime;
        }

        static public float GetBattleStartTime()
        {
            return _battleStartTime;
        }

        static public int GetLeftTime()
        {
            return _leftTime.value;
        }

        /// <summary>
        /// Compares the player's highest difficulty with the current main level requirement. A
        /// maximum of 3 against a requirement of 2 passes. The result is false whenever the mode is
        /// not open or the user has closed it.
        /// </summary>
        static public bool IsUserDifficultyReachReq() 
        {
            if (IsInsideWorldBuffOn() && !IsInsideWorldBufferCloseByUser()) {
                return (PlayerGeneralLogicV2.GetMaxLevelDify() >= GetCurMainLevelReqLevDif());
            }

            return false;
        }

        public static bool IsUserGemReachReq()
        {
            // All three conditions must hold: the mode is open, the dialog is visible and at least
            // one challenge has been passed. Only then does a user challenge number of 0 count as
            // reached.
            if (IsInsideWorldBuffOn() && IsRewardEventGetDialogVisible() && GetNumberOfChallengesPassed() > 0)
            {
                return GetUserChallengeNumber() == 0;
            }

            return false;
        }

        static public int GetCurMainLevelReqLevDif()
        {
            return _curMainLevelReqLevDif;
        }

        /// <summary>
        /// Returns 0 when the config has no requirement row for the level.
        /// </summary>
        public static int GetReqLevelDifficultyForLevel(int level)
        {
            int reqLevelDifficulty = 0;
            if (InsideWorldConfigData.GetLevelMetaReqDataAt(level) != null)
            {
                reqLevelDifficulty = InsideWorldConfigData.GetLevelMetaReqDataAt(level).KReqLevelDifficulty;
            }

            return reqLevelDifficulty;
        }

        /// <summary>
        /// Dispatches on the challenge's requirement type. A type with no case, such as 0 or 16,
        /// leaves the result false, and each case reads live player or level state.
        /// </summary>
        public static Boolean IsChallengeSatisfy(InsideChallengeItem item)
        {
            Boolean isSatis = false;

            switch (item.GetReqType())
            {
                // Type 1 fails as soon as one equipped weapon has a type other than the required
                // one. Empty slots (id 0 or below) are skipped, so having no weapon passes.
                case 1:
                    isSatis = true;
                    int[] equippedWeaponIds = PlayerGeneralLogicV2.GetEquippedWeaponIdsInList();
                    foreach (int id in equippedWeaponIds)
                    {
                        if (id > 0)
                        {
                            if (WeaponGeneralLogicV2.ID_TO_WEAPON_TYPE_DICT[id] != item.GetReqWeaponType())
                            {
                                isSatis = false;
                                break;
                            }
                        }
                    }
                    break;
                // Type 2 counts the non-empty weapon slots; 2 weapons against a ReqNum of 3
                // passes.
                case 2:
                    int numberOfEquippedWeapons = 0;
                    foreach (int id in PlayerGeneralLogicV2.GetEquippedWeaponIdsInList())
                    {
                        if (id > 0)
                        {
                            numberOfEquippedWeapons++;
                        }
                    }
                    isSatis = (numberOfEquippedWeapons <= item.GetReqNum());
                    break;
                // Type 3 applies the same count to machine slots.
                case 3:
                    int numberOfEquippedMachine = 0;
                    foreach (int id in PlayerGeneralLogicV2.GetEquippedMachineIdsInList())
                    {
                        if (id > 0)
                        {
                            numberOfEquippedMachine++;
                        }
                    }
                    isSatis = (numberOfEquippedMachine <= item.GetReqNum());
                    break;
                // Type 4 checks the first eight equipment slots, and any equipped piece ranked
                // above ReqNum fails. The id array must hold at least eight entries.
                case 4:
                    isSatis = true;
                    int[] equippedEquipmentsInList = PlayerGeneralLogicV2.GetEquippedEquipmentIdsInList();
                    for (int i = 0; i < 8; i++)
                    {
                        if (equippedEquipmentsInList[i] > 0)
                        {
                            EquipmentMetaBase equipmentMeta = EquipmentGeneralLogic.GetEquipmentMetaBaseById(equippedEquipmentsInList[i]);
                            if (equipmentMeta.GetRank() > item.GetReqNum())
                            {
                                isSatis = false;
                                break;
                            }
                        }
                    }
                    break;
                // Type 5 needs a minimum machine level that is positive and at most ReqNum, so a
                // level of 0 fails.
                case 5:
                    int playerMinMachineLevel = PlayerGeneralLogicV2.GetMinMachineLevel();
                    isSatis = (playerMinMachineLevel > 0 && playerMinMachineLevel <= item.GetReqNum());
                    break;
                // Type 6 compares the weapon level with ReqNum.
                case 6:
                    isSatis = PlayerGeneralLogicV2.GetWeaponLevel() <= item.GetReqNum();
                    break;
                // Type 7 passes only when no reserved enemy remains in the current level.
                case 7:
                    isSatis = MonoBasicLevel.levelManager.GetCurLevelStatistics().GetTotalCntOfRemainingReservedEnemy() == 0;
                    break;
                // Type 8 passes when the current difficulty is at most ReqNum.
                case 8:
                    isSatis = LevelGeneralLogicV2.GetCurrentDifficultyLevel() <= item.GetReqNum();
                    break;
                // Type 11 treats ReqNum as a percent; 40 requires an ineffective share of at least
                // 0.4.
                case 11:
                    isSatis = MonoBasicLevel.levelManager.GetCurLevelMeta().GetDifficultyData().GetMainEnemyIneffectivePercentage() >= (item.GetReqNum() / 100d);
                    break;
                // Type 10 compares HP as a percent of maximum: 60 of 200 HP is 30 and passes a
                // ReqNum of 30.
                case 10:
                    isSatis = MonoBasicLevel.levelManager.GetPlayer().getCurHP() * 100f / MonoBasicLevel.levelManager.GetPlayer().getMaxHP() >= item.GetReqNum();
                    break;
                // Type 12 needs at least ReqNum kills in the current level.
                case 12:
                    isSatis = MonoBasicLevel.levelManager.GetCurLevelStatistics().getKillCount() >= item.GetReqNum();
                    break;
                case 13:
                    isSatis = MonoBasicLevel.levelManager.GetCurLevelStatistics().IsPlayerOnlyOpenedThreeBoxes();
                    break;
                // Type 14 passes only when the current level's team is neither a friend's fight
                // team nor a known other user's team.
                case 14:
                    int curBossTeamId = LevelGeneralLogicV2.GetCurLevelTeamId();

                    bool teamInFriendList = FriendGeneralLogicV2.GetAnyFriendFightTeamDataByTeamId(curBossTeamId) != null 
                        || CommunityGeneralLogic.OtherUserTeamExists(curBossTeamId) != null;

                    isSatis = !teamInFriendList;
                    break;

                // Type 15 passes when the chest container is empty.
                case 15:
                    isSatis = MonoBasicLevel.levelManager.GetChestManager().GetListContainer().Count == 0;
                    break;
                // Type 9 counts equipped weapons of the required type and needs at least ReqNum of
                // them. For example, 2 matching weapons pass a ReqNum of 2.
                case 9:
                    int count = 0;
                    int[] equippedIds = PlayerGeneralLogicV2.GetEquippedWeaponIdsInList();
                    foreach (int id in equippedIds)
                    {
                        if (id > 0)
                        {
                            if (WeaponGeneralLogicV2.ID_TO_WEAPON_TYPE_DICT[id] == item.GetReqWeaponType())
                            {
                                count++;
                            }
                        }
                    }
                    isSatis = count >= item.GetReqNum();
                    break;
            }

            return isSatis;
        }
        /// <summary>
        /// Keeps the caller's list itself and sorts it in place with ExchangeItem.Compare, so the
        /// caller sees the new order too.
        /// </summary>
        static public void SetExchangeItemList(List<ExchangeItem> list)
        {
            _endlessExchangeItemList = list;
            _endlessExchangeItemList.Sort(new Comparison<ExchangeItem>(ExchangeItem.Compare));
        }

        static public List<ExchangeItem> GetExchangeItemList()
        {
            return _endlessExchangeItemList;
        }

        /// <summary>
        /// Keeps the dictionary passed in and sorts every list it holds in place.
        /// </summary>
        static public void SetRankRewardListDict(Dictionary<int, List<RankRewardItem>> list)
        {
            _rankingRewardListDict = list;
            foreach (List<RankRewardItem> rewardList in _rankingRewardListDict.Values)
            {
                rewardList.Sort(new Comparison<RankRewardItem>(RankRewardItem.Compare));
            }
        }

        /// <summary>
        /// Returns null for an id that has no list.
        /// </summary>
        static public List<RankRewardItem> GetRankRewardListById(int levelId)
        {
            if (_rankingRewardListDict.ContainsKey(levelId))
            {
                return _rankingRewardListDict[levelId];
            }

            return null;
        }
        static public void SetPlayerRankingData(int rankType, int dataType, List<RankPlayerItem> rankPlayerItems)
        {
            // Uses the same slot formula as GetPlayerRankingData: rankType 2 with dataType 1 lands
            // in slot 4.
            _rankingPlayerDataBuffer[(rankType - 1) * 3 + dataType] = rankPlayerItems;
        }
        static public List<RankPlayerItem> GetPlayerRankingData(int rankType, int dataType)
        {
            return _rankingPlayerDataBuffer[(rankType - 1) * 3 + dataType];
        }
        /// <summary>
        /// Clears the slots and the reward stage only; the lists that were stored are not emptied.
        /// </summary>
        static public void ClearRankData()
        {
            _globalEndlessTotalRankingRewardStage = 0;
            for (int i = 0; i < _rankingPlayerDataBuffer.Length; i++)
            {
                _rankingPlayerDataBuffer[i] = null;
            }
        }
        /// <summary>
        /// Only challenge numbers 1 to 3 map to a level, at 2000 + n * 50, so 2 gives 2100. Any
        /// other number gives 0.
        /// </summary>
        static public int GetLevelIdForChallengeResume()
        {
            if (GetUserChallengeNumber() > 0)
            {
                if (GetUserChallengeNumber() <= 3)
                {
                    return 2000 + GetUserChallengeNumber() * 50;
                }
            }

            return 0;
        }
        /// <summary>
        /// Fills XX, YY and ZZ with the stage, elite and boss targets of the current challenge row.
        /// The #( and #) markers become an opening blue color tag and a closing tag.
        /// </summary>
        static public string GetRewardEventFirstPurchaseHintMsg()
        {
            int totalNumOfPassedChl = GetUserChallengeNumber();

            string hintMsg = LocalizationGeneralLogicData.GetTextById(INSIDE_WORLD_REWARD_EVENT_MSG);

            hintMsg = hintMsg.Replace("XX", string.Empty + GetReqSTAGE_TARGETValueForLevel(totalNumOfPassedChl));
            hintMsg = hintMsg.Replace("YY", string.Empty + GetReqELITE_TARGETValueForLevel(totalNumOfPassedChl));
            hintMsg = hintMsg.Replace("ZZ", string.Empty + GetReqBOSS_TARGETValueForLevel(totalNumOfPassedChl));

            hintMsg = hintMsg.Replace("#(", string.Format("<color=#{0}>", CommonMenuUIData.ColorToHex(CommonMenuUIData.BlueTextColor)));
            hintMsg = hintMsg.Replace("#)", "</color>");
            return hintMsg;
        }
        static public void SetGlobalEndlessTotalRankingRewardStage(int current, int total)
        {
            // Integer percent of the stage: current 3 of total 8 gives 37. total must not be 0, or
            // the division throws.
            _globalEndlessTotalRankingRewardStage = current * 100 / total;
        }

        static public int GetGlobalEndlessTotalRankingRewardStage()
        {
            return _globalEndlessTotalRankingRewardStage;
        }

        /// <summary>
        /// Reuses the dictionary after the first call and pairs the two lists by index. remainRes
        /// needs at least as many entries as enemyConfigId, and a repeated id keeps its last value.
        /// </summary>
        static public void SetEnemyResDict(List<int> enemyConfigId, List<int> remainRes)
        {
            if (_curLevelAttributeBoostDict == null)
            {
                _curLevelAttributeBoostDict = new Dictionary<int, int>();
            }
            else
            {
                _curLevelAttributeBoostDict.Clear();
            }
            for (int i = 0; i < enemyConfigId.Count; i++)
            {
                int id = enemyConfigId[i];
                int attributeBoost = remainRes[i];
                if (_curLevelAttributeBoostDict.ContainsKey(id))
                {
                    _curLevelAttributeBoostDict[id] = attributeBoost;
                }
                else
                {
                    _curLevelAttributeBoostDict.Add(id, attributeBoost);
                }
            }
        }
        /// <summary>
        /// Looks the boost up by the equipment's id; the result is 0 before any SetEnemyResDict
        /// call or for an id with no entry.
        /// </summary>
        static public int GetEnemyResById(EquipmentMetaBase equipment)
        {
            int equipmentID = equipment.GetId();
            int attributeBoost = 0;
            if (_curLevelAttributeBoostDict != null)
            {
                if (_curLevelAttributeBoostDict.ContainsKey(equipmentID))
                {
                    attributeBoost = _curLevelAttributeBoostDict[equipmentID];
                }
            }
			return attributeBoost;
        }

        /// <summary>
        /// Picks the target by equipment type: 1 elite, 2 stage, 3 boss, all from the current
        /// challenge row. Types 5 and 8 get 99999, and any other type throws.
        /// </summary>
        static public int GetReqValueForDiffEquipment(EquipmentMetaBase equipment)
        {
            int totalNumOfPassedChl = GetUserChallengeNumber();
            switch (equipment.GetEquipmentType())
            {
                case 1:
                    return GetReqELITE_TARGETValueForLevel(totalNumOfPassedChl);
                case 2:
                    return GetReqSTAGE_TARGETValueForLevel(totalNumOfPassedChl);
                case 3:
                    return GetReqBOSS_TARGETValueForLevel(totalNumOfPassedChl);
                case 5:
                    return 99999;
                case 8:
                    return 99999;			
            }
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// An equipment piece meets its requirement when its boost value is at least the target for
        /// its type.
        /// </summary>
        static public bool UserEquipmentReachSpecificReq(EquipmentMetaBase equipment)
        {
            return GetEnemyResById(equipment) >= GetReqValueForDiffEquipment(equipment);
        }

        /// <summary>
        /// Returns true at the first non-empty slot that meets its requirement. It is false when
        /// all slots are empty or none meets it, and an unsupported equipment type throws from
        /// GetReqValueForDiffEquipment.
        /// </summary>
        public static bool UserEquipmentReachInsideReq()
        {
            int[] equippedEquipmentIdsInList = PlayerGeneralLogicV2.GetEquippedEquipmentIdsInList();
            bool notClassificationFlag = false;
            for (int i = 0; i < equippedEquipmentIdsInList.Length; i++)
            {
                if (equippedEquipmentIdsInList[i] != 0)
                {
                    EquipmentMetaBase equipmentMeta = EquipmentGeneralLogic.GetEquipmentMetaBaseById(equippedEquipmentIdsInList[i]);
                    if (UserEquipmentReachSpecificReq(equipmentMeta))
                    {
                        notClassificationFlag = true;
                        break;
                    }
                }
            }

            return notClassificationFlag;
        }

        /// <summary>
        /// This lookup and the elite and boss ones below all return 0 when the config has no row
        /// for the level.
        /// </summary>
        public static int GetReqSTAGE_TARGETValueForLevel(int level)
        {
            int KReqStageValue = 0;
            if (InsideWorldConfigData.GetLevelMetaReqDataAt(level) != null)
            {
                KReqStageValue = InsideWorldConfigData.GetLevelMetaReqDataAt(level).KReqStageValue;
            }

            return KReqStageValue;
        }

        public static int GetReqELITE_TARGETValueForLevel(int level)
        {
            int KReqEliteValue = 0;
            if (InsideWorldConfigData.GetLevelMetaReqDataAt(level) != null)
            {
                KReqEliteValue = InsideWorldConfigData.GetLevelMetaReqDataAt(level).KReqEliteValue;
            }

            return KReqEliteValue;
        }

        public static int GetReqBOSS_TARGETValueForLevel(int level)
        {
            int KReqBossValue = 0;
            if (InsideWorldConfigData.GetLevelMetaReqDataAt(level) != null)
            {
                KReqBossValue = InsideWorldConfigData.GetLevelMetaReqDataAt(level).KReqBossValue;
            }

            return KReqBossValue;
        }

        /// <summary>
        /// Defaults to 1 when the current challenge row is missing.
        /// </summary>
        public static float GetCntReqCoeff()
        {
            float stageSkillCntReqValue = 1f;
            int curUserChlLvl = GetUserChallengeNumber();
            if (InsideWorldConfigData.GetLevelMetaReqDataAt(curUserChlLvl) != null)
            {
                stageSkillCntReqValue = InsideWorldConfigData.GetLevelMetaReqDataAt(curUserChlLvl).KStageSkillCntReqValue.value;
            }
            return stageSkillCntReqValue;
        }

        /// <summary>
        /// For the level GetLevelIdForChallengeResume names, the target is KRankTarget at the
        /// level's first ranking index plus one. Any other level returns its stored user score,
        /// which needs that level's metadata to be InsideWorldMetaData.
        /// </summary>
        public static int GetTargetEndlessTotalScoreForLevel(int levelId)
        {
            if (levelId == GetLevelIdForChallengeResume())
            {
                int rankTargetIndex = MapGeneralLogicV2.GetLevelMetaDataById((short)levelId).GetRankingIndexAt(0) + 1;
                return InsideWorldConfigData.GetLevelMetaReqDataAt(GetUserChallengeNumber()).KRankTarget[rankTargetIndex];
            }
            return ((MapGeneralLogicV2.GetLevelMetaDataById((short)levelId) as InsideWorldMetaData).GetUserScore());
        }

        public static int GetTargetStageScoreForRank(int rank)
        {
            int targetScore = 0;
            int curUserChlLvl = GetUserChallengeNumber();
            if (InsideWorldConfigData.GetLevelMetaReqDataAt(curUserChlLvl) != null)
            {
                // Ranks start at 200 here, so rank 200 reads entry 1 and rank 201 reads entry 2.
                int rankIndex = rank - 200 + 1;
                targetScore = InsideWorldConfigData.GetLevelMetaReqDataAt(curUserChlLvl).KStageRankTarget[rankIndex];
            }
            return targetScore;
        }

        public static int GetRankListIndexForLevel(int levelId)
        {
            // Starts at 69 and adds one for each threshold reached, stopping at the first
            // threshold above the level. With thresholds 10 and 20, level 15 gives 70 and level 25
            // gives 71.
            int rankListIndex = 69;
            for (int i = 0; i < InsideWorldConfigData.kPerChlRankThresh.Count; i++)
            {
                if (levelId < InsideWorldConfigData.kPerChlRankThresh[i])
                {
                    break;
                }
                rankListIndex++;
            }
            return rankListIndex;
        }

        /// <summary>
        /// The first level of challenge n is 2000 + (n - 1) * 50 + 1, so 2 gives 2051. Together
        /// with GetLevelIdForChallengeResume this spans 2051 to 2100, and anything outside 1 to 3
        /// gives 0.
        /// </summary>
        public static int GetFirstLevelIdForChallengeResume()
        {
            if (GetUserChallengeNumber() > 0)
            {
                if (GetUserChallengeNumber() <= 3)
                {
                    return 2000 + (GetUserChallengeNumber() - 1) * 50 + 1;
                }
            }
            return 0;
        }

        static public void SetEndlessTotalRankingListGotSuccessful(bool isSuccessful)
        {
            _isEndlessTotalRankingListGotSuccessful = isSuccessful;
        }

        static public bool IsEndlessTotalRankingListGotSuccessful()
        {
            return _isEndlessTotalRankingListGotSuccessful;
        }

        static public void SetTwoDayTotalWorldLevelRankingRefreshFlag(bool flag)
        {
            _twoDayTotalWorldLevelRankingRefreshFlag = flag;
        }

        static public bool GetTwoDayTotalWorldLevelRankingRefreshFlag()
        {
            return _twoDayTotalWorldLevelRankingRefreshFlag;
        }

        static public bool IsRewardEventBoxUnopened(int id)
        {
            return _unopenRewardEventBoxIdSet.Contains(id);
        }

        /// <summary>
        /// Stores the array itself; the reward getters below search it.
        /// </summary>
        static public void SetCurOneTimeRewardList(int levelId, int rankType, RankRewardItem[] rewardList)
        {
            _curOneTimeRewardLevelId = levelId;
            _curOneTimeRewardList = rewardList;
        }

        static public int GetCurOneTimeRewardLevelId()
        {
            return _curOneTimeRewardLevelId;
        }

        static public void SetUserSuccessRewardEventSet(int[] ids)
        {
            // Replaces the whole set, and duplicate ids collapse to one entry.
            _unopenRewardEventBoxIdSet.Clear();
            foreach (var id in ids)
            {
                if (!_unopenRewardEventBoxIdSet.Contains(id))
                {
                    _unopenRewardEventBoxIdSet.Add(id);
                }
            }
        }

        /// <summary>
        /// Returns the first entry of reward type 1 or 2, or null when none is present.
        /// </summary>
        public static RankRewardItem GetOneTimeRewardFromRewardList()
        {
            foreach (var item in _curOneTimeRewardList)
            {
                if (item.GetRewardType() == 1
                    || item.GetRewardType() == 2)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry of reward type 3, or null when none is present.
        /// </summary>
        public static RankRewardItem GetFreeGiftRewardFromRewardList()
        {
            foreach (var item in _curOneTimeRewardList)
            {
                if (item.GetRewardType() == 3)
                {
                    return item;
                }
            }
            return null;
        }
        static public void SetEndTimeFromEndTimeStamp(int length)
        {
            // Converts the server timestamp through GlobalVars and then to local time.
            _globalCurLevelEndTime = GlobalVars.GetTimeStampDate(length).ToLocalTime();
        }

        static public DateTime GetCurLevelEndTime()
        {
            return _globalCurLevelEndTime;
        }

        // The names callers use for the members above.
        public static bool zdo(InsideChallengeItem item) { return IsChallengeSatisfy(item); }
        // The config table's enable switch, and the world line whose levels the map shows.
        public static void zdo(bool isOn) { SetInsideWorldBuffOn(isOn); }
        /// <summary>
        /// Set by SetSyncInfo; it holds 0 before the first sync.
        /// </summary>
        private static int _curWorldLine;
        public static int GetCurrentWorldLine() { return _curWorldLine; }
        /// <summary>
        /// The weather of an inside world level (1 darkens the view around the player, 2 blows
        /// dust, 0 none): the INSIDE_INFINITE_ENV entry of the current world line's branch at the
        /// level's map, 0 when the branch does not list that map.
        /// </summary>
        public static int GetCurWeatherType(int levelId)
        {
            // Returns 0 when anything is missing: the branch table, the branch, either list, the
            // level table or the level. The two lists are walked in step, so a map id beyond the
            // end of the env list is never matched.
            InsideWorldConfigDataBranch branch = InsideWorldConfigData.Branches != null ? InsideWorldConfigData.GetBranch(_curWorldLine) : null;
            LevelMetaDataV2 levelMeta;
            if (branch == null || branch.InfiniteMapIds == null || branch.InfiniteEnvs == null || MapGeneralLogicDataV2.AllLevelMeta == null || !MapGeneralLogicDataV2.AllLevelMeta.TryGetValue(levelId, out levelMeta))
            {
                return 0;
            }
            for (int i = 0; i < branch.InfiniteMapIds.Count && i < branch.InfiniteEnvs.Count; i++)
            {
                if (branch.InfiniteMapIds[i] == levelMeta.GetMapID())
                {
                    return branch.InfiniteEnvs[i];
                }
            }
            return 0;
        }
        public static bool GetOpenStatus() { return IsInsideWorldBuffOn(); }
        /// <summary>The inside world opens once it is switched on and the player has its minimum level.</summary>
        public static bool IsUnlock() { return GetOpenStatus() && PlayerGeneralLogicV2.GetPlayerLevel() >= InsideWorldConfigData.MinLevel; }
        public static List<ExchangeItem> aqfc() { return GetExchangeItemList(); }
        // The inside world coins the player holds, paid for the inside world exchange.
        static private int _insideWorldCoin = 0;

        /// <summary>
        /// The inside world's sync (187): whether it is open, the world line and coins the player
        /// holds, the line's score and its end.
        /// </summary>
        public static void SetSyncInfo(SyncInsideWorldPacket packet)
        {
            // Any nonzero IsOpen turns the mode on.
            SetInsideWorldBuffOn(packet.IsOpen != 0);
            _curWorldLine = packet.WorldLineId;
            _insideWorldCoin = packet.InsideWorldCoin;
            SetTotalGameScore(packet.TotalPoint);
            // The end time is stored in local time, so GetWorldLineEndTime reflects this packet.
            SetEndTimeFromEndTimeStamp(packet.CurrentEndTime);
        }
        public static int GetHindranceCoin() { return _insideWorldCoin; }
        /// <summary>
        /// Does the same reset as Init, including new ranking and reward box containers.
        /// </summary>
        public static void InitCommonIDs() { Init(); }
        public static List<RankPlayerItem> GetRankPlayerListFromMonoBehaviour(int rankType, int dataType) { return GetPlayerRankingData(rankType, dataType); }
        public static DateTime GetWorldLineEndTime() { return GetCurLevelEndTime(); }
        public static string aqfh() { return GetRewardEventFirstPurchaseHintMsg(); }
        public static string aqfl() { return GetRewardEventFirstPurchaseHintMsg(); }
        // The map screen drags its inside world (mick) maps only while the inside world is on.
        public static bool isMick() { return GetOpenStatus(); }
        // The infinite map's run has started once the player has reached one of its levels (the
        // level sync opens it), as its infinite level button shows the largest one reached.
        public static bool HaveStart() { return GetLargestLevelNo() > 0; }
        // The world line last dug into is the current one; its rank pages carry its number.
        public static int GetLastWorldDigID() { return GetCurrentWorldLine(); }
        public static int GetWorldID() { return GetCurrentWorldLine(); }
        // The infinite ranking is asked for by the inside world map the infinite level is on.
        public static int GetWorldIDForInfinite() { return MapGeneralLogicV2.GetInsideWorldMapID(); }
        // The infinite panel plays and resets the infinite level the player has reached.
        public static int zdv() { return GetLargestLevelNo(); }
        // The infinite panel's help text: the reward event's goals.
        public static string aqfd() { return GetRewardEventFirstPurchaseHintMsg(); }
        // Resetting the infinite level costs its world line branch's RESET_INFINITE_COST (0 without one).
        public static int aqfo(int worldLineId)
        {
            // Returns 0 when there is no branch table or no branch for that line.
            InsideWorldConfigDataBranch branch = InsideWorldConfigData.Branches != null ? InsideWorldConfigData.GetBranch(worldLineId) : null;
            return branch != null ? branch.ResetInfiniteCost : 0;
        }

        /// <summary>
        /// The inside world infinite level reached: the highest open level on the current inside
        /// world map, 0 when none is open.
        /// </summary>
        public static int GetLargestLevelNo()
        {
            // Counts a level only when zhk() equals the inside world map id and aqhg(0) holds. The
            // largest zhh() among those wins, so values 3, 7 and 5 give 7.
            Dictionary<int, LevelMetaDataV2> levels = MapGeneralLogicV2.GetMetaDataDict();
            int mapId = MapGeneralLogicV2.GetInsideWorldMapID();
            int largest = 0;
            if (levels == null)
            {
                return largest;
            }
            foreach (LevelMetaDataV2 levelMeta in levels.Values)
            {
                if (levelMeta != null && levelMeta.zhk() == mapId && levelMeta.aqhg(0) && levelMeta.zhh() > largest)
                {
                    largest = levelMeta.zhh();
                }
            }
            return largest;
        }

        /// <summary>
        /// The floors the last infinite run won, as that level keeps them once its progress is
        /// reset.
        /// </summary>
        public static int GetLastPlayInfiniteLevelNo()
        {
            // Reads win count 0 of the reached level; with nothing reached the result is 0.
            int levelId = GetLargestLevelNo();
            return levelId > 0 ? MapGeneralLogicV2.GetLevelMetaData((short)levelId).GetWinCount(0) : 0;
        }

        /// <summary>
        /// The map icon for a floor of the infinite level: the floor's place among the config's
        /// INSIDE_INFINITE_ICON_SPLIT steps picks from the infinite levels' icons.
        /// </summary>
        public static int GetInsideWorldRewardIcon(int progress)
        {
            // Counts the split thresholds the progress has reached, in order, and stops at the
            // first one above it. The step is then clamped to the last wzh index, so splits 5 and
            // 10 give step 1 for progress 7 and step 2 for progress 12.
            int step = 0;
            while (step < InsideWorldConfigData.InfiniteIconSplits.Count && progress >= InsideWorldConfigData.InfiniteIconSplits[step])
            {
                step++;
            }
            return MapGeneralLogicDataV2.wzh[Math.Min(step, MapGeneralLogicDataV2.wzh.Length - 1)];
        }

        /// <summary>
        /// The world lines the player can change to: every configured line once the inside world
        /// is unlocked, none before.
        /// </summary>
        public static int GetUnlockedWorldLineCount()
        {
            // When unlocked this is the full count of branches; with no branch table, or while
            // locked, it is 0.
            return IsUnlock() && InsideWorldConfigData.Branches != null ? InsideWorldConfigData.Branches.Count : 0;
        }

        // The player's rank and the number of ranked players, as the server pushes them (243).
        private static GetInsideWorldUserRankNumReadPacket _userRankNumPacket;

        public static void SetUserRankNum(GetInsideWorldUserRankNumReadPacket packet)
        {
            // Keeps only the latest packet, and GetMyWorldLineRank reads its Rank.
            _userRankNumPacket = packet;
        }

        /// <summary>The player's rank in the current world line, 0 while unranked.</summary>
        public static int GetMyWorldLineRank()
        {
            return _userRankNumPacket != null ? _userRankNumPacket.Rank : 0;
        }

        /// <summary>
        /// The rank reward (type 1 or 2) of the current world line that the player's rank reaches:
        /// the tier with the smallest rank bound that still covers it (bound 10 covers ranks 1 to
        /// 10). Null while unranked or with no tier.
        /// </summary>
        public static RankRewardItem GetMyWorldLineRankReward()
        {
            // Only tiers with condition 1 or 2 count, and the smallest rank bound at or above the
            // player's rank wins. Bounds 10, 50 and 100 with rank 37 pick 50, and rank 0 returns
            // null.
            int rank = GetMyWorldLineRank();
            List<RankRewardItem> rewards = _rankingRewardListDict != null ? GetRankRewardListById(_curWorldLine) : null;
            RankRewardItem reached = null;
            if (rank <= 0 || rewards == null)
            {
                return null;
            }
            foreach (RankRewardItem item in rewards)
            {
                if ((item.GetCondition() == 1 || item.GetCondition() == 2) && item.GetRank() >= rank && (reached == null || item.GetRank() < reached.GetRank()))
                {
                    reached = item;
                }
            }
            return reached;
        }

        /// <summary>
        /// The point reward (type 3) of the current world line that the player's score reaches:
        /// the one with the highest point need not above it. Null with none reached.
        /// </summary>
        public static RankRewardItem GetMyWorldLineScoreReward()
        {
            // Only condition 3 tiers count, and the highest need at or below the score wins. Needs
            // of 100, 500 and 1000 with a score of 620 pick 500.
            int score = GetTotalGameScore();
            List<RankRewardItem> rewards = _rankingRewardListDict != null ? GetRankRewardListById(_curWorldLine) : null;
            RankRewardItem reached = null;
            if (rewards == null)
            {
                return null;
            }
            foreach (RankRewardItem item in rewards)
            {
                if (item.GetCondition() == 3 && item.GetMinPoint() <= score && (reached == null || item.GetMinPoint() > reached.GetMinPoint()))
                {
                    reached = item;
                }
            }
            return reached;
        }

        /// <summary>
        /// The count a locked inside world map asks for: its INSIDE_STAGE_UNLOCK_SNUM entry in the
        /// current world line's branch, 0 when the branch does not list the map.
        /// </summary>
        public static int GetRefreshedTimes(int mapId)
        {
            // Walks InfiniteMapIds and StageUnlockCounts in step, as GetCurWeatherType does. Any
            // missing piece, or a map the branch does not list, gives 0.
            InsideWorldConfigDataBranch branch = InsideWorldConfigData.Branches != null ? InsideWorldConfigData.GetBranch(_curWorldLine) : null;
            if (branch == null || branch.InfiniteMapIds == null || branch.StageUnlockCounts == null)
            {
                return 0;
            }
            for (int i = 0; i < branch.InfiniteMapIds.Count && i < branch.StageUnlockCounts.Count; i++)
            {
                if (branch.InfiniteMapIds[i] == mapId)
                {
                    return branch.StageUnlockCounts[i];
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// One parsed row of the progression table. enemy_num_from and enemy_num_to are set only when
    /// the range column matched, which enemyUseWinCondition records.
    /// </summary>
    public class CLevelProgressLevel
    {
        public int level_id;
        public int enemy_num;
        public int time;
        public int endless_time;
        public float time_res_coeff;
        public int explosive;
        public bool reward_box;
        public int missle_left_time;
        public bool enemyUseWinCondition;
        public int enemy_num_from;
        public int enemy_num_to;
        public int shakeScreenTime;
        public int shakeScreenFrequency;
    }

    public class CLevelMetaData
    {
        private List<CLevelProgressLevel>[] mClevelMetaList;
        public CLevelMetaData(int levelNum)
        {
            // Slots 1 to levelNum each get a list, and slot 0 stays null, so challenge numbers
            // index the array directly.
            mClevelMetaList = new List<CLevelProgressLevel>[levelNum + 1];
            for (int i = 1; i <= levelNum; i++)
            {
                mClevelMetaList[i] = new List<CLevelProgressLevel>();
            }
        }
        /// <summary>
        /// Reads columns 1 to 12 and never column 0. Column 1 is the challenge number and must be
        /// between 1 and levelNum. Bad number text makes the parse throw.
        /// </summary>
        public void AddNewLevelMeta(string[] strs)
        {
            int nthChl = int.Parse(strs[1]);
            CLevelProgressLevel progressLevel = new CLevelProgressLevel();
            progressLevel.level_id = int.Parse(strs[2]);
            progressLevel.enemy_num = int.Parse(strs[3]);
            progressLevel.time = int.Parse(strs[4]);
            progressLevel.endless_time = int.Parse(strs[5]);
            // The invariant culture parses "1.5" the same way in every locale.
            progressLevel.time_res_coeff = float.Parse(strs[6], CultureInfo.InvariantCulture);
            progressLevel.explosive = int.Parse(strs[7]);
            Regex regex = new Regex(@"(\d+)-(\d+)");
            // Any "digits-digits" text in column 8 makes a range row, so "3-7" covers challenge
            // ids 3 to 7. Other text makes a fallback row.
            Match maValue = regex.Match(strs[8]);
            if (maValue.Success)
            {
                progressLevel.enemyUseWinCondition = true;
                progressLevel.enemy_num_from = int.Parse(maValue.Groups[1].Value);
                progressLevel.enemy_num_to = int.Parse(maValue.Groups[2].Value);
            }
            else
            {
                progressLevel.enemyUseWinCondition = false;
            }

            // Any positive value marks the row as having a reward box.
            progressLevel.reward_box = int.Parse(strs[9]) > 0;
            progressLevel.missle_left_time = int.Parse(strs[10]);
            progressLevel.shakeScreenTime = int.Parse(strs[11]);
            progressLevel.shakeScreenFrequency = int.Parse(strs[12]);

            mClevelMetaList[nthChl].Add(progressLevel);
        }

        /// <summary>
        /// Returns the first range row that contains chlId, or else the last fallback row in the
        /// list. With ranges 1-5 to level 10 and 6-9 to level 30 plus a fallback to level 20, id 7
        /// gives 30 and id 12 gives 20. With no match and no fallback, tmp stays null and the read
        /// throws.
        /// </summary>
        public int GetMapIdBy(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to && chlId >= lst[i].enemy_num_from)
                {
                    return lst[i].level_id;
                }
                else if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.level_id;
        }
        /// <summary>
        /// Uses the same lookup with nested checks; a range row never sets tmp, so the fallback is
        /// still the last row without a range.
        /// </summary>
        public int GetEnemyNumFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to)
                {
                    if (chlId >= lst[i].enemy_num_from)
                        return lst[i].enemy_num;
                }
                if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.enemy_num;
        }
        /// <summary>
        /// Uses the same range-then-fallback lookup for the time column.
        /// </summary>
        public int GetTimeFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to)
                {
                    if (chlId >= lst[i].enemy_num_from)
                        return lst[i].time;
                }
                if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }

            }
            return tmp.time;
        }


        /// <summary>
        /// Uses the same range-then-fallback lookup for the endless time column.
        /// </summary>
        public int GetEndlessTimeFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to)
                {
                    if (chlId >= lst[i].enemy_num_from)
                        return lst[i].endless_time;
                }
                if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.endless_time;
        }
        /// <summary>
        /// Uses the same range-then-fallback lookup for the time coefficient parsed in invariant
        /// culture.
        /// </summary>
        public float GetTimeResCoeffFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to)
                {
                    if (chlId >= lst[i].enemy_num_from)
                        return lst[i].time_res_coeff;
                }
                if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.time_res_coeff;
        }
        /// <summary>
        /// Uses the same lookup as GetMapIdBy for the explosive column.
        /// </summary>
        public int GetExplosthiveFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to && chlId >= lst[i].enemy_num_from)
                {
                    return lst[i].explosive;
                }
                else if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.explosive;
        }

        /// <summary>
        /// Uses the same range-then-fallback lookup for the reward box flag.
        /// </summary>
        public bool GetHasBoxOrNotFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to)
                {
                    if (chlId >= lst[i].enemy_num_from)
                        return lst[i].reward_box;
                }
                if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.reward_box;
        }
        /// <summary>
        /// Uses the same range-then-fallback lookup for the missile time column.
        /// </summary>
        public int GetMissleLeftTimeFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to)
                {
                    if (chlId >= lst[i].enemy_num_from)
                        return lst[i].missle_left_time;
                }
                if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.missle_left_time;
        }
        /// <summary>
        /// Uses the same range-then-fallback lookup for the shake time column.
        /// </summary>
        public int GetShakeScreenTimeFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to)
                {
                    if (chlId >= lst[i].enemy_num_from)
                        return lst[i].shakeScreenTime;
                }
                if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.shakeScreenTime;
        }
        /// <summary>
        /// Uses the same range-then-fallback lookup for the shake frequency column.
        /// </summary>
        public int GetShakeScreenFrequencyFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            CLevelProgressLevel tmp = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to)
                {
                    if (chlId >= lst[i].enemy_num_from)
                        return lst[i].shakeScreenFrequency;
                }
                if (lst[i].enemyUseWinCondition == false)
                {
                    tmp = lst[i];
                }
            }
            return tmp.shakeScreenFrequency;
        }
        /// <summary>
        /// Returns the start of the range that contains chlId, so id 7 in 6-9 gives 6. Fallback
        /// rows are ignored, and with no match the result is 1.
        /// </summary>
        public int GetChallengeNumberFor(int nthChl, int chlId)
        {
            List<CLevelProgressLevel> lst = mClevelMetaList[nthChl];
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].enemyUseWinCondition == true && chlId <= lst[i].enemy_num_to && chlId >= lst[i].enemy_num_from)
                {
                    return lst[i].enemy_num_from;
                }
            }
            return 1;
        }
    }
}
