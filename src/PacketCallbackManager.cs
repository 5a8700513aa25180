using System;
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// Packets come in on the socket's thread and wait here until the main thread's Update hands
	/// them on: a reply finishes the request that waits for it, and the packets the game logic keeps go
	/// to it.
	/// </summary>
	public class PacketCallbackManager
	{
		private static PacketCallbackManager instance;

		private readonly Queue<BaseNormalPacket> received = new Queue<BaseNormalPacket>();

		public static PacketCallbackManager aftz()
		{
			if (PacketCallbackManager.instance == null)
				PacketCallbackManager.instance = new PacketCallbackManager();
			return PacketCallbackManager.instance;
		}

		/// <summary>Drops the packets still waiting.</summary>
		public void arjo()
		{
			lock (this.received)
				this.received.Clear();
		}

		public void aftz(BaseNormalPacket packet)
		{
			lock (this.received)
				this.received.Enqueue(packet);
		}

		/// <summary>Hands on every waiting packet, in the order they came.</summary>
		public void afua()
		{
			while (true)
			{
				BaseNormalPacket packet;
				lock (this.received)
				{
					if (this.received.Count == 0)
						return;
					packet = this.received.Dequeue();
				}
				try
				{
					this.Handle(packet);
				}
				catch (Exception ex)
				{
					SuperDebug.LogError(SuperDebug.SECTION.NETWORK, ex.Message + "\n" + ex.StackTrace);
				}
			}
		}

		private void Handle(BaseNormalPacket packet)
		{
			int requestID = PacketCallbackManager.RequestOf(packet.adhh);
			if (requestID != 0)
				RequestStatusManager.SetFinished(requestID, 0);
			switch (packet)
			{
				case GetConnSvrInfoReadPacket p:
					MonoNetworkManagerV2 manager = MonoNetworkManagerV2.GetInstance();
					if (manager.SetNetAddrPort(p.GetAddress(), p.GetPort()))
					{
						manager.Logout(false);
						manager.Connect();
					}
					break;
				case PlayerLoginPacket _:
					// Logged in from the title screen: on to the scene set for after it, through the loading screen.
					if (UnityEngine.GameObject.Find("IndexLoading") != null)
					{
						SceneGeneralLogic.aagx(MonoTheIndex.GetNextScene());
						UnityEngine.Application.LoadLevel("LoadingMenuV2");
					}
					break;
				case AdditionalStorySyncInfoPacket p:
					AdditionalStoryGeneralLogic.UpdateStoryInfo(p);
					break;
				case GetAdditionalStoryUserRankNumReadPacket p:
					AdditionalStoryGeneralLogic.SetUserRankNum(p);
					break;
				case SyncDeepSeaReadPacket p:
					DeepSeaGeneralLogic.yom(p);
					break;
				case GetDeepSeaUserRankNumReadPacket p:
					DeepSeaGeneralLogic.yom(p);
					break;
				case LevelPurchaseStageReadPacket p:
					LevelPurchaseGeneralLogic.Init(p);
					break;
				case LevelPurchaseListReadPacket p:
					LevelPurchaseGeneralLogic.Init(p);
					break;
				case SyncCarnivalReadPacket p:
					CarnivalGeneralLogic.SetSyncCarnivalInfo(p);
					break;
				case GetActivityAvailableRewardInfoReadPacket p:
					CarnivalGeneralLogic.SetAvailableRewards(p);
					break;
				case GetFactionRankListReadPacket p:
					FactionBattleGeneralLogic.SetRankListPacket(p);
					// The rank box that asked for it (250) redraws its page from the list it now holds.
					UnityEngine.GameObject factionRankBox = UnityEngine.GameObject.Find("FactionBattleRankBoxPageManager");
					if (factionRankBox != null)
						factionRankBox.GetComponent<MonoFactionBattleRankBoxPageManager>().Refresh();
					break;
				case SyncFactionUserInfoPacket p:
					FactionBattleGeneralLogic.SetUserInfoPacket(p);
					break;
				case GetFactionBattleUserRankNumReadPacket p:
					FactionBattleGeneralLogic.SetUserRankNumPacket(p);
					break;
				case GetWorldBossUserRankNumReadPacket p:
					WorldBossGeneralLogic.SetWorldBossUserRankData(p);
					break;
				case SyncInsideWorldPacket p:
					InsideWorldGeneralLogic.SetSyncInfo(p);
					break;
				case SyncInsideWorldRankReadPacket p:
					// The rank box asked for this page (its rank type) and world line; it shows the rows if still open.
					InsideWorldGeneralLogic.SetPlayerRankingData(p.GetSavedInsideWorldSeasonID(), p.GetSavedInsideWorldLineID(), p.GetReturnRankPlayerList());
					UnityEngine.GameObject insideWorldRankBox = UnityEngine.GameObject.Find("InsideWorldRankBoxPageManager");
					if (insideWorldRankBox != null)
						insideWorldRankBox.GetComponent<MonoInsideWorldRankBoxPageManager>().ShowRankList(p.GetSavedInsideWorldSeasonID(), p.GetSavedInsideWorldLineID(), p.GetReturnRankPlayerList());
					break;
				case GetInsideWorldUserRankNumReadPacket p:
					InsideWorldGeneralLogic.SetUserRankNum(p);
					break;
				case SyncFactionGlobalInfoPacket p:
					FactionBattleGeneralLogic.SetBattleStatus(p.GetFactionBattleStatus(), p.GetStartTime(), p.GetEndTime());
					FactionBattleGeneralLogic.SetFactionItems(p.GetFactionItems(), FactionBattleGeneralLogic.GetUserFactionId());
					FactionBattleGeneralLogic.SetFactionLevelTable(p.GetLevelNum());
					break;
				case SignUpFactionReadPacket p:
					FactionBattleGeneralLogic.SetFactionItems(FactionBattleGeneralLogic.GetFactionItems(), p.GetFactionID());
					break;
				case GetDeepSeaRankReadPacket p:
					DeepSeaGeneralLogic.yom(p.RankType, p.RankPlayerItems);
					UnityEngine.GameObject deepSeaRankBox = UnityEngine.GameObject.FindWithTag("DeepSeaRankBoxPageManager");
					if (deepSeaRankBox != null)
						deepSeaRankBox.GetComponent<MonoDeepSeaRankBoxPageManager>().ShowRankList(p.RankType, p.RankPlayerItems);
					break;
			}
		}

		/// <summary>
		/// The request that a reply of this packet type ends, as RequestStatusManager numbers them;
		/// 0 for a packet that ends none.
		/// </summary>
		private static int RequestOf(int packetType)
		{
			switch (packetType)
			{
				case 4: return 10;
				case 87: return 12;
				case 143: return 16;
				case 34: return 7;
				case 52: return 9;
				case 63: return 29;
				case 65: return 5;
				case 66: return 6;
				case 71: return 4;
				case 75: return 8;
				case 81: return 11;
				case 100: return 13;
				case 105: return 14;
				case 129: return 15;
				case 160: return 28;
				case 184: return 17;
				case 185: return 18;
				case 189: return 20;
				case 192: return 21;
				case 212: return 22;
				case 214: return 23;
				case 216: return 25;
				case 218: return 24;
				case 220: return 27;
				case 222: return 26;
				case 249: return 30;
				case 292: return 34;
				case 294: return 35;
				case 296: return 31;
				case 298: return 32;
				case 300: return 33;
				case 302: return 1;
				case 303: return 1;
				case 304: return 2;
				case 305: return 3;
				case 311: return 19;
			}
			return 0;
		}
	}
}
