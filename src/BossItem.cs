/*
 * Holds one world boss entry as the server describes it: its start time, type, open flag, map
 * unlock points, avatar ids, per-round timestamp arrays, gold and hp values, and the map id. The
 * constructor stores each argument once and the getters read them back, sometimes from a field
 * whose name differs from what the getter returns. The alias methods further down only forward to
 * those getters. SetStanding later adds the player's own fight results for the same boss.
 */
using System;
using UnityEngine;

namespace QuavaVan{
public class BossItem
{
	 private int startTs;
     private int duration;
     private bool isOpen;
     private short[] mapOpenPoints;
     private int avatarNum;
     private int avatar1;
     private int isCounter;
     private int[] preTimes;
     private int[] preCounter;
     private int[] lastUpdateTs;
     private int gold;
     private int addHp;
     private int counterMaxNum;

    /// <summary>
    /// Arguments are stored by position, so their order matters: mapID lands in counterMaxNum,
    /// which GetMapID returns, and adHp lands in addHp, which GetCounterMaxNum returns. The three
    /// int arrays are kept as the same array objects the caller passed.
    /// </summary>
    public BossItem(int st, byte t, byte p, byte isAuto, short[] mapPs, int num, int a1, int isC, 
    int[] ttt, int[] cTimes, int[] updateTs, short goldNum, short adHp, int mapID) {
        startTs = st;
        // duration stores argument p; t is the boss's type (0 normal, 1 mirror).
        WorldBossType = t;
        duration = p;
        isOpen = isAuto > 0;
        mapOpenPoints = mapPs;
        avatarNum = num;
        avatar1 = a1;
        isCounter = isC;
        preTimes = ttt;
        preCounter = cTimes;
        lastUpdateTs = updateTs;
        gold = goldNum;
        addHp = adHp;
        counterMaxNum = mapID;
    }

    //getters
    public int GetStartTs() { return startTs;}
    public bool IsOpen() { return isOpen;}
    public int GetMapID() {return counterMaxNum; }
    public string GetStartDate(int i) {
        // Round i counts as unscheduled when either its time or its count is 0, and then shows
        // localized text 10175 instead of a date.
        if(preTimes[i] == 0 ||preCounter[i] == 0) {
            return LocalizationGeneralLogicData.GetShowText(10175);
        }

        System.DateTime dateTime = GlobalVars.TimeStampToDateTime(preTimes[i]).ToLocalTime();
        string secs = GlobalVars.DateTimeToString(dateTime);
        string hour = LocalizationGeneralLogicData.GetShowText(10835); ;
        // The result is the formatted date, then the local hour as a bare number, then localized
        // text 10835; an hour of 14 gives the date string, then 14, then that text.
        string result = string.Format("{0}{1}{2}", new object[] { secs, dateTime.Hour, hour});
        return result;
    }

    public bool HasPass(int i) {
        // Only -1 marks round i as not passed; 0 or any other time counts as passed.
        return	! (preTimes[i] == -1);
    }

    public string GetCurStartDate() {
        return GetStartDate(startTs);
    }

    public int GetNeedUnlockPointsOnMap() {
        // A gold of 0 gives 1, and a gold of 12 gives 9.
        return Mathf.Clamp(gold, 1, 9);
    }

    public int GetBossLevel() {
        // duration holds the constructor's p, so a p of 5 reads as level 3 and a p of 0 as level
        // 1.
        return Mathf.Clamp(duration, 1, 3);
    }

    public int GetLimitLv(int i) {
        return mapOpenPoints[i];
    }

    public int GetAvatar1() {
        return avatar1;
    }

    public int GetAvatarNum() {
        return avatarNum;
    }

    public DateTime GetCurEndDate() {
        return GlobalVars.TimeStampToDateTime(isCounter).ToLocalTime();
    }

    public int GetCounterMaxNum() {
        return addHp;
    }

    public int[] GetPassTimes() {
        return lastUpdateTs;
    }

    // The names the boss panels, level detail and logic use for the members above.
    public DateTime GetCloseDateTime() { return GetCurEndDate(); }
    public string GetOpenTime() { return GetCurStartDate(); }
    public string GetBossTime(int i) { return GetStartDate(i); }
    public bool IsItemUnlocked(int i) { return HasPass(i); }
    public int GetBossId() { return GetMapID(); }
    public int GetCurBossID(int scoreNum) { return GetMapID(); }

    // The player's standing against the boss, kept with it: fights made, the group fought in
    // (0 when none), the boss's form (0 normal), the score and its rank number, and the request
    // versions of the normal and mirror boards.
    public int WorldBossType { get; private set; }
    private int fightCount;
    private int groupId;
    private int bossForm;
    private int playerScore;
    private int playerScoreNum;
    private int[] requestVersions = new int[2];
    public int GetFightCount() { return fightCount; }
    public int GetGroupID() { return groupId; }
    public bool IsUnderGroup() { return groupId > 0; }
    public int GetBossForm() { return bossForm; }
    public int GetPlayerScore() { return playerScore; }
    public int GetPlayerScoreNum() { return playerScoreNum; }
    public int[] GetWorldBossRequestVersionList() { return requestVersions; }

    /// <summary>The player's standing, which the world boss sync sends after the boss.</summary>
    public void SetStanding(int fights, int group, int form, int score, int scoreNum, int[] versions) {
        fightCount = fights;
        groupId = group;
        bossForm = form;
        playerScore = score;
        playerScoreNum = scoreNum;
        requestVersions = versions;
    }
}
}
