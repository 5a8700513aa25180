/*
 * Runs one level from construction to exit. The constructor reads the current level's settings
 * from LevelGeneralLogicV2, generates the level design and builds every sub-manager around it,
 * then enters the intro state; ahal() spawns the heroes and pets afterwards. Each frame aham()
 * switches on the integer state (0 to 11) and ticks only the sub-managers that state allows,
 * counting stateTimer down against the per-state durations the design supplies. Ending calls move
 * to state 5 and store rewards in LevelGeneralLogicV2; when state 5's timer expires, aham builds
 * the result packets and sets isLeaving. Later frames then send those packets and unload the
 * scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QuavaVan
{
	public class LevelManagerV2
	{
		/// <summary>
		/// Value 0 is the state InitializeLevel starts in; aham leaves it when stateTimer reaches
		/// zero, going to 8 in PvP and to 1 otherwise.
		/// </summary>
		private const int StateIntro = 0;

		private const int StateRunning = 1;

		private const int StatePaused = 2;

		/// <summary>
		/// Value 3 is entered through ahbc, which UpdateReviveWait also calls when its wait ends.
		/// </summary>
		private const int StateStopped = 3;

		private const int StatePvPPaused = 4;

		/// <summary>
		/// Value 5 is set by both ending calls (ahak(bool) and arox); aros() tests for it, and both
		/// calls return early while it is set.
		/// </summary>
		private const int StateFinished = 5;

		private const int StateScripted = 6;

		private const int StateDialog = 7;

		private const int StatePvPIntro = 8;

		/// <summary>
		/// Value 9 is entered by ahau, which saves the prior state for ahav to restore.
		/// </summary>
		private const int StateSuspended = 9;

		/// <summary>
		/// Value 10 is entered by ahbd with a fresh timer from stateDurations[10].
		/// </summary>
		private const int StateReviveWait = 10;

		/// <summary>
		/// Value 11 is entered by ahaw and left by ahax, which share the single savedState slot
		/// with ahau and ahav.
		/// </summary>
		private const int StateFrozen = 11;

		/// <summary>
		/// The next four values are captured once by the constructor and are not re-read; later
		/// changes in LevelGeneralLogicV2 are not seen here. levelType is compared against numeric
		/// codes throughout (10, 100, 250, 300, 310, 400, 401, 500, 750, 801, 802) to pick rewards,
		/// dialogs and packet fields.
		/// </summary>
		private int levelId;

		private int levelDifficulty;

		private int levelType;

		private int levelVariant;

		private BaseLevelDesign levelDesign;

		/// <summary>
		/// Either 1 or 0, from aqin(), copied unchanged into every finish packet.
		/// </summary>
		private byte packetFlag;

		/// <summary>
		/// The byte cast keeps only the low eight bits of znj()'s value.
		/// </summary>
		private byte packetMode;

		private BasicCamera levelCamera;

		private GameObject fpsIndicator;

		private InLevelUIManagerV3 uiManager;

		/// <summary>
		/// The current state number. Any value outside 0 to 11 makes aham throw
		/// InvalidStateException.
		/// </summary>
		private int state;

		/// <summary>
		/// A single slot, so nested saves overwrite each other: ahau followed by ahaw stores 9, and
		/// ahax then returns to 9, not to the state before ahau.
		/// </summary>
		private int savedState;

		/// <summary>
		/// Counts down in seconds during states 0, 5, 8 and 10. Each of those states gets its
		/// starting value from stateDurations.
		/// </summary>
		private float stateTimer;

		/// <summary>
		/// Static, so every instance shares it, and each InitializeLevel replaces it with the
		/// newest design's table. It is indexed by state number: aroc divides by
		/// stateDurations[state], so it needs an entry for each state it is read in.
		/// </summary>
		private static float[] stateDurations;

		/// <summary>
		/// The four play-area bounds are copied from the design. Only minX changes afterwards, and
		/// only upward through UpdateLeftBound.
		/// </summary>
		private int minZ;

		private int maxZ;

		private int minX;

		private int maxX;

		private SceneManager sceneManager;

		private PlayerManager playerManager;

		private NPCManager npcManager;

		private PetManager petManager;

		private LevelScorer levelScorer;

		private LevelDataCollector dataCollector;

		private StaticObjectManager staticObjectManager;

		private DynamicObjectManager dynamicObjectManager;

		private ParticleManager particleManager;

		private ShurikenParticleManager shurikenParticleManager;

		private MixEffectManager mixEffectManager;

		private AudioManager audioManager;

		/// <summary>
		/// Deferred spawn callbacks keyed by an x position. ahal sorts the list once;
		/// SpawnPendingPatterns fires and removes each entry once the main player has passed it.
		/// </summary>
		private List<ToCreatePatternMeta> pendingPatterns;

		/// <summary>
		/// When set, UpdateLeftBound drags minX along behind the camera so the play area cannot
		/// extend back to the left.
		/// </summary>
		private bool lockLeftBound;

		private UIAudioManager uiAudioManager;

		/// <summary>
		/// Read through arpf(). It selects the opponent spawn, the PvP intro state 8, the pause
		/// state 4 and the PvP result packet, and it zeroes most non-PvP rewards.
		/// </summary>
		private bool isPvP;

		/// <summary>
		/// Taken from IsTutorialLevel(), handed to the UI manager and returned by arpg().
		/// </summary>
		private bool secondaryModeFlag;

		/// <summary>
		/// Once true, aham no longer runs the state switch; it only flushes the pending packets and
		/// then calls LeaveLevel.
		/// </summary>
		private bool isLeaving = false;

		private int slowMotionCount;

		private bool networkFlag;

		private NetworkView networkView;

		/// <summary>
		/// Starts at 0. ahak(int) only raises it, and BuildLevelFinishPacket sends it as aeic.
		/// </summary>
		private global::SafeInt bestValue;

		private MonoWeaponStaticData weaponStaticData;

		/// <summary>
		/// The four pending packets are built together when state 5 expires. aham sets each to null
		/// once it has been sent or discarded, and LeaveLevel runs only after the first three are
		/// all null.
		/// </summary>
		private LevelFinishPacket pendingFinishPacket;

		private InLevelAchievementPacket pendingAchievementPacket;

		private InLevelTaskPacket pendingTaskPacket;

		private CommitPvPResultWritePacket pendingPvPResultPacket;

		/// <summary>
		/// The MonoBehaviour that the coroutine helpers start their routines on; while it is null,
		/// the delayed and repeated calls do nothing.
		/// </summary>
		public MonoBasicLevel ahaj;

		/// <summary>
		/// Set by both ending calls and read by IsLevelFail.
		/// </summary>
		private bool levelWon;

		#region constructor

		/// <summary>
		/// Order matters here. Level settings are read first, the design is generated from them,
		/// and the bounds, camera, UI, scene and audio are built from the design. InitializeLevel
		/// runs last because it reads the design's state durations.
		/// </summary>
		public LevelManagerV2() {
			levelId = LevelGeneralLogicV2.aqhr();
			levelDifficulty = LevelGeneralLogicV2.GetCurrentDifficultyLevel();
			levelType = LevelGeneralLogicV2.GetCurrentLevelType();
			levelVariant = LevelGeneralLogicV2.GetCurrentLevelMode();
			// 1 when aqin() is true, otherwise 0.
			packetFlag = (byte)((!LevelGeneralLogicV2.aqin()) ? 0 : 1);
			packetMode = (byte)LevelGeneralLogicV2.znj();
			// Passes the no-argument abav()'s result into the one-argument overload before the
			// level design is generated.
			LDRandom.abav(LDRandom.abav());
			LevelGeneralLogicV2.aqjm();
			levelDesign = LevelDesignGlobalScript.GenerateLevelDesign();
			// Read from the design once; UpdateLeftBound checks it every frame in states 0, 1 and
			// 8.
			lockLeftBound = levelDesign.__n4a35ad75f928b2364bae7003();
			isPvP = LevelGeneralLogicV2.aqhq();
			secondaryModeFlag = LevelGeneralLogicV2.IsTutorialLevel();
			levelScorer = new LevelScorer(LevelGeneralLogicV2.znn(), levelDesign.__nc3aefc14ee1131201d705d4d());
			dataCollector = new LevelDataCollector();
			// The camera is built from four design values and is later used by the scene manager
			// and the bounds queries.
			levelCamera = new BasicCamera(levelDesign.agbo(), levelDesign.agbp(), levelDesign.agbq(), levelDesign.agbr());
			// Made only when GlobalVars.aug is set; LeaveLevel destroys it under the same flag.
			if (GlobalVars.aug) {
				fpsIndicator = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Miscs/FPSIndicator")) as GameObject);
			}
			minZ = levelDesign.agbs();
			maxZ = levelDesign.agbt();
			minX = levelDesign.agbu();
			maxX = levelDesign.agbv();
			// Needs isPvP and secondaryModeFlag already set, which is why those two are assigned
			// above.
			uiManager = new InLevelUIManagerV3(isPvP, secondaryModeFlag, levelDesign);
			sceneManager = new SceneManager(levelDesign.agbz(), levelCamera);
			// The table of which unit types take which effect kinds, read by every hit in the level.
			InteractiveManager.nyw();
			// The managers below are built empty; no player, pet or NPC exists until ahal() spawns
			// them.
			playerManager = new PlayerManager();
			npcManager = new NPCManager();
			petManager = new PetManager();
			staticObjectManager = new StaticObjectManager();
			dynamicObjectManager = new DynamicObjectManager();
			particleManager = new ParticleManager();
			shurikenParticleManager = new ShurikenParticleManager();
			mixEffectManager = new MixEffectManager();
			audioManager = new AudioManager(levelDesign.agca());
			uiAudioManager = new UIAudioManager(0);
			// Loaded from the asset bundle and cast with as, then handed out by getLevelConfig().
			weaponStaticData = ((AssetBundleManager.abl().apbh("Player/WeaponStaticData/WeaponStaticData") as GameObject).GetComponent<MonoWeaponStaticData>());
			// Starting at 0 means ahak(int) with only negative values leaves 0; ahak(-5) computes
			// Max(0, -5), which is 0.
			bestValue = new global::SafeInt(0);
			this.InitializeLevel();
		}

		#endregion

		private void InitializeLevel() {
			// This replaces the shared static table; index 0 seeds the intro timer on the next
			// line.
			stateDurations = levelDesign.__n42809720add7c9285d851b6b();
			state = 0;
			stateTimer = stateDurations[0];
			pendingPatterns = new List<ToCreatePatternMeta>();
			// The two barriers appear only when both design values are non-negative. Each barrier
			// is offset 150 units outward: with agcb() 200 and agcc() 3000, they get 50 and 3150.
			if (levelDesign.agcb() >= 0 && levelDesign.agcc() >= 0) {
				GameObject leftBarrier = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/LevelEffect/SurvivalBarrierEffectLeft")) as GameObject;
				TransformExtension.aopq(leftBarrier.transform, (float)(levelDesign.agcb() - 150));
				GameObject rightBarrier = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/LevelEffect/SurvivalBarrierEffectRight")) as GameObject;
				TransformExtension.aopq(rightBarrier.transform, (float)(levelDesign.agcc() + 150));
			}
			// Values stored here are read back when the level ends: znz() fills aehj, zoa() fills
			// aehn for type 250, and zob() fills aeii.
			LevelGeneralLogicV2.znz(PlayerGeneralLogicV2.aqpm());
			LevelGeneralLogicV2.znf((float)PlayerGeneralLogicV2.aabb());
			LevelGeneralLogicV2.zoa(PetGeneralLogic.GetPetInstanceId());
			LevelGeneralLogicV2.zng((float)PetGeneralLogic.GetPetSkill0());
			LevelGeneralLogicV2.aqjj();
			LevelGeneralLogicV2.zob(DeepSeaGeneralLogic.GetCurrDeepSeaScore());
			// The level's achievement progress, which its end sends, starts empty.
			AchievementGeneralLogic.InitMissionProgress();
		}

		/// <summary>
		/// Spawns the local hero and a second hero, then wires the level up to run. Outside PvP the
		/// second hero is the partner, spawned through ahgm with the first hero's index; in PvP it
		/// is the opponent, spawned through ahgn at the round target. The constructor must have run
		/// first, since every manager used here is created there.
		/// </summary>
		public void ahal() {
			List<int> weaponList = new List<int>();
			// withFriend is true only outside PvP and only when znq() is found by the friend or
			// community lookup. It makes the main-weapon, skill and partner arrays two long, with
			// the partner's entry second, and passes the partner's grade record to aabj.
			bool withFriend = !this.arpf() && (FriendGeneralLogicV2.aqek(LevelGeneralLogicV2.znq()) != null || CommunityGeneralLogic.yma(LevelGeneralLogicV2.znq()) != null);
			int characterId = PlayerGeneralLogicV2.aqpm();
			int armorId = EquipmentGeneralLogic._TransfromToExcelSuitId(PlayerGeneralLogicV2.aabw());
			int[] mainWeapons = EquipmentGeneralLogic._TransfromToExcelSuitIds((!withFriend) ? new int[]
			{
				PlayerGeneralLogicV2.aabp()
			} : new int[]
			{
				PlayerGeneralLogicV2.aabp(),
				LevelGeneralLogicV2.znu()
			});
			int[] weaponIds = EquipmentGeneralLogic._TransfromToExcelSuitIds(PlayerGeneralLogicV2.GetEquippedWeaponIdsInList());
			int[] pendantIds = EquipmentGeneralLogic._TransfromToExcelSuitIds(PlayerGeneralLogicV2.GetEquippedMachineIdsInList());
			int supportId = EquipmentGeneralLogic._TransfromToExcelSuitId(CommunityGeneralLogic.apyf());
			int[] skillIds = (!withFriend) ? new int[]
			{
				PlayerGeneralLogicV2.aabx()
			} : new int[]
			{
				PlayerGeneralLogicV2.aabx(),
				LevelGeneralLogicV2.znv()
			};
			int[] skillLevels = PlayerGeneralLogicV2.aqpx();
			int[] skillSlots = PlayerGeneralLogicV2.aqqc();
			int communityBonus = CommunityGeneralLogic.ymc();
			int[] partnerIds = (!withFriend) ? new int[]
			{
				PlayerGeneralLogicV2.aabz()
			} : new int[]
			{
				PlayerGeneralLogicV2.aabz(),
				LevelGeneralLogicV2.znw()
			};
			int[] talentIds = PlayerGeneralLogicV2.aqqh();
			int[] talentLevels = PlayerGeneralLogicV2.aqqk();
			int[,] attributeTable = (!withFriend) ? PlayerGeneralLogicV2.aabj(null) : PlayerGeneralLogicV2.aabj(LevelGeneralLogicV2.GetHeroEquipmentGradeAmountAndIdRecord());
			int[,] bonusTable = PlayerGeneralLogicV2.aqpf();
			int[,] extraTable = PlayerGeneralLogicV2.aqpl();
			// The first hero spawns at the design's start point, 200 units further along the
			// second axis in PvP. The last argument, 0, is where the partner spawn below passes
			// this hero's index instead.
			int playerIndex = this.playerManager.ahgm(characterId, armorId, mainWeapons, weaponIds, pendantIds, supportId, skillIds, skillLevels, skillSlots, communityBonus, partnerIds, talentIds, talentLevels, attributeTable, bonusTable, extraTable, this.levelDesign.agbx(), this.levelDesign.agby() + ((!this.arpf()) ? 0 : 200), true, 0);
			this.playerManager.ahgm(playerIndex).__nc555eab45d08845ae9f10d45();
			weaponList.AddRange(weaponIds);
			// The local pet spawns only outside PvP, only with a positive id, and only when the
			// level type is not 500. The type is read through the static
			// MonoBasicLevel.levelManager, so that reference must already be set when ahal runs.
			if (!this.arpf()) {
				int petId = PetGeneralLogic.GetPetRoleId();
				if (petId > 0 && MonoBasicLevel.levelManager.arot() != 500) {
					this.petManager.ahfo(petId, 0, 0, this.playerManager.arri());
				}
			}
			// The second hero's loadout comes entirely from LevelGeneralLogicV2's hero records;
			// support and community bonus are fixed at 0.
			characterId = LevelGeneralLogicV2.znr();
			armorId = EquipmentGeneralLogic._TransfromToExcelSuitId(LevelGeneralLogicV2.znt());
			mainWeapons = EquipmentGeneralLogic._TransfromToExcelSuitIds(new int[]
			{
				LevelGeneralLogicV2.znu()
			});
			weaponIds = EquipmentGeneralLogic._TransfromToExcelSuitIds(LevelGeneralLogicV2.GetHeroWeaponIDs());
			pendantIds = EquipmentGeneralLogic._TransfromToExcelSuitIds(LevelGeneralLogicV2.GetHeroPossiveIDs());
			supportId = 0;
			skillIds = new int[]
			{
				LevelGeneralLogicV2.znv()
			};
			skillLevels = LevelGeneralLogicV2.GetHeroWeaponLevels();
			skillSlots = LevelGeneralLogicV2.GetHeroPossiveLevels();
			communityBonus = 0;
			partnerIds = new int[]
			{
				LevelGeneralLogicV2.znw()
			};
			talentIds = LevelGeneralLogicV2.GetHeroWeaponGrades();
			talentLevels = LevelGeneralLogicV2.GetHeroPossiveGrades();
			attributeTable = LevelGeneralLogicV2.GetHeroEquipmentGradeAmountAndIdRecord();
			bonusTable = LevelGeneralLogicV2.GetHeroEquipmentLevelAndIdRecord();
			extraTable = LevelGeneralLogicV2.GetHeroEquipmentBreakThroughTimesAndIdRecord();
			if (this.arpf()) {
				// The opponent is placed at the PvP round target, 50 units short of the design's
				// start on the second axis.
				playerIndex = this.playerManager.ahgn(characterId, armorId, mainWeapons, weaponIds, pendantIds, supportId, skillIds, skillLevels, skillSlots, communityBonus, partnerIds, talentIds, talentLevels, attributeTable, bonusTable, extraTable, TestPvPLevel.GetRoundTarget(), this.levelDesign.agby() - 50, true, 0);
				this.playerManager.ahgn(playerIndex).__nc555eab45d08845ae9f10d45();
				weaponList.AddRange(weaponIds);
			}
			else {
				// The partner shares the first hero's start point and receives playerIndex as its
				// last argument.
				playerIndex = this.playerManager.ahgm(characterId, armorId, mainWeapons, weaponIds, pendantIds, supportId, skillIds, skillLevels, skillSlots, communityBonus, partnerIds, talentIds, talentLevels, attributeTable, bonusTable, extraTable, this.levelDesign.agbx(), this.levelDesign.agby(), true, playerIndex);
				this.playerManager.ahgm(playerIndex).__nc555eab45d08845ae9f10d45();
				weaponList.AddRange(weaponIds);
				this.playerManager.arrn().uar(this.playerManager.arrn().__nbd4fc42a21f1f860a1030e6e());
				// GetPetMeta() is called twice; a null meta gives id 0, so no partner pet is
				// spawned. A partner pet follows the second hero (arrk) rather than the first.
				int friendPetId = (LevelGeneralLogicV2.GetPetMeta() != null) ? LevelGeneralLogicV2.GetPetMeta().GetId() : 0;
				if (friendPetId > 0 && MonoBasicLevel.levelManager.arot() != 500) {
					this.petManager.ahfo(friendPetId, 0, 0, this.playerManager.arrk());
				}
			}
			// Scans the collected weapon ids for the tag "seele_hope" and stops at the first hit.
			// On a hit, six fixed ids are appended, so dynamicObjectManager.agvv is given those as
			// well.
			bool hasHopeWeapon = false;
			foreach (int weaponId in weaponList) {
				string[] tags = WeaponGeneralLogicV2.aarw(weaponId);
				foreach (string tag in tags) {
					if (tag == "seele_hope") {
						hasHopeWeapon = true;
						break;
					}
				}
				if (hasHopeWeapon) {
					break;
				}
			}
			if (hasHopeWeapon) {
				weaponList.AddRange(new List<int>
				{
					146,
					220,
					244,
					256,
					291,
					116
				});
			}
			// The list can hold duplicates, since both heroes' ids are added with AddRange.
			this.dynamicObjectManager.agvv(weaponList);
			// Only patterns queued before this call are sorted. Later ahak(float, Action) calls
			// append to the end unsorted, which affects only the order in which callbacks fire
			// within one frame.
			this.pendingPatterns.Sort(new Comparison<ToCreatePatternMeta>(ToCreatePatternMeta.ahek));
			this.uiManager.Reset();
			this.audioManager.ActiveAudio();
			this.levelCamera.ajm(true);
			this.levelCamera.ajm();
			this.petManager.ahfp();
			this.npcManager.ahez();
			this.levelDesign.__n36a9e7f1c95b82ffb99743e0();
		}

		/// <summary>
		/// The per-frame step. Once isLeaving is set, each call does one network round. While any
		/// of the achievement, task or finish packets is pending, it either connects (if not logged
		/// in) or sends. Only when all three are null does LeaveLevel run. Logged in, that is one
		/// frame to send and the next frame to leave.
		/// </summary>
		public void aham() {
			if (this.isLeaving) {
				if (this.pendingAchievementPacket != null || this.pendingTaskPacket != null || this.pendingFinishPacket != null) {
					// It keeps calling Connect each frame until login; nothing is sent and nothing
					// is discarded meanwhile.
					if (!MonoNetworkManagerV2.GetInstance().IsLogin()) {
						MonoNetworkManagerV2.GetInstance().Connect();
					}
					else if (this.arpf()) {
						// PvP sends only the result packet, flagged with the level-end request id,
						// and drops the other three unsent.
						RequestStatusManager.SetRequesting(RequestStatusManager.LEVEL_END_REQUEST_ID);
						if (this.pendingPvPResultPacket != null) {
							MonoNetworkManagerV2.GetInstance().SendPack(this.pendingPvPResultPacket);
							this.pendingPvPResultPacket = null;
						}
						this.pendingAchievementPacket = null;
						this.pendingTaskPacket = null;
						this.pendingFinishPacket = null;
					}
					else {
						// Outside PvP the PvP result packet is dropped. The achievement and task
						// packets go out directly, and the finish packet goes through
						// StageEndRequest.
						this.pendingPvPResultPacket = null;
						if (this.pendingAchievementPacket != null) {
							MonoNetworkManagerV2.GetInstance().SendPack(this.pendingAchievementPacket);
							this.pendingAchievementPacket = null;
						}
						if (this.pendingTaskPacket != null) {
							MonoNetworkManagerV2.GetInstance().SendPack(this.pendingTaskPacket);
							this.pendingTaskPacket = null;
						}
						if (this.pendingFinishPacket != null) {
							RequestStatusManager.StageEndRequest(this.pendingFinishPacket);
							this.pendingFinishPacket = null;
						}
					}
				}
				else {
					this.LeaveLevel();
				}
			}
			else {
				switch (this.state) {
				// Intro: counts down, then moves to 8 with a fresh timer in PvP, or to 1 with the
				// timer left as it is. Players, camera, effects, scene and audio tick, but NPCs,
				// pets, patterns and the scorer do not.
				case 0:
					this.stateTimer -= Time.deltaTime;
					if (this.stateTimer <= 0f) {
						if (this.arpf()) {
							this.state = 8;
							this.stateTimer = LevelManagerV2.stateDurations[8];
						}
						else {
							this.state = 1;
						}
					}
					this.uiManager.Update();
					this.UpdateLeftBound();
					this.playerManager.ahgo();
					this.levelCamera.ajn();
					this.particleManager.pl();
					this.shurikenParticleManager.zk();
					this.mixEffectManager.Update();
					this.sceneManager.OnTick();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					break;
				// Normal play. This is the only state that spawns pending patterns, advances the
				// scorer by deltaTime and ticks the data collector.
				case 1:
					this.levelDesign.__nffe679bb831c95b67dc17819();
					this.uiManager.Update();
					this.SpawnPendingPatterns();
					this.UpdateLeftBound();
					this.playerManager.ahgo();
					this.npcManager.UpdateNPC();
					this.petManager.ahfq();
					this.dynamicObjectManager.agvv();
					this.staticObjectManager.ahir();
					this.levelCamera.ajn();
					this.particleManager.pl();
					this.shurikenParticleManager.zk();
					this.mixEffectManager.Update();
					this.sceneManager.OnTick();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					this.levelScorer.ahdb(Time.deltaTime);
					this.dataCollector.agyd();
					break;
				// Pause and dialog. Players, camera, particles and the design stop; UI, NPCs,
				// pets, static objects and audio keep running.
				case 2:
				case 7:
					this.uiManager.Update();
					this.npcManager.UpdateNPC();
					this.petManager.ahfq();
					this.staticObjectManager.ahir();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					break;
				// States 3 and 9 run the same set as the pause states, plus the player manager.
				case 3:
				case 9:
					this.uiManager.Update();
					this.playerManager.ahgo();
					this.npcManager.UpdateNPC();
					this.petManager.ahfq();
					this.staticObjectManager.ahir();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					break;
				// Runs the same calls as states 3 and 9.
				case 4:
					this.uiManager.Update();
					this.playerManager.ahgo();
					this.npcManager.UpdateNPC();
					this.petManager.ahfq();
					this.staticObjectManager.ahir();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					break;
				// The wrap-up block runs once: on the frame stateTimer first drops below 0, after
				// which the outer >= 0 test fails. A starting timer of 0 (an ordinary loss through
				// ahak(bool)) triggers it on the first frame.
				case 5:
					if (this.stateTimer >= 0f) {
						this.stateTimer -= Time.deltaTime;
						if (this.stateTimer < 0f) {
							// The type 100 and type 401 updates must come before
							// BuildLevelFinishPacket, because the packet reads zoc, zod, zoe and
							// zof, which those methods set.
							LevelGeneralLogicV2.aqit();
							if (this.levelType == 100) {
								this.UpdateLevelStats();
							}
							if (this.levelType == 401) {
								this.UpdateInsideWorldScore();
							}
							this.pendingFinishPacket = this.BuildLevelFinishPacket();
							this.pendingAchievementPacket = this.BuildAchievementPacket();
							this.pendingTaskPacket = this.BuildTaskPacket();
							this.pendingPvPResultPacket = this.BuildPvPResultPacket();
							// yzo runs for every level; yzp runs only in PvP.
							FriendGeneralLogicV2.yzo(LevelGeneralLogicV2.znq());
							if (this.arpf()) {
								FriendGeneralLogicV2.yzp(LevelGeneralLogicV2.znq());
							}
							// Type 10 inside CCU goes to the "UpdatingAssets" scene; every other
							// case goes to SceneGeneralLogicDataV2.aozg.
							if (this.levelType == 10 && SceneGeneralLogic.IsInCCU()) {
								SceneGeneralLogic.aagx("UpdatingAssets");
							}
							else {
								SceneGeneralLogic.aagx(SceneGeneralLogicDataV2.aozg);
							}
							if (LevelGeneralLogicV2.aqji()) {
								MonoMainMenuTab.SetShowMapDireclty(true);
							}
							// Set last, so the packets above are already built when aham's leaving
							// branch first runs.
							this.isLeaving = true;
						}
					}
					this.uiManager.Update();
					this.levelCamera.ajn();
					this.particleManager.pl();
					this.shurikenParticleManager.zk();
					this.mixEffectManager.Update();
					this.sceneManager.OnTick();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					this.staticObjectManager.ahir();
					break;
				// Scripted state: the design, UI, camera, effects, scene and audio run, but
				// players, NPCs, pets and objects do not.
				case 6:
					this.levelDesign.__nffe679bb831c95b67dc17819();
					this.uiManager.Update();
					this.levelCamera.ajn();
					this.particleManager.pl();
					this.shurikenParticleManager.zk();
					this.mixEffectManager.Update();
					this.sceneManager.OnTick();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					break;
				// PvP intro: counts stateDurations[8] down to state 1. The design, players and
				// both object managers tick, but NPCs, pets and the scorer do not.
				case 8:
					this.stateTimer -= Time.deltaTime;
					if (this.stateTimer <= 0f) {
						this.state = 1;
					}
					this.levelDesign.__nffe679bb831c95b67dc17819();
					this.uiManager.Update();
					this.UpdateLeftBound();
					this.playerManager.ahgo();
					this.dynamicObjectManager.agvv();
					this.staticObjectManager.ahir();
					this.levelCamera.ajn();
					this.particleManager.pl();
					this.shurikenParticleManager.zk();
					this.mixEffectManager.Update();
					this.sceneManager.OnTick();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					break;
				// UpdateReviveWait runs first and may switch to state 3; the new state takes
				// effect on the next frame.
				case 10:
					this.UpdateReviveWait();
					this.uiManager.Update();
					this.playerManager.ahgo();
					this.npcManager.UpdateNPC();
					this.petManager.ahfq();
					this.staticObjectManager.ahir();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					break;
				// The design ticks here only when it is a LevelDesignTimeDriven. The camera and
				// scene run, but particles and effects do not.
				case 11:
					if (this.arpi()) {
						this.levelDesign.__nffe679bb831c95b67dc17819();
					}
					this.uiManager.Update();
					this.playerManager.ahgo();
					this.npcManager.UpdateNPC();
					this.petManager.ahfq();
					this.staticObjectManager.ahir();
					this.levelCamera.ajn();
					this.sceneManager.OnTick();
					this.audioManager.MusicTransition();
					this.uiAudioManager.ReloadMuteSettings();
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
				}
			}
		}

		#region Result Packets

		private LevelFinishPacket BuildLevelFinishPacket() {
			// 2 when aqji() is true, otherwise 1.
			byte resultType = (byte)((!LevelGeneralLogicV2.aqji()) ? 1 : 2);
			// The level key is levelId plus the table entry for the difficulty, cast to short:
			// levelId 12 with an entry of 1000 sends 1012, and sums above 32767 wrap.
			LevelFinishPacket levelFinishPacket = new LevelFinishPacket((short)(this.levelId + MapGeneralLogicDataV2.wzp[this.levelDifficulty]), resultType, this.levelScorer.GetScore(), this.packetFlag, (short)this.levelScorer.arqe(), this.packetMode);
			levelFinishPacket.aehk = LevelGeneralLogicV2.znq();
			// Detailed records are sent only when aqji() is true.
			if (LevelGeneralLogicV2.aqji()) {
				levelFinishPacket.aehh = LevelGeneralLogicV2.znx();
				levelFinishPacket.aehi = LevelGeneralLogicV2.zny();
				levelFinishPacket.aehj = (short)LevelGeneralLogicV2.znz();
				// The four arrays are read as parallel columns at the same index. The count comes
				// from the first array, so the others must be at least that long.
				int recordCount = LevelScorer.GetCsobj().Length;
				int[] recordTypes = LevelScorer.GetCsobj();
				int[] recordIds = LevelScorer.ahdb();
				int[] recordValues = LevelScorer.ahdc();
				int[] recordExtras = LevelScorer.GetNumAv();
				int otherCount = 0;
				List<byte> otherTypes = new List<byte>();
				List<short> otherIds = new List<short>();
				List<byte> otherValues = new List<byte>();
				List<byte> otherExtras = new List<byte>();
				int killGroupCount = 0;
				List<short> killIds = new List<short>();
				List<byte> killCounts = new List<byte>();
				// Records of type 10 are grouped by id. The first record keeps its own value and
				// each repeat adds 1: ids 7, 7, 9 with values 3, 3, 1 give ids [7, 9] and counts
				// [4, 1]. The byte counts wrap past 255.
				for (int i = 0; i < recordCount; i++) {
					if (recordTypes[i] == 10) {
						int existing = killIds.IndexOf((short)recordIds[i]);
						if (existing == -1) {
							killGroupCount++;
							killIds.Add((short)recordIds[i]);
							killCounts.Add((byte)recordValues[i]);
						}
						else {
							killCounts[existing] = (byte)(killCounts[existing] + 1);
						}
					}
					else {
						// All other records are copied one by one, with ids cast to short and
						// values and extras cast to byte.
						otherCount++;
						otherTypes.Add((byte)recordTypes[i]);
						otherIds.Add((short)recordIds[i]);
						otherValues.Add((byte)recordValues[i]);
						otherExtras.Add((byte)recordExtras[i]);
					}
				}
				levelFinishPacket.aehq = (byte)otherCount;
				levelFinishPacket.aehr = otherTypes.ToArray();
				levelFinishPacket.aehs = otherIds.ToArray();
				levelFinishPacket.aeht = otherValues.ToArray();
				levelFinishPacket.aehu = otherExtras.ToArray();
				levelFinishPacket.aeie = (byte)killGroupCount;
				levelFinishPacket.aeif = killIds.ToArray();
				levelFinishPacket.aeig = killCounts.ToArray();
				if (this.levelType == 400) {
					// A level design that is not a BaseLevelDesignExt reports 0. The float from
					// GetLevelTime() is truncated toward zero when cast to short.
					levelFinishPacket.aehv = (short)((!(this.levelDesign is BaseLevelDesignExt)) ? 0f : ((this.levelDesign as BaseLevelDesignExt).GetLevelTime()));
					levelFinishPacket.aehw = (short)this.arpd();
					levelFinishPacket.aehy = (short)this.levelScorer.arpp();
					// The int cast binds before the multiplication, so any fraction in the table
					// entry is dropped before scaling by 1000.
					levelFinishPacket.aehz = (int)NPCData.bxl[this.aroz()] * 1000;
					levelFinishPacket.aeib = this.GetChallengeIds();
					levelFinishPacket.aeia = (byte)levelFinishPacket.aeib.Length;
				}
			}
			// Type-specific fields follow. Type 401 overwrites aehh, which the aqji() branch above
			// may already have set from znx().
			if (this.levelType == 250) {
				levelFinishPacket.aehh = LevelGeneralLogicV2.znx();
				levelFinishPacket.aehi = LevelGeneralLogicV2.zny();
				levelFinishPacket.aehn = (short)LevelGeneralLogicV2.zoa();
			}
			else if (this.levelType == 300 || this.levelType == 310) {
				levelFinishPacket.aeho = LevelGeneralLogicV2.zpd();
				levelFinishPacket.aehp = LevelGeneralLogicV2.zpc();
			}
			else if (this.levelType == 401) {
				levelFinishPacket.aehh = (int)(this.levelScorer.arpp() * InsideWorldGeneralLogic.GetCntReqCoeff());
			}
			levelFinishPacket.aeij = (short)LevelGeneralLogicV2.zoc();
			levelFinishPacket.aeic = this.bestValue.value;
			// aeid is filled only when the second hero exists and its apnk() array is non-empty;
			// otherwise it keeps the packet's default.
			if (this.playerManager.arrk() != null && this.playerManager.arrk().apnk().Length > 0) {
				levelFinishPacket.aeid = (short)this.playerManager.arrk().apnk()[0];
			}
			levelFinishPacket.aeih = PetManager.arre();
			levelFinishPacket.aeii = (short)LevelGeneralLogicV2.zob();
			levelFinishPacket.aeik = (short)LevelGeneralLogicV2.zod();
			levelFinishPacket.aeil = (short)LevelGeneralLogicV2.zoe();
			levelFinishPacket.aein = (short)LevelGeneralLogicV2.zof();
			levelFinishPacket.aeio = this.dataCollector.NeedToCollect();
			levelFinishPacket.aeip = this.dataCollector.GetDataCollect();
			return levelFinishPacket;
		}

		/// <summary>
		/// Returns an empty list when the level's meta is not an InsideWorldMetaData. Otherwise it
		/// returns the challenges zdo accepts, in list order. Only ahak(bool) uses it, for type
		/// 400.
		/// </summary>
		private List<InsideChallengeItem> GetCompletedChallenges() {
			List<InsideChallengeItem> completed = new List<InsideChallengeItem>();
			InsideWorldMetaData insideWorldMetaData = MapGeneralLogicV2.zqn((short)this.levelId) as InsideWorldMetaData;
			if (insideWorldMetaData != null) {
				List<InsideChallengeItem> challenges = insideWorldMetaData.GetChallengeItemList();
				int i = 0;
				while (i < challenges.Count) {
					if (InsideWorldGeneralLogic.zdo(challenges[i])) {
						completed.Add(challenges[i]);
					}
					i++;
				}
			}
			return completed;
		}

		/// <summary>
		/// Collects every inside-challenge id from LevelGeneralLogicV2 in list order, with no
		/// completion filter, unlike GetCompletedChallenges.
		/// </summary>
		private int[] GetChallengeIds() {
			List<int> ids = new List<int>();
			List<InsideChallengeItem> challenges = LevelGeneralLogicV2.GetInsideChallengeItems();
			int i = 0;
			while (i < challenges.Count) {
				ids.Add(challenges[i].zbh());
				i++;
			}
			return ids.ToArray();
		}

		#endregion

		#region Achievement and Task

		/// <summary>
		/// Walks wkm from index 1 through wkl inclusive; index 0 is not read, so the table needs
		/// wkl + 1 entries. Only ids present in the progress dictionary are sent, in wkm's order,
		/// with ids cast to short.
		/// </summary>
		private InLevelAchievementPacket BuildAchievementPacket() {
			Dictionary<int, global::SafeInt> progress = AchievementGeneralLogic.GetMissionProgressDict();
			List<short> ids = new List<short>();
			List<int> values = new List<int>();
			for (int i = 1; i <= AchievementGeneralLogicData.wkl; i++) {
				if (progress.ContainsKey(AchievementGeneralLogicData.wkm[i])) {
					ids.Add((short)AchievementGeneralLogicData.wkm[i]);
					values.Add(progress[AchievementGeneralLogicData.wkm[i]].value);
				}
			}
			return new InLevelAchievementPacket(ids.ToArray(), values.ToArray());
		}

		/// <summary>
		/// When aqjp() and aqji() are both true, it first reports task events 1013 to 1018 through
		/// aamt, then packs every progress entry aqtm accepts.
		/// </summary>
		private InLevelTaskPacket BuildTaskPacket() {
			if (LevelGeneralLogicV2.aqjp() && LevelGeneralLogicV2.aqji()) {
				int[] weapons = PlayerGeneralLogicV2.GetEquippedWeaponIdsInList();
				string weaponSeries = string.Empty;
				bool sameSeries = true;
				// Event 1013 needs every non-zero weapon to share one Model value. For models "A",
				// "A" it is reported with "A"; a "B" among them stops the loop and suppresses it.
				// With no weapon equipped it is still reported, with an empty series.
				for (int i = 0; i < weapons.Length; i++) {
					int weaponId = weapons[i];
					if (weaponId > 0) {
						if (weaponSeries == string.Empty) {
							weaponSeries = WeaponGeneralLogicV2.Model[weaponId];
						}
						else if (weaponSeries != WeaponGeneralLogicV2.Model[weaponId]) {
							sameSeries = false;
							break;
						}
					}
				}
				if (sameSeries) {
					TaskGeneralLogic.aamt(1, 1013, this.levelId, 0, weaponSeries);
				}
				int[] pendants = PlayerGeneralLogicV2.GetEquippedMachineIdsInList();
				int pendantCount = 0;
				// Counts the non-zero machine ids, so empty slots are not counted.
				for (int j = 0; j < pendants.Length; j++) {
					int pendantId = pendants[j];
					if (pendantId > 0) {
						pendantCount++;
					}
				}
				TaskGeneralLogic.aamt(1, 1014, this.levelId, pendantCount, string.Empty);
				TaskGeneralLogic.aamt(1, 1015, this.levelId, PlayerGeneralLogicV2.aaby(), string.Empty);
				TaskGeneralLogic.aamt(1, 1018, this.levelId, PlayerGeneralLogicV2.aacb(), string.Empty);
				// Event 1016 is reported only when neither hero's appn() is true.
				if (!this.arnk().appn()) {
					if (!this.aroe().appn()) {
						TaskGeneralLogic.aamt(1, 1016, this.levelId, 0, string.Empty);
					}
				}
				TaskGeneralLogic.aamt(1, 1017, this.levelId, this.levelDesign.__ne52d9c508c502347344d8c07().abbq, string.Empty);
			}
			// The packet order follows the dictionary's enumeration order.
			Dictionary<int, global::SafeInt> progress = TaskGeneralLogic.aqtl();
			List<short> ids = new List<short>();
			List<int> values = new List<int>();
			foreach (KeyValuePair<int, global::SafeInt> entry in progress) {
				if (TaskGeneralLogic.aqtm(entry.Key)) {
					ids.Add((short)entry.Key);
					values.Add(entry.Value.value);
				}
			}
			return new InLevelTaskPacket(ids.ToArray(), values.ToArray());
		}

		private CommitPvPResultWritePacket BuildPvPResultPacket() {
			// 1 when aqjt() is true, otherwise 2. This packet is built for every level, but aham
			// sends it only in PvP.
			byte result = (byte)((!LevelGeneralLogicV2.aqjt()) ? 2 : 1);
			return new CommitPvPResultWritePacket(LevelGeneralLogicV2.znq(), result);
		}

		/// <summary>
		/// Runs for type 100 only. Example: aaci() 40 and znx() 15 with aqji() true gives zoe 15
		/// and zod 55. Without aqji(), zod is 40 and zoe keeps its previous value.
		/// </summary>
		private void UpdateLevelStats() {
			LevelGeneralLogicV2.zoc(PlayerGeneralLogicV2.aack());
			int total = PlayerGeneralLogicV2.aaci();
			if (LevelGeneralLogicV2.aqji()) {
				int gained = LevelGeneralLogicV2.znx();
				LevelGeneralLogicV2.zoe(gained);
				total += gained;
			}
			LevelGeneralLogicV2.zod(total);
		}

		/// <summary>
		/// Runs for type 401 only and uses the same formula as the packet's aehh: arpp() 120 with a
		/// coefficient of 0.5 stores 60, truncated to int.
		/// </summary>
		private void UpdateInsideWorldScore() {
			if (LevelGeneralLogicV2.aqji()) {
				int score = (int)(this.levelScorer.arpp() * InsideWorldGeneralLogic.GetCntReqCoeff());
				LevelGeneralLogicV2.zof(score);
			}
		}

		#endregion

		#region Level Runtime

		/// <summary>
		/// Called each frame in state 10. It retries the connection when logged out, and the timer
		/// runs only while aqka() is true. Once aabe() reaches the revive cost or the timer reaches
		/// zero, it clears znh and moves to state 3.
		/// </summary>
		private void UpdateReviveWait() {
			if (!MonoNetworkManagerV2.GetInstance().IsLogin()) {
				MonoNetworkManagerV2.GetInstance().Connect();
			}
			if (LevelGeneralLogicV2.aqka()) {
				this.stateTimer -= Time.deltaTime;
				if (PlayerGeneralLogicV2.aabe() >= PriceData.GetReviveCost() || this.stateTimer <= 0f) {
					LevelGeneralLogicV2.znh(false);
					this.ahbc();
				}
			}
		}

		/// <summary>
		/// Tears down the scene, players, particles and static objects before loading
		/// LoadingMenuV2. The FPS indicator is destroyed last, under the same GlobalVars.aug flag
		/// that created it.
		/// </summary>
		private void LeaveLevel() {
			this.sceneManager.DestroyScene();
			this.playerManager.ahgm();
			this.particleManager.pn();
			this.shurikenParticleManager.zl();
			this.staticObjectManager.ahiq();
			Application.LoadLevel("LoadingMenuV2");
			if (GlobalVars.aug && this.fpsIndicator != null) {
				UnityEngine.Object.Destroy(this.fpsIndicator);
			}
		}

		/// <summary>
		/// Restarts the NPC flow and static objects without changing the state.
		/// </summary>
		public void ahar() {
			this.npcManager.RestartFlowMachine();
			this.staticObjectManager.ahis();
		}

		/// <summary>
		/// The main end-of-level path. It switches to state 5, shows the win or lose UI, and stores
		/// every reward in LevelGeneralLogicV2 for the finish packet. The early return makes the
		/// first outcome stick: a later call, won or lost, is ignored.
		/// </summary>
		public void ahak(bool won) {
			if (this.state == 5) {
				return;
			}
			// Read before the state changes, because it decides both the timer and which loss
			// dialogs appear.
			bool playerDown = this.arnk().apos();
			this.levelWon = won;
			bool isEndless = this.levelType == 500;
			this.levelDesign.__n58f7b0780592032e4d8602a3();
			this.state = 5;
			// A loss with the hero still standing, outside type 500, gets timer 0, so state 5
			// wraps up on its first frame. Every other case waits stateDurations[5].
			this.stateTimer = ((!won && !playerDown && !isEndless) ? 0f : LevelManagerV2.stateDurations[5]);
			this.staticObjectManager.InvalidateAllPlayerDepArea(won);
			this.levelScorer.SetColor255Count();
			this.uiManager.GetCombo().DebugLog();
			if (won) {
				this.playerManager.arrm().apny().ugl();
				// The full-clear flag compares the map meta's zhs value for this difficulty with
				// 2. Types 300, 310, 801 and 802 reset it to false further down.
				bool fullClear = MapGeneralLogicV2.GetMetaDataDict()[this.levelId].zhs(this.levelDifficulty) == 2;
				LevelGeneralLogicV2.znf(fullClear);
				UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/WinDialog") as GameObject);
				this.uiAudioManager.aicb(10);
			}
			else {
				LevelGeneralLogicV2.aqip();
				// Loss dialogs appear only when the hero is down or the level is type 500. The
				// listed types get the LoseDialog; others get a button-less hint dialog unless the
				// object found with that tag is already the QuitHintDialog.
				if (playerDown || isEndless) {
					this.playerManager.arrm().apny().ugk();
					if (this.levelType == 300 || this.levelType == 310 || this.levelType == 500 || this.levelType == 801 || this.levelType == 802) {
						UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/LoseDialog") as GameObject);
						MonoBasicLevel.levelManager.arnj().HidePauseBG();
					}
					else if (UnityEngine.GameObject.FindWithTag("GeneralSingleButtonDialog") == null || UnityEngine.GameObject.FindWithTag("GeneralSingleButtonDialog").name != "QuitHintDialog") {
						GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
						gameObject.name = "QuitHintDialog";
						TransformExtension.aoqb(gameObject.transform, -1.11f);
						gameObject.GetComponent<MonoGeneralSingleButtonDialog>().Init(10268, MiscData.GetRandomLevelFailHintID(), null);
						gameObject.GetComponent<MonoGeneralSingleButtonDialog>().HideButton();
						MonoBasicLevel.levelManager.arnj().ShowPauseBG();
					}
				}
				// Runs on every loss, including the silent one.
				LevelScorer.ahda();
			}
			// The reward calculators all take won; each returns 0 for the types and outcomes it
			// does not cover.
			LevelGeneralLogicV2.zng(this.CalculateGoldReward(won));
			LevelGeneralLogicV2.znh(this.CalculateExpReward(won));
			LevelGeneralLogicV2.zni(this.CalculateFirstClearReward(won));
			LevelGeneralLogicV2.znj(this.CalculatePvePoints(won));
			LevelGeneralLogicV2.znl(this.CalculateScoreReward(won));
			// Per-type extras. For 300, 310, 801 and 802, znf(false) overrides any full-clear flag
			// set in the win branch.
			if (this.levelType == 300 || this.levelType == 310) {
				LevelGeneralLogicV2.znf(false);
				LevelDesignWorldBoss levelDesignWorldBoss = this.levelDesign as LevelDesignWorldBoss;
				if (levelDesignWorldBoss != null) {
					LevelGeneralLogicV2.zom(levelDesignWorldBoss.GetEscortProgress());
					LevelGeneralLogicV2.zol(levelDesignWorldBoss.GetLeftTimeProgress());
				}
			}
			else if (this.levelType == 400) {
				LevelGeneralLogicV2.znf(this.GetCompletedChallenges());
			}
			else if (this.levelType == 500) {
				LevelGeneralLogicV2.znk(this.GetEndlessScore(won));
				LevelGeneralLogicV2.znm(this.GetEndlessValue(won));
				LevelGeneralLogicV2.znn(this.GetEndlessBonus(won));
			}
			else if (this.levelType == 802) {
				LevelGeneralLogicV2.znf(false);
				LevelGeneralLogicV2.zno(this.GetDesignResult(won));
			}
			else if (this.levelType == 801) {
				LevelGeneralLogicV2.znf(false);
				LevelGeneralLogicV2.zno(this.GetScorerResult(won));
			}
			else if (this.levelType == 750) {
				LevelGeneralLogicV2.znm(this.GetEndlessValue(won));
			}
			AudioData.bic();
		}

		/// <summary>
		/// Type 300/310 pays escort progress times goldRatio. Type 250 pays a wave-ratio formula,
		/// and other non-PvP levels pay from the score; PvP gets 0.
		/// </summary>
		private int CalculateGoldReward(bool won) {
			int result = 0;
			if (this.levelType == 300 || this.levelType == 310) {
				LevelDesignWorldBoss levelDesignWorldBoss = this.levelDesign as LevelDesignWorldBoss;
				if (levelDesignWorldBoss != null) {
					result = (int)(levelDesignWorldBoss.GetEscortProgress() * WorldBossGeneralLogicData.goldRatio);
				}
			}
			else if (this.levelType == 250) {
				int multiplier = LevelGeneralLogicV2.zou();
				int communityLevel = CommunityGeneralLogic.yml();
				int fullAward = MiscData.GetCvStrengthWinFactor1(communityLevel);
				int progressAward = MiscData.GetCvStrengthFactor1(communityLevel);
				int bonusAward = MiscData.GetCvStrengthFactor2(communityLevel);
				// Type 250 expects a LevelDesignV3A design. Example: ardk() 11 gives 10 waves, and
				// arpy() 7 gives ratio 0.7. With progress 100, bonus 50, bonus factor 0.4 and
				// multiplier 2, the result is (70 + 20) × 2 = 180. A win at ratio ≥ 0.9 instead
				// pays fullAward × multiplier, and one wave or fewer gives ratio 0.
				float totalWaves = (this.levelDesign as LevelDesignV3A).ardk() - 1f;
				float ratio = (totalWaves <= 0f) ? 0f : Mathf.Min(1f, this.levelScorer.arpy() / totalWaves);
				float bonus = this.levelScorer.arpu();
				result = ((!won || ratio < 0.9f) ? ((int)((progressAward * ratio + bonusAward * bonus) * multiplier)) : (fullAward * multiplier));
			}
			else if (!this.arpf()) {
				// Example: arpp() 200, twl 1.5 and design factor 0.1 give base 30. A win adds the
				// design bonus (20 makes 50), a loss halves it to 15, and max combo is added in
				// both cases.
				int baseGold = (int)(this.levelScorer.arpp() * this.playerManager.arrm().twl.value * this.levelDesign.__n7fac881506fcb40e1779538a());
				result = (!won) ? (int)(baseGold * 0.5f) : (baseGold + this.levelDesign.__n9d1e0e2d9459d06523ad13e2());
				result += this.uiManager.GetCombo().getMaxCombo();
			}
			return result;
		}

		/// <summary>
		/// Mirrors the gold rules for 300/310 with expRatio. Other non-PvP levels: score step 100
		/// with tkf 0.2 gives 120; a win multiplies by the design factor (1.5 gives 180) and adds
		/// the design bonus, and a loss gives 60.
		/// </summary>
		private int CalculateExpReward(bool won) {
			int result = 0;
			if (this.levelType == 300 || this.levelType == 310) {
				LevelDesignWorldBoss levelDesignWorldBoss = this.levelDesign as LevelDesignWorldBoss;
				if (levelDesignWorldBoss != null) {
					result = (int)(levelDesignWorldBoss.GetEscortProgress() * WorldBossGeneralLogicData.expRatio);
				}
			}
			else if (!this.arpf()) {
				int baseExp = (int)(this.levelScorer.GetScoreStep() * (1f + this.playerManager.arri().tkf.value));
				result = (!won) ? (int)(baseExp * 0.5f) : (int)(baseExp * this.levelDesign.__nc7b99f1c681eaad2096f54c0() + this.levelDesign.__nbeead77994cf573341ec17b5());
			}
			return result;
		}

		/// <summary>
		/// Paid only on a win, outside type 250 and PvP, and only for type 10, or when aqjl() is
		/// true at difficulty 0.
		/// </summary>
		private int CalculateFirstClearReward(bool won) {
			int result = 0;
			if (won && this.levelType != 250 && !this.arpf() && (this.levelType == 10 || (LevelGeneralLogicV2.aqjl() && this.levelDifficulty == 0))) {
				result = MapGeneralLogicDataV2.wyu[this.levelId].zhn(0);
			}
			return result;
		}

		/// <summary>
		/// Type 250 only. It uses the gold formula's wave ratio without the multiplier, and a win
		/// at ratio ≥ 0.9 pays the fixed limit.
		/// </summary>
		private int CalculatePvePoints(bool won) {
			int result = 0;
			if (this.levelType == 250) {
				int communityLevel = CommunityGeneralLogic.yml();
				int pvePointLimit = MiscData.GetCvCareerWinFactor1(communityLevel);
				int progressAward = MiscData.GetCvCareerFactor1(communityLevel);
				int bonusAward = MiscData.GetCvCareerFactor2(communityLevel);
				float totalWaves = (this.levelDesign as LevelDesignV3A).ardk() - 1f;
				float ratio = (totalWaves <= 0f) ? 0f : Mathf.Min(1f, this.levelScorer.arpy() / totalWaves);
				float bonus = this.levelScorer.arpu();
				result = ((!won || ratio < 0.9f) ? ((int)(progressAward * ratio + bonusAward * bonus)) : pvePointLimit);
			}
			return result;
		}

		/// <summary>
		/// A win gives the scorer's arpx() truncated to int; a loss gives 0.
		/// </summary>
		private int CalculateScoreReward(bool won) {
			int result = 0;
			if (won) {
				result = (int)this.levelScorer.arpx();
			}
			return result;
		}

		private int GetEndlessScore(bool won) {
			int result = 0;
			if (won && this.levelType == 500) {
				result = (int)this.levelScorer.arqb();
			}
			return result;
		}

		/// <summary>
		/// Unlike the score and bonus helpers beside it, this one also pays for type 750.
		/// </summary>
		private int GetEndlessValue(bool won) {
			int result = 0;
			if (won && (this.levelType == 500 || this.levelType == 750)) {
				result = this.levelScorer.Getxcnt();
			}
			return result;
		}

		private int GetEndlessBonus(bool won) {
			int result = 0;
			if (won && this.levelType == 500) {
				result = this.levelScorer.GetCritCnt();
			}
			return result;
		}

		/// <summary>
		/// won is not read here or in GetScorerResult; only the level type gates the value.
		/// </summary>
		private int GetDesignResult(bool won) {
			int result = 0;
			if (this.levelType == 802) {
				result = this.levelDesign.__n19e3cd7e6f87199d50a61a6f();
			}
			return result;
		}

		private int GetScorerResult(bool won) {
			int result = 0;
			if (this.levelType == 801) {
				result = (int)this.levelScorer.GetServantFinalHp();
			}
			return result;
		}

		/// <summary>
		/// A second ending path. It always waits the full stateDurations[5], computes no rewards,
		/// and skips the depth-area invalidation. It hides the pause background first, shows the
		/// LoseDialog on any loss, and plays the same UI sound on both outcomes.
		/// </summary>
		public void arox(bool won) {
			if (this.state == 5) {
				return;
			}
			bool playerDown = this.arnk().apos();
			this.levelWon = won;
			this.levelDesign.__n58f7b0780592032e4d8602a3();
			this.state = 5;
			this.stateTimer = LevelManagerV2.stateDurations[5];
			this.levelScorer.SetColor255Count();
			this.uiManager.GetCombo().DebugLog();
			MonoBasicLevel.levelManager.arnj().HidePauseBG();
			if (won) {
				this.playerManager.arrm().apny().ugl();
				LevelGeneralLogicV2.aqjf();
				UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/WinDialog") as GameObject);
				this.uiAudioManager.aicb(10);
			}
			else {
				LevelGeneralLogicV2.aqjb();
				if (playerDown) {
					this.playerManager.arrm().apny().ugk();
				}
				UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/LoseDialog") as GameObject);
				this.uiAudioManager.aicb(10);
			}
			AudioData.bic();
		}

		/// <summary>
		/// ahau and ahaw save the current state; ahav and ahax restore whatever savedState holds at
		/// that moment.
		/// </summary>
		public void ahau() {
			this.savedState = this.state;
			this.state = 9;
		}

		public void ahav() {
			this.state = this.savedState;
		}

		public void ahaw() {
			this.savedState = this.state;
			this.state = 11;
		}

		public void ahax() {
			this.state = this.savedState;
		}

		/// <summary>
		/// Picks 4 in PvP and 2 otherwise, without saving the prior state; ahbb later resumes to 1.
		/// </summary>
		public void ahay() {
			if (this.arpf()) {
				this.state = 4;
			}
			else {
				this.state = 2;
			}
		}

		/// <summary>
		/// Refreshes the kill goal if the UI has one, whatever the current state.
		/// </summary>
		public void ahaz() {
			if (this.uiManager.GetKillGoal() != null) {
				this.uiManager.GetKillGoal().Update();
			}
		}

		public void ahba() {
			this.state = 7;
		}

		/// <summary>
		/// Returns to 1 unconditionally: pausing during the PvP intro (8) and resuming skips the
		/// rest of that countdown. Time-driven designs also reactivate their audio here.
		/// </summary>
		public void ahbb() {
			this.state = 1;
			if (this.arpi()) {
				this.audioManager.ActiveAudio();
			}
		}

		public void ahbc() {
			this.state = 3;
		}

		/// <summary>
		/// This is the only setter besides ahak(bool) and arox that also resets stateTimer.
		/// </summary>
		public void ahbd() {
			this.state = 10;
			this.stateTimer = LevelManagerV2.stateDurations[10];
		}

		public void ahbe() {
			this.state = 6;
		}

		/// <summary>
		/// Unlike ahay, this setter picks 4 even outside PvP.
		/// </summary>
		public void ahbf() {
			this.state = 4;
		}

		#endregion

		#region Getter

		/// <summary>
		/// The fraction of the intro left: 1.5 seconds of a 3-second intro gives 0.5. Outside state
		/// 0, stateTimer holds another state's value.
		/// </summary>
		public float arnb() {
			return this.stateTimer / LevelManagerV2.stateDurations[0];
		}

		public float aroc() {
			return this.stateTimer / LevelManagerV2.stateDurations[this.state];
		}

		public bool arnc() {
			return this.state == 0;
		}

		public bool arod() {
			return this.state == 8;
		}

		public bool arog() {
			return this.state == 1;
		}

		public bool isPauseDialog() {
			return this.state == 2;
		}

		public bool arok() {
			return this.state == 7;
		}

		public bool arom() {
			return this.state == 3;
		}

		public bool aroo() {
			return this.state == 10;
		}

		public bool isQuitDialog() {
			return this.state == 4;
		}

		public bool aros() {
			return this.state == 5;
		}

		public bool arou() {
			return this.state == 6;
		}

		public bool aroy() {
			return this.state == 11;
		}

		/// <summary>
		/// True in every state except 0, 1, 5, 6 and 8. arpk stops counting waits while this is
		/// true.
		/// </summary>
		public bool arpa() {
			return this.state == 2 || this.state == 7 || this.state == 4 || this.state == 3 || this.state == 9 || this.state == 10 || this.state == 11;
		}

		/// <summary>
		/// The same set as arpa, minus the frozen state 11.
		/// </summary>
		public bool arpc() {
			return this.arpa() && this.state != 11;
		}

		public int arnd() {
			return this.levelDesign.agbw();
		}

		public LevelScorer arne() {
			return this.levelScorer;
		}

		public LevelDataCollector arnf() {
			return this.dataCollector;
		}

		public BaseLevelDesign arng() {
			return this.levelDesign;
		}

		public BasicCamera arnh() {
			return this.levelCamera;
		}

		public SimpleController arni() {
			return this.uiManager.GetController();
		}

		public InLevelUIManagerV3 arnj() {
			return this.uiManager;
		}

		public BasicPlayer arnk() {
			return this.playerManager.arrm();
		}

		public BasicPlayer aroe() {
			return this.playerManager.arrn();
		}

		public PlayerManager arnl() {
			return this.playerManager;
		}

		public int arof() {
			return this.minZ;
		}

		public int aroh() {
			return this.maxZ;
		}

		// The lane's far and near depth, which the fire areas search between.
		public int RoleSearchLimitZ() { return this.aroh(); }

		public int MonsterSearchLimitZ() { return this.arof(); }

		public int aroj() {
			return this.minX;
		}

		public int arol() {
			return this.maxX;
		}

		/// <summary>
		/// The half screen width uses integer division, so an odd GetScreenWidth() loses half a unit. The
		/// result is truncated to int.
		/// </summary>
		public int aron() {
			return (int)(this.levelCamera.apbz().x - (float)(GlobalVars.GetScreenWidth() / 2));
		}

		/// <summary>
		/// Camera x plus half the integer screen width: at camera x 1000 with width 1280, this
		/// gives 1640 and aron gives 360.
		/// </summary>
		public int arop() {
			return (int)(this.levelCamera.apbz().x + (float)(GlobalVars.GetScreenWidth() / 2));
		}

		public NPCManager arnm() {
			return this.npcManager;
		}

		public PetManager arnn() {
			return this.petManager;
		}

		/// <summary>
		/// Returns null unless the design implements ILHauntedHouse.
		/// </summary>
		public SanManager GetSanManager() {
			if (this.levelDesign != null && this.levelDesign is ILHauntedHouse) {
				return (this.levelDesign as ILHauntedHouse).__nf54b6bd467e5893e66a69e5e();
			}
			return null;
		}

		/// <summary>
		/// Builds a new list on every call, with static objects first and dynamic objects after;
		/// ShowCollider walks it.
		/// </summary>
		public List<ICollision> getOtherNPCs() {
			List<ICollision> collisions = new List<ICollision>();
			List<BaseStaticObject> staticObjects = this.staticObjectManager.GetObjectListMix();
			List<ICollision> dynamicObjects = this.dynamicObjectManager.arlh();
			int i = 0;
			for (i = 0; i < staticObjects.Count; i++) {
				collisions.Add(staticObjects[i]);
			}
			for (i = 0; i < dynamicObjects.Count; i++) {
				collisions.Add(dynamicObjects[i]);
			}
			return collisions;
		}

		public StaticObjectManager arnq() {
			return this.staticObjectManager;
		}

		public DynamicObjectManager arnr() {
			return this.dynamicObjectManager;
		}

		public ParticleManager arns() {
			return this.particleManager;
		}

		public ShurikenParticleManager arnt() {
			return this.shurikenParticleManager;
		}

		public MixEffectManager arnu() {
			return this.mixEffectManager;
		}

		public int aror() {
			return this.levelId;
		}

		public int arot() {
			return this.levelType;
		}

		public int arov() {
			return this.levelVariant;
		}

		public int aroz() {
			return this.levelDesign.__na37473f76d4814e67eb34285();
		}

		public bool arpe() {
			return this.levelDesign.__nd41ab920863795a707bd1797();
		}

		public UIAudioManager arnv() {
			return this.uiAudioManager;
		}

		public bool arpf() {
			return this.isPvP;
		}

		public bool arpg() {
			return this.secondaryModeFlag;
		}

		public bool arph() {
			return this.networkFlag;
		}

		public NetworkView arnw() {
			return this.networkView;
		}

		public MonoWeaponStaticData getLevelConfig() {
			return this.weaponStaticData;
		}

		public AudioManager arny() {
			return this.audioManager;
		}

		public int arpb() {
			return this.uiManager.GetCombo().getComboKills();
		}

		public int arpd() {
			return this.uiManager.GetCombo().getMaxCombo();
		}

		public SkinnedMeshRenderer arnz() {
			return this.sceneManager.GetSkyObj();
		}

		public SceneWind aroa() {
			return this.sceneManager.GetSceneWind();
		}

		#endregion

		public void ahak(float value) {
			this.levelDesign.__ncbc2e44043c8b5adad4fc1a9(value);
		}

		/// <summary>
		/// Keeps the largest value seen: calls with 5, then 3, leave 5.
		/// </summary>
		public void ahak(int value) {
			this.bestValue.value = Mathf.Max(this.bestValue.value, value);
		}

		#region Coroutines

		/// <summary>
		/// Does nothing if either the coroutine host or the action is null. Paused time is not
		/// counted toward the delay.
		/// </summary>
		public void ahal(System.Action action, float delay) {
			if (this.ahaj != null && action != null) {
				this.ahaj.StartCoroutine(this.DelayedInvokeRoutine(action, delay));
			}
		}

		/// <summary>
		/// Waits through arpk, then runs the action once.
		/// </summary>
		private IEnumerator DelayedInvokeRoutine(System.Action action, float delay) {
			yield return this.ahaj.StartCoroutine(this.arpk(delay));
			action();
			yield break;
		}

		/// <summary>
		/// repeatCount is a float compared with 0: 2.5 runs the action three times (2.5, 1.5, 0.5),
		/// while 0 or a negative value runs it none.
		/// </summary>
		public void ahak(System.Action action, float interval, float repeatCount = 1f) {
			if (this.ahaj != null) {
				if (action != null) {
					this.ahaj.StartCoroutine(this.RepeatInvokeRoutine(action, interval, repeatCount));
				}
			}
		}

		private IEnumerator RepeatInvokeRoutine(System.Action action, float interval, float repeatCount) {
			while (repeatCount > 0f) {
				yield return this.ahaj.StartCoroutine(this.arpk(interval));
				action();
				repeatCount -= 1f;
			}
			yield break;
		}

		/// <summary>
		/// Counts deltaTime only while the static MonoBasicLevel.levelManager reports no pause. A
		/// duration of 0 or less ends at once without yielding a frame.
		/// </summary>
		public IEnumerator arpk(float duration) {
			float elapsed = 0f;
			while (elapsed < duration) {
				if (!MonoBasicLevel.levelManager.arpa()) {
					elapsed += Time.deltaTime;
				}
				yield return null;
			}
			yield break;
		}

		#endregion
		
		#region Bounds

		/// <summary>
		/// Uses the camera's own range when apbw() is true; otherwise returns (minX, maxX) as x and
		/// y.
		/// </summary>
		public Vector2 ahak(Vector3 position) {
			if (this.levelCamera.apbw()) {
				return this.levelCamera.ajm(position);
			}
			return new Vector2((float)this.minX, (float)this.maxX);
		}

		/// <summary>
		/// Clamps z to [minZ, maxZ] and x to [minX, maxX], then derives y from z. With maxZ 300, z
		/// 350 becomes 300, and y is 300 × agxh.
		/// </summary>
		public Vector3 arpj(Vector3 position) {
			if (position.z > (float)this.aroh()) {
				position.z = (float)this.aroh();
			}
			else if (position.z < (float)this.arof()) {
				position.z = (float)this.arof();
			}
			if (position.x > (float)this.arol()) {
				position.x = (float)this.arol();
			}
			else if (position.x < (float)this.aroj()) {
				position.x = (float)this.aroj();
			}
			position.y = position.z * LevelConstants.agxh;
			return position;
		}

		/// <summary>
		/// The side margin grows with the distance from maxZ − 50. With maxZ 300 and z 100, |100 +
		/// 50 − 300| is 150, giving a margin of 45. For a view of 360 to 1640, x must lie strictly
		/// between 405 and 1595. z must also lie strictly inside the z bounds.
		/// </summary>
		public bool ahax(float x, float z) {
			return x - Mathf.Abs(z + 50f - this.aroh()) * 0.3f > this.aron() && x + Mathf.Abs(z + 50f - this.aroh()) * 0.3f < this.arop() && z > this.arof() && z < this.aroh();
		}
		#endregion

		public SceneManager arob() {
			return this.sceneManager;
		}

		/// <summary>
		/// Time-driven designs keep ticking in state 11 and reactivate audio on resume.
		/// </summary>
		public bool arpi() {
			return this.levelDesign is LevelDesignTimeDriven;
		}

		public bool IsLargeMap() {
			return this.levelDesign.IsLargeMap();
		}

		public bool IsHeroLanternMap() {
			return this.levelDesign.IsHeroLanternMap();
		}

		/// <summary>
		/// Queues a callback to fire once the main hero's x passes the given x.
		/// </summary>
		public void ahak(float x, System.Action action) {
			ToCreatePatternMeta toCreatePatternMeta = new ToCreatePatternMeta(x, action);
			this.pendingPatterns.Add(toCreatePatternMeta);
		}

		/// <summary>
		/// Fires a callback when its x is below the main hero's x. Stepping index back after
		/// RemoveAt keeps the entry shifted into that slot from being skipped. Patterns a callback
		/// adds are appended and are checked in the same pass.
		/// </summary>
		private void SpawnPendingPatterns() {
			float playerX = this.playerManager.arrm().__nbd4fc42a21f1f860a1030e6e().x;
			int index = 0;
			while (index < this.pendingPatterns.Count) {
				if (this.pendingPatterns[index].ahek() < playerX) {
					ToCreatePatternMeta toCreatePatternMeta = this.pendingPatterns[index];
					toCreatePatternMeta.GetCallback().Invoke();
					this.pendingPatterns.RemoveAt(index);
					index--;
				}
				index++;
			}
		}

		/// <summary>
		/// A ratchet: minX rises to camera x − 960 whenever that exceeds it, and never falls.
		/// Camera 1200 sets 240, and a later camera 1000 leaves it at 240.
		/// </summary>
		private void UpdateLeftBound() {
			if (this.lockLeftBound && this.minX + 960 < this.levelCamera.apbz().x) {
				this.minX = (int)(this.levelCamera.apbz().x - 960f);
			}
		}

		#region Call forms

		// The level's classes reach the manager's parts under these names.

		public BasicPlayer GetPlayer() { return this.arnk(); }
		public BasicPlayer getLocalPlayer() { return this.arnk(); }
		public BasicPlayer GetPlayerEntity() { return this.arnk(); }
		public BasicPlayer getPlayerController() { return this.arnk(); }
		public BasicPlayer getMsManager() { return this.arnk(); }
		public BasicPlayer GetMainPlayer() { return this.arnk(); }
		public BasicPlayer getCurrentPlayer() { return this.arnk(); }
		public BasicPlayer GetLocalPlayer() { return this.arnk(); }
		public BasicPlayer GetMainCharacter() { return this.arnk(); }
		public BasicPlayer GetMainChar() { return this.arnk(); }
		public BasicPlayer GetLocalCharacter() { return this.arnk(); }
		public BasicPlayer GetClientPlayer() { return this.arnk(); }
		public BasicPlayer GetActivePlayer() { return this.arnk(); }
		public BasicPlayer getPlayerEntity() { return this.arnk(); }
		public BasicPlayer getPlayer() { return this.arnk(); }
		public BasicPlayer GetPlayerLead() { return this.arnk(); }
		public BasicPlayer GetMainHeroAgent() { return this.arnk(); }
		public BasicPlayer GetClipPlayer() { return this.arnk(); }
		public BasicPlayer GetPlayerController() { return this.arnk(); }
		public BasicPlayer GetThrongPosition() { return this.arnk(); }

		/// <summary>
		/// These forwarders return the second hero (the partner or the PvP opponent).
		/// </summary>
		public BasicPlayer getPlayer2() { return this.aroe(); }
		public BasicPlayer GetRightHeroAgent() { return this.aroe(); }

		public PlayerManager GetPlayerManager() { return this.arnl(); }
		public PlayerManager GetPlayerMgr() { return this.arnl(); }
		public PlayerManager GetLevelState() { return this.arnl(); }
		public PlayerManager GetPlayerPool() { return this.arnl(); }

		public NPCManager GetNpcManager() { return this.arnm(); }
		public NPCManager GetNPCManager() { return this.arnm(); }
		public NPCManager getNpcManager() { return this.arnm(); }
		public NPCManager GetNPCMgr() { return this.arnm(); }
		public NPCManager GetNPCPool() { return this.arnm(); }
		public NPCManager GetEnemyManager() { return this.arnm(); }
		public NPCManager monsterCreaturesManager() { return this.arnm(); }
		public NPCManager GetEntityManager() { return this.arnm(); }
		public NPCManager GetCharacterManager() { return this.arnm(); }

		public DynamicObjectManager GetDynamicObjectManager() { return this.arnr(); }
		public DynamicObjectManager getDynamicObjectManager() { return this.arnr(); }
		public DynamicObjectManager DynamicObjectManager() { return this.arnr(); }
		public DynamicObjectManager func_acb() { return this.arnr(); }
		public DynamicObjectManager GetDynamicEntityManager() { return this.arnr(); }
		public DynamicObjectManager GetWingmanManager() { return this.arnr(); }
		public DynamicObjectManager GetEntityController() { return this.arnr(); }
		public DynamicObjectManager GetNpcModelFactory() { return this.arnr(); }
		public DynamicObjectManager bulletFactory() { return this.arnr(); }
		public DynamicObjectManager getAreaPool() { return this.arnr(); }
		public DynamicObjectManager getBulletManager() { return this.arnr(); }
		public DynamicObjectManager GetPoolManager() { return this.arnr(); }
		public DynamicObjectManager getPoolManager() { return this.arnr(); }
		public DynamicObjectManager GetGameItemManager() { return this.arnr(); }
		public DynamicObjectManager GetFlightNpcManager() { return this.arnr(); }
		public DynamicObjectManager GetDynamicObjectFactory() { return this.arnr(); }
		public DynamicObjectManager GetLevelExplosionManager() { return this.arnr(); }
		public DynamicObjectManager GetEffectFactory() { return this.arnr(); }
		public DynamicObjectManager GetLevelExplosionDataSource() { return this.arnr(); }
		public DynamicObjectManager getDynamicCreationManager() { return this.arnr(); }
		public DynamicObjectManager GetBarrierDCManager() { return this.arnr(); }
		public DynamicObjectManager GetMonsterDCManager() { return this.arnr(); }
		public DynamicObjectManager GetMonsterGenerator() { return this.arnr(); }
		public DynamicObjectManager GetLevelAttackManager() { return this.arnr(); }
		public DynamicObjectManager GetLevelBarrierDataSource() { return this.arnr(); }
		public DynamicObjectManager GetMatcher() { return this.arnr(); }
		public DynamicObjectManager GetNpc470AttackSystem() { return this.arnr(); }

		public StaticObjectManager GetLevelUtil() { return this.arnq(); }
		public StaticObjectManager GetChestManager() { return this.arnq(); }
		public StaticObjectManager GetObjectMgr() { return this.arnq(); }
		public StaticObjectManager GetDropManager() { return this.arnq(); }
		public StaticObjectManager GetBarrierController() { return this.arnq(); }
		public StaticObjectManager GetBarrierPool() { return this.arnq(); }

		public ParticleManager GetParticleManager() { return this.arns(); }
		public ParticleManager GetParticlePool() { return this.arns(); }
		public ParticleManager GetParticleController() { return this.arns(); }
		public ParticleManager GetParticleCtrl() { return this.arns(); }
		public ParticleManager GetSfxController() { return this.arns(); }
		public ParticleManager getWorldSfxSystem() { return this.arns(); }
		public ParticleManager GetEffectManager() { return this.arns(); }
		public ParticleManager getEffectManager() { return this.arns(); }
		public ParticleManager getCachedObject() { return this.arns(); }
		public ParticleManager GetShadowManager() { return this.arns(); }
		public ParticleManager GetShadowParticlesManager() { return this.arns(); }
		public ParticleManager GetShadowParticleManager() { return this.arns(); }
		public ParticleManager GetBulletFeedbackParticleManager() { return this.arns(); }
		public ParticleManager GetParticleFactory() { return this.arns(); }
		public ParticleManager GetLevelEffectDataSource() { return this.arns(); }
		public ParticleManager GetLevelShootEffectDataSource() { return this.arns(); }
		public ParticleManager GetShadowPS() { return this.arns(); }
		public ParticleManager GetFx() { return this.arns(); }
		public ParticleManager fx() { return this.arns(); }
		public ParticleManager GetFxManager() { return this.arns(); }
		public ParticleManager getVFXController() { return this.arns(); }
		public ParticleManager GetShurikenParticleCtrl() { return this.arns(); }

		public ShurikenParticleManager GetShurikenParticleManager() { return this.arnt(); }
		public ShurikenParticleManager GetShurikenManager() { return this.arnt(); }
		public ShurikenParticleManager GetShurikenPool() { return this.arnt(); }
		public ShurikenParticleManager GetShurikenParticlePool() { return this.arnt(); }
		public ShurikenParticleManager GetLevelShurikenParticleManager() { return this.arnt(); }
		public ShurikenParticleManager GetFxHandler() { return this.arnt(); }
		public ShurikenParticleManager getParticleManager() { return this.arnt(); }

		public MixEffectManager GetMultiEffectController() { return this.arnu(); }
		public MixEffectManager GetEffectsManager() { return this.arnu(); }

		public BasicCamera GetCameraController() { return this.arnh(); }
		public BasicCamera GetCameraControler() { return this.arnh(); }
		public BasicCamera GetCameraShaker() { return this.arnh(); }
		public BasicCamera GetMainCamera() { return this.arnh(); }
		public BasicCamera GetCameraCtrl() { return this.arnh(); }
		public BasicCamera GetCameraManager() { return this.arnh(); }
		public BasicCamera GetInteractiveCameraManager() { return this.arnh(); }
		public BasicCamera GetLevelCamera() { return this.arnh(); }
		public BasicCamera getCameraUpdate() { return this.arnh(); }
		public BasicCamera getCameraQuake() { return this.arnh(); }
		public BasicCamera GetCameraMover() { return this.arnh(); }
		public BasicCamera GetMonoWorldCamera() { return this.arnh(); }
		public BasicCamera GetCameraAnimationManager() { return this.arnh(); }
		public BasicCamera GetLevelCameraManager() { return this.arnh(); }
		public BasicCamera getScreenControl() { return this.arnh(); }
		public BasicCamera shake() { return this.arnh(); }
		public BasicCamera GetLevelController() { return this.arnh(); }

		public InLevelUIManagerV3 GetLevelMainUI() { return this.arnj(); }
		public InLevelUIManagerV3 GetUIManager() { return this.arnj(); }
		public InLevelUIManagerV3 getInLevelUIManager() { return this.arnj(); }
		public InLevelUIManagerV3 GetDamageTextManager() { return this.arnj(); }
		public InLevelUIManagerV3 GetHud() { return this.arnj(); }
		public InLevelUIManagerV3 getHUDUIManager() { return this.arnj(); }
		public InLevelUIManagerV3 GetShrinkableBar() { return this.arnj(); }
		public InLevelUIManagerV3 GetUIDamageNumberActor() { return this.arnj(); }
		public InLevelUIManagerV3 GetMonoLevelDesignManager() { return this.arnj(); }
		public InLevelUIManagerV3 GetPostEffect() { return this.arnj(); }

		public AudioManager GetAudioManager() { return this.arny(); }
		public AudioManager getBgm() { return this.arny(); }
		public AudioManager GetSoundManager() { return this.arny(); }
		public AudioManager getSoundManager() { return this.arny(); }
		public AudioManager getAudioManager() { return this.arny(); }
		public AudioManager GetAudioRegister() { return this.arny(); }
		// The carnival stage's bars, lights and ring read the music's spectrum bands from here.
		public AudioManager getAmpManager() { return this.arny(); }

		public LevelScorer getLevelScorer() { return this.arne(); }
		public LevelScorer GetCurLevelStatistics() { return this.arne(); }
		// The meta of the level being played, as the map keeps it.
		public LevelMetaDataV2 GetCurLevelMeta() { return MapGeneralLogicV2.GetLevelMetaData((short)LevelGeneralLogicV2.GetCurrentLevelID()); }
		public LevelScorer GetStatistics() { return this.arne(); }
		public LevelScorer GetLevelStatistics() { return this.arne(); }
		public LevelScorer getMLManager() { return this.arne(); }
		public LevelScorer GetMonsterTideDirector() { return this.arne(); }
		public LevelDataCollector getBattleMode() { return this.arnf(); }
		public LevelDataCollector GetEntityGroupManager() { return this.arnf(); }
		public LevelDataCollector GetExecutionManager() { return this.arnf(); }

		public BaseLevelDesign GetLevelDesign() { return this.arng(); }
		/// <summary>
		/// Returns null when the design is not a BaseLevelDesignExt.
		/// </summary>
		public BaseLevelDesignExt GetLevelData() { return this.levelDesign as BaseLevelDesignExt; }
		public BaseLevelDesign GetBattleArea() { return this.arng(); }
		public BaseLevelDesign GetLevelMap() { return this.arng(); }
		public BaseLevelDesign GetLevelLogic() { return this.arng(); }
		public BaseLevelDesign GetLevelScriptActions() { return this.arng(); }
		public BaseLevelDesign GetCurrentLevelConfig() { return this.arng(); }
		public BaseLevelDesign GetFactionCounter() { return this.arng(); }
		private FactionGeneralLogic factionGeneralLogic;
		/// <summary>The opposing faction's shared HP in this level, made on first use.</summary>
		public FactionGeneralLogic GetFactionGeneralLogic() { return this.factionGeneralLogic ?? (this.factionGeneralLogic = new FactionGeneralLogic()); }
		private JumpDirector jumpDirector;
		/// <summary>What the level's buttons report to, made on first use.</summary>
		public JumpDirector GetJumpDirector() { return this.jumpDirector ?? (this.jumpDirector = new JumpDirector()); }
		private TestDataManager testDataManager;
		/// <summary>The weapon and costume ids a weapon test runs with, made on first use.</summary>
		public TestDataManager GetTestDataManager() { return this.testDataManager ?? (this.testDataManager = new TestDataManager()); }
		private ITombstoneOwner tombstoneOwner;
		/// <summary>What takes over an exploding tombstone in this level; none unless one is set.</summary>
		public ITombstoneOwner GetTombstoneOwner() { return this.tombstoneOwner; }
		private LevelBuffManager levelBuffManager;
		/// <summary>The level's buff state, made on first use; no level is entered from a level record yet.</summary>
		public LevelBuffManager getLevelBuffManager() { return this.levelBuffManager ?? (this.levelBuffManager = new LevelBuffManager(false)); }
		/// <summary>
		/// Replaces any previous owner; null clears it.
		/// </summary>
		public void SetTombstoneOwner(ITombstoneOwner owner) { this.tombstoneOwner = owner; }

		public SceneManager GetCurrentMap() { return this.arob(); }
				public SceneManager GetEnvironmentManager() { return this.arob(); }
		public SceneManager GetDecorationHandler() { return this.arob(); }
		public SceneManager GetGroundManager() { return this.arob(); }
		public SceneManager getMap() { return this.arob(); }

		public SceneWind GetSceneWindObjectManager() { return this.aroa(); }
		public SceneWind getSceneInteractiveController() { return this.aroa(); }

		public int GetLevelId() { return this.aror(); }
		public int getCurrentLevelID() { return this.aror(); }
		public int GetCurrentLevelId() { return this.aror(); }
		public int GetLevelID() { return this.aror(); }
		public int LevelId() { return this.aror(); }
		public int getCurrLevelID() { return this.aror(); }
		public int getNPC_LevelId() { return this.aror(); }
		public int getLevelID() { return this.aror(); }
		public int getLevelId() { return this.aror(); }
		public int GetFightLevelID() { return this.aror(); }
		public int getNodeId() { return this.aror(); }

		public int getLevelIndex() { return this.aroz(); }
		public int GetMonsterLevel() { return this.aroz(); }
		public int GetLevelGUID() { return this.aroz(); }
		public int GetStageLevel() { return this.aroz(); }
		public int GetModeIndex() { return this.aroz(); }

		/// <summary>
		/// The difficulty captured by the constructor, which also indexes the level-key table in
		/// the finish packet.
		/// </summary>
		public int GetDifficulty() { return this.levelDifficulty; }

		public int getLevelType() { return this.arot(); }
		public int GetLevelType() { return this.arot(); }

		/// <summary>
		/// The same design value the constructor passed to SceneManager.
		/// </summary>
		public int GetSceneID() { return this.levelDesign.agbz(); }

		public bool IsPaused() { return this.arpa(); }
		public bool isPaused() { return this.arpa(); }
		public bool IsLevelPaused() { return this.arpa(); }
		public bool isPausing() { return this.arpa(); }
		public bool IsLevelPause() { return this.arpa(); }
		public bool IsGamePaused() { return this.arpa(); }
		public bool IsWorldPause() { return this.arpa(); }
		public bool IsPause() { return this.arpa(); }
		public bool IsGamePause() { return this.arpa(); }
		public bool isPause() { return this.arpa(); }
		public bool MonsterPaused() { return this.arpa(); }
		public bool IsPauseLogicLevel() { return this.arpa(); }
		public bool IsMapLogicPause() { return this.arpa(); }
		public bool IsNodeTimePause() { return this.arpa(); }
		public bool isPausingByNPCReview() { return this.arpa(); }

		public bool isStarted() { return this.arog(); }
		public bool IsStarted() { return this.arog(); }
		// The battle has begun: the level is past its start (the intro, state 0), in whatever state now.
		public bool IsBattleStart() { return !this.arnc(); }

		// The countdown that opens a round once the level runs: it lasts as long as the PvP intro
		// (stateDurations[8]) and is counted on the play time, so it goes only while the level runs.
		public float GetCountDown() { return Mathf.Max(0f, LevelManagerV2.stateDurations[8] - this.levelScorer.arqe()); }
		/// <summary>
		/// With stateDurations[8] 3 and arqe() 3.2, the countdown clamps to 0 and this returns
		/// true.
		/// </summary>
		public bool IsCountDownEnd() { return this.GetCountDown() <= 0f; }

		public bool IsLevelEnd() { return this.aros(); }
		// The level's outcome as the audio reads it once the level has ended.
		public bool IsLevelFail() { return this.aros() && !this.levelWon; }
		/// <summary>
		/// Reads the main hero's apos() directly, whatever the level state.
		/// </summary>
		public bool IsLoseLevel() { return this.arnk().apos(); }
		/// <summary>
		/// True only in state 9, the state ahau enters.
		/// </summary>
		public bool IsLevelInBlackScreen() { return this.state == 9; }
		public bool IsLevelEnded() { return this.aros(); }
		public bool IsGameOver() { return this.aros(); }
		public bool isStageClear() { return this.aros(); }

		public bool IsMultiplayer() { return this.arpf(); }
		public bool IsVersusLevel() { return this.arpf(); }
		public bool isPVPMode() { return this.arpf(); }
		public bool isTrialLevel() { return this.arpf(); }

		public bool IsInDialog() { return this.arok(); }

		// The quit dialog stands while the level is in state 4 (isQuitDialog), as InLevelUIManagerV3 shows it.

		public int GetMinZ() { return this.arof(); }
		/// <summary>
		/// Returns the x lower bound (aroj), which UpdateLeftBound can raise, while the names
		/// around it return the z bound.
		/// </summary>
		public int GetMoveArea_Lower() { return this.aroj(); }
		public int getMapBottom() { return this.arof(); }
		public int GetMapBottom() { return this.arof(); }
		public int DownLineZ() { return this.arof(); }
		public int getMinimumZ() { return this.arof(); }
		public int GetMapSouthernLimit() { return this.arof(); }
		public int GetMoveAreaZ_Low() { return this.arof(); }
		public int GetLevelBatlleAreaZMin() { return this.arof(); }
		public int getCameraZMin() { return this.arof(); }
		public int GetMainCameraMinZPos() { return this.arof(); }
		public int get24ControllerLowerScope() { return this.arof(); }
		public int GetMinimumPosZ() { return this.arof(); }
		public int GetLevelMinZ() { return this.arof(); }
		public int GetBackwardZ() { return this.arof(); }
		public int getMapMinDistance() { return this.arof(); }
		public int GetCameraBottom() { return this.arof(); }

		public int GetMaxZ() { return this.aroh(); }
		public int getMapUpper() { return this.aroh(); }
		public int GetMapTop() { return this.aroh(); }
		public int UpLineZ() { return this.aroh(); }
		public int getMaximumZ() { return this.aroh(); }
		public int GetMapNorthernLimit() { return this.aroh(); }
		public int GetMoveAreaZ_Hgh() { return this.aroh(); }
		public int GetLevelBatlleAreaZMax() { return this.aroh(); }
		public int getCameraZMax() { return this.aroh(); }
		public int GetMainCameraMaxZPos() { return this.aroh(); }
		public int get24ControllerUpperScope() { return this.aroh(); }
		public int GetMaximumPosZ() { return this.aroh(); }
		public int GetLevelMaxZ() { return this.aroh(); }
		public int GetForwardZ() { return this.aroh(); }
		public int getMapMaxDistance() { return this.aroh(); }
		public int GetCameraTop() { return this.aroh(); }

		public int GetMinX() { return this.aroj(); }
		public int getMapLeft() { return this.aroj(); }
		public int GetMapLeft() { return this.aroj(); }
		public int GetLevelMinX() { return this.aroj(); }
		public int getMapBeginPosX() { return this.aroj(); }
		public int GetLeftBorderX() { return this.aroj(); }
		public int GetScrollingX_Low() { return this.aroj(); }
		public int getYOfBottomRoad() { return this.aroj(); }

		public int GetMaxX() { return this.arol(); }
		public int getMapRight() { return this.arol(); }
		public int GetMapRight() { return this.arol(); }
		public int GetLevelMaxX() { return this.arol(); }
		public int getMapEndPosX() { return this.arol(); }
		public int GetRightBorderX() { return this.arol(); }
		public int GetScrollingX_Hgh() { return this.arol(); }
		public int getYOfTopRoad() { return this.arol(); }

		public int getVisibleXMin() { return this.aron(); }
		public int getCameraXMin() { return this.aron(); }
		public int GetCameraLeft() { return this.aron(); }
		public int GetCameraXLeftBoundary() { return this.aron(); }
		public int GetMapLeftEdger() { return this.aron(); }
		public int GetMinArea() { return this.aron(); }

		public int getVisibleXMax() { return this.arop(); }
		public int getCameraXMax() { return this.arop(); }
		public int GetCameraRight() { return this.arop(); }
		public int GetCameraXRightBoundary() { return this.arop(); }
		public int GetMaxArea() { return this.arop(); }

		/// <summary>
		/// These properties forward at read time, so mapLeftBound reflects the current minX after
		/// any ratchet.
		/// </summary>
		public BasicPlayer currentPlayer { get { return this.arnk(); } }
		public SimpleController inputManager { get { return this.arni(); } }
		public InLevelUIManagerV3 levelHud { get { return this.arnj(); } }
		public MonoBasicLevel CoroutineHost { get { return this.ahaj; } }
		public MonoBasicLevel coroutineRunner { get { return this.ahaj; } }
		public MonoBasicLevel mActivity { get { return this.ahaj; } }
		public MonoBasicLevel coroutineHandler { get { return this.ahaj; } }
		public MonoBasicLevel m_GameEntityManager { get { return this.ahaj; } }
		public int mapLeftBound { get { return this.aroj(); } }
		public int mapRightBound { get { return this.arol(); } }
		public int viewLeftBound { get { return this.aron(); } }
		public int CameraLeft { get { return this.aron(); } }
		public int viewRightBound { get { return this.arop(); } }

		/// <summary>
		/// Like ahal, these do nothing while the coroutine host is null, and they exclude paused
		/// time.
		/// </summary>
		public void DelayCall(System.Action action, float delay) { this.ahal(action, delay); }
		public void SetTimer(System.Action action, float delay) { this.ahal(action, delay); }
		public void delayInvoke(System.Action action, float delay) { this.ahal(action, delay); }
		public void setParameterUpdateCountdown(System.Action action, float delay) { this.ahal(action, delay); }
		/// <summary>
		/// Returns arpk's enumerator unstarted; a coroutine host must run it.
		/// </summary>
		public IEnumerator WaitSeconds(float duration) { return this.arpk(duration); }
		public IEnumerator Delay(float duration) { return this.arpk(duration); }
		public Vector2 GetWalkRangeX(Vector3 position) { return this.ahak(position); }
		public Vector2 GetStageBoundX(Vector3 position) { return this.ahak(position); }
		public Vector2 get24ControllerXScope(Vector3 position) { return this.ahak(position); }
		public Vector2 getPlayerfieldXRange(Vector3 position) { return this.ahak(position); }
		public Vector2 getCameraHorizontalArea(Vector3 position) { return this.ahak(position); }
		public Vector2 GetLimitedRangeTByRoomID(Vector3 position) { return this.ahak(position); }
		public bool IsCollisionActivated(float x, float z) { return this.ahax(x, z); }
		/// <summary>
		/// Both forms go through ahak(bool), with its rewards and dialogs, not through arox.
		/// </summary>
		public void SetLevelFinish(bool won) { this.ahak(won); }
		public void SetLevelEnd(bool won) { this.ahak(won); }
		/// <summary>Slow-motion requests are counted; each AddSlowMotionCount is paired with a RemoveSlowMotionCount.</summary>
		public void AddSlowMotionCount() { this.slowMotionCount++; }
		public void RemoveSlowMotionCount() { this.slowMotionCount--; }

		/// <summary>
		/// Debug: marks every collision object of the level (getOtherNPCs) at its position with its radius
		/// in the gizmo overlay, whose popups fade on their own.
		/// </summary>
		public void ShowCollider(bool show) {
			// Passing false returns without removing popups already shown.
			if (!show) {
				return;
			}
			foreach (ICollision collision in this.getOtherNPCs()) {
				MonoGizmoManager.GetInstance().PopupTextAtWorld(collision.GetPosition(), "R" + collision.GetRadius());
			}
		}
		/// <summary>
		/// pause chooses 4 or 2 through ahay; resume and continuePlay both return to state 1.
		/// </summary>
		public void pause() { this.ahay(); }
		public void resume() { this.ahbb(); }
		public void continuePlay() { this.ahbb(); }

		#endregion

	}
}
