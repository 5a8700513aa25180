/*
 * Keeps a static per-id status table for network requests and sends the requests themselves. Each
 * send method builds a packet and passes it to MonoNetworkManagerV2.SendPack, marking its id
 * Requesting only when SendPack returns true. SetFinished records a reply as Finished or Failed
 * with its error code. A screen polls IsFinished or CheckIfFailed, reads the code, then resets the
 * id to 0, which IsReady treats as free. IsAnyRequestWaiting instead asks the network manager
 * whether it is sending, without looking at the table. The short members at the end forward to
 * these.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class RequestStatusManager
    {
		/// <summary>
		/// The value every slot holds at start and after a reset; IsReady accepts only this value
		/// for ids in range.
		/// </summary>
		private const int Success = 0;

		/// <summary>
		/// Set once SendPack accepts a packet; the slot stays here until a reply, a timeout or
		/// exception setter, or a reset changes it.
		/// </summary>
		private const int Requesting = 1;

		/// <summary>
		/// Timeout and Excepted are written only by SetTimeout and SetException, and CheckIfFailed
		/// counts both as failures.
		/// </summary>
		private const int Timeout = 2;

		/// <summary>
		/// Like SetTimeout, SetException leaves the param untouched, so GetRequestParam can still
		/// show an older code.
		/// </summary>
		private const int Excepted = 3;

		/// <summary>The reply came and the screen that waits has not taken it yet.</summary>
		private const int Finished = 4;

		/// <summary>The reply came with an error code, kept as the request's param.</summary>
		private const int Failed = 5;

		/// <summary>
		/// Reset walks ids 1 to 36, covering every request id the arrays hold.
		/// </summary>
		private const int MaxRequestID = 36;

		/// <summary>
		/// Also used by GetTaskAwardRequest, so achievement and task award requests share one slot.
		/// </summary>
		public const int ACHIEVEMENT_REQUEST_ID = 1;

		public const int PACK_ITEM_SELL_REQUEST_ID = 2;

		public const int WEEKLY_BONUS_REQUEST_ID = 3;

		public const int VERIFY_RELIVE_REQUEST_ID = 4;

		public const int LEVEL_START_REQUEST_ID = 5;

		public const int LEVEL_END_REQUEST_ID = 6;

		public const int ADD_FRIEND_REQUEST_ID = 7;

		public const int RECHARGE_STAMINA_REQUEST_ID = 8;

		public const int INVITE_REQUEST_ID = 9;

		public const int REGISTER_REQUEST_ID = 10;

		public const int JOIN_CHAT_ROOM_REQUEST_ID = 11;

		public const int EXCHANGE_AD_POINT_REQUEST_ID = 12;

		public const int SYNC_STAGE_BONUS_REQUEST_ID = 13;

		public const int SYNC_PHONE_NUM_BONUS_REQUEST_ID = 14;

		public const int JOIN_COMMUNITY_CHAT_ROOM_REQUEST_ID = 15;

		public const int UPGRADE_BADGE_REQUEST_ID = 16;

		public const int SYNC_NEW_WORLD_BOSS_RANK_REQUEST_ID = 17;

		public const int SYNC_NEW_WORLD_BOSS_EXCHANGE_REQUEST_ID = 18;

		public const int SYNC_INSIDE_WORLD_CHANGE_LINE_REQUEST_ID = 19;

		public const int SYNC_INSIDE_WORLD_EXCHANGE_REQUEST_ID = 20;

		public const int SYNC_INSIDE_WORLD_RANK_REQUEST_ID = 21;

		public const int CHANGE_CUR_PET_REQUEST_ID = 22;

		public const int FULL_PET_SYNC_REQUEST_ID = 23;

		public const int EVO_PET_REQUEST_ID = 24;

		public const int FEED_PET_REQUEST_ID = 25;

		public const int FETCH_RANK_INFO_REQUEST_ID = 26;

		public const int FETCH_STORE_INFO_REQUEST_ID = 27;

		public const int GET_MACHINE_CHAIN_REQUEST_ID = 28;

		public const int NORMAL_MACHINE_USE_REQUEST_ID = 29;

		public const int EXCHANGE_ARCADE_STORE_REQUEST_ID = 30;

		public const int GET_BLACK_MARKET_LIST_REQUEST_ID = 31;

		public const int EXCHANGE_BLACK_MARKET_REQUEST_ID = 32;

		public const int EXCHANGE_HORSE_RACE_REQUEST_ID = 33;

		public const int GET_PART_COMPOSE_REQUEST_ID = 34;

		public const int EXECUTE_PART_COMPOSE_REQUEST_ID = 35;

		public const int GET_OLD_PLAYER_RETURN_REQUEST_ID = 36;

		/// <summary>
		/// Sized 37, so valid indexes are 0 to 36 and index 0 is never used by the request ids.
		/// </summary>
		private static readonly int[] REQUEST_STATUS_LIST = new int[37];

		/// <summary>
		/// Holds the error code from SetFinished or a value from SetRequestParam. ResetRequest(int)
		/// clears only the status, so the code survives until ForceResetAllRequest.
		/// </summary>
		private static readonly int[] REQUEST_PARAM_LIST = new int[37];

		/// <summary>
		/// Same as ForceResetAllRequest; the no-argument ResetRequest below reaches this too.
		/// </summary>
		public static void ResetAllRequest()
		{
			RequestStatusManager.ForceResetAllRequest();
		}

		/// <summary>
		/// Clears both status and parameter for ids 1 to 36, leaving slot 0 untouched.
		/// </summary>
		public static void ForceResetAllRequest()
		{
			for (int i = 1; i <= 36; i++)
			{
				RequestStatusManager.REQUEST_STATUS_LIST[i] = 0;
				RequestStatusManager.REQUEST_PARAM_LIST[i] = 0;
			}
		}

		/// <summary>
		/// An id at or past the array end counts as ready. A negative id throws.
		/// </summary>
		public static bool IsReady(int requestID)
		{
			// Example: at start every slot is 0, so IsReady(6) is true. After SetRequesting(6) it
			// is false until ResetRequest(6).
			return requestID >= RequestStatusManager.REQUEST_STATUS_LIST.Length || RequestStatusManager.REQUEST_STATUS_LIST[requestID] == 0;
		}

		public static bool IsRequesting(int requestID)
		{
			// Out-of-range ids read as not requesting. A negative id passes the < Length check and
			// throws, as it does in the other checks and setters.
			return requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length && RequestStatusManager.REQUEST_STATUS_LIST[requestID] == 1;
		}

		public static bool IsTimeout(int requestID)
		{
			return requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length && RequestStatusManager.REQUEST_STATUS_LIST[requestID] == 2;
		}

		public static bool IsException(int requestID)
		{
			return requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length && RequestStatusManager.REQUEST_STATUS_LIST[requestID] == 3;
		}

		/// <summary>
		/// Writes beyond the array are silently ignored, so the setters never throw for ids past
		/// the array end; those ids simply keep no state.
		/// </summary>
		public static void ResetRequest(int requestID)
		{
			if (requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length)
			{
				RequestStatusManager.REQUEST_STATUS_LIST[requestID] = 0;
			}
		}

		public static void SetRequesting(int requestID)
		{
			if (requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length)
			{
				RequestStatusManager.REQUEST_STATUS_LIST[requestID] = 1;
			}
		}

		public static void SetTimeout(int requestID)
		{
			if (requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length)
			{
				RequestStatusManager.REQUEST_STATUS_LIST[requestID] = 2;
			}
		}

		public static void SetException(int requestID)
		{
			if (requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length)
			{
				RequestStatusManager.REQUEST_STATUS_LIST[requestID] = 3;
			}
		}

		public static bool IsAnyRequestWaiting()
		{
			// False when no object carries the NetworkManagerV2 tag, without touching the
			// singleton; otherwise whatever IsSending reports. A slot stuck at Requesting does not
			// make this true.
			return !(GameObject.FindWithTag("NetworkManagerV2") == null) && MonoNetworkManagerV2.GetInstance().IsSending();
		}

		/// <summary>
		/// Unlike the status setters, this has no bounds check; ids at or above 37 or below zero
		/// throw.
		/// </summary>
		public static void SetRequestParam(int requestID, int param)
		{
			// Example: SetRequestParam(37, x) throws because the param array also has only 37
			// slots.
			RequestStatusManager.REQUEST_PARAM_LIST[requestID] = param;
		}

		public static int GetRequestParam(int requestID)
		{
			// Uses the same unchecked index as SetRequestParam. After SetFinished it returns 0 for
			// Finished and the error code for Failed.
			return RequestStatusManager.REQUEST_PARAM_LIST[requestID];
		}

		public static void GetAchievementAwardRequest(int achievementID)
		{
			// achievementID is narrowed to short, so values outside -32768 to 32767 wrap before
			// sending.
			GetAchievementAwardPacket obj = new GetAchievementAwardPacket((short)achievementID);
			// The status only changes when SendPack returns true. On false, the slot keeps its
			// earlier status and no Requesting is recorded; every send method below follows this
			// rule.
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.ACHIEVEMENT_REQUEST_ID);
			}
		}

		public static void GetTaskAwardRequest(int taskID)
		{
			GetTaskAwardPacket obj = new GetTaskAwardPacket((short)taskID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				// Marks id 1, the achievement slot, so a screen polling id 1 cannot tell the two
				// award replies apart by status.
				RequestStatusManager.SetRequesting(RequestStatusManager.ACHIEVEMENT_REQUEST_ID);
			}
		}

		public static void PackItemSellRequest(List<int> itemIDList)
		{
			SellPackItemPacket sellPackItemPacket = new SellPackItemPacket();
			// Item ids are added in list order; an empty list still produces a packet that reaches
			// SendPack.
			for (int i = 0; i < itemIDList.Count; i++)
			{
				sellPackItemPacket.AddItemID(itemIDList[i]);
			}
			if (MonoNetworkManagerV2.GetInstance().SendPack(sellPackItemPacket))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.PACK_ITEM_SELL_REQUEST_ID);
			}
		}

		public static void WeeklyBonusRequest()
		{
			// Builds a GetDailyBonusPacket, tracked under the weekly bonus id, 3.
			GetDailyBonusPacket obj = new GetDailyBonusPacket();
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.WEEKLY_BONUS_REQUEST_ID);
			}
		}

		public static void VerifyReliveRequest()
		{
			// Flag is 1 for any VIP level above 0, and 0 for level 0 or below.
			byte flag = (byte)((VIPGeneralLogic.GetCurVIPLevel() <= 0) ? 0 : 1);
			VerifyPlayerRelivePacket obj = new VerifyPlayerRelivePacket(flag);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.VERIFY_RELIVE_REQUEST_ID);
			}
		}

		public static void StageBeginRequest(int challengeID, int stageID, bool isChallengeLevel, byte currentGear)
		{
			// The challenge flag is 1 or 0. The pet id list comes from PlayerGeneralLogicV2, and
			// challengeID and stageID are narrowed to short.
			byte b = (byte)((!isChallengeLevel) ? 0 : 1);
			int[] ids = PlayerGeneralLogicV2.GetSelectPetIDListBytes();
			LevelBeginPacket obj = new LevelBeginPacket((short)challengeID, (short)stageID, b, ids, currentGear);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.LEVEL_START_REQUEST_ID);
			}
		}

		public static void StageEndRequest(LevelFinishPacket packet)
		{
			// SendPack runs first in every call. The id is marked Requesting only if its slot was
			// still 0, so a packet sent while the slot shows Requesting, Finished or Failed leaves
			// that earlier status in place.
			if (MonoNetworkManagerV2.GetInstance().SendPack(packet) && RequestStatusManager.IsReady(RequestStatusManager.LEVEL_END_REQUEST_ID))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.LEVEL_END_REQUEST_ID);
			}
		}

		public static void AddFriendWriteRequest(int userID)
		{
			AddFriendWritePacket obj = new AddFriendWritePacket(userID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.ADD_FRIEND_REQUEST_ID);
			}
		}

		public static void RechargeStaminaRequest()
		{
			RechargeStaminaPacket obj = new RechargeStaminaPacket();
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.RECHARGE_STAMINA_REQUEST_ID);
			}
		}

		public static void InviteWriteRequest(string friendIDStr)
		{
			// The friend id is passed to the packet as a string, unparsed here.
			InviteWritePacket obj = new InviteWritePacket(friendIDStr);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.INVITE_REQUEST_ID);
			}
		}

		public static void RegisterWriteRequest(int type, string id, string pw)
		{
			// type is narrowed to byte, so only 0 to 255 pass unchanged.
			RegisterWritePacket obj = new RegisterWritePacket((byte)type, id, pw);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.REGISTER_REQUEST_ID);
			}
		}

		public static void JoinChatRoomWriteRequest(int chatRoomID)
		{
			JoinChatRoomWritePacket obj = new JoinChatRoomWritePacket(chatRoomID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.JOIN_CHAT_ROOM_REQUEST_ID);
			}
		}

		public static void ExchangeAdPointWriteRequest()
		{
			ExchangeAdPointsWritePacket obj = new ExchangeAdPointsWritePacket();
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.EXCHANGE_AD_POINT_REQUEST_ID);
			}
		}

		public static void SyncStageBonusWriteRequest(int difficulty)
		{
			// The packet carries difficulty plus 100; for example, difficulty 2 is sent as 102.
			SyncStageBonusWritePacket obj = new SyncStageBonusWritePacket(difficulty + 100);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.SYNC_STAGE_BONUS_REQUEST_ID);
			}
		}

		public static void SyncPhoneNumWriteRequest(long phoneNum)
		{
			// The phone number goes as a long, and its status slot is 14.
			SyncPhoneNumWritePacket obj = new SyncPhoneNumWritePacket(phoneNum);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.SYNC_PHONE_NUM_BONUS_REQUEST_ID);
			}
		}

		public static void JoinCommunityChatRoomWritePacket()
		{
			// This method shares its name with the packet type it builds; it marks id 15.
			JoinCommunityChatRoomWritePacket obj = new JoinCommunityChatRoomWritePacket();
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.JOIN_COMMUNITY_CHAT_ROOM_REQUEST_ID);
			}
		}

		public static void UpgradeBadgeWriteRequest(int badgeID)
		{
			UpgradeBadgeWritePacket obj = new UpgradeBadgeWritePacket(badgeID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.UPGRADE_BADGE_REQUEST_ID);
			}
		}

		public static void SyncWorldBossRankWriteRequest(int rankType)
		{
			SyncWorldBossRankWritePacket obj = new SyncWorldBossRankWritePacket(rankType);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.SYNC_NEW_WORLD_BOSS_RANK_REQUEST_ID);
			}
		}

		public static void SyncWorldBossExchangeWritePacket(int exchangeIndex, byte isComprehensive)
		{
			SyncWorldBossExchangePacket obj = new SyncWorldBossExchangePacket(exchangeIndex);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.SYNC_NEW_WORLD_BOSS_EXCHANGE_REQUEST_ID);
			}
		}

		public static void SyncInsideWorldExchangeWritePacket(int exchangeIndex)
		{
			SyncInsideWorldExchangePacket obj = new SyncInsideWorldExchangePacket(exchangeIndex);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.SYNC_INSIDE_WORLD_EXCHANGE_REQUEST_ID);
			}
		}

		public static void GetArcadeStoreAwardRequest(int index)
		{
			// Sent as an additional story exchange of type ARCADE_STORE and tracked under id 30.
			GetAdditionalStoryExchangeWritePacket obj = new GetAdditionalStoryExchangeWritePacket(AdditionalStoryType.ARCADE_STORE, index);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.EXCHANGE_ARCADE_STORE_REQUEST_ID);
			}
		}

		public static void SyncInsideWorldChangeLineWritePacket(int lineID)
		{
			InsideWorldChangeLineWritePacket obj = new InsideWorldChangeLineWritePacket(lineID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.SYNC_INSIDE_WORLD_CHANGE_LINE_REQUEST_ID);
			}
		}

		public static void SyncInsideWorldRankWritePacket(int areaID, int rankType, int requestID)
		{
			// The requestID argument is narrowed to byte and sent inside the packet. It does not
			// choose the status slot, which is always 21.
			SyncInsideWorldRankWritePacket obj = new SyncInsideWorldRankWritePacket((short)areaID, (short)rankType, (byte)requestID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.SYNC_INSIDE_WORLD_RANK_REQUEST_ID);
			}
		}

		public static void SyncPetChangeCurPetWritePacket(int curPetID)
		{
			ChangeCurPetWritePacket obj = new ChangeCurPetWritePacket(curPetID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.CHANGE_CUR_PET_REQUEST_ID);
			}
		}

		public static void SyncPetFullPetWritePacket(int petID)
		{
			FullPetSynWritePacket obj = new FullPetSynWritePacket(petID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.FULL_PET_SYNC_REQUEST_ID);
			}
		}

		public static void SyncPetEvoWritePacket(int param)
		{
			EvoPetWritePacket obj = new EvoPetWritePacket(param);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.EVO_PET_REQUEST_ID);
			}
		}

		public static void SyncPetFeedWritePacket(int petGUID, int[] itemIDArray)
		{
			FeedPetWritePacket obj = new FeedPetWritePacket(petGUID, itemIDArray);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.FEED_PET_REQUEST_ID);
			}
		}

		public static void SyncStoreInfoWritePacket(StoreType type)
		{
			// Store info fetches of every StoreType share slot 27.
			FetchStoreInfoWritePacket obj = new FetchStoreInfoWritePacket(type);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.FETCH_STORE_INFO_REQUEST_ID);
			}
		}

		public static void SyncRankInfoWritePacket(RankInfoType type, int[] ids)
		{
			// Every rank fetch, whatever its type or ids, shares slot 26, so overlapping rank
			// fetches cannot be told apart by status.
			FetchRankInfoWritePacket obj = new FetchRankInfoWritePacket(type, ids);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.FETCH_RANK_INFO_REQUEST_ID);
			}
		}

		public static void UseGetGachaChainWritePacket(byte type, byte mChainID)
		{
			// Chain use is tracked under 28, and plain machine use under 29.
			UseEggMachineChainPacket obj = new UseEggMachineChainPacket(type, mChainID);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.GET_MACHINE_CHAIN_REQUEST_ID);
			}
		}

		public static void UseGachaPacket(byte useTimes)
		{
			// useTimes is already a byte, so it goes out unchanged.
			UseEggMachinePacket obj = new UseEggMachinePacket(useTimes);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.NORMAL_MACHINE_USE_REQUEST_ID);
			}
		}

		public static void GetBlackMarketListWritePacket(bool isFree)
		{
			GetBlackMarketListWritePacket obj = new GetBlackMarketListWritePacket(isFree);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.GET_BLACK_MARKET_LIST_REQUEST_ID);
			}
		}

		public static void BlackMarketExchangeWritePacket(int index)
		{
			BlackMarketExchangeWritePacket obj = new BlackMarketExchangeWritePacket(index);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.EXCHANGE_BLACK_MARKET_REQUEST_ID);
			}
		}

		public static void BHStoreExchangeWritePacket(int index)
		{
			// The BH store exchange is tracked under id 33.
			BHStoreExchangeWritePacket obj = new BHStoreExchangeWritePacket(index);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.EXCHANGE_HORSE_RACE_REQUEST_ID);
			}
		}

		public static void GetDecomposeInfoWritePacket(int id)
		{
			// Part info fetch and part execution use separate slots, 34 and 35, so a screen can
			// wait on each one apart.
			GetDecomposeInfoWritePacket obj = new GetDecomposeInfoWritePacket(id);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.GET_PART_COMPOSE_REQUEST_ID);
			}
		}

		/// <summary>
		/// Marks id 35 as requesting.
		/// </summary>
		public static void DecomposeWritePacket(int id)
		{
			DecomposeWritePacket obj = new DecomposeWritePacket(id);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.EXECUTE_PART_COMPOSE_REQUEST_ID);
			}
		}

		/// <summary>
		/// Marks id 36 as requesting.
		/// </summary>
		public static void GetOldPlayerReturnAwardWritePacket(int mailId)
		{
			OldPlayerReturnWritePacket obj = new OldPlayerReturnWritePacket(mailId);
			if (MonoNetworkManagerV2.GetInstance().SendPack(obj))
			{
				RequestStatusManager.SetRequesting(RequestStatusManager.GET_OLD_PLAYER_RETURN_REQUEST_ID);
			}
		}

		/// <summary>
		/// A reply ends the request: Finished, or Failed with its error code kept as the request's
		/// param, until the screen that waits takes it and resets the request.
		/// </summary>
		public static void SetFinished(int requestID, int errorCode)
		{
			if (requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length)
			{
				// Example: error code 0 stores status 4 and param 0, while error code 7 stores
				// status 5 and param 7. Any nonzero code, negative included, means Failed.
				RequestStatusManager.REQUEST_STATUS_LIST[requestID] = (errorCode == 0) ? 4 : 5;
				RequestStatusManager.REQUEST_PARAM_LIST[requestID] = errorCode;
			}
		}

		public static bool IsFinished(int requestID)
		{
			// Only a successful reply counts; a Failed slot (5) returns false here.
			return requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length && RequestStatusManager.REQUEST_STATUS_LIST[requestID] == 4;
		}

		/// <summary>Failed, timed out or excepted.</summary>
		public static bool CheckIfFailed(int requestID)
		{
			// Status 0 and 1 fall below the bound and 4 is excluded, leaving 2, 3 and 5.
			return requestID < RequestStatusManager.REQUEST_STATUS_LIST.Length && RequestStatusManager.REQUEST_STATUS_LIST[requestID] >= 2 && RequestStatusManager.REQUEST_STATUS_LIST[requestID] != 4;
		}

		// The names the screens call these members under.
		public static bool IsRequesting() { return RequestStatusManager.IsAnyRequestWaiting(); }

		/// <summary>
		/// Clears every id's status and param, unlike ResetRequest(int), which clears one status
		/// and keeps the param.
		/// </summary>
		public static void ResetRequest() { RequestStatusManager.ResetAllRequest(); }

		/// <summary>Marks the rank info request failed when the rank data came without entries.</summary>
		public static void SetDataRequestFail(RankInfoType type) { RequestStatusManager.SetFinished(RequestStatusManager.FETCH_RANK_INFO_REQUEST_ID, 1); }

		/// <summary>
		/// CheckStatus, CheckRequestPending and GetSendStatusByInt are true only while the id is
		/// Requesting (1).
		/// </summary>
		public static bool CheckStatus(int requestID) { return RequestStatusManager.IsRequesting(requestID); }

		public static bool CheckRequestPending(int requestID) { return RequestStatusManager.IsRequesting(requestID); }

		public static bool GetSendStatusByInt(int requestID) { return RequestStatusManager.IsRequesting(requestID); }

		/// <summary>
		/// These four are true only for a successful reply (4), not for Failed.
		/// </summary>
		public static bool CheckIfFinished(int requestID) { return RequestStatusManager.IsFinished(requestID); }

		public static bool IsShouldShowFinish(int requestID) { return RequestStatusManager.IsFinished(requestID); }

		public static bool GetReceiveStatusByInt(int requestID) { return RequestStatusManager.IsFinished(requestID); }

		public static bool GetIsDataChangeByInt(int requestID) { return RequestStatusManager.IsFinished(requestID); }

		/// <summary>
		/// A screen that gets true here can read the code with GetRequestErrorCode before resetting
		/// the slot.
		/// </summary>
		public static bool IsShouldShowError(int requestID) { return RequestStatusManager.CheckIfFailed(requestID); }

		/// <summary>
		/// These four put the slot back to 0 so IsReady passes again; the error code stays
		/// readable. The cycle the table supports is: a send marks 1, a reply sets 4 or 5, the code
		/// is read, and one of these sets 0.
		/// </summary>
		public static void SetDone(int requestID) { RequestStatusManager.ResetRequest(requestID); }

		public static void UpdateStatus(int requestID) { RequestStatusManager.ResetRequest(requestID); }

		public static void SetRequestStatusWorked(int requestID) { RequestStatusManager.ResetRequest(requestID); }

		public static void SetIsDataChangeByInt(int requestID) { RequestStatusManager.ResetRequest(requestID); }

		/// <summary>
		/// Marks Requesting without sending any packet.
		/// </summary>
		public static void AddRequestStatus(int requestID) { RequestStatusManager.SetRequesting(requestID); }

		/// <summary>Lets a screen go on as if request 5's reply had come, for a level played without the server.</summary>
		public static void EnterSkipNetworkRequestStatus(int requestID) { RequestStatusManager.SetFinished(requestID, 0); }

		/// <summary>
		/// No bounds check: ids below 0 or above 36 throw.
		/// </summary>
		public static int GetRequestErrorCode(int requestID) { return RequestStatusManager.GetRequestParam(requestID); }


		/// <summary>
		/// This and every following boolean member read the network manager's sending flag, not any
		/// slot of the table. For example, IsBusy can be false while slot 5 still reads Requesting.
		/// </summary>
		public static bool Waiting() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool IsProcessing() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool IsConnecting() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool IsConnection() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool IsBusy() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool StatusCheck() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool InOtherRequest() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool IsInRequestStatus() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool CheckIsPending() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool HasUnterminatedRequest() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool IsAnyRequestNotDone() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool IsShowingRequestConnecting() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool IsWaitingUpdatePetExplorerItemStatus() { return RequestStatusManager.IsAnyRequestWaiting(); }

		public static bool GetSendOrReceiveDataChangeByBool() { return RequestStatusManager.IsAnyRequestWaiting(); }

		// Whether a request's reply is still awaited (NotificationFrame ignores taps then).
		public static bool isReturned() { return RequestStatusManager.IsAnyRequestWaiting(); }

		/// <summary>
		/// Forwards to StageBeginRequest, which marks id 5 on a successful send.
		/// </summary>
		public static void StartLevel(int challengeID, int stageID, bool isChallengeLevel, byte currentGear) { RequestStatusManager.StageBeginRequest(challengeID, stageID, isChallengeLevel, currentGear); }

		/// <summary>
		/// Sends the daily bonus packet under id 3.
		/// </summary>
		public static void ReceiveDailyBonus() { RequestStatusManager.WeeklyBonusRequest(); }

		/// <summary>
		/// Sells the listed pack items under id 2.
		/// </summary>
		public static void SendSellEquipmentRequest(List<int> itemIDList) { RequestStatusManager.PackItemSellRequest(itemIDList); }

		/// <summary>
		/// SyncStageBonusWriteRequest adds 100 to difficulty before sending; id 13.
		/// </summary>
		public static void RequestStageBonus(int difficulty) { RequestStatusManager.SyncStageBonusWriteRequest(difficulty); }

		/// <summary>
		/// Sends an add-friend packet for userID and marks id 7.
		/// </summary>
		public static void ViewGetInfo(int userID) { RequestStatusManager.AddFriendWriteRequest(userID); }

		/// <summary>
		/// Sends a register packet with type, id and pw and marks id 10; it sets no success state
		/// by itself.
		/// </summary>
		public static void SetStatusLoginSuccess(int type, string id, string pw) { RequestStatusManager.RegisterWriteRequest(type, id, pw); }

		/// <summary>
		/// Badge upgrade, marked under id 16.
		/// </summary>
		public static void SetIsDataChangeForBadgeUpgrade(int badgeID) { RequestStatusManager.UpgradeBadgeWriteRequest(badgeID); }

		/// <summary>
		/// This int overload is the world boss rank request (17); the RankInfoType overload below
		/// is the rank info fetch (26).
		/// </summary>
		public static void SendRequest(int rankType) { RequestStatusManager.SyncWorldBossRankWriteRequest(rankType); }

		/// <summary>
		/// isComprehensive is narrowed to byte before the forward.
		/// </summary>
		public static void SendExchangeItemExchangeRequest(int exchangeIndex, int isComprehensive) { RequestStatusManager.SyncWorldBossExchangeWritePacket(exchangeIndex, (byte)isComprehensive); }

		// The exchange frame's inside world place (0): the inside world's exchange (189), which the exchange page waits on (20).
		public static void SendWorldBossExchangeItemExchangeRequest(int exchangeIndex) { RequestStatusManager.SyncInsideWorldExchangeWritePacket(exchangeIndex); }

		/// <summary>
		/// Arcade store exchange, id 30.
		/// </summary>
		public static void SendAdditionalStoryExchange(int index) { RequestStatusManager.GetArcadeStoreAwardRequest(index); }

		/// <summary>
		/// Inside world line change, id 19.
		/// </summary>
		public static void ReqInsideWorldId(int lineID) { RequestStatusManager.SyncInsideWorldChangeLineWritePacket(lineID); }

		/// <summary>
		/// requestID is a packet field, not the slot; id 21 is marked.
		/// </summary>
		public static void SendGetEventRankREQ(int areaID, int rankType, int requestID) { RequestStatusManager.SyncInsideWorldRankWritePacket(areaID, rankType, requestID); }

		/// <summary>
		/// Current pet change, id 22.
		/// </summary>
		public static void SendFetchPetChangePetPacket(int curPetID) { RequestStatusManager.SyncPetChangeCurPetWritePacket(curPetID); }

		/// <summary>
		/// Both this and the next name send the full pet sync and mark id 23.
		/// </summary>
		public static void FullPetSynRequest(int petID) { RequestStatusManager.SyncPetFullPetWritePacket(petID); }

		public static void SendFetchPetFullSynPacket(int petID) { RequestStatusManager.SyncPetFullPetWritePacket(petID); }

		/// <summary>
		/// Both names send the evolve packet under id 24.
		/// </summary>
		public static void RequestEvolveStatus(int param) { RequestStatusManager.SyncPetEvoWritePacket(param); }

		public static void SendFetchPetEvolvePacket(int param) { RequestStatusManager.SyncPetEvoWritePacket(param); }

		/// <summary>
		/// Both names send the feed packet with the item ids under id 25.
		/// </summary>
		public static void PowerUpPet(int petGUID, int[] itemIDArray) { RequestStatusManager.SyncPetFeedWritePacket(petGUID, itemIDArray); }

		public static void SendFetchPetFeedPacket(int petGUID, int[] itemIDArray) { RequestStatusManager.SyncPetFeedWritePacket(petGUID, itemIDArray); }

		/// <summary>
		/// Both names fetch store info under id 27.
		/// </summary>
		public static void RequestOutsourceMarket(StoreType type) { RequestStatusManager.SyncStoreInfoWritePacket(type); }

		public static void SendFetchStoreInfoPacket(StoreType type) { RequestStatusManager.SyncStoreInfoWritePacket(type); }

		/// <summary>
		/// All six of these names send the same rank info fetch and mark id 26.
		/// </summary>
		public static void SendRequest(RankInfoType type, int[] ids) { RequestStatusManager.SyncRankInfoWritePacket(type, ids); }

		public static void RequestRankInfo(RankInfoType type, int[] ids) { RequestStatusManager.SyncRankInfoWritePacket(type, ids); }

		public static void MarkRankingDirty(RankInfoType type, int[] ids) { RequestStatusManager.SyncRankInfoWritePacket(type, ids); }

		public static void SendGetEventRankRewardREQ(RankInfoType type, int[] ids) { RequestStatusManager.SyncRankInfoWritePacket(type, ids); }

		public static void ReqInsideWorldRankReward(RankInfoType type, int[] ids) { RequestStatusManager.SyncRankInfoWritePacket(type, ids); }

		public static void SendFetchHighestRankPacket(RankInfoType type, int[] ids) { RequestStatusManager.SyncRankInfoWritePacket(type, ids); }

		/// <summary>
		/// Black market list, id 31.
		/// </summary>
		public static void RequestSeniorMarket(bool isFree) { RequestStatusManager.GetBlackMarketListWritePacket(isFree); }

		/// <summary>
		/// Black market exchange, id 32.
		/// </summary>
		public static void SendMarketExchangeRequest(int index) { RequestStatusManager.BlackMarketExchangeWritePacket(index); }

		/// <summary>
		/// Sends the BH store exchange and marks id 33.
		/// </summary>
		public static void SendMarketRefreshExchangeItemRequest(int index) { RequestStatusManager.BHStoreExchangeWritePacket(index); }

	}
}
