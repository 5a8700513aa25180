using System;
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// Packets come in on the socket's thread and wait here until the main thread's Update hands
	/// them on: a reply finishes the request that waits for it, and the packets the game logic keeps go
	/// to it. The link's disconnect waits here the same way, in turn with them (Later).
	/// </summary>
	public class PacketCallbackManager
	{
		private static PacketCallbackManager instance;

		private readonly Queue<object> received = new Queue<object>();

		/// <summary>The add friend result dialog's text of each result of the reply: 0 the request sent, 1-7 its refusals (AddFriendReadPacket.ResultCode1-7).</summary>
		private static readonly int[] AddFriendResultTextIds = new int[] { 10116, 10160, 10161, 10162, 10163, 10164, 10165, 10166 };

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

		/// <summary>An action that the main thread's Update runs in turn with the packets.</summary>
		public void Later(Action action)
		{
			lock (this.received)
				this.received.Enqueue(action);
		}

		/// <summary>Hands on every waiting packet, in the order they came.</summary>
		public void afua()
		{
			while (true)
			{
				object item;
				lock (this.received)
				{
					if (this.received.Count == 0)
						return;
					item = this.received.Dequeue();
				}
				try
				{
					if (item is Action action)
						action();
					else
						this.Handle((BaseNormalPacket)item);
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
						// The old link's disconnect is handed on after this packet; the game's endpoint is connected after it.
						PacketCallbackManager.aftz().Later(manager.Connect);
					}
					break;
				case RegisterReadPacket p:
					RequestStatusManager.SetFinished(requestID, p.GetResult());
					// A bind that went through keeps the channel's account as the player's: the account
					// page, the login button and the bind reminder read its name.
					if (p.GetResult() == 0)
						AccountGeneralLogic.SetUserName(TheBaseAccountManager.GetInstance().GetCurrentUID());
					break;
				case PlayerLoginPacket _:
					// Logged in from the title screen: on to the scene set for after it, through the loading screen.
					if (UnityEngine.GameObject.Find("IndexLoading") != null)
					{
						SceneGeneralLogic.aagx(MonoTheIndex.GetNextScene());
						UnityEngine.Application.LoadLevel("LoadingMenuV2");
					}
					break;
				case LevelBeginPacket p:
					// The stage the level detail page asked for; the map page enters the level on
					// request 5's end.
					LevelGeneralLogicV2.InitInfo(p.levelId, p.levelMode, p.difficultyLevel, p.wavesToMonstersCount.Length, p.wavesToMonstersCount, p.wavesToMonstersIndices, p.wavesToMonstersTier, p.summonedMonsterIds.Length, p.summonedMonsterIds, p.summonedCounts, p.eventId, p.progress, p.effectProfileId, p.friendsRefreshChance, p.fiveStarPerformed, p.bestMonsterIds, p.missionEncounterData, p.isMissionEncounterData);
					LevelGeneralLogicV2.InitPlayerAndPetInfo(p.playerCharacter, p.playerLevel, p.weaponIds, p.weaponLevels, p.weaponGrades, p.equipmentIdLevelGrade, p.equipmentIdLevelGrade, p.playerSupport, EquipmentGeneralLogic.GetEquipment(p.petId) as PetMeta);
					break;
				case LevelFinishPacket p:
					// The level's rewards and the player after it, which the map's level end page
					// shows on request 6's end.
					LevelGeneralLogicV2.zng(p.softCoinReward);
					LevelGeneralLogicV2.znh(p.expReward);
					LevelGeneralLogicV2.SetPetExpReward(p.petExpReward);
					LevelGeneralLogicV2.SetLevelEquipmentIds(p.itemIds);
					LevelGeneralLogicV2.SetLevelDataIdsB(p.itemKinds);
					LevelGeneralLogicV2.SetLevelDataIdsC(p.itemStars);
					PlayerGeneralLogicV2.aaaz(p.playerLevel);
					PlayerGeneralLogicV2.aaba(p.playerExp);
					PlayerGeneralLogicV2.aabe(p.softCoin);
					PlayerGeneralLogicV2.aabd(p.hardCoin);
					// The modes' results the level does not work out itself; the run-run-run's
					// points are its own (the level's end records them for type 500).
					LevelGeneralLogicV2.SetWorldBossPoint(p.worldBossPoint);
					LevelGeneralLogicV2.SetInsideWorldRank(p.insideWorldRank);
					LevelGeneralLogicV2.SetInsideWorldCoin(p.insideWorldCoin);
					LevelGeneralLogicV2.SetRunTime(p.runTime);
					LevelGeneralLogicV2.SetEventRank(p.eventRank);
					LevelGeneralLogicV2.SetCarnivalRank(p.carnivalRank);
					if (LevelGeneralLogicV2.GetStageType() != 500)
						LevelGeneralLogicV2.znk(p.eventPoint);
					LevelGeneralLogicV2.SetAdditionalStoryValue(p.storyType, p.storyCoin);
					break;
				case SyncLevelDataPacket p:
					MapGeneralLogicV2.zqn(p.Type, p.IdArray, p.StatusArray, p.ProgressArray, p.EventIDArray, p.LeftTimeArray);
					break;
				case SyncPackDataPacket p:
					PacketCallbackManager.SyncPack(p);
					break;
				case SyncEquipedItemPacket p:
					PlayerGeneralLogicV2.aaaz(p.items);
					break;
				case SyncEquipedItemExPacket p:
					// Each suit's items go in as that suit's, then the chosen suit is the current one.
					for (int i = 0; i < p.GetSuits().Count; i++)
					{
						PlayerGeneralLogicV2.aabq(p.GetSuits()[i] + 1);
						PlayerGeneralLogicV2.aaaz(p.GetSuitItems()[i]);
					}
					PlayerGeneralLogicV2.aabq(p.GetCurSuit() + 1);
					break;
				case EquipmentPowerUpPacket p:
					// The power-up page sent it and closed; its animation page goes on to the result page.
					PacketCallbackManager.SyncPack(p.item);
					PacketCallbackManager.RemoveItems(p.GetMaterialIDs());
					if (UnityEngine.GameObject.FindWithTag("EquipmentPowerUpAniManager") == null)
						UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/Equipment/EquipmentPowerUpAniManager")).name = "EquipmentPowerUpAniManager";
					UnityEngine.GameObject.FindWithTag("EquipmentPowerUpAniManager").GetComponent<MonoEquipmentPowerUpAniPageManager>().Init(p.GetEquipmentUID(), MonoEquipmentPowerUpAniPageManager.FROM_POWER_UP_TO_POWER_UP_ANI, p.expAddRatioType);
					break;
				case EquipmentEvoUpPacket p:
					// The evolve page sent it and closed; its animation page goes on to the evolved item's show page.
					PacketCallbackManager.RemoveItems(p.GetMaterialIDs());
					PacketCallbackManager.SyncPack(p.item);
					if (p.item.GetEquipments().Count > 0)
					{
						if (UnityEngine.GameObject.FindWithTag("EquipmentEvoUpAniManager") == null)
							UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/Equipment/EquipmentEvoUpAniManager")).name = "EquipmentEvoUpAniManager";
						UnityEngine.GameObject.FindWithTag("EquipmentEvoUpAniManager").GetComponent<MonoEquipmentEvoUpAniPageManager>().Init(p.item.GetEquipments()[0].EntityId(), MonoEquipmentEvoUpAniPageManager.FROM_EVO_UP_TO_EVO_UP_ANI);
					}
					break;
				case ExpandPackPacket p:
					EquipmentGeneralLogic.SetRemainNum(p.capacity);
					PlayerGeneralLogicV2.aabd(p.hardCoin);
					PacketCallbackManager.RefreshBag();
					if (UnityEngine.GameObject.FindWithTag("ExpandPackPageManager") != null)
						UnityEngine.GameObject.FindWithTag("ExpandPackPageManager").GetComponent<MonoExpandPackPageManager>().Refresh();
					break;
				case UpdatePackItemProtectionPacket p:
					if (EquipmentGeneralLogic.GetEquipment(p.GetEquipmentUID()) != null)
						EquipmentGeneralLogic.GetEquipment(p.GetEquipmentUID()).SetLock(p.IsLocked());
					PacketCallbackManager.RefreshBag();
					break;
				case GetDecomposeInfoReadPacket p:
					// What breaking the item down gives, for the detail page's break down button to confirm.
					if (p.GetRetCode() == (short)GetDecomposeInfoReadPacket.RetStats.Success)
						CommonMenuUIData.jkr("MenusV2/Equipment/BreakDownEquipmentRewardDialog", "BreakDownEquipmentRewardDialog").GetComponent<MonoEquipmentBreakDownDialog>().Init(p);
					break;
				case DecomposeReadPacket p:
					// The item is gone and its coins given; the items it gave came in the bag's sync.
					if (p.GetRetCode() == (short)GetDecomposeInfoReadPacket.RetStats.Success)
					{
						EquipmentGeneralLogic.RemoveByEntityID(p.GetEquipmentId());
						PlayerGeneralLogicV2.aabe(PlayerGeneralLogicV2.aabf() + p.GetCoinCount());
						if (UnityEngine.GameObject.FindWithTag("BreakDownEquipmentRewardDialog") != null)
							UnityEngine.GameObject.FindWithTag("BreakDownEquipmentRewardDialog").GetComponent<MonoEquipmentBreakDownDialog>().ShowAniPage(p);
					}
					break;
				case QueryPlayerDataReadPacket p:
					PlayerGeneralLogicV2.aaay(p.userId);
					PlayerGeneralLogicV2.aaaz(p.level);
					PlayerGeneralLogicV2.aaba(p.exp);
					PlayerGeneralLogicV2.aabb(p.stamina);
					PlayerGeneralLogicV2.aabc(p.staminaSeconds);
					PlayerGeneralLogicV2.aabd(p.hardCoin);
					PlayerGeneralLogicV2.aabe(p.softCoin);
					PlayerGeneralLogicV2.aabt(p.friendPoint);
					break;
				case SyncTimePacket p:
					GlobalVars.SetServerTime(p.serverTime);
					break;
				case SyncVIPReadPacket p:
					VIPGeneralLogic.SetCurVIPLevel(p.vipLevel);
					VIPGeneralLogic.SetCurAccumulatedXBuyAmount(p.accumulatedBuyAmount);
					VIPGeneralLogic.SetCurRationPurchasedNum(p.rationPurchasedNum);
					VIPGeneralLogic.SetNumOfBonusUntaken(p.bonusUntaken);
					VIPGeneralLogic.SetSexOrderRefreshTimeUsed(p.orderRefreshUsed);
					VIPGeneralLogic.SetNextSexOrderRefreshTime(p.nextOrderRefreshTime);
					VIPGeneralLogic.SetNextXBuyID(p.nextBuyId);
					VIPGeneralLogic.SetHardRevive(p.hardRevive);
					VIPGeneralLogic.SetVIPBonusTakenFlag(p.bonusTakenFlags);
					break;
				case RechargeStaminaPacket p:
					PlayerGeneralLogicV2.aabb(p.stamina);
					PlayerGeneralLogicV2.aabd(p.hardCoin);
					break;
				case PowerUpEventReadPacket p:
					PowerUpEventGeneralLogic.SetEvent(p.doubleStarUsable, p.hintTextId, p.endTime);
					break;
				case SellPackItemPacket p:
					PacketCallbackManager.RemoveItems(p.GetItemIDs().ToArray());
					PlayerGeneralLogicV2.aabe(p.GetSoftCoin());
					PacketCallbackManager.RefreshBag();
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
					// The purchase level page asked for it (267) as it opened: it shows the reply.
					if (MapGeneralLogicV2.aqll() && UnityEngine.GameObject.FindWithTag("MapPageManager") != null)
						UnityEngine.GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().UpdatePurchaseLevelPage();
					break;
				case LevelPurchaseListReadPacket p:
					LevelPurchaseGeneralLogic.Init(p);
					break;
				case SyncPetPackInfoPacket p:
					// The whole bag replaces the pets held; a change only adds to them.
					if (p.GetSyncType() == PetPackSyncType.Full)
					{
						PetGeneralLogic.OnPetBagChanged(p.GetPets());
						PetGeneralLogic.OnPetChipBagChanged(p.GetChips());
					}
					else
					{
						PetGeneralLogic.RefreshPetBag(p.GetPets());
						PetGeneralLogic.RefreshPetChipBag(p.GetChips());
					}
					break;
				case ChangeCurPetReadPacket p:
					RequestStatusManager.SetFinished(requestID, p.GetRetCode());
					// The reply names the pet the server keeps, chosen or, refused, the one before; the team
					// page, which shows the choice since it was sent, then shows that one again.
					bool shown = p.GetCurPetID() == PetGeneralLogic.GetPetRoleId();
					PetGeneralLogic.SetPetRoleId(p.GetCurPetID());
					if (!shown && UnityEngine.GameObject.Find("EquipmentEditTeamPageManager") != null)
						UnityEngine.GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Reopen();
					break;
				case FeedPetReadPacket p:
					RequestStatusManager.SetFinished(requestID, p.GetRetCode());
					PetGeneralLogic.RefreshPetBag(p.GetPets());
					// The power-up page sent it and closed; the fed pet's animation page shows the bonus rolled.
					if (p.GetRetCode() == 0 && p.GetPets().Count > 0)
					{
						if (UnityEngine.GameObject.FindWithTag("EquipmentPowerUpAniManager") == null)
							UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/Equipment/EquipmentPowerUpAniManager")).name = "EquipmentPowerUpAniManager";
						UnityEngine.GameObject.FindWithTag("EquipmentPowerUpAniManager").GetComponent<MonoEquipmentPowerUpAniPageManager>().Init(PetMeta.BaseEquipmentIDToUniqueID(p.GetPets()[0].GetPetID()), MonoEquipmentPowerUpAniPageManager.FROM_POWER_UP_TO_POWER_UP_ANI, 0, p.GetEffectType(), p.GetEffectValue());
					}
					break;
				case EvoPetReadPacket p:
					RequestStatusManager.SetFinished(requestID, p.GetRetCode());
					if (p.GetRetCode() == 0 && p.GetPets().Count > 0)
					{
						// The evolve page sent its pet (the animation page's source) and closed: the evolved
						// pet takes its place, and the animation page turns the row's chips into it.
						int source = MonoEquipmentEvoUpAniPageManager._sourceEquipmentID;
						int row = MonoEquipmentEvoUpAniPageManager._sourceEquipmentEvolveIndex;
						EquipmentMetaBase sourcePet = EquipmentMetaBase.Create(source, 1);
						PacketCallbackManager.RemoveItems(new int[] { PetMeta.BaseEquipmentIDToUniqueID(source) });
						PetGeneralLogic.RefreshPetBag(p.GetPets());
						if (UnityEngine.GameObject.FindWithTag("EquipmentEvoUpAniManager") == null)
							UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/Equipment/EquipmentEvoUpAniManager")).name = "EquipmentEvoUpAniManager";
						UnityEngine.GameObject.FindWithTag("EquipmentEvoUpAniManager").GetComponent<MonoEquipmentEvoUpAniPageManager>().Init(PetMeta.BaseEquipmentIDToUniqueID(p.GetPets()[0].GetPetID()), MonoEquipmentEvoUpAniPageManager.FROM_EVO_UP_TO_EVO_UP_ANI, sourcePet._SuitMaterialGroups()[row], sourcePet.GetEvolveMaterialFidLists()[row]);
					}
					break;
				case FullPetSynReadPacket p:
					RequestStatusManager.SetFinished(requestID, p.GetRetCode());
					PetGeneralLogic.RefreshPetBag(p.GetPets());
					break;
				case SyncPetMissionListPacket p:
					PetExplorerGeneralLogic.UpdateDatas(p.GetMissions());
					PacketCallbackManager.RefreshPetExplorerBox();
					break;
				case SyncPetMissionUserInfoPacket p:
					PetExplorerGeneralLogic.UpdatePetExplorer(p.GetIds(), p.GetTimes());
					PacketCallbackManager.RefreshPetExplorerBox();
					break;
				case PetMissionBeginReadPacket p:
					PetExplorerItem explorer = PetExplorerGeneralLogic.GetPetExplorerItem(p.GetMissionID());
					if (p.GetRetCode() == 0 && explorer != null)
					{
						// Both pets 0 is the reply to a stop.
						explorer.isInUse = p.GetPetID1() != 0 || p.GetPetID2() != 0;
						explorer.SetBeginMissionInfo(p.GetPetID1(), p.GetPetID2(), p.GetCost(), p.GetSuccessRatio(), p.GetCritBonus());
						PacketCallbackManager.RefreshPetExplorerBox();
						// The detail page that sent it shows the mission running (its stop button).
						if (UnityEngine.GameObject.Find("PetExplorerDetailPageManager") != null)
							UnityEngine.GameObject.Find("PetExplorerDetailPageManager").GetComponent<MonoPetExplorerDetailPageManager>().Refresh();
					}
					break;
				case PetMissionGetAwardReadPacket p:
					if (p.IsRefused())
						break;
					PetExplorerGeneralLogic.CurrentAward = p.GetAward();
					if (UnityEngine.GameObject.FindWithTag("PetExplorerFinishPageManager") == null)
					{
						UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerFinishPageManager")).name = "PetExplorerFinishPageManager";
						UnityEngine.GameObject.FindWithTag("PetExplorerFinishPageManager").GetComponent<MonoPetExplorerFinishPageManager>().Init(false);
					}
					break;
				case UseEggMachinePacket p:
					RequestStatusManager.SetFinished(requestID, p.GetRetCode());
					if (p.GetRetCode() == 0)
						PacketCallbackManager.OpenEggMachineAni(p.GetEquipIDs(), p.GetLevels(), p.GetUseTimes());
					break;
				case UseEggMachineChainPacket p:
					RequestStatusManager.SetFinished(requestID, p.GetRetCode());
					if (p.GetRetCode() == 0)
						PacketCallbackManager.OpenEggMachineAni(p.GetEquipIDs(), p.GetLevels(), p.GetMachineType());
					break;
				case FetchStoreInfoReadPacket p:
					switch (p.GetStoreType())
					{
						case StoreType.OUTSOURCE:
							MarketGeneralLogic.SetItems(p.GetItems());
							if (UnityEngine.GameObject.Find("MarketPageManager") != null)
								UnityEngine.GameObject.Find("MarketPageManager").GetComponent<MonoMarketPageManager>().NormalMarketCallBack();
							return;
						case StoreType.Insideworld:
							InsideWorldGeneralLogic.SetExchangeItemList(p.GetItems());
							break;
						case StoreType.WorldBossFox:
							WorldBossGeneralLogic.SetWorldBossExchangeItems(p.GetItems(), 0);
							break;
						case StoreType.WorldBossMirror:
							WorldBossGeneralLogic.SetWorldBossExchangeItems(p.GetItems(), 1);
							break;
						case StoreType.HauntedHouse:
							AdditionalStoryGeneralLogic.SetExchangeItems(AdditionalStoryType.HauntedHouse, p.GetItems());
							break;
					}
					// The exchange page draws the tab it shows again, now from the goods held.
					if (UnityEngine.GameObject.Find("ExchangePageManager") != null)
						UnityEngine.GameObject.Find("ExchangePageManager").GetComponent<MonoExchangePageManager>().Init();
					break;
				case GetBlackMarketListReadPacket p:
					MarketGeneralLogic.SetMarketFlag(p.GetFlag(), p.GetTime());
					MarketGeneralLogic.SetItems(p.GetItems());
					if (UnityEngine.GameObject.Find("MarketPageManager") != null)
					{
						MonoMarketPageManager market = UnityEngine.GameObject.Find("MarketPageManager").GetComponent<MonoMarketPageManager>();
						market.SeniorMarketCallBack();
						market.SetLeftTime(p.GetLeftRefreshSeconds(), p.GetLeftStartTime(), p.GetLeftEndTime());
					}
					break;
				case BlackMarketExchangeReadPacket p:
					// 1 is a buy that went through; the others leave the coins and goods as they were.
					RequestStatusManager.SetFinished(requestID, p.GetRetType() == BlackMarketExchangeRetType.adjg ? 0 : (int)p.GetRetType());
					if (p.GetRetType() == BlackMarketExchangeRetType.adjg)
					{
						PlayerGeneralLogicV2.aabe(p.GetCoins());
						MarketGeneralLogic.SetItems(p.GetItems());
						if (UnityEngine.GameObject.Find("MarketPageManager") != null)
							UnityEngine.GameObject.Find("MarketPageManager").GetComponent<MonoMarketPageManager>().NormalMarketCallBack();
					}
					break;
				case BHStoreExchangeReadPacket p:
					RequestStatusManager.SetFinished(requestID, p.GetRetType() == BHStoreRetType.adha ? 0 : (int)p.GetRetType());
					if (p.GetRetType() == BHStoreRetType.adha)
					{
						PlayerGeneralLogicV2.aabe(p.GetCoins());
						MarketGeneralLogic.SetItems(p.GetItems());
						if (UnityEngine.GameObject.Find("MarketPageManager") != null)
							UnityEngine.GameObject.Find("MarketPageManager").GetComponent<MonoMarketPageManager>().SeniorMarketCallBack();
					}
					break;
				case GetStoreProductIDListReadPacket p:
					BankGeneralLogicV2.MergeProductIIDList(p.GetStoreItems(), p.GetProductIDs());
					break;
				case IAPReceiptReadPacket p:
					BankGeneralLogicV2.ProcStoreBuyMessage(p.GetItemId(), p.GetItemName(), p.GetPoint(), p.GetBilling(), p.GetHeroIDs(), p.GetCures());
					break;
				case IAPReceiptWaitPacket _:
					// The server still checks the receipt: the player is told to wait, and the buy ends here.
					BankGeneralLogicV2.ShowNetworkDisconnectedDialog();
					StoreItemFrame.CleanAllStoreItemFrame();
					break;
				case VIPGetAwardReadPacket p:
					if (p.GetRetCode() == 0 && UnityEngine.GameObject.Find("VIPDetailPageManager") != null)
						UnityEngine.GameObject.Find("VIPDetailPageManager").GetComponent<MonoVIPDetailPageManager>().ShowGetAward(p.GetVIPLevel());
					break;
				case SyncCarnivalReadPacket p:
					CarnivalGeneralLogic.SetSyncCarnivalInfo(p);
					break;
				case GetActivityAvailableRewardInfoReadPacket p:
					CarnivalGeneralLogic.SetAvailableRewards(p);
					// The carnival status button asked for them (289): its panel opens on the map.
					if (UnityEngine.GameObject.FindWithTag("MapPageManager") != null)
						UnityEngine.GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().LoadCarnivalStatusPanel();
					break;
				case FetchRankInfoReadPacket p:
					PacketCallbackManager.SetRankRewards(p.GetRankType(), p.GetRewards());
					break;
				case AddFriendReadPacket p:
					// Answered in the add result dialog (as an add of a friend already listed is,
					// MonoViewFriendDetailDialog), with the text of the reply's result, which the map's
					// after-level step waits on; the request is idle again, its code kept as its param.
					RequestStatusManager.SetFinished(requestID, p.GetResult());
					RequestStatusManager.ResetRequest(requestID);
					UnityEngine.GameObject addResultDialog = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/General/GeneralSingleButtonDialog")) as UnityEngine.GameObject;
					addResultDialog.name = "AddFriendRstDialog";
					addResultDialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(10098, PacketCallbackManager.AddFriendResultTextIds[p.GetResult()]);
					break;
				case InviteReadPacket p:
					// The map's invite listener tells a refusal by its code (2: the inviter has invited the most).
					RequestStatusManager.SetFinished(requestID, p.GetResult());
					break;
				case QueryFriendListReadPacket p:
					FriendGeneralLogicV2.SetFriendList(p.GetFriends());
					// The friend ranking is made again from the new friends when next shown.
					FriendRankDataLogic.DestroyFriendRankList();
					PacketCallbackManager.RefreshFriendBox();
					break;
				case SyncAdditionalFriendReadPacket p:
					FriendGeneralLogicV2.AddFriend(p.GetFriend());
					PacketCallbackManager.RefreshFriendBox();
					break;
				case DeleteFriendReadPacket p:
					FriendGeneralLogicV2.RemoveFriend(p.GetFriendId());
					PacketCallbackManager.RefreshFriendBox();
					break;
				case GetPlayerMetaReadPacket p:
					PacketCallbackManager.ShowPlayerDetail(p.GetPlayer());
					break;
				case QueryNotificationListReadPacket p:
					FriendGeneralLogicV2.SetNotificationList(p.GetNotifications());
					PacketCallbackManager.RefreshNotificationBox();
					break;
				case AnswerNotificationReadPacket p:
					// The answered notification leaves the box, whose buttons would answer it again.
					FriendGeneralLogicV2.RemoveNotification(p.GetAnswer(), p.GetId());
					PacketCallbackManager.RefreshNotificationBox();
					break;
				case SyncUsedInviteCodeReadPacket p:
					FriendGeneralLogicV2.SetInviteInfo(p.GetInviteCode(), p.GetInvitedCount());
					break;
				case JoinChatRoomReadPacket p:
					ChatGeneralLogic.SetFriendYID(p.GetChatRoomId());
					ChatGeneralLogic.SetFriendsMap(p.GetYIDs(), p.GetNicknames());
					break;
				case SyncChatRoomStatePacket p:
					if (p.IsJoined())
						ChatGeneralLogic.AddFriendsMap(p.GetYID(), p.GetNickname());
					else
						ChatGeneralLogic.DelFriendsMap(p.GetYID());
					break;
				case ChatMessageReadPacket p:
					// The player's own line shows the player's name (CHAT_MSG_RECV), another's the sayer's (CHAT_MSG_SEND).
					ChatGeneralLogic.SetLastChatMessageIsMine(p.GetYID() == PlayerGeneralLogicV2.GetTempYID());
					ChatGeneralLogic.AddFriendChatMsg(ChatGeneralLogic.IsLastChatMessageMine() ? ChatGeneralLogic.CHAT_MSG_RECV : ChatGeneralLogic.CHAT_MSG_SEND, p.GetYID(), p.GetMessage());
					break;
				case JoinCommunityChatRoomReadPacket p:
					ChatGeneralLogic.ResetGuildMemberList();
					ChatGeneralLogic.SetGuildMemberList(p.GetYIDs(), p.GetNicknames());
					break;
				case SyncCommunityChatRoomStatePacket p:
					if (p.IsJoined())
						ChatGeneralLogic.AddGuildMember(p.GetYID(), p.GetNickname());
					else
						ChatGeneralLogic.DelGuildMember(p.GetYID());
					break;
				case CommunityChatMessageReadPacket p:
					ChatGeneralLogic.SetLastChatMessageIsMine(p.GetYID() == PlayerGeneralLogicV2.GetTempYID());
					ChatGeneralLogic.AddGuildChatMsg(ChatGeneralLogic.IsLastChatMessageMine() ? ChatGeneralLogic.CHAT_MSG_RECV : ChatGeneralLogic.CHAT_MSG_SYSTEM, p.GetYID(), p.GetMessage());
					break;
				case SyncCommunityHistoryChatReadPacket p:
					List<ChatMsg> history = new List<ChatMsg>();
					for (int i = 0; i < p.GetYIDs().Count; i++)
						history.Add(new ChatMsg(p.GetYIDs()[i] == PlayerGeneralLogicV2.GetTempYID() ? ChatGeneralLogic.CHAT_MSG_RECV : ChatGeneralLogic.CHAT_MSG_SYSTEM, p.GetYIDs()[i], p.GetMessages()[i]));
					ChatGeneralLogic.SetMessageListTosdk(history);
					ChatGeneralLogic.ShowTragetNewFriendChatMessage();
					break;
				case BrocastTextReadPacket p:
					// The broadcast goes into the room shown; the chat button shows it on its banner.
					ChatGeneralLogic.AddChatMessage(ChatGeneralLogic.CHAT_MSG_FRIEND, 0, p.GetText());
					break;
				case CommunitySuggestReadPacket p:
					CommunityGeneralLogic.ymd(p.GetCommunities());
					if (UnityEngine.GameObject.FindWithTag("JoinCommunityBoxPageManager") != null)
						UnityEngine.GameObject.FindWithTag("JoinCommunityBoxPageManager").GetComponent<MonoJoinCommunityBoxPageManager>().Refresh();
					break;
				case SearchCommunityReadPacket p:
					// Mode 1 asked for the player's own community, with its members' progress.
					if (p.GetMode() == 1 && p.GetCommunities().Count > 0)
					{
						CommunityGeneralLogic.yma(p.GetCommunities()[0]);
						if (UnityEngine.GameObject.FindWithTag("CommunityRankBoxPageManager") != null)
							UnityEngine.GameObject.FindWithTag("CommunityRankBoxPageManager").GetComponent<MonoCommunityRankBoxPageManager>().Refresh(3);
					}
					// A search by id lists what it found on the search page.
					else if (p.GetMode() == MonoSearchCommunityPageManager.SEARCH_BY_ID_MODE && UnityEngine.GameObject.FindWithTag("SearchCommunityPageManager") != null)
						UnityEngine.GameObject.FindWithTag("SearchCommunityPageManager").GetComponent<MonoSearchCommunityPageManager>().SetSearchResult(p.GetCommunities());
					break;
				case JoinCommunityReadPacket p:
					PacketCallbackManager.SetMyCommunity(p.GetResult() == 0 ? p.GetCommunity() : null, p.GetResult() == 0);
					break;
				case CreateCommunityReadPacket p:
					PacketCallbackManager.SetMyCommunity(p.GetResult() == 0 ? p.GetCommunity() : null, p.GetResult() == 0);
					break;
				case SetupCommunityReadPacket p:
					PacketCallbackManager.SetMyCommunity(p.GetResult() == 0 ? p.GetCommunity() : null, p.GetResult() == 0);
					break;
				case SyncCommunityIDPacket p:
					PacketCallbackManager.SetMyCommunity(p.GetCommunity(), true);
					break;
				case QuitCommunityReadPacket p:
					PacketCallbackManager.SetMyCommunity(null, p.GetResult() == 0);
					break;
				case DismissCommunityReadPacket p:
					PacketCallbackManager.SetMyCommunity(null, p.GetResult() == 0);
					break;
				case FireCommunityReadPacket p:
					if (p.GetResult() == 0 && CommunityGeneralLogic.IsInCommunity())
					{
						CommunityGeneralLogic.GetCurrentCommunity().GetMemberList().RemoveAll(member => member.GetYID() == p.GetMemberId());
						ChatGeneralLogic.DelGuildMember(p.GetMemberId());
						PacketCallbackManager.RefreshMyCommunity();
					}
					break;
				case GetCommunityRankListReadPacket p:
					if (p.GetRankType() == 0)
						CommunityGeneralLogic.yma(p.GetCommunities());
					else
						CommunityGeneralLogic.ymb(p.GetCommunities());
					if (UnityEngine.GameObject.FindWithTag("CommunityRankBoxPageManager") != null)
						UnityEngine.GameObject.FindWithTag("CommunityRankBoxPageManager").GetComponent<MonoCommunityRankBoxPageManager>().Refresh(p.GetRankType());
					break;
				case GetCommunityLevelFinishRankListReadPacket p:
					CommunityGeneralLogic.ymc(p.GetCommunities());
					if (UnityEngine.GameObject.FindWithTag("CommunityRankBoxPageManager") != null)
						UnityEngine.GameObject.FindWithTag("CommunityRankBoxPageManager").GetComponent<MonoCommunityRankBoxPageManager>().Refresh(2);
					break;
				case GetCommunityLevelReadPacket p:
					CommunityGeneralLogic.SetState(p.GetState());
					CommunityGeneralLogic.SetCommunityLevelHard(p.GetLevelHard());
					break;
				case SetCommunityLevelHardReadPacket p:
					if (p.GetResult() == 0)
						CommunityGeneralLogic.SetCommunityLevelHard(p.GetLevelHard());
					break;
				case GetBadgeListReadPacket p:
					PacketCallbackManager.SetBadgeBox(p.GetBadges());
					PacketCallbackManager.OpenBadgeBox();
					break;
				case ResetBadgeReadPacket p:
					if (p.GetResult() == 0)
						PacketCallbackManager.SetBadgeBox(p.GetBadges());
					break;
				case UpgradeBadgeReadPacket p:
					if (p.GetResult() == 0)
						PacketCallbackManager.UpgradeBadge(p.GetBadge());
					else
						RequestStatusManager.SetFinished(RequestStatusManager.UPGRADE_BADGE_REQUEST_ID, p.GetResult());
					break;
				case GetEmblemListReadPacket p:
					EmblemGeneralLogic.yoz(p.GetEmblems());
					break;
				case SetEquipedEmblemReadPacket p:
					if (p.GetResult() == 0)
						EmblemGeneralLogic.apzu(p.GetEmblemId());
					break;
				case SyncTaskPacket p:
					TaskGeneralLogic.SetTaskList(p.GetTasks());
					PacketCallbackManager.RefreshTaskBox();
					break;
				case GetTaskAwardPacket p:
					TaskGeneralLogic.SetTaskAwarded(p.GetId());
					PacketCallbackManager.RefreshTaskBox();
					break;
				case SyncAchievementPacket p:
					AchievementGeneralLogic.UpdateAchievements(p.GetInfoIds(), p.GetStatuses(), p.GetProgress());
					break;
				case SyncSerialLoginPacket p:
					// The dialog's today is the zero-based day of the run of logins.
					DailyBonusGeneralLogic.ynr(p.GetSerialLoginDays() - 1);
					// The same run is the sign-in calendar's count (its days are the serial login
					// awards), its window today and tomorrow.
					DailySignInGeneralLogic.yob(p.GetSerialLoginDays());
					DailySignInGeneralLogic.yob(DateTime.Now);
					DailySignInGeneralLogic.yoc(DateTime.Now.AddDays(1));
					break;
				case OldPlayerReturnReadPacket p:
					OldPlayerReturnGeneralLogic.SetActivityStatus(p.GetActivityStatus());
					OldPlayerReturnGeneralLogic.SetReturnStepIDList(p.GetReturnStepIds());
					break;
				case SyncStageBonusReadPacket p:
					for (int i = 0; i < p.GetStageIds().Length; i++)
						LanraRaGameDataV2.acqd().acqd("StageBonusStatus_" + p.GetStageIds()[i], p.GetStatuses()[i]);
					LanraRaGameDataV2.acqd().arem();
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
				case SyncWorldBossExchangePacket p:
					WorldBossGeneralLogic.SetWorldBossCoinCount(p.GetCoins(), p.GetCoinType());
					WorldBossGeneralLogic.SetWorldBossExchangeItems(p.GetItems(), p.GetCoinType());
					PacketCallbackManager.RedrawExchangePage();
					break;
				case GetAdditionalStoryExchangeReadPacket p:
					AdditionalStoryGeneralLogic.SetStoryCoin(p.GetStoryType(), p.GetCoins());
					AdditionalStoryGeneralLogic.SetExchangeItems(p.GetStoryType(), p.GetItems());
					PacketCallbackManager.RedrawExchangePage();
					break;
				case GetAdditionalStoryRankReadPacket p:
					AdditionalStoryGeneralLogic.SetRankRewards(p.GetRankRewards());
					// The run-run-run reward box lists them if open.
					if (UnityEngine.GameObject.Find("RunRunRunRewardBoxPageManager") != null)
						UnityEngine.GameObject.Find("RunRunRunRewardBoxPageManager").GetComponent<MonoRunRunRunRewardBoxPageManager>().Refresh();
					break;
				case GetInfiniteLevelRankAwardReadPacket p:
					PlayerGeneralLogicV2.aabd(p.GetHardCoins());
					PlayerGeneralLogicV2.aqqi();
					break;
				case ResetInfiniteLevelReadPacket p:
					PlayerGeneralLogicV2.aabe(p.GetSoftCoins());
					MapGeneralLogicV2.zqn((short)p.GetLevelID()).zhs(0, 0);
					if (UnityEngine.GameObject.Find("InsideWorldInfinitePanel") != null)
						UnityEngine.GameObject.Find("InsideWorldInfinitePanel").GetComponent<MonoInsideWorldInfinitePanel>().OnReset();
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
				case SyncWorldBossReadPacket p:
					if (p.GetBossItem() != null)
						WorldBossGeneralLogic.SetBossItem(p.GetBossItem());
					// The world boss page, open on its map, shows the synced boss.
					if (UnityEngine.GameObject.Find("WorldBossPageManager") != null)
						UnityEngine.GameObject.Find("WorldBossPageManager").GetComponent<MonoWorldBossPageManager>().Refresh();
					break;
				case SyncWorldBossRankReadPacket p:
					WorldBossGeneralLogic.UpdateRankList(p.RankingType, p.RankDataVersion, p.RankPlayerItems);
					UnityEngine.GameObject worldBossRankBox = UnityEngine.GameObject.FindWithTag("WorldBossRankBoxPageManager");
					if (worldBossRankBox != null)
						worldBossRankBox.GetComponent<MonoWorldBossRankBoxPageManager>().ShowRankList(p.RankingType, p.RankDataVersion, p.RankPlayerItems);
					break;
				case GetPvPLogReadPacket p:
					PvPGeneralLogic.SetLog(p.GetFights());
					PacketCallbackManager.RedrawPvPLog();
					break;
				case CommitPvPResultReadPacket p:
					PvPGeneralLogic.AddLog(p.GetFight());
					PacketCallbackManager.RedrawPvPLog();
					break;
				case MapMiniGameChanceReadPacket p:
					MapMiniGameGeneralLogic.SetHitCount(p.GetChance());
					MapMiniGameGeneralLogic.SetLastReceiveTime(GlobalVars.TimestampToDateTime(p.GetLastReceiveTime()).ToLocalTime());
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
		/// The reward lists that a reward page asked for by their rank kind go to the event's logic,
		/// and the page that asked shows them (each asks again while it finds none).
		/// </summary>
		private static void SetRankRewards(RankInfoType type, Dictionary<int, List<RankRewardItem>> rewards)
		{
			UnityEngine.GameObject page;
			switch (type)
			{
				case RankInfoType.Event:
					CarnivalGeneralLogic.SetRankRewardsMap(rewards);
					if ((page = UnityEngine.GameObject.Find("GeneralRewardBoxPageManager")) != null)
						page.GetComponent<MonoGeneralRewardBoxPageManager>().Refresh();
					break;
				case RankInfoType.REWARD_INFO:
					// The deep sea's reward pages ask under this kind too (its groups, filed by the lines' kinds): an open one asked.
					if (UnityEngine.GameObject.Find("DeepSeaRankRewardBoxPageManager") != null || UnityEngine.GameObject.Find("DeepSeaRewardBoxPageManager") != null)
					{
						DeepSeaGeneralLogic.yom(rewards);
						foreach (string name in new string[] { "DeepSeaRankRewardBoxPageManager", "DeepSeaRewardBoxPageManager" })
							if ((page = UnityEngine.GameObject.Find(name)) != null)
								page.GetComponent<MonoDeepSeaRewardBoxPageManager>().Refresh();
						break;
					}
					FactionBattleGeneralLogic.SetFactionLevelTable(rewards);
					foreach (string name in new string[] { "FactionBattleRankRewardBoxPageManager", "FactionBattleScoreRewardBoxPageManager", "FactionBattleWinnerRewardBoxPageManager" })
						if ((page = UnityEngine.GameObject.Find(name)) != null)
							page.GetComponent<MonoFactionBattleRewardBoxPageManager>().Refresh();
					break;
				case RankInfoType.BattleRank:
				case RankInfoType.rank:
					InsideWorldGeneralLogic.SetRankRewardListDict(rewards);
					if ((page = UnityEngine.GameObject.Find("InsideWorldRankRewardBoxPageManager")) != null)
						page.GetComponent<MonoInsideWorldRewardBoxPageManager>().Init(MonoInsideWorldRewardBoxPageManager.RANK_REWARD_TYPE);
					if ((page = UnityEngine.GameObject.Find("InsideWorldScoreRewardBoxPageManager")) != null)
						page.GetComponent<MonoInsideWorldRewardBoxPageManager>().Init(MonoInsideWorldRewardBoxPageManager.SCORE_REWARD_TYPE);
					break;
				case RankInfoType.RunRunRun:
					// The box asks for its one list (id 1): the run-run-run story's lines, not story 1's (the haunted house).
					if (rewards.ContainsKey(1))
						AdditionalStoryGeneralLogic.SetRankRewards(new Dictionary<int, List<RankRewardItem>> { { (int)AdditionalStoryType.RunRunRun, rewards[1] } });
					if ((page = UnityEngine.GameObject.Find("RunRunRunRewardBoxPageManager")) != null)
						page.GetComponent<MonoRunRunRunRewardBoxPageManager>().Refresh();
					break;
				case RankInfoType.WorldBossRewardList:
					WorldBossGeneralLogic.SetWorldBossRankRewardItems(rewards);
					if ((page = UnityEngine.GameObject.FindWithTag("WorldBossRewardBoxPageManager")) != null)
						page.GetComponent<MonoWorldBossRewardBoxPageManager>().Refresh();
					break;
			}
		}

		private static void RefreshFriendBox()
		{
			if (UnityEngine.GameObject.Find("FriendBoxPageManager") != null)
				UnityEngine.GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Refresh();
		}

		/// <summary>
		/// A player asked for by id: the friend box in its member view shows the player's detail,
		/// elsewhere the friend detail dialog opens on it, as a tapped notification opens it.
		/// </summary>
		private static void ShowPlayerDetail(FriendItemV2 player)
		{
			if (UnityEngine.GameObject.Find("FriendBoxPageManager") != null)
			{
				UnityEngine.GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().ShowFriendMemberDetail(player);
			}
			else if (UnityEngine.GameObject.FindWithTag("ViewFriendDetailDialog") == null)
			{
				UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/ViewFriendDetailDialog")).name = "ViewFriendDetailDialog";
				// A player found by the friend search opens the dialog in its search mode.
				UnityEngine.GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Init(0, player, UnityEngine.GameObject.Find("FriendSearchPageManager") != null ? MonoViewFriendDetailDialog.FROM_SEARCH_FRIEND : MonoViewFriendDetailDialog.FROM_NOTIFICATION);
			}
		}

		/// <summary>
		/// The player's community as a reply sets it (null: in none). A join or a new community
		/// takes the join box's place with the player's community page; leaving it clears the
		/// community chat.
		/// </summary>
		private static void SetMyCommunity(CommunityItem community, bool changed)
		{
			if (!changed)
				return;
			CommunityGeneralLogic.yma(community);
			if (community == null)
			{
				ChatGeneralLogic.ClearGuildChat();
				return;
			}
			if (UnityEngine.GameObject.FindWithTag("JoinCommunityBoxPageManager") != null)
			{
				UnityEngine.GameObject.FindWithTag("JoinCommunityBoxPageManager").GetComponent<MonoJoinCommunityBoxPageManager>().Destroy();
				UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/MyCommunityPageManager")).name = "MyCommunityPageManager";
				UnityEngine.GameObject.FindWithTag("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().Init();
				return;
			}
			PacketCallbackManager.RefreshMyCommunity();
		}

		private static void RefreshMyCommunity()
		{
			if (UnityEngine.GameObject.FindWithTag("MyCommunityPageManager") != null)
				UnityEngine.GameObject.FindWithTag("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().Refresh();
		}

		private static void SetBadgeBox(List<BadgeItem> badges)
		{
			CommunityGeneralLogic.yma(badges);
			CommunityGeneralLogic.ymb(badges.Count);
			if (UnityEngine.GameObject.FindWithTag("BadgeBoxPageManager") != null)
				UnityEngine.GameObject.FindWithTag("BadgeBoxPageManager").GetComponent<MonoBadgeBoxPageManager>().ReloadDisplay();
		}

		/// <summary>
		/// The badge list asked for to open the badge box: by the set-up page's badge button (the box
		/// to choose the badge of the community being changed), or by the view button of my community's
		/// badge (MonoViewBadgeDetailDialog), whose dialog gives way to the box in its view mode.
		/// </summary>
		private static void OpenBadgeBox()
		{
			if (UnityEngine.GameObject.FindWithTag("BadgeBoxPageManager") != null)
				return;
			if (UnityEngine.GameObject.FindWithTag("SetupCommunityPageManger") != null)
				UnityEngine.GameObject.FindWithTag("SetupCommunityPageManger").GetComponent<MonoSetupCommunityPageManger>().OpenBadgeBox();
			else if (UnityEngine.GameObject.FindWithTag("ViewBadgeDetailDialog") != null && UnityEngine.GameObject.FindWithTag("MyCommunityPageManager") != null)
			{
				UnityEngine.GameObject.FindWithTag("ViewBadgeDetailDialog").GetComponent<MonoViewBadgeDetailDialog>().Destroy();
				UnityEngine.GameObject.FindWithTag("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().ViewBadgeList();
			}
		}

		/// <summary>The upgraded badge takes the place of the one of its id in the badge box.</summary>
		private static void UpgradeBadge(BadgeItem badge)
		{
			List<BadgeItem> badges = new List<BadgeItem>(CommunityGeneralLogic.GetBadgeBox());
			badges.RemoveAll(item => item.GetBadgeMetaID() == badge.GetBadgeMetaID());
			badges.Add(badge);
			PacketCallbackManager.SetBadgeBox(badges);
		}

		private static void RefreshNotificationBox()
		{
			if (UnityEngine.GameObject.Find("NotificationBoxPageManager") != null)
				UnityEngine.GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Refresh(false);
		}

		private static void RefreshTaskBox()
		{
			if (UnityEngine.GameObject.Find("TaskBoxPageManager") != null)
				UnityEngine.GameObject.Find("TaskBoxPageManager").GetComponent<MonoTaskBoxPageManager>().Refresh();
		}

		private static void RedrawPvPLog()
		{
			UnityEngine.GameObject pvpLog = UnityEngine.GameObject.Find("PvPLogBoxScroller");
			if (pvpLog != null)
				pvpLog.GetComponent<MonoPvPLogBoxManager>().Init();
		}

		/// <summary>The exchange page, if open, draws the tab it shows again from the goods and coins held.</summary>
		private static void RedrawExchangePage()
		{
			if (UnityEngine.GameObject.Find("ExchangePageManager") != null)
				UnityEngine.GameObject.Find("ExchangePageManager").GetComponent<MonoExchangePageManager>().Init();
		}

		/// <summary>
		/// The bag's sync: the whole bag (1), items added (2), removed (3) or changed (4); it names
		/// the bag's capacity.
		/// </summary>
		private static void SyncPack(SyncPackDataPacket p)
		{
			List<EquipmentMetaBase> items = p.GetEquipments();
			if (p.GetPackType() == (int)SyncPackDataPacket.OP_TYPE.OPER_INIT)
				EquipmentGeneralLogic.Clear();
			for (int i = 0; i < items.Count; i++)
			{
				if (p.GetPackType() == (int)SyncPackDataPacket.OP_TYPE.OPER_DEL)
					EquipmentGeneralLogic.RemoveByEntityID(items[i].EntityId());
				else
					EquipmentGeneralLogic.Add(items[i]);
			}
			EquipmentGeneralLogic.SetRemainNum(p.GetPackTotalCount());
			EquipmentGeneralLogic._SortList();
			PacketCallbackManager.RefreshBag();
			// Items added (a level's drops, a draw, an award) may fill the box: the full-box notice shows.
			if (p.GetPackType() == (int)SyncPackDataPacket.OP_TYPE.OPER_ADD)
				EquipmentGeneralLogic.CheckEquipmentBox();
		}

		private static void RemoveItems(int[] itemIDs)
		{
			for (int i = 0; i < itemIDs.Length; i++)
				EquipmentGeneralLogic.RemoveByEntityID(itemIDs[i]);
		}

		/// <summary>The bag page, when open, shows the bag as it now is.</summary>
		private static void RefreshBag()
		{
			UnityEngine.GameObject box = UnityEngine.GameObject.FindWithTag("EquipmentBoxPageManager");
			if (box != null)
				box.GetComponent<MonoEquipmentBoxPageManager>().Refresh();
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

		/// <summary>Lists the pet explorers again on the explorer box, when it is open.</summary>
		private static void RefreshPetExplorerBox()
		{
			if (UnityEngine.GameObject.Find("PetExplorerBoxPageManager") != null)
				UnityEngine.GameObject.Find("PetExplorerBoxPageManager").GetComponent<MonoPetExplorerBoxPageManager>().Refresh();
		}

		/// <summary>
		/// Opens the egg animation page on a draw's items, tagged as the machine tab closes it: one
		/// item alone, more as a chain. The tier picks the egg. It replaces the machine page, whose
		/// frames would take the egg's taps, and which its ways back open again.
		/// </summary>
		private static void OpenEggMachineAni(int[] equipIDs, int[] levels, int tier)
		{
			if (equipIDs.Length == 0 || UnityEngine.GameObject.FindWithTag("EggMachineAniPageManager") != null)
				return;
			if (UnityEngine.GameObject.FindWithTag("MachinePageManager") != null)
				UnityEngine.GameObject.FindWithTag("MachinePageManager").GetComponent<MonoMachinePageManager>().Destroy();
			UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Machine/EggMachineAniPageManager")).name = "EggMachineAniPageManager";
			MonoEggMachineAniPageManager page = UnityEngine.GameObject.FindWithTag("EggMachineAniPageManager").GetComponent<MonoEggMachineAniPageManager>();
			if (equipIDs.Length == 1)
				page.Init(equipIDs[0], levels[0], tier);
			else
				page.Init(equipIDs, levels, tier);
		}
	}
}
