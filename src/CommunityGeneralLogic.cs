/*
 * Keeps static client state for the player's community: the current community, four cached
 * community lists with their fetch times, the badge box, and a few stored ids. Setting a community
 * with yma(CommunityItem) merges each member's boolean flag and pet count with a copy saved in
 * PlayerPrefs under "MemberListV3", then saves the merged list back, so the flag survives
 * restarts. NewMessageCountFromMember counts the flagged members, and apyh clears one flag and
 * saves again. The check methods drop a cached list once it is older than its expiry and report
 * whether one remains, so callers check before reading the matching getter.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class CommunityGeneralLogic
    {
        /// <summary>
        /// Null while the player has no community; most per-community reads below fall back to 0,
        /// false, null or an empty list in that case.
        /// </summary>
        private static CommunityItem currentCommunity;
        /// <summary>
        /// Lists A to D each pair with a time field; storing a list restarts its clock, and the
        /// matching check method measures the list's age from it.
        /// </summary>
        private static List<CommunityItem> communityListA;
        private static DateTime communityListATime;
        private static List<CommunityItem> communityListB;
        private static DateTime communityListBTime;
        private static List<CommunityItem> communityListC;
        private static DateTime communityListCTime;
        public const int ykx = 0;
        public const int yky = 1;
        public const int ykz = 2;
        public const int yla = 3;
        public const int ylb = 0;
        public const int ylc = 1;
        /// <summary>
        /// Expiry in seconds: 0xe10 is 3600, so A, B and C share one hour and D (600) has ten
        /// minutes; the check methods compare against the same values written as literals.
        /// </summary>
        private const int CommunityListAExpireSeconds = 3600;
        private const int CommunityListBExpireSeconds = 0xe10;
        private const int CommunityListCExpireSeconds = 0xe10;
        private const int CommunityListDExpireSeconds = 600;
        private const float ActionCooldownSeconds = 3.6f;
        private static int modelLeaderId;
        private static int groupId;
        private static int currentMenuDisplayIndex;
        private static int orderId;
        private static List<CommunityItem> communityListD;
        private static DateTime communityListDTime;
        /// <summary>
        /// Start of the 3.6 s window tested by IsJoinDirectRefuse; stamped by yma() and
        /// EnableGeneralFunctionDialogFG.
        /// </summary>
        private static DateTime lastActionTime;
        public static bool ylw;
        /// <summary>
        /// Null until yma(List&lt;BadgeItem&gt;) stores a list; GetResetBadgePrice and yma(true)
        /// index it without a null check, so it must be set before them.
        /// </summary>
        private static List<BadgeItem> badgeBoxBadges;
        private static int currentBadgeBoxCount;
        /// <summary>
        /// The two PlayerPrefs keys used by the member cache below, filled in the static
        /// constructor.
        /// </summary>
        protected static readonly string[] ylz;

        static CommunityGeneralLogic()
        {
            string[] textArray1 = new string[] { "MemberListV3", "HasSyncedMemberData" };
            ylz = textArray1;
        }

        /// <summary>
        /// Resets the community state: reinitialises CommunityGeneralLogicData, drops the current
        /// community and lists A to C, and stamps their times with now. Because lastActionTime is
        /// also set to now, IsJoinDirectRefuse reports true for 3.6 s after a reset. List D and the
        /// stored ids are left as they are.
        /// </summary>
        public static void yma()
        {
            CommunityGeneralLogicData.wne();
            currentCommunity = null;
            communityListA = null;
            communityListATime = DateTime.Now;
            communityListB = null;
            communityListBTime = DateTime.Now;
            communityListC = null;
            communityListCTime = DateTime.Now;
            lastActionTime = DateTime.Now;
            ylw = true;
        }

        /// <summary>
        /// Inverse of EncodeMemberList: four ints per member as id, flag, value, value. Slot 1 (the
        /// 1/2 flag) is read back, with 1 meaning true. A trailing partial
        /// group is dropped by the integer division.
        /// </summary>
        private static List<MemberItem> DecodeMemberList(int[] data)
        {
            List<MemberItem> memberList = new List<MemberItem>();
            int stride = 4;
            for (int i = 0; i < data.Length / stride; i++)
            {
                // Fields other than the id are filled with fixed constructor arguments; only the
                // flag, the slot-2 value and the level are restored from the data.
                MemberItem member = new MemberItem(data[i * stride], string.Empty, 1, 3, 4001, 1001, 1, 0, 0, 0, 0, 0);
                member.yki(data[(i * stride) + 1] == 1);
                // Slot 2 holds what EncodeMemberList wrote from GetPetNum, and the int overload of
                // yki takes it.
                member.yki(data[(i * stride) + 2]);
                member.SetLv(data[(i * stride) + 3]);
                memberList.Add(member);
            }
            return memberList;
        }

        /// <summary>
        /// Packs each member into four ints: id, flag as 1 for true and 2 for false, GetPetNum and
        /// GetLv. For example a flagged member with id 57, 3 pets and level 12 becomes 57, 1, 3,
        /// 12. The array has Count × 4 entries.
        /// </summary>
        private static int[] EncodeMemberList(List<MemberItem> memberList)
        {
            int stride = 4;
            int[] data = new int[memberList.Count * stride];
            for (int i = 0; i < memberList.Count; i++)
            {
                data[i * stride] = memberList[i].apxt();
                data[(i * stride) + 1] = memberList[i].apxu() ? 1 : 2;
                data[(i * stride) + 2] = memberList[i].GetPetNum();
                data[(i * stride) + 3] = memberList[i].GetLv();
            }
            return data;
        }

        /// <summary>
        /// Returns an empty list when LanraRaGameDataV2's acqd test for the key fails, so no member
        /// finds a cached match.
        /// </summary>
        private static List<MemberItem> LoadCachedMemberList()
        {
            if (LanraRaGameDataV2.acqd().acqd("MemberListV3"))
            {
                return DecodeMemberList(PlayerPrefsX.GetIntArray("MemberListV3"));
            }
            return new List<MemberItem>();
        }

        /// <summary>
        /// True once yma(List&lt;MemberItem&gt;) has written the marker; yma(CommunityItem)
        /// restores cached flags only after that.
        /// </summary>
        private static bool HasSyncedMemberData()
        {
            return LanraRaGameDataV2.acqd().acqd("HasSyncedMemberData");
        }

        /// <summary>
        /// Saves the current community's members to the cache; does nothing without a community.
        /// </summary>
        public static void ymb()
        {
            if (currentCommunity != null)
            {
                yma(currentCommunity.GetMemberList());
            }
        }

        /// <summary>
        /// Writes the member cache. An empty list removes the key instead of storing a zero-length
        /// array, so a later load returns an empty list either way.
        /// </summary>
        public static void yma(List<MemberItem> MemberList)
        {
            if (MemberList.Count == 0)
            {
                LanraRaGameDataV2.acqd().areo("MemberListV3");
            }
            else
            {
                PlayerPrefsX.SetIntArray("MemberListV3", EncodeMemberList(MemberList));
            }
            // The marker is written on the first save and never cleared here, which switches
            // yma(CommunityItem) from clearing every flag to restoring cached ones.
            if (!HasSyncedMemberData())
            {
                LanraRaGameDataV2.acqd().acqd("HasSyncedMemberData", 1);
            }
            LanraRaGameDataV2.acqd().arem();
        }

        public static bool apye()
        {
            return (currentCommunity != null);
        }

        public static int GetCommunityId()
        {
            if (currentCommunity != null)
            {
                // GetID is cast to int; 0 is returned when there is no community.
                return (int) currentCommunity.GetID();
            }
            return 0;
        }

        /// <summary>
        /// Sets the current community and merges its members with the cache in two passes over the
        /// community's own member objects, then saves the result.
        /// </summary>
        public static void yma(CommunityItem community)
        {
            currentCommunity = community;
            if (currentCommunity == null)
            {
                // Leaving the community also drops the level-finish rank list C, so yme and
                // GetCommunityTotalFinishNum report none.
                communityListC = null;
            }
            else
            {
                int uid = PlayerGeneralLogicV2.aqoz();
                // Loaded once per call; the nested loops scan it for each member, so the work
                // grows as members × cached entries.
                List<MemberItem> cacheMemberList = LoadCachedMemberList();
                List<MemberItem> list = currentCommunity.GetMemberList();
                using (List<MemberItem>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        MemberItem member = enumerator.Current;
                        // Once a sync has happened, members other than the local player whose ykk
                        // is not 1 or 2 default to flagged true, and take the cached flag when the
                        // id is known. Before the first sync, and for the player or ykk 1/2, the
                        // flag is false. Decoded cache entries carry their saved flag, so any cached
                        // id restores the saved flag.
                        if ((HasSyncedMemberData() && (member.apxt() != uid)) && ((member.ykk() != 1) && (member.ykk() != 2)))
                        {
                            member.yki(true);
                            // The scan does not stop at a match, so if the cache held an id twice
                            // the later entry's flag wins, and a flagged id missing from the cache
                            // stays true. Example after the first sync: the cache holds 101 with
                            // flag false; members 101 and 102 (neither the player, ykk 0) end with
                            // 101 false and 102 true.
                            using (List<MemberItem>.Enumerator enumerator2 = cacheMemberList.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    MemberItem cacheMember = enumerator2.Current;
                                    if (member.apxt() == cacheMember.apxt())
                                    {
                                        member.yki(cacheMember.apxu());
                                    }
                                }
                            }
                        }
                        else
                        {
                            member.yki(false);
                        }
                    }
                }
                // The pet count is taken from the cache for every member, including the local
                // player and ykk 1 or 2 members; members not in the cache keep their own value.
                using (List<MemberItem>.Enumerator enumerator3 = list.GetEnumerator())
                {
                    while (enumerator3.MoveNext())
                    {
                        MemberItem member2 = enumerator3.Current;
                        using (List<MemberItem>.Enumerator enumerator4 = cacheMemberList.GetEnumerator())
                        {
                            while (enumerator4.MoveNext())
                            {
                                MemberItem cacheMember = enumerator4.Current;
                                if (member2.apxt() == cacheMember.apxt())
                                {
                                    member2.yki(cacheMember.GetPetNum());
                                }
                            }
                        }
                    }
                }
                // Saving here rewrites the cache to match the current members, dropping entries
                // for ids no longer present, and sets the sync marker on the first call.
                yma(list);
            }
        }

        public static CommunityItem apyc()
        {
            return currentCommunity;
        }

        /// <summary>
        /// Looks a member up by id through GetMemberByYID; null without a community.
        /// </summary>
        public static MemberItem yma(int memberId)
        {
            if (currentCommunity != null)
            {
                return currentCommunity.GetMemberByYID(memberId);
            }
            return null;
        }

        public static int apyf()
        {
            if (currentCommunity != null)
            {
                return currentCommunity.apxn();
            }
            return 0;
        }

        public static int ymc()
        {
            if (currentCommunity != null)
            {
                return currentCommunity.yjd();
            }
            return 0;
        }

        /// <summary>
        /// Expiry is lazy: a list stored more than 3600 s ago is set to null here, and
        /// GetCommunityList returns the field as it is, so only this check drops a stale list. For
        /// example a list stored 3601 s earlier is discarded and the method returns false.
        /// </summary>
        public static bool apyj()
        {
            if ((DateTime.Now - communityListATime).TotalSeconds > 3600.0)
            {
                communityListA = null;
            }
            return (communityListA != null);
        }

        public static List<CommunityItem> GetCommunityList()
        {
            return communityListA;
        }

        /// <summary>
        /// Stores list A and restarts its clock; storing null makes apyj report false.
        /// </summary>
        public static void yma(List<CommunityItem> communityList)
        {
            communityListA = communityList;
            communityListATime = DateTime.Now;
        }

        /// <summary>
        /// List B follows the same one-hour rule as A.
        /// </summary>
        public static bool ymd()
        {
            if ((DateTime.Now - communityListBTime).TotalSeconds > 3600.0)
            {
                communityListB = null;
            }
            return (communityListB != null);
        }

        public static List<CommunityItem> GetLocalCommunityList()
        {
            return communityListB;
        }

        public static void ymb(List<CommunityItem> communityList)
        {
            communityListB = communityList;
            communityListBTime = DateTime.Now;
        }

        /// <summary>
        /// List C follows the same one-hour rule as A.
        /// </summary>
        public static bool yme()
        {
            if ((DateTime.Now - communityListCTime).TotalSeconds > 3600.0)
            {
                communityListC = null;
            }
            return (communityListC != null);
        }

        public static List<CommunityItem> GetLevelFinishCommunityList()
        {
            return communityListC;
        }

        public static void ymc(List<CommunityItem> communityList)
        {
            communityListC = communityList;
            communityListCTime = DateTime.Now;
        }

        /// <summary>
        /// List D expires after 600 s. Before its first store its time is DateTime's default, so
        /// the age is far over the limit and the check returns false.
        /// </summary>
        public static bool ymf()
        {
            if ((DateTime.Now - communityListDTime).TotalSeconds > 600.0)
            {
                communityListD = null;
            }
            return (communityListD != null);
        }

        public static List<CommunityItem> GetRecommendedCommunityList()
        {
            return communityListD;
        }

        public static void ymd(List<CommunityItem> communityList)
        {
            communityListD = communityList;
            communityListDTime = DateTime.Now;
        }

        /// <summary>
        /// Counts members whose flag (apxu) is true, the flag yma(CommunityItem) rebuilt from the
        /// cache.
        /// </summary>
        public static int NewMessageCountFromMember()
        {
            if (currentCommunity != null)
            {
                List<MemberItem> memberList = currentCommunity.GetMemberList();
                int num = 0;
                for (int i = 0; i < memberList.Count; i++)
                {
                    if (memberList[i].apxu())
                    {
                        num++;
                    }
                }
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Clears the flag of every member whose id equals num and saves the list, so the next
        /// yma(CommunityItem) finds that id cached as false.
        /// </summary>
        public static void apyh(int num)
        {
            if (currentCommunity != null)
            {
                List<MemberItem> memberList = currentCommunity.GetMemberList();
                for (int i = 0; i < memberList.Count; i++)
                {
                    if (memberList[i].apxt() == num)
                    {
                        memberList[i].yki(false);
                    }
                }
                yma(memberList);
            }
        }

        /// <summary>
        /// Keeps the caller's list object itself, so later changes to that list show up here.
        /// </summary>
        public static void yma(List<BadgeItem> badgesOfBadgeDetailInBadgeBox)
        {
            badgeBoxBadges = badgesOfBadgeDetailInBadgeBox;
        }

        /// <summary>
        /// Builds one badge for each table index from 1 to CommunityGeneralLogicData.wms, taking
        /// the type from wmt. With replaceBadgeBox set, the first badge-box entry whose yid equals
        /// that type is used; otherwise a new BadgeItem(type, 1) is made. For example with types 7,
        /// 8, 9 and a box holding type 8, the result is a new 7, the box's 8 and a new 9.
        /// </summary>
        public static List<BadgeItem> yma(bool replaceBadgeBox)
        {
            List<BadgeItem> retBadges = new List<BadgeItem>();
            for (int i = 1; i <= CommunityGeneralLogicData.wms; i++)
            {
                int badgeType = CommunityGeneralLogicData.wmt[i];
                bool isReplaceBadge = false;
                if (replaceBadgeBox)
                {
                    for (int j = 0; j < badgeBoxBadges.Count; j++)
                    {
                        if (badgeBoxBadges[j].yid() == badgeType)
                        {
                            retBadges.Add(badgeBoxBadges[j]);
                            isReplaceBadge = true;
                            break;
                        }
                    }
                }
                if (!isReplaceBadge)
                {
                    retBadges.Add(new BadgeItem(badgeType, 1));
                }
            }
            return retBadges;
        }

        /// <summary>
        /// Restarts the 3.6 s window that IsJoinDirectRefuse tests.
        /// </summary>
        public static void EnableGeneralFunctionDialogFG()
        {
            lastActionTime = DateTime.Now;
        }

        /// <summary>
        /// True while within 3.6 s (single-precision value) of the last EnableGeneralFunctionDialogFG call, i.e. the action
        /// is still cooling down.
        /// </summary>
        public static bool IsJoinDirectRefuse()
        {
            DateTime now = DateTime.Now;
            return ((now - lastActionTime).TotalSeconds <= 3.5999999046325684);
        }

        public static void ymb(int badgeBoxCount)
        {
            currentBadgeBoxCount = badgeBoxCount;
        }

        public static int apyo()
        {
            return currentBadgeBoxCount;
        }

        /// <summary>
        /// Sums GetLvup × (GetBadgeLevel − 1) over the badge box, so level-1 badges add nothing, then scales by
        /// xom and caps at xon. For example, badges (price 5, level 3) and (price 2, level 1) give
        /// 10 before scaling.
        /// </summary>
        public static int GetResetBadgePrice()
        {
            int badgesTotalPrice = 0;
            for (int i = 0; i < badgeBoxBadges.Count; i++)
            {
                badgesTotalPrice += badgeBoxBadges[i].GetLvup() * (badgeBoxBadges[i].GetBadgeLevel() - 1);
            }
            // Example with scaling: a total of 10 with xom 3 and xon 25 gives min(25, 30) = 25, so
            // xon acts as the ceiling.
            return Mathf.Min(PriceData.xon(), badgesTotalPrice * PriceData.xom());
        }

        /// <summary>
        /// Sort order: ykk ascending, then GetContribute descending, then GetLv descending, then id ascending
        /// as a final tie-break, so the order is deterministic. Subtraction-based compares assume
        /// the values are small enough not to overflow.
        /// </summary>
        private static int CompareMembers(MemberItem member1, MemberItem member2)
        {
            int num = member1.ykk() - member2.ykk();
            if (num != 0)
            {
                return num;
            }
            int num2 = -(member1.GetContribute() - member2.GetContribute());
            if (num2 != 0)
            {
                return num2;
            }
            int num3 = -(member1.GetLv() - member2.GetLv());
            if (num3 != 0)
            {
                return num3;
            }
            return (member1.apxt() - member2.apxt());
        }

        /// <summary>
        /// Orders by GetFightingPoint, highest first, and falls back to CompareMembers on equal
        /// points.
        /// </summary>
        private static int CompareMembersAlternate(MemberItem member1, MemberItem member2)
        {
            int num = -(member1.GetFightingPoint() - member2.GetFightingPoint());
            if (num != 0)
            {
                return num;
            }
            return CompareMembers(member1, member2);
        }

        /// <summary>
        /// Sort type 1 uses CompareMembersAlternate; 0 and any other value use CompareMembers. An
        /// empty list comes back without a community.
        /// </summary>
        public static List<MemberItem> GetMemberList(int memberSortType)
        {
            if (currentCommunity == null)
            {
                return new List<MemberItem>();
            }
            Comparison<MemberItem> descendFunc = null;
            switch (memberSortType)
            {
                case 0:
                    descendFunc = new Comparison<MemberItem>(CompareMembers);
                    break;

                case 1:
                    descendFunc = new Comparison<MemberItem>(CompareMembersAlternate);
                    break;

                default:
                    descendFunc = new Comparison<MemberItem>(CompareMembers);
                    break;
            }
            // Sorts a copy so the community's own member order is left untouched; the copy holds
            // the same member objects.
            List<MemberItem> memberList = new List<MemberItem>(currentCommunity.GetMemberList());
            memberList.Sort(descendFunc);
            return memberList;
        }

        /// <summary>
        /// Plain stored values with setters; nothing here checks them.
        /// </summary>
        public static int ymi()
        {
            return orderId;
        }

        public static void ymc(int orderID)
        {
            orderId = orderID;
        }

        public static int ymj()
        {
            return groupId;
        }

        public static void ymd(int groupID)
        {
            groupId = groupID;
        }

        public static int ymk()
        {
            return modelLeaderId;
        }

        public static void yme(int modelleaderID)
        {
            modelLeaderId = modelleaderID;
        }

        public static int yml()
        {
            return currentMenuDisplayIndex;
        }

        public static void ymf(int menuDisplayIndex)
        {
            currentMenuDisplayIndex = menuDisplayIndex;
        }

        // The names callers use for the members above.
        public static List<BadgeItem> GetBadgeDataList(bool replaceBadgeBox) { return yma(replaceBadgeBox); }
        public static bool IsInCommunity() { return apye(); }
        public static MemberItem GetMemberByID(int memberId) { return yma(memberId); }
        public static CommunityItem GetCurrentCommunity() { return apyc(); }
        /// <summary>
        /// HasMyHome and GetMyHome repeat IsInCommunity and GetCurrentCommunity.
        /// </summary>
        public static bool HasMyHome() { return apye(); }
        public static CommunityItem GetMyHome() { return apyc(); }
        public static int GetCurrentGuildLevel() { return ymc(); }
        public static MemberItem GetMemberItemWithPublicMemberID(int memberId) { return yma(memberId); }
        public static bool CheckExistedCommunityRankList() { return apyj(); }
        public static bool CheckExistedCommunityLocalRankList() { return ymd(); }
        public static bool CheckExistedCommunityLevelFinishRankList() { return yme(); }
        public static bool CheckExistedCommunitySuggest() { return ymf(); }
        /// <summary>
        /// OtherUserTeamExists returns the member or null, like GetMemberByID, rather than a bool.
        /// </summary>
        public static MemberItem OtherUserTeamExists(int memberId) { return yma(memberId); }
        // The player's order (community), null without one.
        public static CommunityItem GetOrder() { return apyc(); }
        // How many communities finished the community level: the length of its finish rank list.
        public static int GetCommunityTotalFinishNum() { return communityListC != null ? communityListC.Count : 0; }
        // The community level's state (1 and 2 open it) and the difficulty the community plays it
        // at (0 low, 1 mid, 2 high).
        private static int communityLevelState;
        private static int communityLevelHard;
        public static int GetState() { return communityLevelState; }
        public static int GetCommunityLevelHard() { return communityLevelHard; }
        public static void SetCommunityLevelHard(int levelHard) { communityLevelHard = levelHard; }
        public static void SetState(int state) { communityLevelState = state; }
        // The badge box as the server last sent it (empty before).
        public static List<BadgeItem> GetBadgeBox() { return badgeBoxBadges ?? new List<BadgeItem>(); }
    }
}
