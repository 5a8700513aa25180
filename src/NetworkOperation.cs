/*
 * Converts between raw byte buffers and packet objects. Unpack reads a length and a command type
 * from the buffer header through ProtocolHead, creates an empty packet object for that type, then
 * hands the object and the buffer to a GeneralPackage to fill it in. Send and Pack go the other
 * way: they wrap a packet in a GeneralPackage, serialize it into a 32768-byte scratch buffer, and
 * then either write the used bytes to a NetworkStream or return a copy of them. DumpBits is a
 * logging helper that prints each byte as a row of bits.
 */
using QuavaVan;
using System;
using System.Net.Sockets;

namespace QuavaVan
{
	public class NetworkOperation
	{

		/// <summary>
		/// Returns the filled packet, or null when GeneralPackage.Unpack reports a negative result.
		/// Dispatch depends only on the command type in the header. The case labels are not in
		/// numeric order, so a new type can go anywhere in the switch, but a repeated label would
		/// not compile.
		/// </summary>
		public static BaseNormalPacket Unpack(byte[] data)
		{
			// The length passed on to GeneralPackage.Unpack is this header value, not data.Length.
			int length = ProtocolHead.arhr(data);
			int cmdType = ProtocolHead.aeqn(data);
			// Logs the command type of every incoming buffer before dispatch.
			SuperDebug.Log(1, "UnPack Cmd Type: " + cmdType);
			// Stays null if no case below matches the command type.
			BaseNormalPacket packet = null;
			// Each case constructs a new, empty packet object of the class tied to that command
			// type. Supporting another incoming command means adding a case here; any unlisted
			// type falls to the default branch.
			switch (cmdType)
			{
				case 1:
				{
					packet = new PlayerLoginPacket();
					break;
				}
				case 4:
				{
					packet = new RegisterReadPacket();
					break;
				}
				case 5:
				{
					packet = new KeepLivePacket();
					break;
				}
				case 6:
				{
					packet = new GetConnSvrInfoReadPacket();
					break;
				}
				case 17:
				{
					packet = new SPReadPacket();
					break;
				}
				case 26:
				{
					packet = new ExchangeKeyReadPacket();
					break;
				}
				case 28:
				{
					packet = new BlackListReadPacket();
					break;
				}
				case 29:
				{
					packet = new SyncTimePacket();
					break;
				}
				case 31:
				{
					packet = new GetDSvrListReadPacket();
					break;
				}
				case 34:
				{
					packet = new AddFriendReadPacket();
					break;
				}
				case 36:
				{
					packet = new QueryNotificationListReadPacket();
					break;
				}
				case 38:
				{
					packet = new AnswerNotificationReadPacket();
					break;
				}
				case 40:
				{
					packet = new QueryFriendListReadPacket();
					break;
				}
				case 42:
				{
					packet = new GetPlayerMetaReadPacket();
					break;
				}
				case 44:
				{
					packet = new ModifyNicknameReadPacket();
					break;
				}
				case 46:
				{
					packet = new DeleteFriendReadPacket();
					break;
				}
				case 52:
				{
					packet = new InviteReadPacket();
					break;
				}
				case 57:
				{
					packet = new QueryPlayerDataReadPacket();
					break;
				}
				case 58:
				{
					packet = new GMTalkPacket();
					break;
				}
				case 59:
				{
					packet = new SyncPackDataPacket();
					break;
				}
				case 61:
				{
					packet = new EquipmentPowerUpPacket();
					break;
				}
				case 62:
				{
					packet = new EquipmentEvoUpPacket();
					break;
				}
				case 63:
				{
					packet = new UseEggMachinePacket();
					break;
				}
				case 65:
				{
					packet = new LevelBeginPacket();
					break;
				}
				case 66:
				{
					packet = new LevelFinishPacket();
					break;
				}
				case 68:
				{
					packet = new SendMailReadPacket();
					break;
				}
				case 69:
				{
					packet = new SyncEquipedItemPacket();
					break;
				}
				case 70:
				{
					packet = new GetAssistantMetaReadPacket();
					break;
				}
				case 71:
				{
					packet = new VerifyPlayerRelivePacket();
					break;
				}
				case 73:
				{
					packet = new IAPReceiptReadPacket();
					break;
				}
				case 76:
				{
					packet = new GetStoreProductIDListReadPacket();
					break;
				}
				case 77:
				{
					packet = new OfflineFriendPointsPacket();
					break;
				}
				case 78:
				{
					packet = new BrocastTextReadPacket();
					break;
				}
				case 79:
				{
					packet = new NotifyStopServerReadPacket();
					break;
				}
				case 81:
				{
					packet = new JoinChatRoomReadPacket();
					break;
				}
				case 82:
				{
					packet = new SyncChatRoomStatePacket();
					break;
				}
				case 74:
				{
					packet = new ExpandPackPacket();
					break;
				}
				case 75:
				{
					packet = new RechargeStaminaPacket();
					break;
				}
				case 84:
				{
					packet = new ChatMessageReadPacket();
					break;
				}
				case 90:
				{
					packet = new QueryEggMachineTxtReadPacket();
					break;
				}
				case 91:
				{
					packet = new SyncAchievementPacket();
					break;
				}
				case 95:
				{
					packet = new AppCheckSumErrorPacket();
					break;
				}
				case 98:
				{
					packet = new RegistryCloseReadPacket();
					break;
				}
				case 100:
				{
					packet = new SyncStageBonusReadPacket();
					break;
				}
				case 101:
				{
					packet = new SyncUsedInviteCodeReadPacket();
					break;
				}
				case 102:
				{
					packet = new SyncHandbookPacket();
					break;
				}
				case 105:
				{
					packet = new SyncPhoneNumReadPacket();
					break;
				}
				case 86:
				{
					packet = new AddAdPointsReadPacket();
					break;
				}
				case 107:
				{
					packet = new CreateCommunityReadPacket();
					break;
				}
				case 109:
				{
					packet = new JoinCommunityReadPacket();
					break;
				}
				case 111:
				{
					packet = new SearchCommunityReadPacket();
					break;
				}
				case 112:
				{
					packet = new SyncCommunityIDPacket();
					break;
				}
				case 114:
				{
					packet = new QuitCommunityReadPacket();
					break;
				}
				case 116:
				{
					packet = new FireCommunityReadPacket();
					break;
				}
				case 118:
				{
					packet = new DismissCommunityReadPacket();
					break;
				}
				case 120:
				{
					packet = new SetElderReadPacket();
					break;
				}
				case 122:
				{
					packet = new SetLeaderReadPacket();
					break;
				}
				case 124:
				{
					packet = new SetupCommunityReadPacket();
					break;
				}
				case 126:
				{
					packet = new CommunitySuggestReadPacket();
					break;
				}
				case 136:
				{
					packet = new GetCommunityAwardReadPacket();
					break;
				}
				case 138:
				{
					packet = new GetCommunityRankListReadPacket();
					break;
				}
				case 129:
				{
					packet = new JoinCommunityChatRoomReadPacket();
					break;
				}
				case 131:
				{
					packet = new CommunityChatMessageReadPacket();
					break;
				}
				case 132:
				{
					packet = new SyncCommunityChatRoomStatePacket();
					break;
				}
				case 134:
				{
					packet = new ReactCommunityJoinReadPacket();
					break;
				}
				case 139:
				{
					packet = new ReLoginPacket();
					break;
				}
				case 140:
				{
					packet = new SyncLevelDataPacket();
					break;
				}
				case 147:
				{
					packet = new GetBadgeListReadPacket();
					break;
				}
				case 143:
				{
					packet = new UpgradeBadgeReadPacket();
					break;
				}
				case 145:
				{
					packet = new ResetBadgeReadPacket();
					break;
				}
				case 141:
				{
					packet = new SyncEquipedItemExPacket();
					break;
				}
				case 149:
				{
					packet = new SetWeakGuideFlagPacket();
					break;
				}
				case 150:
				{
					packet = new SyncTaskPacket();
					break;
				}
				case 154:
				{
					packet = new SyncRewardTaskInfoPacket();
					break;
				}
				case 166:
				{
					packet = new BindRealNamePacket();
					break;
				}
				case 155:
				{
					packet = new PowerUpEventReadPacket();
					break;
				}
				case 156:
				{
					packet = new SyncCommunityHistoryChatReadPacket();
					break;
				}
				case 169:
				{
					packet = new CommitPvPResultReadPacket();
					break;
				}
				case 170:
				{
					packet = new GetPvPLogWritePacket();
					break;
				}
				case 171:
				{
					packet = new GetPvPLogReadPacket();
					break;
				}
				case 157:
				{
					packet = new SyncVIPReadPacket();
					break;
				}
				// 314 is the highest type handled here. It sits among much lower labels, but a
				// case's position has no effect on which branch runs.
				case 314:
				{
					packet = new VIPGetAwardReadPacket();
					break;
				}
				case 160:
				{
					packet = new UseEggMachineChainPacket();
					break;
				}
				case 173:
				{
					packet = new ResetInfiniteLevelReadPacket();
					break;
				}
				case 175:
				{
					packet = new GetInfiniteLevelRankAwardReadPacket();
					break;
				}
				case 161:
				{
					packet = new GetStaminaToSavePacket();
					break;
				}
				case 162:
				{
					packet = new SyncMiniGameResultPacket();
					break;
				}
				case 163:
				{
					packet = new MapMiniGameChanceReadPacket();
					break;
				}
				case 164:
				{
					packet = new SyncEasterEggPacket();
					break;
				}
				case 177:
				{
					packet = new GetCommunityLevelReadPacket();
					break;
				}
				case 179:
				{
					packet = new GetCommunityLevelFinishRankListReadPacket();
					break;
				}
				case 181:
				{
					packet = new SetCommunityLevelHardReadPacket();
					break;
				}
				case 165:
				{
					packet = new SyncAdditionalFriendReadPacket();
					break;
				}
				case 182:
				{
					packet = new SyncWorldBossReadPacket();
					break;
				}
				case 184:
				{
					packet = new SyncWorldBossRankReadPacket();
					break;
				}
				case 185:
				{
					packet = new SyncWorldBossExchangePacket();
					break;
				}
				case 186:
				{
					packet = new SyncCustomEggMachinePacket();
					break;
				}
				case 187:
				{
					packet = new SyncInsideWorldPacket();
					break;
				}
				case 189:
				{
					packet = new SyncInsideWorldExchangePacket();
					break;
				}
				case 190:
				{
					packet = new SyncLevelFightCountInfoReadPacket();
					break;
				}
				case 192:
				{
					packet = new SyncInsideWorldRankReadPacket();
					break;
				}
				case 205:
				{
					packet = new GetEmblemListReadPacket();
					break;
				}
				case 208:
				{
					packet = new SetEquipedEmblemReadPacket();
					break;
				}
				case 209:
				{
					packet = new SyncSerialLoginPacket();
					break;
				}
				case 210:
				{
					packet = new SyncPetPackInfoPacket();
					break;
				}
				case 212:
				{
					packet = new ChangeCurPetReadPacket();
					break;
				}
				case 214:
				{
					packet = new FullPetSynReadPacket();
					break;
				}
				case 218:
				{
					packet = new EvoPetReadPacket();
					break;
				}
				case 216:
				{
					packet = new FeedPetReadPacket();
					break;
				}
				case 223:
				{
					packet = new PetCombineNotifyPacket();
					break;
				}
				case 220:
				{
					packet = new FetchStoreInfoReadPacket();
					break;
				}
				case 222:
				{
					packet = new FetchRankInfoReadPacket();
					break;
				}
				case 225:
				{
					packet = new AdditionalStorySyncInfoPacket();
					break;
				}
				case 240:
				{
					packet = new CGUnlockNotifyPacket();
					break;
				}
				case 227:
				{
					packet = new GachaGuaranteePacket();
					break;
				}
				case 229:
				{
					packet = new SyncFactionGlobalInfoPacket();
					break;
				}
				case 230:
				{
					packet = new SyncFactionUserInfoPacket();
					break;
				}
				case 232:
				{
					packet = new SignUpFactionReadPacket();
					break;
				}
				case 233:
				{
					packet = new SyncPetMissionListPacket();
					break;
				}
				case 234:
				{
					packet = new SyncPetMissionUserInfoPacket();
					break;
				}
				case 236:
				{
					packet = new PetMissionBeginReadPacket();
					break;
				}
				case 238:
				{
					packet = new PetMissionGetAwardReadPacket();
					break;
				}
				case 243:
				{
					packet = new GetInsideWorldUserRankNumReadPacket();
					break;
				}
				case 246:
				{
					packet = new GetAdditionalStoryUserRankNumReadPacket();
					break;
				}
				case 248:
				{
					packet = new GetAdditionalStoryRankReadPacket();
					break;
				}
				case 249:
				{
					packet = new GetAdditionalStoryExchangeReadPacket();
					break;
				}
				case 251:
				{
					packet = new GetFactionRankListReadPacket();
					break;
				}
				case 253:
				{
					packet = new GetFactionBattleUserRankNumReadPacket();
					break;
				}
				case 259:
				{
					packet = new GetWorldBossUserRankNumReadPacket();
					break;
				}
				case 257:
				{
					packet = new SyncDeepSeaReadPacket();
					break;
				}
				case 261:
				{
					packet = new GetDeepSeaRankReadPacket();
					break;
				}
				case 263:
				{
					packet = new GetDeepSeaUserRankNumReadPacket();
					break;
				}
				case 264:
				{
					packet = new OnSaleStatsPacket();
					break;
				}
				case 265:
				{
					packet = new GetNewStoreProductIDListReadPacket();
					break;
				}
				case 266:
				{
					packet = new OnSaleGachaResPacket();
					break;
				}
				case 268:
				{
					packet = new LevelPurchaseStageReadPacket();
					break;
				}
				case 270:
				{
					packet = new LevelPurchaseListReadPacket();
					break;
				}
				case 272:
				{
					packet = new LevelPurchaseRequestReadPacket();
					break;
				}
				case 290:
				{
					packet = new GetActivityAvailableRewardInfoReadPacket();
					break;
				}
				case 288:
				{
					packet = new SyncCarnivalReadPacket();
					break;
				}
				case 292:
				{
					packet = new GetDecomposeInfoReadPacket();
					break;
				}
				case 294:
				{
					packet = new DecomposeReadPacket();
					break;
				}
				case 300:
				{
					packet = new BHStoreExchangeReadPacket();
					break;
				}
				case 298:
				{
					packet = new BlackMarketExchangeReadPacket();
					break;
				}
				case 296:
				{
					packet = new GetBlackMarketListReadPacket();
					break;
				}
				case 274:
				{
					packet = new OldPlayerReturnReadPacket();
					break;
				}
				case 278:
				{
					packet = new GetOldPlayerInvitationRewardReadPacket();
					break;
				}
				case 276:
				{
					packet = new GetOldPlayerInvitationListReadPacket();
					break;
				}
				case 301:
				{
					packet = new SyncNotifyClientPacket();
					break;
				}
				case 302:
				{
					packet = new GetAchievementAwardPacket();
					break;
				}
				case 303:
				{
					packet = new GetTaskAwardPacket();
					break;
				}
				case 304:
				{
					packet = new SellPackItemPacket();
					break;
				}
				case 305:
				{
					packet = new GetDailyBonusPacket();
					break;
				}
				case 311:
				{
					packet = new InsideWorldChangeLineWritePacket();
					break;
				}
				case 313:
				{
					packet = new UpdatePackItemProtectionPacket();
					break;
				}
				case 280:
				{
					packet = new IAPReceiptWaitPacket();
					break;
				}
				// An unknown type is only logged. The packet stays null and execution still
				// reaches the GeneralPackage step below with that null packet.
				default:
				{
					SuperDebug.LogError(1, "Error UnPack PackType: " + cmdType);
					break;
				}
			}
			// The return value of GeneralPackage.Unpack is checked only for being negative, so
			// zero or any positive value counts as success and the packet is returned.
			GeneralPackage package = new GeneralPackage(packet);
			if (package.Unpack(data, length) < 0)
			{
				// On failure the packet object is discarded and null is returned, so callers must
				// null-check the result.
				SuperDebug.LogError(1, "Error UnPack PackType: " + cmdType + " uLen: " + length);
				return null;
			}
			return packet;
		}

		/// <summary>
		/// Writes an already packed buffer in full, from offset 0 for data.Length bytes. Returns
		/// false only when the stream is null; a failing write surfaces as the exception
		/// NetworkStream.Write throws, not as false.
		/// </summary>
		public static bool Send(NetworkStream stream, byte[] data)
		{
			if (stream == null)
			{
				return false;
			}
			stream.Write(data, 0, data.Length);
			return true;
		}

		/// <summary>
		/// Packs the packet and writes only the used part of the buffer. Returns false for a null
		/// stream, in which case nothing is packed, or when packing yields zero or a negative
		/// length.
		/// </summary>
		public static bool Send(NetworkStream stream, BaseNormalPacket packet)
		{
			if (stream == null)
			{
				return false;
			}
			// The class keeps no fields, and every Send and Pack call allocates its own buffer, so
			// calls share no state.
			byte[] buffer = new byte[32768];
			int length = 0;
			GeneralPackage package = new GeneralPackage(packet);
			length = package.Pack(buffer, 32767);
			if (length <= 0)
			{
				// Packing failures are logged through Log rather than LogError, with packet.adhh
				// included to identify the packet.
				SuperDebug.Log(1, "Error Pack PackType: " + packet.adhh);
				return false;
			}
			// Only the first length bytes of the scratch buffer go out; the rest of it is never
			// sent.
			stream.Write(buffer, 0, length);
			return true;
		}

		/// <summary>
		/// Uses the same packing path as Send but returns a right-sized copy instead of writing.
		/// For example, a packed length of 20 yields a 20-byte array copied from the start of the
		/// scratch buffer. Returns null when packing yields zero or less.
		/// </summary>
		public static byte[] Pack(BaseNormalPacket packet)
		{
			byte[] buffer = new byte[32768];
			int length = 0;
			GeneralPackage package = new GeneralPackage(packet);
			length = package.Pack(buffer, 32767);
			if (length <= 0)
			{
				SuperDebug.Log(1, "Error Pack PackType: " + packet.adhh);
				return null;
			}
			// The exact-length copy gives the caller an array whose Length equals the packed size.
			// The byte[] overload of Send depends on this, since it writes data.Length bytes.
			byte[] result = new byte[length];
			Array.Copy(buffer, 0, result, 0, length);
			return result;
		}

		/// <summary>
		/// Dumps every byte of the array; a null array throws, since data.Length is read first.
		/// </summary>
		public static void DumpBits(byte[] data)
		{
			NetworkOperation.DumpBits(data, data.Length);
		}

		/// <summary>
		/// Logs one line per byte for the first length bytes, highest bit first, then a separator
		/// line. length must not exceed data.Length or the indexing throws. Example: the byte 5 at
		/// index 0 has bits 0 and 2 set and logs "0:00000101".
		/// </summary>
		public static void DumpBits(byte[] data, int length)
		{
			for (int index = 0; index < length; index++)
			{
				// bits is allocated fresh for each byte, so every entry starts at 0 and only the
				// set bits are marked.
				int[] bits = new int[8];
				for (int bit = 0; bit < 8; bit++)
				{
					// In C#, << binds tighter than &, so this tests the single bit at position
					// bit.
					if ((data[index] & 1 << bit) != 0)
					{
						bits[bit] = 1;
					}
				}
				// Indices run 7 down to 0 so the highest bit prints first, matching the usual
				// written binary form.
				SuperDebug.Log(1, string.Concat(new object[]
				{
					index, 
					":", 
					bits[7], 
					bits[6], 
					bits[5], 
					bits[4], 
					bits[3], 
					bits[2], 
					bits[1], 
					bits[0]
				}));
			}
			// The separator marks the end of one dump so that consecutive dumps can be told apart
			// in the log.
			SuperDebug.Log(1, "*********************");
		}
	}
}
