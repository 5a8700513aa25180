using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The player's friends and notifications as the server sent them, the friends lent out or
    /// used as helpers, the invite code and the sort order of the friend box.
    /// </summary>
    public class FriendGeneralLogicV2
    {
        // The friend box's sort types: 1 its default, 2 time, 3 power, 4 level.
        public const int SORT_BY_LAST_ACTIVE = 2;
        public const int SORT_BY_LEVEL = 4;
        public const int SORT_BY_SCORE = 3;
        public static int sSortMode = SORT_BY_LAST_ACTIVE;
        private static readonly List<FriendItemV2> friends = new List<FriendItemV2>();
        private static readonly List<NotificationItemV2> notifications = new List<NotificationItemV2>();
        private static FriendItemV2 inviteFriend;
        private static FriendItemV2 pvpInviteFriend;
        private static string inviteCode = string.Empty;
        private static int invitedCount;

        public static List<FriendItemV2> GetFriendList()
        {
            return friends;
        }

        public static List<NotificationItemV2> aqeg()
        {
            return notifications;
        }

        public static string aqei()
        {
            return inviteCode;
        }

        public static int yzy()
        {
            return invitedCount;
        }

        /// <summary>The friend with the given player id, or null.</summary>
        public static FriendItemV2 aqek(int friendId)
        {
            foreach (FriendItemV2 friend in friends)
            {
                if (friend.GetFriendId() == friendId)
                {
                    return friend;
                }
            }
            return null;
        }

        public static List<FriendItemV2> GetFriendListForSortByFP()
        {
            List<FriendItemV2> list = new List<FriendItemV2>(friends);
            list.Sort((a, b) => b.GetScore().CompareTo(a.GetScore()));
            return list;
        }

        /// <summary>The friend box order: the chosen sort key first, then the player id.</summary>
        public static int yzl(FriendItemV2 a, FriendItemV2 b)
        {
            int result;
            switch (sSortMode)
            {
                case SORT_BY_LEVEL:
                    result = b.GetLevel().CompareTo(a.GetLevel());
                    break;
                case SORT_BY_SCORE:
                    result = b.GetScore().CompareTo(a.GetScore());
                    break;
                default:
                    result = b.GetLastActiveTime().CompareTo(a.GetLastActiveTime());
                    break;
            }
            return result != 0 ? result : a.GetFriendId().CompareTo(b.GetFriendId());
        }

        /// <summary>Deletes the notifications of a type about one item (the message page's delete).</summary>
        public static void yzl(int notificationType, int contentId)
        {
            notifications.RemoveAll(item => item.GetType() == notificationType && (int)item.GetId() == contentId);
        }

        /// <summary>Marks the notifications of a type about one item as read.</summary>
        public static void removeMessageDetailRedDot(int notificationType, int contentId)
        {
            foreach (NotificationItemV2 item in notifications)
            {
                if (item.GetType() == notificationType && (int)item.GetId() == contentId)
                {
                    item.SetIsRead(true);
                }
            }
        }

        public static void removeNotificationRedDot(NotificationItemV2 item)
        {
            item.SetIsRead(true);
        }

        /// <summary>A level has ended: the helper chosen for it is no longer waiting to be used.</summary>
        public static void yzo(int helperId)
        {
            if (inviteFriend != null && inviteFriend.GetFriendId() == helperId)
            {
                inviteFriend = null;
            }
        }

        /// <summary>A PvP level against the inviting friend has ended: the invite is used up.</summary>
        public static void yzp(int opponentId)
        {
            if (pvpInviteFriend != null && pvpInviteFriend.GetFriendId() == opponentId)
            {
                pvpInviteFriend = null;
            }
        }

        public static List<NotificationItemV2> getCommunityReactNotificationList()
        {
            return notifications.FindAll(item => item.GetType() == NotificationTypeEnum.COMMUNITY_REACT);
        }

        /// <summary>The number of friends the player's level allows.</summary>
        public static int GetFriendMaxCount()
        {
            return PlayerGeneralLogicDataV2.levelFriendshipList[PlayerGeneralLogicV2.aqpm()];
        }

        public static FriendItemV2 GetInviteFriend()
        {
            return inviteFriend;
        }

        public static bool HasInvite()
        {
            return inviteFriend != null;
        }

        public static bool HasPvpInvite()
        {
            return pvpInviteFriend != null;
        }

        private static int CountUnread(byte type)
        {
            return notifications.FindAll(item => item.GetType() == type && !item.GetIsRead()).Count;
        }

        public static int NotificationCountOfRequests()
        {
            return CountUnread(NotificationTypeEnum.FRIEND_REQUEST);
        }

        public static int NotificationCountOfRecommandations()
        {
            return CountUnread(NotificationTypeEnum.FRIEND_RESULT);
        }

        public static int NotificationCountOfNewMessageFromFriend()
        {
            return CountUnread(NotificationTypeEnum.SERVER_MSG_RESULT);
        }

        /// <summary>The friend list as the server's friend list reply gives it.</summary>
        public static void SetFriendList(List<FriendItemV2> list)
        {
            friends.Clear();
            friends.AddRange(list);
            friends.Sort(yzl);
        }

        /// <summary>A friend the server added (or sent again): it replaces the one of the same id.</summary>
        public static void AddFriend(FriendItemV2 friend)
        {
            RemoveFriend(friend.GetFriendId());
            friends.Add(friend);
            friends.Sort(yzl);
        }

        public static void RemoveFriend(int friendId)
        {
            friends.RemoveAll(friend => friend.GetFriendId() == friendId);
        }

        public static void SetNotificationList(List<NotificationItemV2> list)
        {
            notifications.Clear();
            notifications.AddRange(list);
        }

        /// <summary>
        /// A notification answered on the server is gone from the list: a friend request accepted (1) or
        /// refused (2), named by its sender's id, or a friend result applied (3), named by its id.
        /// </summary>
        public static void RemoveNotification(byte answer, int id)
        {
            if (answer == 1 || answer == 2)
            {
                notifications.RemoveAll(item => item.GetType() == NotificationTypeEnum.FRIEND_REQUEST && item.GetSenderId() == id);
            }
            else if (answer == 3)
            {
                yzl(NotificationTypeEnum.FRIEND_RESULT, id);
            }
        }

        public static void SetInviteInfo(string code, int count)
        {
            inviteCode = code;
            invitedCount = count;
        }

        public static void SetSortMode(int sortMode)
        {
            sSortMode = sortMode;
            friends.Sort(yzl);
        }

        // The names callers use for the members above.
        public static FriendItemV2 GetFriend(int friendId) { return aqek(friendId); }
        public static FriendItemV2 getFriend(int friendId) { return aqek(friendId); }
        public static FriendItemV2 GetFriendByID(int friendId) { return aqek(friendId); }
        public static FriendItemV2 GetFriendItemByPlayerId(int friendId) { return aqek(friendId); }
        public static FriendItemV2 GetFriendItemByUserId(int friendId) { return aqek(friendId); }
        public static FriendItemV2 GetFriendItemV2(int friendId) { return aqek(friendId); }
        public static FriendItemV2 GetPlayerItemWithPlayerId(int friendId) { return aqek(friendId); }
        public static FriendItemV2 GetLendOutOppoFriend(int friendId) { return aqek(friendId); }
        public static FriendItemV2 GetAnyFriendFightTeamDataByTeamId(int friendId) { return aqek(friendId); }
    }
}
