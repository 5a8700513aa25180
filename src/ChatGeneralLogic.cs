/*
 * Keeps two chat channels in static state: friend (chat type 0) and guild (chat type 1). Each
 * channel has a name map keyed by ID, a message list capped at 50, a read position and a flag that
 * adding a message clears. The chat type is persisted in LanraRaGameDataV2 under "RoomType", and
 * most public members act on whichever channel it selects. Adding a person to either name map
 * posts a notice to that channel, and a type-5 message is mirrored to the other channel for an ID
 * that only one map knows. InitLogicInfo creates every collection, so it must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class ChatGeneralLogic
	{
		private const int MAX_CHATMSG_COUNT = 50;

		private const int NPC_CHAT_CD_SECONDS = 10;

		private const int MAX_NPC_CHAT_COUNT = 3;

		private const int TEXT_NO_CHAT_HISTORY = 10647;

		private const int TEXT_CHAT_NOTICE = 10648;

		public const int CHAT_MSG_RECV = 0;

		public const int CHAT_MSG_SEND = 1;

		public const int CHAT_MSG_SYSTEM = 2;

		public const int CHAT_MSG_ANNOUNCEMENT = 3;

		public const int CHAT_MSG_WORLD = 4;

		public const int CHAT_MSG_FRIEND = 5;

		public const int CHAT_MSG_MAIL = 6;

		public const int CHAT_TYPE_FRIEND = 0;

		public const int CHAT_TYPE_GUILD = 1;

		public const int CHAT_TYPE_CARNIVAL_BATTLE_RESULT = 1;

		public const int CHAT_TYPE_TRIGGER_ENTRANCE = 999;

		public static int m_PlayerNickCharacterNumber = 10;

		/// <summary>
		/// The ID that SetFriendYID stores; ChatMsg shows it as the #2 value of a type-3 notice.
		/// </summary>
		private static int m_YID;

		private static Dictionary<int, string> m_FriendsMap;

		private static List<ChatMsg> m_FriendChatMsgList;

		/// <summary>
		/// Index of the next friend message that GetChatMessage hands out. It moves down with the
		/// list when the oldest message is dropped.
		/// </summary>
		private static int m_FriendChatStarPos;

		/// <summary>
		/// Adding a friend message clears this, and GetLasetChatMsg or SetSendChatMsg sets it.
		/// False therefore means a message arrived after the last of those calls.
		/// </summary>
		private static bool m_FriendHadSendChatMsg;

		/// <summary>
		/// Any positive value marks the guild member list as loaded (see HasGuildMemberList).
		/// ResetGuildMemberList sets a fixed positive value and ClearGuildChat sets it to zero.
		/// </summary>
		private static int m_YID2;

		private static Dictionary<int, string> m_GuildMemberMap;

		private static List<ChatMsg> m_GuildChatMsgList;

		private static int m_GuildChatStarPos;

		private static bool m_GuildHadSendChatMsg;

		/// <summary>
		/// Server history that SetMessageListTosdk stores and ShowTragetNewFriendChatMessage merges
		/// into the guild list.
		/// </summary>
		private static List<ChatMsg> m_ChatMsgListFromServer;

		private static bool m_LastChatMessageIsMine;

		/// <summary>
		/// 0 selects the friend channel and 1 the guild channel for every type-dependent member
		/// below.
		/// </summary>
		private static int m_ChatType;

		/// <summary>
		/// Times of the last three NPC chats, oldest first.
		/// </summary>
		private static Queue<DateTime> NpcChats;

		protected static readonly string[] MESSAGE_KEYS = new string[]
		{
			"RoomType"
		};

		/// <summary>
		/// Resets both channels and loads the saved chat type, writing 1 (guild) as the default
		/// when the key is missing. The store is then saved so that default is kept.
		/// </summary>
		public static void InitLogicInfo()
		{
			ChatGeneralLogic.m_YID = 0;
			ChatGeneralLogic.m_FriendsMap = new Dictionary<int, string>();
			ChatGeneralLogic.m_FriendChatMsgList = new List<ChatMsg>();
			ChatGeneralLogic.m_FriendChatStarPos = 0;
			ChatGeneralLogic.m_FriendHadSendChatMsg = false;
			ChatGeneralLogic.m_YID2 = 0;
			ChatGeneralLogic.m_GuildMemberMap = new Dictionary<int, string>();
			ChatGeneralLogic.m_GuildChatMsgList = new List<ChatMsg>();
			ChatGeneralLogic.m_GuildChatStarPos = 0;
			ChatGeneralLogic.m_GuildHadSendChatMsg = false;
			ChatGeneralLogic.m_LastChatMessageIsMine = false;
			ChatGeneralLogic.NpcChats = new Queue<DateTime>();
			if (!LanraRaGameDataV2.GetInstance().HasKey("RoomType"))
			{
				LanraRaGameDataV2.GetInstance().SetInt("RoomType", 1);
			}
			ChatGeneralLogic.m_ChatType = LanraRaGameDataV2.GetInstance().GetInt("RoomType");
			ChatGeneralLogic.ApplicationWillEnterBackground();
		}

		public static void ApplicationWillEnterBackground()
		{
			LanraRaGameDataV2.GetInstance().Save();
		}

		public static int GetChatType()
		{
			return ChatGeneralLogic.m_ChatType;
		}

		/// <summary>
		/// Persists the type at once. Values other than 0 and 1 are stored too, but then most
		/// channel members do nothing or return an empty map or null.
		/// </summary>
		public static void SetChatType(int type)
		{
			ChatGeneralLogic.m_ChatType = type;
			LanraRaGameDataV2.GetInstance().SetInt("RoomType", type);
			ChatGeneralLogic.ApplicationWillEnterBackground();
		}

		public static int GetFriendYID()
		{
			return ChatGeneralLogic.m_YID;
		}

		/// <summary>
		/// Replaces the map with a new one. names is read in step with yids, so it must be at least
		/// as long. Each entry goes through AddFriendsMap, so every friend other than the local
		/// player also posts a notice.
		/// </summary>
		public static void SetFriendsMap(int[] yids, string[] names)
		{
			ChatGeneralLogic.m_FriendsMap = new Dictionary<int, string>();
			if (yids != null)
			{
				for (int i = 0; i < yids.Length; i++)
				{
					ChatGeneralLogic.AddFriendsMap(yids[i], names[i]);
				}
			}
		}

		/// <summary>
		/// A duplicate ID is ignored. The name is cut at the first NUL character, so "Ann\0\0" is
		/// stored as "Ann". A type-3 notice is added for every ID except the local player's own.
		/// </summary>
		public static void AddFriendsMap(int yid, string name)
		{
			if (!ChatGeneralLogic.m_FriendsMap.ContainsKey(yid))
			{
				string text = string.Empty;
				int j = 0;
				while (j < name.Length)
				{
					if (name[j] != '\0')
					{
						text += name[j];
					}
					else
					{
						break;
					}
					j++;
				}
				ChatGeneralLogic.m_FriendsMap.Add(yid, text);
				if (yid != PlayerGeneralLogicV2.GetTempYID())
				{
					ChatGeneralLogic.AddFriendChatMsg(CHAT_MSG_ANNOUNCEMENT, yid, string.Empty);
				}
			}
		}

		/// <summary>
		/// The local player always counts as a friend, even when absent from the map.
		/// </summary>
		public static bool CheckFriendFromFriendsMap(int yid)
		{
			return yid == PlayerGeneralLogicV2.GetTempYID() || ChatGeneralLogic.m_FriendsMap.ContainsKey(yid);
		}

		public static void DelFriendsMap(int yid)
		{
			if (ChatGeneralLogic.m_FriendsMap.ContainsKey(yid))
			{
				bool flag = ChatGeneralLogic.m_FriendsMap.Remove(yid);
			}
		}

		/// <summary>
		/// Also replaces the friends map with an empty one.
		/// </summary>
		public static void SetFriendYID(int yid)
		{
			ChatGeneralLogic.m_YID = yid;
			ChatGeneralLogic.SetFriendsMap(null, null);
		}

		/// <summary>
		/// At 50 messages the oldest is dropped and the read position moves back one (never below
		/// 0), so it still points at the same message. Every add clears the friend flag.
		/// </summary>
		public static void AddFriendChatMsg(int type, int yid, string message)
		{
			if (ChatGeneralLogic.m_FriendChatMsgList.Count >= 50)
			{
				ChatGeneralLogic.m_FriendChatMsgList.RemoveAt(0);
				ChatGeneralLogic.m_FriendChatStarPos = Mathf.Max(0, ChatGeneralLogic.m_FriendChatStarPos - 1);
			}
			ChatGeneralLogic.m_FriendChatMsgList.Add(new ChatMsg(type, yid, message));
			ChatGeneralLogic.m_FriendHadSendChatMsg = false;
			// A type-5 message from a friend who is not a guild member is copied to the guild
			// list, but only while the player is in a community. The guild side does not copy it
			// back, because that ID is not in the guild map.
			if (type == CHAT_MSG_FRIEND && ChatGeneralLogic.CheckFriendFromFriendsMap(yid))
			{
				if (!ChatGeneralLogic.CheckGuildFromGuildMemberMap(yid))
				{
					if (CommunityGeneralLogic.IsInCommunity())
					{
						ChatGeneralLogic.AddGuildChatMsg(type, yid, message);
					}
				}
			}
		}

		/// <summary>
		/// Unknown IDs, empty names and names equal to the ID's digits all fall back to "ID." plus
		/// the ID; for example, 42 gives "ID.42".
		/// </summary>
		public static string GetFriendName(int yid)
		{
			string text = (!ChatGeneralLogic.m_FriendsMap.ContainsKey(yid)) ? yid.ToString() : ChatGeneralLogic.m_FriendsMap[yid];
			if (text.Length == 0 || text == string.Empty || text == string.Empty + yid)
			{
				text = "ID." + yid;
			}
			return text;
		}

		public static bool HasGuildMemberList()
		{
			return ChatGeneralLogic.m_YID2 > 0;
		}

		/// <summary>
		/// Empties the guild channel and switches the saved chat type to 0 (friend).
		/// </summary>
		public static void ClearGuildChat()
		{
			ChatGeneralLogic.m_YID2 = 0;
			ChatGeneralLogic.m_GuildMemberMap.Clear();
			ChatGeneralLogic.m_GuildChatMsgList.Clear();
			ChatGeneralLogic.m_GuildChatStarPos = 0;
			ChatGeneralLogic.m_GuildHadSendChatMsg = false;
			ChatGeneralLogic.SetChatType(0);
		}

		/// <summary>
		/// Follows the same rules as SetFriendsMap, except that every member added posts a type-4
		/// notice to the guild list, the local player included.
		/// </summary>
		public static void SetGuildMemberList(int[] yids, string[] names)
		{
			ChatGeneralLogic.m_GuildMemberMap = new Dictionary<int, string>();
			if (yids != null)
			{
				for (int i = 0; i < yids.Length; i++)
				{
					ChatGeneralLogic.AddGuildMember(yids[i], names[i]);
				}
			}
		}

		public static void AddGuildMember(int yid, string name)
		{
			if (!ChatGeneralLogic.m_GuildMemberMap.ContainsKey(yid))
			{
				string text = string.Empty;
				int j = 0;
				while (j < name.Length)
				{
					if (name[j] != '\0')
					{
						text += name[j];
					}
					else
					{
						break;
					}
					j++;
				}
				ChatGeneralLogic.m_GuildMemberMap.Add(yid, text);
				ChatGeneralLogic.AddGuildChatMsg(CHAT_MSG_WORLD, yid, string.Empty);
			}
		}

		public static bool CheckGuildFromGuildMemberMap(int yid)
		{
			return yid == PlayerGeneralLogicV2.GetTempYID() || ChatGeneralLogic.m_GuildMemberMap.ContainsKey(yid);
		}

		public static void DelGuildMember(int yid)
		{
			if (ChatGeneralLogic.m_GuildMemberMap.ContainsKey(yid))
			{
				bool flag = ChatGeneralLogic.m_GuildMemberMap.Remove(yid);
			}
		}

		/// <summary>
		/// Marks the member list as loaded while leaving the map empty.
		/// </summary>
		public static void ResetGuildMemberList()
		{
			ChatGeneralLogic.m_YID2 = 19871113;
			ChatGeneralLogic.SetGuildMemberList(null, null);
		}

		/// <summary>
		/// Mirrors AddFriendChatMsg: it trims at 50 and clears the guild flag. It also copies a
		/// type-5 message from a guild member who is not a friend into the friend list, with no
		/// community check.
		/// </summary>
		public static void AddGuildChatMsg(int type, int yid, string message)
		{
			if (ChatGeneralLogic.m_GuildChatMsgList.Count >= 50)
			{
				ChatGeneralLogic.m_GuildChatMsgList.RemoveAt(0);
				ChatGeneralLogic.m_GuildChatStarPos = Mathf.Max(0, ChatGeneralLogic.m_GuildChatStarPos - 1);
			}
			ChatGeneralLogic.m_GuildChatMsgList.Add(new ChatMsg(type, yid, message));
			ChatGeneralLogic.m_GuildHadSendChatMsg = false;
			if (type == CHAT_MSG_FRIEND && ChatGeneralLogic.CheckGuildFromGuildMemberMap(yid))
			{
				if (!ChatGeneralLogic.CheckFriendFromFriendsMap(yid))
				{
					ChatGeneralLogic.AddFriendChatMsg(type, yid, message);
				}
			}
		}

		/// <summary>
		/// Looks in the guild map first, then in CommunityGeneralLogic's member list, and uses the
		/// same "ID." fallback as GetFriendName.
		/// </summary>
		public static string GetGuildName(int yid)
		{
			string text = yid.ToString();
			if (ChatGeneralLogic.m_GuildMemberMap.ContainsKey(yid))
			{
				text = ChatGeneralLogic.m_GuildMemberMap[yid];
			}
			else if (CommunityGeneralLogic.GetMemberByID(yid) != null)
			{
				text = CommunityGeneralLogic.GetMemberByID(yid).GetMemberName();
			}
			if (text.Length == 0 || text == string.Empty || text == string.Empty + yid)
			{
				text = "ID." + yid;
			}
			return text;
		}

		/// <summary>
		/// Counts only the guild messages GetChatMessage has not yet handed out, whatever the
		/// current chat type.
		/// </summary>
		public static int GetChatMessageCount()
		{
			return Mathf.Max(ChatGeneralLogic.m_GuildChatMsgList.Count - ChatGeneralLogic.m_GuildChatStarPos, 0);
		}

		public static Dictionary<int, string> GetChatTargetMap()
		{
			if (ChatGeneralLogic.m_ChatType == 0)
			{
				return ChatGeneralLogic.m_FriendsMap;
			}
			if (ChatGeneralLogic.m_ChatType == 1)
			{
				return ChatGeneralLogic.m_GuildMemberMap;
			}
			return new Dictionary<int, string>();
		}

		public static void SetChatMessageOffset(int curPos)
		{
			if (ChatGeneralLogic.m_ChatType == 0)
			{
				ChatGeneralLogic.m_FriendChatStarPos = curPos;
			}
			else if (ChatGeneralLogic.m_ChatType == 1)
			{
				ChatGeneralLogic.m_GuildChatStarPos = curPos;
			}
		}

		public static bool HasSendChatMsg()
		{
			if (ChatGeneralLogic.m_ChatType == 0)
			{
				return ChatGeneralLogic.m_FriendHadSendChatMsg;
			}
			// Any chat type other than 0 or 1 reports true.
			return ChatGeneralLogic.m_ChatType != 1 || ChatGeneralLogic.m_GuildHadSendChatMsg;
		}

		public static void SetSendChatMsg()
		{
			if (ChatGeneralLogic.m_ChatType == 0)
			{
				ChatGeneralLogic.m_FriendHadSendChatMsg = true;
			}
			else if (ChatGeneralLogic.m_ChatType == 1)
			{
				ChatGeneralLogic.m_GuildHadSendChatMsg = true;
			}
		}

		/// <summary>
		/// Returns the newest message of the current channel, wrapped in its color tag and the
		/// closing "[-]", and sets that channel's flag. Returns null when the channel is empty.
		/// </summary>
		public static string GetLasetChatMsg()
		{
			if (ChatGeneralLogic.m_ChatType == 0 && ChatGeneralLogic.m_FriendChatMsgList.Count > 0)
			{
				ChatGeneralLogic.m_FriendHadSendChatMsg = true;
				return ChatGeneralLogic.m_FriendChatMsgList[ChatGeneralLogic.m_FriendChatMsgList.Count - 1].GetMessageTextColor() + ChatGeneralLogic.m_FriendChatMsgList[ChatGeneralLogic.m_FriendChatMsgList.Count - 1].GetMessageText() + "[-]";
			}
			if (ChatGeneralLogic.m_ChatType == 1 && ChatGeneralLogic.m_GuildChatMsgList.Count > 0)
			{
				ChatGeneralLogic.m_GuildHadSendChatMsg = true;
				return ChatGeneralLogic.m_GuildChatMsgList[ChatGeneralLogic.m_GuildChatMsgList.Count - 1].GetMessageTextColor() + ChatGeneralLogic.m_GuildChatMsgList[ChatGeneralLogic.m_GuildChatMsgList.Count - 1].GetMessageText() + "[-]";
			}
			return null;
		}

		public static void AddChatMessage(int type, int yid, string message)
		{
			if (ChatGeneralLogic.m_ChatType == 0)
			{
				ChatGeneralLogic.AddFriendChatMsg(type, yid, message);
			}
			else if (ChatGeneralLogic.m_ChatType == 1)
			{
				ChatGeneralLogic.AddGuildChatMsg(type, yid, message);
			}
		}

		/// <summary>
		/// Friend and guild messages go out as different packets; nothing is added to the local
		/// list here.
		/// </summary>
		public static void SendChatMsg(string chatMesage)
		{
			if (ChatGeneralLogic.m_ChatType == 0)
			{
				ChatMessageWritePacket pkt = new ChatMessageWritePacket(chatMesage);
				bool result = MonoNetworkManagerV2.GetInstance().SendPack(pkt);
			}
			else if (ChatGeneralLogic.m_ChatType == 1)
			{
				CommunityChatMessageWritePacket pkt2 = new CommunityChatMessageWritePacket(chatMesage);
				MonoNetworkManagerV2.GetInstance().SendPack(pkt2);
			}
		}

		/// <summary>
		/// Hands out one message per call from the read position and then advances it. Returns null
		/// once the position reaches the end.
		/// </summary>
		public static ChatMsg GetChatMessage()
		{
			if (ChatGeneralLogic.m_ChatType == 0 && ChatGeneralLogic.m_FriendChatStarPos >= 0)
			{
				if (ChatGeneralLogic.m_FriendChatStarPos < ChatGeneralLogic.m_FriendChatMsgList.Count)
				{
					return ChatGeneralLogic.m_FriendChatMsgList[ChatGeneralLogic.m_FriendChatStarPos++];
				}
			}
			if (ChatGeneralLogic.m_ChatType == 1 && ChatGeneralLogic.m_GuildChatStarPos >= 0 && ChatGeneralLogic.m_GuildChatStarPos < ChatGeneralLogic.m_GuildChatMsgList.Count)
			{
				return ChatGeneralLogic.m_GuildChatMsgList[ChatGeneralLogic.m_GuildChatStarPos++];
			}
			return null;
		}

		public static List<ChatMsg> GetChatMsgList()
		{
			if (ChatGeneralLogic.m_ChatType == 0)
			{
				return ChatGeneralLogic.m_FriendChatMsgList;
			}
			if (ChatGeneralLogic.m_ChatType == 1)
			{
				return ChatGeneralLogic.m_GuildChatMsgList;
			}
			return null;
		}

		public static void SetMessageListTosdk(List<ChatMsg> messages)
		{
			ChatGeneralLogic.m_ChatMsgListFromServer = messages;
		}

		public static void SetLastChatMessageIsMine(bool flag)
		{
			ChatGeneralLogic.m_LastChatMessageIsMine = flag;
		}

		public static bool IsLastChatMessageMine()
		{
			return ChatGeneralLogic.m_LastChatMessageIsMine;
		}

		/// <summary>
		/// Prepends the stored server history to the guild list, walking it from last to first so
		/// it keeps its order. A date line goes before the first message and before each message
		/// whose date differs from the one before it; dates A, A, B give [A], m0, m1, [B], m2. With
		/// no history, the no-history text is prepended instead. Finally a notice text is appended,
		/// trimmed at both ends by fixed character counts that depend on SDK type 2 or 1.
		/// </summary>
		public static void ShowTragetNewFriendChatMessage()
		{
			if (ChatGeneralLogic.m_ChatMsgListFromServer != null && ChatGeneralLogic.m_ChatMsgListFromServer.Count > 0)
			{
				for (int i = ChatGeneralLogic.m_ChatMsgListFromServer.Count - 1; i >= 0; i--)
				{
					ChatGeneralLogic.m_GuildChatMsgList.Insert(0, ChatGeneralLogic.m_ChatMsgListFromServer[i]);
					if (i > 0)
					{
						DateTime d = ChatGeneralLogic.m_ChatMsgListFromServer[i].GetTime();
						if (!(d.Date != ChatGeneralLogic.m_ChatMsgListFromServer[i - 1].GetTime().Date))
						{
							continue;
						}
					}
					ChatGeneralLogic.m_GuildChatMsgList.Insert(0, new ChatMsg(" [ " + ChatGeneralLogic.m_ChatMsgListFromServer[i].GetTime().Date.ToString("yyyy/MM/dd") + " ]", "[40ba5f]"));
				}
			}
			else
			{
				ChatGeneralLogic.m_GuildChatMsgList.Insert(0, new ChatMsg(LocalizationGeneralLogicData.GetText(10647), "[686868]"));
			}
			string text = LocalizationGeneralLogicData.GetText(10648);
			if (GlobalVars.GetSDKType() == 2)
			{
				text = text.Substring(6, text.Length - 6 - 7);
			}
			else if (GlobalVars.GetSDKType() == 1)
			{
				text = text.Substring(9, text.Length - 9 - 9);
			}
			ChatGeneralLogic.m_GuildChatMsgList.Add(new ChatMsg(text, "[46aaf3]"));
		}

		/// <summary>
		/// Keeps only the three newest times, dropping the oldest first.
		/// </summary>
		public static void AddNpcChat(DateTime time)
		{
			if (ChatGeneralLogic.NpcChats.Count >= 3)
			{
				ChatGeneralLogic.NpcChats.Dequeue();
			}
			ChatGeneralLogic.NpcChats.Enqueue(time);
		}

		/// <summary>
		/// The cooldown holds when three chats are recorded and the oldest is at most 10 seconds
		/// old, so three chats within 10 seconds block another. Fewer than three recorded never
		/// blocks.
		/// </summary>
		public static bool IsInNpcChatCd()
		{
			if (ChatGeneralLogic.NpcChats.Count < 3)
			{
				return false;
			}
			TimeSpan timeSpan = DateTime.Now - ChatGeneralLogic.NpcChats.Peek();
			return timeSpan.TotalSeconds <= 10.0;
		}

        // The names callers use for the members above.
        /// <summary>The player level that chat needs, as the misc data sets it.</summary>
        public static int chatLevelRequired;
	}
}
