/*
 * Builds a world boss info popup. Awake wires four buttons and a gray touch cover, then fills the
 * rank, score and time labels from WorldBossGeneralLogic, and the text depends on whether the
 * current boss item is open. It then calls Init to build a reward view with one or two tabs. Each
 * tab switch replaces up to three reward icons with ones built from the last or next rank reward.
 * Start pauses music and sound effects and Destroy resumes them. Update polls every control each
 * frame unless a blocking dialog or the chat window is present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace QuavaVan
{
	public class MonoWorldBossPanel : MonoBehaviour
	{
		public const int OPEN_TIME_TEXT_ID = 10809;
		public const int NEXT_RANK_REWARD_TEXT_ID = 10808;
		public const int RULES_TITLE_TEXT_ID = 10812;
		public const int LAST_RANK_REWARD_TEXT_ID = 14367;
		private const int WORLD_BOSS_RANK_LABEL_TEXT_ID = 10054;
		private const int WORLD_BOSS_SCORE_LABEL_TEXT_ID = 10916;
		private const int WORLD_BOSS_OPEN_NEXT_BOSS_LABEL_TEXT_ID = 19978;
		private const int WORLD_BOSS_END_BOSS_LABEL_TEXT_ID = 19979;
		private const int WORLD_BOSS_RANK_NOT_READY_TEXT_ID = 14306;
		private const int WORLD_BOSS_CLOSE_RANK_NOT_READY_TEXT_ID = 14335;
		private const int WORLD_BOSS_CLOSE_SCORE_NOT_READY_TEXT_ID = 14336;
		private const int WORLD_BOSS_RANK_NOT_OPEN_TEXT_ID = 19977;
		private const int WORLD_BOSS_OPEN_REST_TIME_TEXT_ID = 19975;
		private const int NONGAUZE_HELPER_TEXT_ID = 10463;
		private const int NONGAUZE_STATEMENT_TEXT_ID = 19946;
		private const int NONGAUZE_RETURN_TEXT_ID = 10012;
		private const int NONGAUZE_INSTRUCTION_TEXT_ID = 19941;
		private const int NONGAUZE_PRE_SCORE_TEXT_ID = 19940;
		
		/// <summary>
		/// Tab indices passed to TabManagerBase and kept in curTab. The rank tab (0) always exists.
		/// The reward tab (1) only exists while the boss is open.
		/// </summary>
		private const int RANK_TAB = 0;
		private const int REWARD_TAB = 1;
		
		private GeneralFunctionButtonBase helperButton;
		private GeneralFunctionButtonBase showRankButton;
		private GeneralFunctionButtonBase showAwardButton;
		private GeneralFunctionButtonBase returnButton;
		
		private TabManagerBase awardTabManager;
		
		private SimpleRectButtonBase awardButton1;
		private SimpleRectButtonBase awardButton2;
		private SimpleRectButtonBase awardButton3;
		
		private TouchEventListener touchGrayCover;
		/// <summary>
		/// Static, so it is shared by every instance and kept after the panel closes. Init restores
		/// the tab that either switch method last chose.
		/// </summary>
		private static int curTab = 0;
		
		public void Awake()
		{
			// Buttons are looked up by child name under this panel. They only react through
			// Update, so they ignore input while a blocking dialog exists.
			this.helperButton = new GeneralFunctionButtonBase(this.transform.Find("HelperButton"), new
				Action(this.HelperCallBack), 50, 50);
			this.showRankButton = new GeneralFunctionButtonBase(this.transform.Find("ShowRankButton"), new
				Action(this.ShowRankCallBack), 128, 40);
			this.showAwardButton = new GeneralFunctionButtonBase(this.transform.Find("ShowAwardButton"), new 								Action(this.ShowAwardCallBack), 128, 40);
			this.returnButton = new GeneralFunctionButtonBase(this.transform.Find("ReturnButton"), new 						Action(this.ReturnCallBack), 128, 40);
			CommonMenuUIData.AddTextMesh(this.transform.Find("ShowRankButton/ButtonText"), NONGAUZE_HELPER_TEXT_ID, CommonMenuUIData.DEFAULT_BUTTON_COLOR, true, new object[0]);
			CommonMenuUIData.AddTextMesh(this.transform.Find("ShowAwardButton/ButtonText"), NONGAUZE_STATEMENT_TEXT_ID, 					CommonMenuUIData.DEFAULT_BUTTON_COLOR, true, new object[0]);
			CommonMenuUIData.AddTextMesh(this.transform.Find("ReturnButton/ButtonText"), NONGAUZE_RETURN_TEXT_ID, 							CommonMenuUIData.DEFAULT_BUTTON_COLOR, true, new object[0]);
			// Touches on the cover go to the two-argument ReturnCallBack, which closes the panel
			// only when isInside is false.
			this.touchGrayCover = new TouchEventListener(this.transform, 430, 430, null, new TouchEventListener.OnTouchCallBack(this.ReturnCallBack));
			// The labels default to empty. When the world boss status check fails, the three
			// labels are still created but show nothing, and TitleLabel is never set.
			string rankString = string.Empty;
			string scoreString = string.Empty;
			string restTimeString = string.Empty;
			if (WorldBossGeneralLogic.CheckWorldBossOpenStatus())
			{
				BossItem item = WorldBossGeneralLogic.GetCurBossItem();
				if (item.IsOpen())
				{
					rankString = LocalizationGeneralLogicData.GetTextString(WORLD_BOSS_OPEN_NEXT_BOSS_LABEL_TEXT_ID) + ":" + WorldBossGeneralLogic.GetWorldBossUserRank();
					scoreString = LocalizationGeneralLogicData.GetTextString(WORLD_BOSS_END_BOSS_LABEL_TEXT_ID) + ":" + item.GetPlayerScore();
					// Time left until close. For a close time 2 days, 3 hours and 15 minutes
					// ahead, the D%, H% and M% placeholders become 2, 3 and 15. Seconds are
					// dropped, and a close time already past gives negative parts.
					TimeSpan leftTime = item.GetCloseDateTime() - DateTime.Now;
					restTimeString = LocalizationGeneralLogicData.GetTextString(WORLD_BOSS_OPEN_REST_TIME_TEXT_ID).Replace("D%", 						leftTime.Days.ToString()).Replace("H%", leftTime.Hours.ToString()).Replace("M%", leftTime.Minutes.ToString());
				}
				else
				{
					rankString = LocalizationGeneralLogicData.GetTextString(WORLD_BOSS_CLOSE_RANK_NOT_READY_TEXT_ID) + ":" + 			WorldBossGeneralLogic.GetWorldBossUserRank();
					scoreString = LocalizationGeneralLogicData.GetTextString(WORLD_BOSS_CLOSE_SCORE_NOT_READY_TEXT_ID) + ":" + 				item.GetPlayerScore();
					// A boss that is not open shows its open time instead of a countdown.
					restTimeString = LocalizationGeneralLogicData.GetTextString(OPEN_TIME_TEXT_ID) + ": " + item.GetOpenTime();
				}
				// Title chain: the player's score number picks a boss id, which is cast to short
				// and used as a map id. The first entry of that map's boss list then gives the
				// name text id.
				string bgTitleString = LocalizationGeneralLogicData.GetTextString(LocalizationGeneralLogicData.GetBossNameTextId(			MapGeneralLogicV2.GetMapDataByID((short)item.GetCurBossID(item.GetPlayerScoreNum())).GetBossIDList(0)));
				CommonMenuUIData.AddTextMesh(this.transform.Find("TitleLabel"), bgTitleString, CommonMenuUIData.DEFAULT_RANK_COLOR, 					true);
			}
			CommonMenuUIData.AddTextMesh(this.transform.Find("RankLabel"), rankString, CommonMenuUIData.DEFAULT_TEXT_COLOR, true);
			CommonMenuUIData.AddTextMesh(this.transform.Find("ScoreLabel"), scoreString, CommonMenuUIData.DEFAULT_TEXT_COLOR, true);
			CommonMenuUIData.AddTextMesh(this.transform.Find("LeftTimeLabel"), restTimeString, CommonMenuUIData.DEFAULT_TEXT_COLOR, 					true);
			// Init checks the open status again on its own rather than reusing the result above.
			Init();
		}
		
		public void Start()
		{
			// The audio stays paused for the panel's lifetime. Destroy resumes both music and
			// sound effects.
			GeneralUIHelper.PauseBGMPlaying(99f);
			GeneralUIHelper.PauseSEPlaying(new Vector3(1.2f, 1.2f, 1.2f));
		}
		
		public void Update()
		{
			// If any of these tags is found, the whole frame is skipped. Buttons, tabs, reward
			// icons and the gray cover then take no input beneath the dialog.
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || 				GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null || 				GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || GameObject.FindWithTag("StoryDialog") != null || 
				GameObject.FindWithTag("ChatWindow") != null || GameObject.FindWithTag("InsideWorldHelperDialog") != null)
			{
				return;
			}
			if (this.helperButton != null)
			{
				this.helperButton.Update();
			}
			if (this.showRankButton != null)
			{
				this.showRankButton.Update();
			}
			if (this.showAwardButton != null)
			{
				this.showAwardButton.Update();
			}
			if (this.returnButton != null)
			{
				this.returnButton.Update();
			}
			if (this.awardTabManager != null)
			{
				this.awardTabManager.Update();
			}
			// The award buttons are null when the reward list has fewer than three entries, or
			// right after a tab switch cleared them.
			if (this.awardButton1 != null)
			{
				this.awardButton1.Update();
			}
			if (this.awardButton2 != null)
			{
				this.awardButton2.Update();
			}
			if (this.awardButton3 != null)
			{
				this.awardButton3.Update();
			}
			if (this.touchGrayCover != null)
			{
				this.touchGrayCover.OnUpdate();
			}
		}
		
		/// <summary>
		/// Shared close path for both ReturnCallBack overloads and both detail callbacks. Unity
		/// defers Object.Destroy to the end of the frame, so the audio resume calls after it still
		/// run.
		/// </summary>
		public void Destroy()
		{
			UnityEngine.Object.Destroy(base.gameObject);
			GeneralUIHelper.ResumeBGMPlaying();
			GeneralUIHelper.ResumeSEPlaying();
		}
		
		private void HelperCallBack()
		{
			// The rules dialog is initialised with RULES_TITLE_TEXT_ID for both of its first two
			// ids. Its DespText body is then recoloured and replaced with the reward format text,
			// with newline characters from localization handled.
			GameObject dialogObj = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/General/GeneralBigSingleButtonDialog")) as GameObject);
			dialogObj.GetComponent<MonoGeneralSingleButtonDialog>().Init(RULES_TITLE_TEXT_ID, RULES_TITLE_TEXT_ID, 10012, null);
			Transform despTextTransform = dialogObj.transform.Find("DespText");
			despTextTransform.GetComponent<TextMesh>().color = CommonMenuUIData.DEFAULT_TEXT_COLOR;
			CommonMenuUIData.HandleNewLineCharFromLocalization(despTextTransform, WorldBossGeneralLogicData.getRewardFormatText());
		}
		
		/// <summary>
		/// Reuses an existing rank menu bar or creates one, selects page 2 and closes the map page
		/// manager. This panel itself stays open.
		/// </summary>
		private void ShowRankCallBack()
		{
			if (GameObject.FindWithTag("WorldBossRankMenuBar") == null)
			{
				(UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/Map/WorldBoss/WorldBossRankMenuBar")) as GameObject).name = "WorldBossRankMenuBar";
			}
			// The new bar is found by tag, so the prefab must carry the WorldBossRankMenuBar tag.
			// init only stores the page id; the bar applies it through Refresh in its Start.
			GameObject.FindWithTag("WorldBossRankMenuBar").GetComponent<MonoWorldBossRankMenuBar>().init(2);
			if (GameObject.FindWithTag("MapPageManager"))
			{
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
		}
		/// <summary>
		/// Same flow as ShowRankCallBack but selects page 5, which the menu bar treats as its
		/// reward page.
		/// </summary>
		private void ShowAwardCallBack()
		{
			if (GameObject.Find("WorldBossRankMenuBar") == null)
			{
				(UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/Map/WorldBoss/WorldBossRankMenuBar")) as GameObject).name = "WorldBossRankMenuBar";
			}
			GameObject.FindWithTag("WorldBossRankMenuBar").GetComponent<MonoWorldBossRankMenuBar>().init(5);
			if (GameObject.FindWithTag("MapPageManager"))
			{
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
		}

		private void ReturnCallBack()
		{
			this.Destroy();
		}

		/// <summary>
		/// Touch cover callback: a touch inside the panel is ignored.
		/// </summary>
		private void ReturnCallBack(bool isInside, TouchEventListener listener)
		{
			if (!isInside)
			{
				this.Destroy();
			}
		}
		
		/// <summary>
		/// Two tabs only when the status check passes and the current boss item is open. Otherwise
		/// there is one tab, and the NextRankAwardTab object is hidden by zero scale rather than
		/// removed.
		/// </summary>
		private void Init()
		{
			bool bossIsOpen = WorldBossGeneralLogic.CheckWorldBossOpenStatus() && WorldBossGeneralLogic.GetCurBossItem().IsOpen();
			int tabCount = !bossIsOpen ? 1 : 2;
			this.awardTabManager = new TabManagerBase(tabCount);
			
			SingleTabBase[] tabArray = new SingleTabBase[tabCount];
			
			Transform awardTabParent = this.transform.Find("AwardTabManager");
			// Tab 0 always exists, and its callback loads the last rank reward.
			tabArray[0] = new AwardTab(new Action(this.SwitchRankTabByName), awardTabParent.Find("RankAwardTab/TabUp"), awardTabParent.Find("RankAwardTab/TabDown"), RANK_TAB, awardTabManager);
			// Closed boss: tab 0 reads LAST_RANK_REWARD_TEXT_ID. Open boss: tab 0 uses text 14306
			// and tab 1 uses NEXT_RANK_REWARD_TEXT_ID.
			CommonMenuUIData.AddTextMesh(awardTabParent.Find("RankAwardTab/Name"), !bossIsOpen ? LAST_RANK_REWARD_TEXT_ID : 14306,
				CommonMenuUIData.DEFAULT_TEXT_COLOR, true);
			
			if (bossIsOpen)
			{
				tabArray[1] = new AwardTab(new Action(this.SwitchRewardTabByName), awardTabParent.Find("NextRankAwardTab/TabUp"), awardTabParent.Find("NextRankAwardTab/TabDown"), REWARD_TAB, awardTabManager);
				CommonMenuUIData.AddTextMesh(awardTabParent.Find("NextRankAwardTab/Name"), NEXT_RANK_REWARD_TEXT_ID, CommonMenuUIData.DEFAULT_TEXT_COLOR, true);
			}
			else
			{
				awardTabParent.Find("NextRankAwardTab").localScale = Vector3.zero;
			}
			awardTabManager.Init(tabArray);
			// Reselects the tab stored from an earlier switch, which starts as RANK_TAB.
			awardTabManager.SwitchTab(curTab);
		}

		/// <summary>
		/// Records the rank tab, removes old icons, then builds icons from the last rank reward. A
		/// null reward or null list leaves the tab empty.
		/// </summary>
		private void SwitchRankTabByName()
		{
			curTab = RANK_TAB;
			if (this.awardButton1 != null)
			{
				this.awardButton1.Destroy();
			}
			// Nulling after Destroy keeps Update from driving a destroyed button, and stops a
			// later switch from destroying it again.
			this.awardButton1 = null;
			if (this.awardButton2 != null)
			{
				this.awardButton2.Destroy();
			}
			this.awardButton2 = null;
			if (this.awardButton3 != null)
			{
				this.awardButton3.Destroy();
			}
			this.awardButton3 = null;

			RankRewardItem item = WorldBossGeneralLogic.GetLastRankReward();
			if (item != null)
			{
				List<RewardItem> iconItems = item.GetRewardItem();
				if (iconItems != null)
				{
					if (iconItems.Count > 0)
					{
						// Icons sit at x = -130, 0 and 130. Only the first three reward entries
						// are shown.
						this.awardButton1 = this.CreateButton(iconItems[0], new Vector3(-130f, -5f, -0.01f));
					}
					if (iconItems.Count > 1)
					{
						this.awardButton2 = this.CreateButton(iconItems[1], new Vector3(0f, -5f, -0.01f));
					}
					if (iconItems.Count > 2)
					{
						this.awardButton3 = this.CreateButton(iconItems[2], new Vector3(130f, -5f, -0.01f));
					}
				}
			}
		}

		/// <summary>
		/// Mirror of SwitchRankTabByName, but it records REWARD_TAB and reads the next rank reward.
		/// </summary>
		private void SwitchRewardTabByName()
		{
			curTab = REWARD_TAB;
			if (this.awardButton1 != null)
			{
				this.awardButton1.Destroy();
			}
			this.awardButton1 = null;
			if (this.awardButton2 != null)
			{
				this.awardButton2.Destroy();
			}
			this.awardButton2 = null;
			if (this.awardButton3 != null)
			{
				this.awardButton3.Destroy();
			}
			this.awardButton3 = null;

			RankRewardItem item = WorldBossGeneralLogic.GetNextRankReward();
			if (item != null)
			{
				List<RewardItem> iconItems = item.GetRewardItem();
				if (iconItems != null)
				{
					if (iconItems.Count > 0)
					{
						this.awardButton1 = this.CreateButton(iconItems[0], new Vector3(-130f, -5f, -0.01f));
					}
					if (iconItems.Count > 1)
					{
						this.awardButton2 = this.CreateButton(iconItems[1], new Vector3(0f, -5f, -0.01f));
					}
					if (iconItems.Count > 2)
					{
						this.awardButton3 = this.CreateButton(iconItems[2], new Vector3(130f, -5f, -0.01f));
					}
				}
			}
		}

		/// <summary>
		/// Type 1 builds an equipment icon that opens ShowEquipmentDetail. Type 2 or higher builds
		/// a non-equipment icon, passing the type itself, that opens ShowNonEquipmentDetail. Type 0
		/// or below throws InvalidStateException, which escapes the tab switch that called it.
		/// </summary>
		private SimpleRectButtonBase CreateButton(RewardItem info, Vector3 localPos)
		{
			if (info.getType() == 1)
			{
				EquipmentOnlyIconFrame btn = new EquipmentOnlyIconFrame(new EquipmentOnlyIconFrame.OnEquipment(this.ShowEquipmentDetail), info.getMetaID(), info.GetQuality(), info.GetItemType(), info.getBuyNum(), 0.85f, 1);
				// Parenting under AwardBackground makes localPos relative to that background.
				btn.GetGameObject().parent = this.transform.Find("AwardTabManager/AwardBackground");
				btn.GetGameObject().localPosition = localPos;
				// Only equipment icons get InitAnimation.
				btn.InitAnimation();
				return btn;
			}
			if (info.getType() >= 2)
			{
				NonEquipmentOnlyIconFrame btn = new NonEquipmentOnlyIconFrame(new NonEquipmentOnlyIconFrame.OnClick(this.ShowNonEquipmentDetail), info.getType(), 1f, info.getBuyNum(), 1);
				btn.GetGameObject().parent = this.transform.Find("AwardTabManager/AwardBackground");
				btn.GetGameObject().localPosition = localPos;
				return btn;
			}
			throw new MoleExceptions.InvalidStateException("Unknown type:" + info.getType());
		}
		
		/// <summary>
		/// Closes this panel and the map page manager first. The equipment detail page opens only
		/// if none named EquipmentDetailPageManager exists, and its component is then found by tag.
		/// </summary>
		private void ShowEquipmentDetail(EquipmentMetaBase meta)
		{
			this.Destroy();
			if (GameObject.FindWithTag("MapPageManager") != null)
			{
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
			if (GameObject.Find("EquipmentDetailPageManager") == null)
			{
				GameObject pageManager = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject;
				pageManager.name = "EquipmentDetailPageManager";
				MonoEquipmentDetailPageManager manager = GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
				manager.Init(meta, 53);
			}
		}
		
		/// <summary>
		/// Same flow as ShowEquipmentDetail for non-equipment rewards. The new page is found by
		/// name before Init gets the meta id.
		/// </summary>
		private void ShowNonEquipmentDetail(int metaID)
		{
			this.Destroy();
			if (GameObject.FindWithTag("MapPageManager") != null)
			{
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
			if (GameObject.Find("NonEquipmentDetailPageManager") == null)
			{
				GameObject pageManager = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/General/NonEquipmentDetailPageManager")) as GameObject;
				pageManager.name = "NonEquipmentDetailPageManager";
				GameObject.Find("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(metaID, 9);
			}
		}
	}
}
