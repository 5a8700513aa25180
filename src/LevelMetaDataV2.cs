/*
 * Keeps one level's metadata: identity values given at construction, plus per-slot state held in
 * parallel three-element arrays indexed by copyIdx. Most members are plain get/set pairs, but a
 * few derive their result. GetForceState adds holyChallengeStatus_Level to the stored base. The
 * deriveTime deadline set by SetChallengeTimes(int) drives the remaining time, the minute-rounded
 * timestamp and whether GetDeriveIcon returns its icon. Short-named and screen-facing methods
 * forward to these pairs, and levelId range tests classify the level. The copy constructor
 * rebuilds an instance through the getters, so derived values can change in the copy.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LevelMetaDataV2
    {
        private int iconId;
        private int levelType;
        private int nameTextMapHash;
        private int levelId;
        private int difficulty;
        private string icon;
        private Vector2 position;
        /// <summary>
        /// Holds only the base; GetForceState returns it plus the slot's holyChallengeStatus_Level,
        /// so a caller that adds the level again counts it twice.
        /// </summary>
        private int[] forceState;
        /// <summary>
        /// Also caps holyChallengeStatus_Level: SetHolyChallengeRedPointsLeft clamps to stars minus
        /// one, so a slot's stars must be set before that setter is called.
        /// </summary>
        private int[] stars;
        private string[] shareTextMapHash;
        private string[] bestFaceLoveUid;
        private int[] bestFaceLoveDressId;
        private int[] globalRecords;
        private int[] fMonsterSubFMonsterStatus;
        private int[] fMonsterSubFMonsterLevel;
        private int[] roleNum;
        private int[] challengeTimes;
        private int[] scoreRewardsStatus;
        private int[] scoreRewardPreLevel;
        /// <summary>
        /// Both List&lt;int&gt; arrays hold list objects by reference: setters store the given list
        /// and getters return it, so callers and copies share the same lists.
        /// </summary>
        private List<int>[] possibleStarTotalScore;
        private List<int>[] scoreRewardsConfigItems;
        private bool[] finishedAnyTime;
        /// <summary>
        /// The GetIsHolyChallenge methods test for codes 0, 2, 3 and 5; the first constructor's -1
        /// matches none of them, so all four checks start false.
        /// </summary>
        protected int[] holyChallengeStatus;
        protected int[] holyChallengeStatus_Level;
        private int deriveiCon;
        /// <summary>
        /// The first constructor leaves this at default(DateTime), which equals DateTime.MinValue.
        /// SetChallengeTimes(int) writes MinValue for 0. GetLastChallengeLeftTime and
        /// GetLastChallengeTimestamp both treat MinValue as no deadline.
        /// </summary>
        private DateTime deriveTime;
        private bool isShareScore;
        private bool isShareScoreReward;
        /// <summary>
        /// The four raid fields are written only by their setters; neither constructor touches
        /// them, so they start at zero and a copy does not carry them over.
        /// </summary>
        private int raidId;
        private float raidScore;
        private int raidExStarCount;
        private int raidRealtimeExtraRuleId;

        public LevelMetaDataV2(int _iconId, int _levelType, int _nameTextMapHash, int _levelId, int _difficulty, string _icon, Vector2 _position)
        {
            this.iconId = _iconId;
            this.levelType = _levelType;
            this.nameTextMapHash = _nameTextMapHash;
            this.levelId = _levelId;
            this.difficulty = _difficulty;
            this.icon = _icon;
            this.position = _position;
            // Every per-slot array has three entries, so copyIdx must be 0, 1 or 2; any other
            // index makes the indexed getters and setters throw IndexOutOfRangeException.
            this.forceState = new int[3];
            this.stars = new int[3];
            this.shareTextMapHash = new string[3];
            this.bestFaceLoveUid = new string[3];
            this.bestFaceLoveDressId = new int[3];
            this.globalRecords = new int[3];
            this.fMonsterSubFMonsterStatus = new int[3];
            this.fMonsterSubFMonsterLevel = new int[3];
            this.roleNum = new int[3];
            this.challengeTimes = new int[3];
            this.scoreRewardsStatus = new int[3];
            this.scoreRewardPreLevel = new int[3];
            this.possibleStarTotalScore = new List<int>[3];
            this.scoreRewardsConfigItems = new List<int>[3];
            this.finishedAnyTime = new bool[3];
            this.holyChallengeStatus = new int[3];
            this.holyChallengeStatus_Level = new int[3];
            // Gives every slot the same defaults, and gives each slot of the two list arrays its
            // own fresh empty list. With stars at 1, SetHolyChallengeRedPointsLeft clamps any
            // positive value to 0 until stars is raised.
            for (int i = 0; i < 3; i++)
            {
                this.forceState[i] = 0;
                this.stars[i] = 1;
                this.shareTextMapHash[i] = "TEXT20003";
                this.bestFaceLoveUid[i] = "TEXT20201";
                this.bestFaceLoveDressId[i] = 6;
                this.globalRecords[i] = 3;
                this.fMonsterSubFMonsterStatus[i] = 3;
                this.fMonsterSubFMonsterLevel[i] = 0x1869f;
                this.roleNum[i] = 0;
                this.challengeTimes[i] = 1;
                this.scoreRewardsStatus[i] = 0;
                this.scoreRewardPreLevel[i] = 0;
                this.possibleStarTotalScore[i] = new List<int>();
                this.scoreRewardsConfigItems[i] = new List<int>();
                this.finishedAnyTime[i] = false;
                this.holyChallengeStatus[i] = -1;
                this.holyChallengeStatus_Level[i] = 0;
            }
            // deriveTime stays at DateTime.MinValue here, so GetDeriveIcon returns 0 and the
            // remaining time is zero until SetChallengeTimes(int) sets a deadline.
            this.isShareScore = false;
            this.isShareScoreReward = false;
            this.deriveiCon = 0;
        }

        /// <summary>
        /// Copies through the other object's getters, not its fields (the force state's base
        /// aside), so some values change on the way.
        /// </summary>
        public LevelMetaDataV2(LevelMetaDataV2 other)
        {
            this.iconId = other.GetIconId();
            this.levelType = other.GetLevelType();
            this.nameTextMapHash = other.GetNameTextMapHash();
            this.levelId = other.GetLevelId();
            this.difficulty = other.GetDifficulty();
            this.icon = other.GetIcon();
            this.position = other.GetPosition();
            this.forceState = new int[3];
            this.stars = new int[3];
            this.shareTextMapHash = new string[3];
            this.bestFaceLoveUid = new string[3];
            this.bestFaceLoveDressId = new int[3];
            this.globalRecords = new int[3];
            this.fMonsterSubFMonsterStatus = new int[3];
            this.fMonsterSubFMonsterLevel = new int[3];
            this.roleNum = new int[3];
            this.challengeTimes = new int[3];
            this.scoreRewardsStatus = new int[3];
            this.scoreRewardPreLevel = new int[3];
            this.possibleStarTotalScore = new List<int>[3];
            this.scoreRewardsConfigItems = new List<int>[3];
            this.finishedAnyTime = new bool[3];
            this.holyChallengeStatus = new int[3];
            this.holyChallengeStatus_Level = new int[3];
            for (int i = 0; i < 3; i++)
            {
                // GetForceState adds holyChallengeStatus_Level, so the stored base is copied
                // directly and the level is counted once.
                this.forceState[i] = other.forceState[i];
                this.stars[i] = other.GetStars(i);
                this.shareTextMapHash[i] = other.GetShareTextMapHash(i);
                this.bestFaceLoveUid[i] = other.GetBestFaceLoveUidIndex0(i);
                this.bestFaceLoveDressId[i] = other.GetBestFaceLoveDressIdIndex0(i);
                this.globalRecords[i] = other.GetGlobalRecords(i);
                this.fMonsterSubFMonsterStatus[i] = other.GetFMonsterSubFMonsterStatus(i);
                this.fMonsterSubFMonsterLevel[i] = other.GetFMonsterSubFMonsterLevelIndex0(i);
                this.roleNum[i] = other.GetRoleNum(i);
                this.challengeTimes[i] = other.GetChallengeTimes(i);
                this.scoreRewardsStatus[i] = other.GetScoreRewardsStatus(i);
                this.scoreRewardPreLevel[i] = other.GetScoreRewardPreLevel(i);
                // These getters return other's list objects, so both instances share the same
                // lists and a change made through one shows in the other.
                this.possibleStarTotalScore[i] = other.GetPossibleStarTotalScore(i);
                this.scoreRewardsConfigItems[i] = other.GetScoreRewardsConfigItems(i);
                this.finishedAnyTime[i] = other.GetFinishedAnyTime(i);
                this.holyChallengeStatus[i] = other.GetHolyChallengeStatus(i);
                // Copied raw rather than through SetHolyChallengeRedPointsLeft, so no clamp
                // against the copied stars is applied.
                this.holyChallengeStatus_Level[i] = other.GetHolyChallengeRedPointsLeftIndex0(i);
            }
            // GetDeriveIcon gives 0 once other's deadline has passed, so an expired icon is not
            // carried into the copy.
            this.deriveiCon = other.GetDeriveIcon();
            // GetLastChallengeTimestamp drops the fraction of a second and rounds to the whole
            // minute: 10:15:42 becomes 10:16:00 and 10:15:30 becomes 10:15:00. The copy's deadline
            // can therefore differ from other's by about half a minute either way.
            this.deriveTime = other.GetLastChallengeTimestamp();
            this.isShareScore = other.GetIsShareScore();
            this.isShareScoreReward = other.GetIsShareScoreReward();
            // slotStatus and slotScore already exist here because field initializers run before
            // any constructor body.
            for (int i = 0; i < 3; i++)
            {
                this.slotStatus[i] = other.zhs(i);
                this.slotScore[i] = other.GetWinCount(i);
            }
            // progress and crystalUsage are read as fields. movedIn, movedOut, topPoint and
            // evaluation are not copied and keep their defaults.
            this.progress = other.progress;
            this.crystalUsage = other.crystalUsage;
        }

        public int GetIconId()
        {
            return this.iconId;
        }

        public int GetLevelType()
        {
            return this.levelType;
        }

        public int GetNameTextMapHash()
        {
            return this.nameTextMapHash;
        }

        public void SetLevelId(int _levelId)
        {
            this.levelId = _levelId;
        }

        public int GetLevelId()
        {
            return this.levelId;
        }

        public void SetDifficulty(int _difficulty)
        {
            this.difficulty = _difficulty;
        }

        public int GetDifficulty()
        {
            return this.difficulty;
        }

        public void SetIcon(string _icon)
        {
            this.icon = _icon;
        }

        public string GetIcon()
        {
            return this.icon;
        }

        public void SetPosition(Vector2 _position)
        {
            this.position = _position;
        }

        public Vector2 GetPosition()
        {
            return this.position;
        }

        /// <summary>
        /// Example: a stored base of 2 with holyChallengeStatus_Level 1 gives 3. SetForceState
        /// writes only the base, so setting 2 and reading it back gives 3 while the level is 1.
        /// </summary>
        public int GetForceState(int copyIdx)
        {
            return this.forceState[copyIdx] + this.holyChallengeStatus_Level[copyIdx];
        }

        public void SetForceState(int copyIdx, int _forceState)
        {
            this.forceState[copyIdx] = _forceState;
        }

        public int GetStars(int copyIdx)
        {
            return this.stars[copyIdx];
        }

        public void SetStars(int copyIdx, int _stars)
        {
            this.stars[copyIdx] = _stars;
        }

        public string GetShareTextMapHash(int copyIdx)
        {
            return this.shareTextMapHash[copyIdx];
        }

        public void SetShareTextMapHash(int copyIdx, string _shareTextMapHash)
        {
            this.shareTextMapHash[copyIdx] = _shareTextMapHash;
        }

        public string GetBestFaceLoveUidIndex0(int copyIdx)
        {
            return this.bestFaceLoveUid[copyIdx];
        }

        public void SetBestFaceLoveUid(int copyIdx, string _bestFaceLoveUid)
        {
            this.bestFaceLoveUid[copyIdx] = _bestFaceLoveUid;
        }

        public int GetBestFaceLoveDressIdIndex0(int copyIdx)
        {
            return this.bestFaceLoveDressId[copyIdx];
        }

        public void SetBestFaceLoveDressId(int copyIdx, int _bestFaceLoveDressId)
        {
            this.bestFaceLoveDressId[copyIdx] = _bestFaceLoveDressId;
        }

        public int GetGlobalRecords(int copyIdx)
        {
            return this.globalRecords[copyIdx];
        }

        public void SetGlobalRecords(int copyIdx, int _globalRecords)
        {
            this.globalRecords[copyIdx] = _globalRecords;
        }

        public int GetFMonsterSubFMonsterStatus(int copyIdx)
        {
            return this.fMonsterSubFMonsterStatus[copyIdx];
        }

        public void SetFMonsterSubFMonsterStatus(int copyIdx, int _fMonsterSubFMonsterStatus)
        {
            this.fMonsterSubFMonsterStatus[copyIdx] = _fMonsterSubFMonsterStatus;
        }

        public int GetFMonsterSubFMonsterLevelIndex0(int copyIdx)
        {
            return this.fMonsterSubFMonsterLevel[copyIdx];
        }

        public void SetFMonsterSubFMonsterLevel(int copyIdx, int _fMonsterSubFMonsterLevel)
        {
            this.fMonsterSubFMonsterLevel[copyIdx] = _fMonsterSubFMonsterLevel;
        }

        public int GetRoleNum(int copyIdx)
        {
            return this.roleNum[copyIdx];
        }

        public void SetRoleNum(int copyIdx, int _roleNum)
        {
            this.roleNum[copyIdx] = _roleNum;
        }

        /// <summary>
        /// For level type 50 the stored count is ignored and MapGeneralLogicDataV2 is asked
        /// instead, with iconId and the slot's holyChallengeStatus_Level plus one. For every other
        /// type this equals GetChallengeTimes.
        /// </summary>
        public int GetCurrentChallengeTimes(int copyIdx)
        {
            if (this.levelType == 50)
            {
                return MapGeneralLogicDataV2.GetRapidFireLevelStatusByLevelConfig(this.iconId, this.holyChallengeStatus_Level[copyIdx] + 1, PlayerGeneralLogicV2.GetLegacyMomStatus());
            }
            return this.challengeTimes[copyIdx];
        }

        public int GetChallengeTimes(int copyIdx)
        {
            return this.challengeTimes[copyIdx];
        }

        public void SetChallengeTimes(int copyIdx, int _challengeTimes)
        {
            this.challengeTimes[copyIdx] = _challengeTimes;
        }

        public int GetScoreRewardsStatus(int copyIdx)
        {
            return this.scoreRewardsStatus[copyIdx];
        }

        public void SetScoreRewardsStatus(int copyIdx, int _scoreRewardsStatus)
        {
            this.scoreRewardsStatus[copyIdx] = _scoreRewardsStatus;
        }

        /// <summary>
        /// True only when the stored value is exactly 1; 0, 2 or any other value gives false.
        /// SetRecommendedLevel writes the same field.
        /// </summary>
        public bool HasScoreRewardPreLevel(int copyIdx)
        {
            return this.scoreRewardPreLevel[copyIdx] == 1;
        }

        public int GetScoreRewardPreLevel(int copyIdx)
        {
            return this.scoreRewardPreLevel[copyIdx];
        }

        public void SetScoreRewardPreLevel(int copyIdx, int _scoreRewardPreLevel)
        {
            this.scoreRewardPreLevel[copyIdx] = _scoreRewardPreLevel;
        }

        public List<int> GetPossibleStarTotalScore(int copyIdx)
        {
            return this.possibleStarTotalScore[copyIdx];
        }

        public void SetPossibleStarTotalScore(int copyIdx, List<int> _possibleStarTotalScore)
        {
            this.possibleStarTotalScore[copyIdx] = _possibleStarTotalScore;
        }

        public List<int> GetScoreRewardsConfigItems(int copyIdx)
        {
            return this.scoreRewardsConfigItems[copyIdx];
        }

        public void SetScoreRewardsConfigItems(int copyIdx, List<int> _scoreRewardsConfigItems)
        {
            this.scoreRewardsConfigItems[copyIdx] = _scoreRewardsConfigItems;
        }

        public void SetFinishedAnyTime(int copyIdx, bool _finishedAnyTime)
        {
            this.finishedAnyTime[copyIdx] = _finishedAnyTime;
        }

        public bool GetFinishedAnyTime(int copyIdx)
        {
            return this.finishedAnyTime[copyIdx];
        }

        public int GetHolyChallengeStatus(int copyIdx)
        {
            return this.holyChallengeStatus[copyIdx];
        }

        public void SetHolyChallengeStatus(int copyIdx, int _holyChallengeStatus)
        {
            this.holyChallengeStatus[copyIdx] = _holyChallengeStatus;
        }

        public int GetHolyChallengeRedPointsLeftIndex0(int copyIdx)
        {
            return this.holyChallengeStatus_Level[copyIdx];
        }

        public void SetHolyChallengeRedPointsLeft(int copyIdx, int _holyChallengeStatus_Level)
        {
            // Clamps from above only, to stars minus one. With stars 3, a value of 5 stores 2 and
            // a value of 1 stores 1; with the default stars of 1, any positive value stores 0.
            // Negative values pass unchanged.
            this.holyChallengeStatus_Level[copyIdx] = (_holyChallengeStatus_Level <= (this.stars[copyIdx] - 1)) ? _holyChallengeStatus_Level : (this.stars[copyIdx] - 1);
        }

        public void SetDeriveIcon(int _deriveiCon)
        {
            this.deriveiCon = _deriveiCon;
        }

        public int GetDeriveIcon()
        {
            // Returns the stored icon only while a deadline lies ahead. Once the remaining time is
            // zero, including when no deadline was set, it returns 0 without clearing deriveiCon.
            return (!(GetLastChallengeLeftTime() == TimeSpan.Zero)) ? this.deriveiCon : 0;
        }

        public TimeSpan GetLastChallengeLeftTime()
        {
            // DateTime.Now is read once here and again below; Duration() keeps the result
            // non-negative if the clock passes deriveTime in between. Example: a deadline of
            // 10:20:00 read at 10:15:00 gives five minutes; at or after the deadline the result is
            // zero.
            if (DateTime.Compare(DateTime.Now, this.deriveTime) < 0)
            {
                DateTime target = new DateTime(this.deriveTime.Ticks);
                DateTime now = new DateTime(DateTime.Now.Ticks);
                return target.Subtract(now).Duration();
            }
            return TimeSpan.Zero;
        }

        /// <summary>
        /// Differs from SetChallengeTimes(int, int), which sets a slot's count: this overload sets
        /// the deadline in seconds from now. 0 clears it to MinValue and 90 sets it 90 seconds
        /// ahead. A negative value sets a time already past, so the remaining time reads zero.
        /// </summary>
        public void SetChallengeTimes(int challengeTime)
        {
            this.deriveTime = (challengeTime == 0) ? DateTime.MinValue : DateTime.Now.AddSeconds(challengeTime);
        }

        public DateTime GetLastChallengeTimestamp()
        {
            if (this.deriveTime == DateTime.MinValue)
            {
                return this.deriveTime;
            }
            // Rebuilding from its parts drops the fraction of a second and gives a DateTimeKind of
            // Unspecified.
            DateTime time = new DateTime(this.deriveTime.Year, this.deriveTime.Month, this.deriveTime.Day, this.deriveTime.Hour, this.deriveTime.Minute, this.deriveTime.Second);
            // Rounds to the nearest minute one second at a time. Seconds 1 to 30 step back to :00
            // of the same minute, and 31 to 59 step forward to :00 of the next, so the loop runs
            // at most 30 times.
            int num = (time.Second <= 30) ? -1 : 1;
            while (time.Second != 0)
            {
                time = time.AddSeconds((double) num);
            }
            return time;
        }

        public void SetIsShareScore(bool _shareScore)
        {
            this.isShareScore = _shareScore;
        }

        public bool GetIsShareScore()
        {
            return this.isShareScore;
        }

        public void SetIsShareScoreReward(bool _shareScoreReward)
        {
            this.isShareScoreReward = _shareScoreReward;
        }

        public bool GetIsShareScoreReward()
        {
            return this.isShareScoreReward;
        }

        /// <summary>
        /// The four status checks test distinct codes, so at most one of them holds for a slot.
        /// </summary>
        public bool GetIsHolyChallengePassed(int copyIdx)
        {
            return (this.holyChallengeStatus[copyIdx] == 0);
        }

        public bool GetIsHolyChallengeTriggered(int copyIdx)
        {
            return (this.holyChallengeStatus[copyIdx] == 2);
        }

        public bool GetIsHolyChallengeAccepted(int copyIdx)
        {
            return (this.holyChallengeStatus[copyIdx] == 3);
        }

        public bool GetIsHolyChallengeWaitingReward(int copyIdx)
        {
            return (this.holyChallengeStatus[copyIdx] == 5);
        }

        public void SetRaidChallengeInfo(int raidId, float raidScore)
        {
            // The parameters shadow the fields, so this. is needed on the left.
            this.raidId = raidId;
            this.raidScore = raidScore;
        }

        public int GetRaidChallengeExtraLevelRestriction()
        {
            return this.raidId;
        }

        public float GetRaidScore()
        {
            return this.raidScore;
        }

        public void SetRaidExStarCount(int count)
        {
            this.raidExStarCount = count;
        }

        public int GetRaidExStarCount()
        {
            return this.raidExStarCount;
        }

        /// <summary>
        /// These narrow tests use inclusive bounds: IsChallengeLevel covers 200 to 204 (0xcc),
        /// IsInfinityChallenge only 300, IsMazeLevel 400 to 401, IsSimulatedUniverse 600 to 602 and
        /// IsAnecdoteLevel only 500. They are separate from the wide half-open group tests further
        /// down; level 250, for example, passes aqgr but fails IsChallengeLevel.
        /// </summary>
        public bool IsChallengeLevel()
        {
            return ((this.levelId >= 200) && (this.levelId <= 0xcc));
        }

        public bool IsInfinityChallenge()
        {
            return ((this.levelId >= 300) && (this.levelId <= 300));
        }

        public bool IsMazeLevel()
        {
            return ((this.levelId >= 400) && (this.levelId <= 0x191));
        }

        public bool IsSimulatedUniverse()
        {
            return ((this.levelId >= 600) && (this.levelId <= 0x25a));
        }

        public bool IsAnecdoteLevel()
        {
            return ((this.levelId >= 500) && (this.levelId <= 500));
        }

        /// <summary>
        /// 0xcd is 205, one above IsChallengeLevel's range, so the two never both hold; 205 still
        /// falls in aqgr's 200 to 299.
        /// </summary>
        public bool IsBossChallengeLevel()
        {
            return (this.levelId == 0xcd);
        }

        /// <summary>
        /// Covers only 700; IsStarForceRoguelikeSegmentActivityLevel below covers 650 to 653
        /// (0x28d).
        /// </summary>
        public bool IsStarForceSegmentActivityLevel()
        {
            return ((this.levelId >= 700) && (this.levelId <= 700));
        }

        public bool IsStarForceRoguelikeSegmentActivityLevel()
        {
            return ((this.levelId >= 650) && (this.levelId <= 0x28d));
        }

        /// <summary>
        /// Ignores its argument and returns false unless a derived class overrides it.
        /// </summary>
        public virtual bool IsCalendarLevel(int _empKbglLevelProcessMode)
        {
            return false;
        }

        /// <summary>
        /// A levelId below 100 gives 1, 200 or more gives 3, and 100 to 199 gives 2; for example,
        /// 150 gives 2.
        /// </summary>
        public int GetRapidFireLevelPlatformType()
        {
            if (this.GetLevelId() < 100)
            {
                return 1;
            }
            if (this.GetLevelId() >= 200)
            {
                return 3;
            }
            return 2;
        }

        /// <summary>
        /// Stored in raidRealtimeExtraRuleId, which GetRestrictedLevelRelicType returns as is.
        /// </summary>
        public void SetRestrictedLevelRelicType(int _restrictedLevelInternalRelicType)
        {
            this.raidRealtimeExtraRuleId = _restrictedLevelInternalRelicType;
        }

        public int GetRestrictedLevelRelicType()
        {
            return this.raidRealtimeExtraRuleId;
        }
            // The player's state of each difficulty slot, as MapGeneralLogicV2 keeps it from the
        // server: the status (-1 until the server has spoken, 0 locked, 2 open, 3 cleared,
        // 5 closed) and the best score; for slot 0 also the progress and the crystals used.
        private int[] slotStatus = new int[] { -1, -1, -1 };
        /// <summary>
        /// Written by zhs(int, int) and SetBestSummonCount and read by GetWinCount; starts at 0 for
        /// every slot.
        /// </summary>
        private int[] slotScore = new int[3];
        private int progress;
        private int crystalUsage;
        /// <summary>
        /// movedIn is written by zhh(bool) and read by aqgo; movedOut is written by zhi(bool) and
        /// read by aqgq. The two flags are independent.
        /// </summary>
        private bool movedIn;
        private bool movedOut;
        private int topPoint;
        private int evaluation;

        // The names callers use for the members above. The constructor's order gives the level's
        // own values: zhh() is the level's id (the map's key), zhk() its map.
        public int zhh() { return this.GetIconId(); }
        /// <summary>
        /// Overloads sharing a name do not pair as getter and setter. zhh() reads iconId, but
        /// zhh(int) writes levelId, which zhk() reads. zhi() reads levelType, while zhi(int) writes
        /// difficulty, which zhl() reads.
        /// </summary>
        public int zhi() { return this.GetLevelType(); }
        public int zhj() { return this.GetNameTextMapHash(); }
        public int zhk() { return this.GetLevelId(); }
        public int zhl() { return this.GetDifficulty(); }
        public string aqgk() { return this.GetIcon(); }
        public void zhh(int levelId) { this.SetLevelId(levelId); }
        public void zhi(int difficulty) { this.SetDifficulty(difficulty); }
        public void zhh(string icon) { this.SetIcon(icon); }
        public void zhh(Vector2 position) { this.SetPosition(position); }
        /// <summary>
        /// SetLevelDifficulty and SetPositionOnMap write the same fields as zhi(int) and
        /// zhh(Vector2).
        /// </summary>
        public void SetLevelDifficulty(int difficulty) { this.SetDifficulty(difficulty); }
        public void SetPositionOnMap(Vector2 position) { this.SetPosition(position); }
        /// <summary>
        /// The only writer of levelType after construction; it changes which branch
        /// GetCurrentChallengeTimes takes.
        /// </summary>
        public void SetLevelType(int _levelType) { this.levelType = _levelType; }

        // The per-slot values MapGeneralLogicV2 copies from the static table, getter and setter
        // paired as it pairs them, in the order the values are declared above.
        public void zhh(int i, int v) { this.SetForceState(i, v); }
        /// <summary>
        /// zhi(int, int) sets stars, which caps later SetHolyChallengeRedPointsLeft calls. zhh(int,
        /// int) above writes the force state's base, not the sum GetForceState returns.
        /// </summary>
        public void zhi(int i, int v) { this.SetStars(i, v); }
        public void zhh(int i, string v) { this.SetShareTextMapHash(i, v); }
        public void zhi(int i, string v) { this.SetBestFaceLoveUid(i, v); }
        public int zhj(int i) { return this.GetBestFaceLoveDressIdIndex0(i); }
        public void zhj(int i, int v) { this.SetBestFaceLoveDressId(i, v); }
        public int zhk(int i) { return this.GetGlobalRecords(i); }
        public void zhk(int i, int v) { this.SetGlobalRecords(i, v); }
        public int zhl(int i) { return this.GetFMonsterSubFMonsterStatus(i); }
        public void zhl(int i, int v) { this.SetFMonsterSubFMonsterStatus(i, v); }
        public int zhn(int i) { return this.GetFMonsterSubFMonsterLevelIndex0(i); }
        public void zhn(int i, int v) { this.SetFMonsterSubFMonsterLevel(i, v); }
        public int zhp(int i) { return this.GetRoleNum(i); }
        /// <summary>
        /// Stores the caller's list itself as the slot's possible star totals.
        /// </summary>
        public void zhh(int i, List<int> v) { this.SetPossibleStarTotalScore(i, v); }
        /// <summary>
        /// zhq(int) returns the stored count rather than GetCurrentChallengeTimes, so level type 50
        /// gets no special branch here.
        /// </summary>
        public int zhq(int i) { return this.GetChallengeTimes(i); }
        /// <summary>
        /// zhp(int, int) sets the slot's count, not the deadline that the one-argument
        /// SetChallengeTimes sets.
        /// </summary>
        public void zhp(int i, int v) { this.SetChallengeTimes(i, v); }
        public int zhr(int i) { return this.GetScoreRewardsStatus(i); }
        public void zhq(int i, int v) { this.SetScoreRewardsStatus(i, v); }

        /// <summary>
        /// slotStatus uses the same codes 0, 2, 3 and 5 as holyChallengeStatus but is a separate
        /// array. aqhd, aqhg, aqhf and aqhi read only slotStatus, and its initial -1 makes all four
        /// false.
        /// </summary>
        public int zhs(int i) { return this.slotStatus[i]; }
        public void zhr(int i, int status) { this.slotStatus[i] = status; }
        public int GetWinCount(int i) { return this.slotScore[i]; }
        public void zhs(int i, int score) { this.slotScore[i] = score; }
        public void SetBestSummonCount(int i, int count) { this.zhs(i, count); }
        public void SetNextLevelSeries(int i, int status) { this.zhr(i, status); }
        public bool aqhd(int i) { return this.slotStatus[i] == 0; }
        public bool aqhg(int i) { return this.slotStatus[i] == 2; }
        public bool aqhf(int i) { return this.slotStatus[i] == 3; }
        public bool aqhi(int i) { return this.slotStatus[i] == 5; }
        /// <summary>
        /// These are single per-level values; the copy constructor reads both fields directly
        /// rather than through a getter.
        /// </summary>
        public void aqhc(int value) { this.progress = value; }
        public void aqhe(int value) { this.crystalUsage = value; }
        /// <summary>The progress the server keeps for slot 0; the other slots keep none.</summary>
        public int GetLocalProgress(int i) { return (i == 0) ? this.progress : 0; }
        /// <summary>The progress the server keeps for the level (slot 0's).</summary>
        protected int GetNthProgressOfMapMeta() { return this.GetLocalProgress(0); }
        /// <summary>Whether the user's progress falls in a challenge level's reward block; only inside world levels have one.</summary>
        public virtual bool IsUserChForGenLevelRew(int chGenLv) { return false; }

        /// <summary>Set when the level has newly opened, until its button has moved in.</summary>
        public void zhh(bool value) { this.movedIn = value; }
        public bool aqgo() { return this.movedIn; }
        /// <summary>Set when the level has lost its score, until its button has moved out.</summary>
        public void zhi(bool value) { this.movedOut = value; }
        public bool aqgq() { return this.movedOut; }

        public void SetTopScore(int value) { this.topPoint = value; }
        public void SetEvaluation(int value) { this.evaluation = value; }
        // The rank the player's evaluation of the level reached (slot 0's; the other slots keep none).
        public int GetRankingIndexAt(int i) { return (i == 0) ? this.evaluation : 0; }
        // How the level is going against its enemies, as the running level tallies it.
        public LevelScorer GetDifficultyData() { return MonoBasicLevel.levelManager.GetCurLevelStatistics(); }

        // The kind of level, by the stage groups MapGeneralLogicV2 numbers its maps in: inside
        // world from 200, run from 300, haunted house from 400, faction battle from 500, deep sea
        // from 600, carnival from 650, purchased levels from 700.
        public bool aqgr() { return this.zhk() >= 200 && this.zhk() < 300; }
        /// <summary>
        /// Half-open ranges on levelId through zhk(), so neighbouring groups do not overlap: 299
        /// passes aqgr and 300 passes aqhm. The parameterless zhq() here is separate from zhq(int)
        /// and zhq(int, int).
        /// </summary>
        public bool aqhm() { return this.zhk() >= 300 && this.zhk() < 400; }
        public bool aqgw() { return this.zhk() >= 400 && this.zhk() < 500; }
        public bool aqhl() { return this.zhk() >= 500 && this.zhk() < 600; }
        public bool aqhb() { return this.zhk() >= 600 && this.zhk() < 650; }
        public bool zhq() { return this.zhk() >= 650 && this.zhk() < 700; }
        public bool aqhk() { return this.zhk() >= 700 && this.zhk() < 800; }
        // The names the screens use: the level's id (also as the server names slot 0), its map,
        // its type, its name, its locked and cleared states and stars, the time until its reset.
        public int GetLevelID() { return this.zhh(); }
        /// <summary>
        /// Adds the first element of the static MapGeneralLogicDataV2.wzp to iconId, the value
        /// zhh() returns; wzp must hold at least one element.
        /// </summary>
        public int GetServerFormatLevelId() { return this.zhh() + MapGeneralLogicDataV2.wzp[0]; }
        /// <summary>
        /// GetMapID and GetLevel both return levelId; GetMapSceneID and GetLevelByServer both
        /// return levelType.
        /// </summary>
        public int GetMapID() { return this.zhk(); }
        public int GetLevel() { return this.zhk(); }
        public int GetMapSceneID() { return this.zhi(); }
        public int GetLevelByServer() { return this.zhi(); }
        /// <summary>
        /// Passes nameTextMapHash to LocalizationGeneralLogicData.wvb and returns its string.
        /// </summary>
        public string GetName() { return LocalizationGeneralLogicData.wvb(this.zhj()); }
        /// <summary>
        /// IsLocked and IsLevelLock make the same test: slot i's status equal to 0.
        /// </summary>
        public bool IsLocked(int i) { return this.aqhd(i); }
        public bool IsLevelLock(int i) { return this.aqhd(i); }
        /// <summary>
        /// Ignores its ProgressType argument and tests whether slot 0's status is 3.
        /// </summary>
        public bool IsClear(ProgressType type) { return this.aqhf(0); }
        public int GetStar(int i) { return this.GetStars(i); }
        /// <summary>
        /// Same value as GetLastChallengeLeftTime: zero when no deadline lies ahead.
        /// </summary>
        public TimeSpan GetResetTime() { return this.GetLastChallengeLeftTime(); }
        // The floating-layer config fills a slot through these: its title and description text
        // keys, its stamina cost, its hard level, the drops it hints at and the level it
        // recommends.
        public int LevelID { get { return this.zhh(); } }
        /// <summary>
        /// These overwrite the slot's constructor defaults for shareTextMapHash and
        /// bestFaceLoveUid.
        /// </summary>
        public void SetTitle(int i, string textKey) { this.SetShareTextMapHash(i, textKey); }
        public void SetDescription(int i, string textKey) { this.SetBestFaceLoveUid(i, textKey); }
        /// <summary>
        /// Stamina goes to fMonsterSubFMonsterStatus through zhl(int, int) and the hard level goes
        /// to globalRecords, so those fields' getters read these values back.
        /// </summary>
        public void SetStaminaBase(int i, int stamina) { this.zhl(i, stamina); }
        public void SetHardLevel(int i, int hardLevel) { this.SetGlobalRecords(i, hardLevel); }
        /// <summary>
        /// Stores the caller's list itself. The recommended level below goes to
        /// scoreRewardPreLevel, so HasScoreRewardPreLevel is true only when it is 1.
        /// </summary>
        public void SetDropHintIDs(int i, List<int> ids) { this.SetScoreRewardsConfigItems(i, ids); }
        public void SetRecommendedLevel(int i, int level) { this.SetScoreRewardPreLevel(i, level); }
        /// <summary>The sub-mode a level plays in a mode; no table gives levels sub-modes of their own, so it is the mode.</summary>
        public int GetLevelMode(int levelMode) { return levelMode; }
        /// <summary>Whether the level deals a dossier card in a mode; no table names such levels.</summary>
        public bool ShouldDrawDossierCard(int levelMode) { return false; }
        /// <summary>1 halves the level's cost; no table sets it, so costs are whole.</summary>
        public int zhm() { return 0; }
        /// <summary>Whether a slot's reward grows with the level's rank; no table sets it.</summary>
        public bool aqgu(int i) { return false; }
        /// <summary>Whether the level is on the world line; nothing ties a level to a line, so every line shows it.</summary>
        public bool __nbd4fc42a21f1f860a1030e6e(int worldLine) { return true; }

        /// <summary>The modes a level is played in, by their slot.</summary>
        public enum PlayMode { NORMAL = 0 }
        /// <summary>Whether the mode's slot is cleared (status 3).</summary>
        public bool IsLevelUnlocked(PlayMode mode) { return this.aqhf((int)mode); }
        /// <summary>Whether the mode's slot is open to play (status 2).</summary>
        public bool IsAvailable(PlayMode mode) { return this.aqhg((int)mode); }
        /// <summary>The level and mode as the level design tables key them: the level's id and the mode itself.</summary>
        public int GetDesignLevelID() { return this.GetLevelID(); }
        /// <summary>
        /// Returns its argument through GetLevelMode, so GetLevelBuffID looks up iconId with mode
        /// 0.
        /// </summary>
        public int GetModeInDesign(int levelMode) { return this.GetLevelMode(levelMode); }
        /// <summary>The level buff the design tables give the level in normal mode.</summary>
        public int GetLevelBuffID() { return LevelDesignGlobalScript.GetLevelBuffID(this.GetDesignLevelID(), this.GetModeInDesign((int)PlayMode.NORMAL)); }
    }
}
