/*
 * Runs the faction battle status panel, which shows the player's rank, points and time left. It
 * also offers buttons that open the rank or award tab of a FactionBattleMenuBar, a helper dialog,
 * a story replay button, and two award tabs that each show up to three reward icons. Awake builds
 * all of this, Update ticks each part only while no blocking dialog is open, and Destroy removes
 * the panel and slides the shared UI items out. The chosen award tab is kept in a static field, so
 * a reopened panel lands on the same tab. The story button plays each qualifying story plot in
 * turn and then reloads the panel through the map page manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QuavaVan
{
	public class MonoFactionBattleStatusPanel : MonoBehaviour
	{
		/// <summary>
		/// These are localization ids, but Awake and the other methods pass the same numbers as
		/// literals, so changing a constant alone changes no text.
		/// </summary>
		private const int RANK = 10054;

		private const int POINT = 10916;

		private const int RANK_CURRENT = 19978;

		private const int POINT_CURRENT = 19979;

		private const int OPEN_TIP = 14306;

		private const int GET_SCORE_TIP_1 = 14305;

		private const int BEFORE_FACTION_BATTLE = 19976;

		private const int RANKING = 10923;

		private const int FACTION_BATTLE_ENDED = 19977;

		private const int FACTION_BATTLE_BEGIN_IN = 19975;

		private const int FACTION_TASK = 14263;

		private const int FIGHT_TASK = 14264;

		private const int ShowRank = 10463;

		private const int ShowAward = 19946;

		private const int BACK = 10012;

		private const int SCORE_TITLE_TEXT = 19941;

		private const int SCORE_TIP_1 = 19940;

		/// <summary>
		/// Tab indices: 0 is the rank award tab and 1 is the score award tab, matching the tab
		/// array slots and the values of awardCurrentFocus.
		/// </summary>
		private const int LEFT = 0;

		private const int RIGHT = 1;

		private GeneralFunctionButtonBase helperButton;

		private GeneralFunctionButtonBase rankButton;

		private GeneralFunctionButtonBase awardButton;

		private GeneralFunctionButtonBase backButton;

		private GeneralFunctionButtonBase storyButton;

		private TabManagerBase awardPageManager;

		/// <summary>
		/// These are the left, middle and right reward icon slots; every award tab focus destroys
		/// them and builds them again.
		/// </summary>
		private SimpleRectButtonBase leftButton;

		private SimpleRectButtonBase middleButton;

		private SimpleRectButtonBase rightButton;

		private TouchEventListener touchListener;

		/// <summary>
		/// Static, so it outlives this panel and the next panel focuses the tab chosen last.
		/// </summary>
		private static int awardCurrentFocus;

		public void Awake()
		{
			// The helper button fills the shared helper dialog with the score title and tip text.
			helperButton = new GeneralFunctionButtonBase(base.transform.Find("HelperButton"), delegate
			{
				GameObject obj = NGUIToolsEX.FindChecked("MenusV2/Map/HelperDialog");
				obj.GetComponent<MonoHelperDialog>().SetTitleAndContent(19941, 19940);
			}, 50, 50);
			// Both tab buttons create the menu bar only if none exists, switch it to their own tab
			// (0 for rank, 1 for award), and then remove the map page.
			rankButton = new GeneralFunctionButtonBase(base.transform.Find("ShowRankButton"), delegate
			{
				if (GameObject.Find("FactionBattleMenuBar") == null)
				{
					UnityEngine.Object instance = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/FactionBattle/FactionBattleMenuBar"));
					// The rename is needed because Instantiate adds a (Clone) suffix, and the
					// GameObject.Find right after looks the bar up by this exact name.
					instance.name = "FactionBattleMenuBar";
				}
				GameObject gameObject = GameObject.Find("FactionBattleMenuBar");
				gameObject.GetComponent<MonoFactionBattleMenuBar>().SwitchTab(0);
				if ((bool)GameObject.FindWithTag("MapPageManager"))
				{
					GameObject gameObject2 = GameObject.FindWithTag("MapPageManager");
					gameObject2.GetComponent<MonoMapPageManager>().Destroy();
				}
			}, 128, 40);
			awardButton = new GeneralFunctionButtonBase(base.transform.Find("ShowAwardButton"), delegate
			{
				if (GameObject.Find("FactionBattleMenuBar") == null)
				{
					UnityEngine.Object instance = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/FactionBattle/FactionBattleMenuBar"));
					instance.name = "FactionBattleMenuBar";
				}
				GameObject gameObject = GameObject.Find("FactionBattleMenuBar");
				gameObject.GetComponent<MonoFactionBattleMenuBar>().SwitchTab(1);
				if ((bool)GameObject.FindWithTag("MapPageManager"))
				{
					GameObject gameObject2 = GameObject.FindWithTag("MapPageManager");
					gameObject2.GetComponent<MonoMapPageManager>().Destroy();
				}
			}, 128, 40);
			backButton = new GeneralFunctionButtonBase(base.transform.Find("ReturnButton"), delegate
			{
				Destroy();
			}, 128, 40);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("ShowRankButton/ButtonText"), 10463, CommonMenuUIData.BUTTON_TEXT_STYLE, true);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("ShowAwardButton/ButtonText"), 19946, CommonMenuUIData.BUTTON_TEXT_STYLE, true);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("ReturnButton/ButtonText"), 10012, CommonMenuUIData.BUTTON_TEXT_STYLE, true);
			// Releasing a touch on the background closes the panel through OnTouchBackground.
			touchListener = new TouchEventListener(base.transform, 430, 430, null, OnTouchBackground);
			// No rank yet (GetUserRank's int.MinValue) shows 0, as the other status panels show it.
			string text = LocalizationGeneralLogicData.GetLocString(19978) + ":" + Mathf.Max(0, FactionBattleGeneralLogic.GetUserRank());
			string text2 = LocalizationGeneralLogicData.GetLocString(19979) + ":" + FactionBattleGeneralLogic.GetUserFactionPoint();
			// Time left until the battle ends, split into day, hour and minute parts; with 1 day,
			// 3 hours and 20 minutes left, D%, H% and M% become 1, 3 and 20.
			TimeSpan timeSpan = FactionBattleGeneralLogic.GetFactionBattleEndDate() - DateTime.Now;
			string text3 = LocalizationGeneralLogicData.GetLocString(19975).Replace("D%", timeSpan.Days.ToString()).Replace("H%", timeSpan.Hours.ToString())
				.Replace("M%", timeSpan.Minutes.ToString());
			// An ended or invalid battle replaces all three texts with their final-result forms
			// and drops the countdown.
			if (FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_BATTLE_ENDED || FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_INVALID)
			{
				text = LocalizationGeneralLogicData.GetLocString(19976) + ":" + Mathf.Max(0, FactionBattleGeneralLogic.GetUserRank());
				text2 = LocalizationGeneralLogicData.GetLocString(10923) + ":" + FactionBattleGeneralLogic.GetUserFactionPoint();
				text3 = LocalizationGeneralLogicData.GetLocString(19977);
			}
			// The title depends on the player's faction: white picks 14263, and any other faction
			// picks 14264.
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("TitleLabel"), (FactionBattleGeneralLogic.GetSelfFactionID() == FactionID.FACTION_ID_WHITE) ? 14263 : 14264, CommonMenuUIData.ENHANCED_TEXT_STYLE, true);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("RankLabel"), text, CommonMenuUIData.ENABLE_TEXT_STYLE, false);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("ScoreLabel"), text2, CommonMenuUIData.ENABLE_TEXT_STYLE, false);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("LeftTimeLabel"), text3, CommonMenuUIData.ENABLE_TEXT_STYLE, false);
			// The tabs are set up before the story button, and FocusTab restores the tab saved in
			// awardCurrentFocus.
			InitAwardPageManager();
			SetupStoryButton();
		}

		public void Start()
		{
			GeneralUIHelper.TransItemFromLeftToCenter(99f);
			GeneralUIHelper.TransItemFromRightToCenter(new Vector3(1.2f, 1.2f, 1.2f));
		}

		public void Update()
		{
			// While any of these tagged dialogs or windows is open, the panel ignores input
			// entirely, so taps meant for them never reach its buttons.
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || GameObject.FindWithTag("StoryDialog") != null || GameObject.FindWithTag("ChatWindow") != null || GameObject.FindWithTag("InsideWorldHelperDialog") != null)
			{
				return;
			}
			if (helperButton != null)
			{
				helperButton.Update();
			}
			if (rankButton != null)
			{
				rankButton.Update();
			}
			if (awardButton != null)
			{
				awardButton.Update();
			}
			if (backButton != null)
			{
				backButton.Update();
			}
			if (awardPageManager != null)
			{
				awardPageManager.Update();
			}
			if (leftButton != null)
			{
				leftButton.Update();
			}
			if (middleButton != null)
			{
				middleButton.Update();
			}
			if (rightButton != null)
			{
				rightButton.Update();
			}
			if (touchListener != null)
			{
				touchListener.Update();
			}
			if (storyButton != null)
			{
				storyButton.Update();
			}
		}

		/// <summary>
		/// Object.Destroy takes effect at the end of the frame, so the slide-out calls below still
		/// run.
		/// </summary>
		public void Destroy()
		{
			UnityEngine.Object.Destroy(base.gameObject);
			GeneralUIHelper.TransItemFromVisibleToLeft();
			GeneralUIHelper.TransItemFromVisibleToRight();
		}

		private void OnTouchBackground(bool pressed, TouchEventListener listener)
		{
			// Closes on release, not on press.
			if (!pressed)
			{
				Destroy();
			}
		}

		private void InitAwardPageManager()
		{
			int num = 2;
			awardPageManager = new TabManagerBase(num);
			SingleTabBase[] array = new SingleTabBase[num];
			Transform transform = base.transform.Find("AwardTabManager");
			array[0] = new AwardTab(delegate
			{
				LeftTabFocus();
			}, transform.Find("RankAwardTab/TabUp"), transform.Find("RankAwardTab/TabDown"), 0, awardPageManager);
			array[1] = new AwardTab(delegate
			{
				RightTabFocus();
			}, transform.Find("ScoreAwardTab/TabUp"), transform.Find("ScoreAwardTab/TabDown"), 1, awardPageManager);
			CommonMenuUIData.BindSimpleLabel(transform.Find("RankAwardTab/Name"), 14306, CommonMenuUIData.ENABLE_TEXT_STYLE, true);
			CommonMenuUIData.BindSimpleLabel(transform.Find("ScoreAwardTab/Name"), 14305, CommonMenuUIData.ENABLE_TEXT_STYLE, true);
			awardPageManager.InitTabs(array);
			awardPageManager.FocusTab(awardCurrentFocus);
		}

		/// <summary>
		/// Shows the rank reward: it clears the old icons, then places up to three items at x of
		/// -130, 0 and 130. Items past the third are not shown, and a null reward or item list
		/// leaves all slots empty.
		/// </summary>
		private void LeftTabFocus()
		{
			awardCurrentFocus = 0;
			if (leftButton != null)
			{
				leftButton.Destroy();
			}
			leftButton = null;
			if (middleButton != null)
			{
				middleButton.Destroy();
			}
			middleButton = null;
			if (rightButton != null)
			{
				rightButton.Destroy();
			}
			rightButton = null;
			RankRewardItem rankRewardItem = FactionBattleGeneralLogic.GetRankRewardItem();
			if (rankRewardItem != null)
			{
				List<RewardItem> items = rankRewardItem.GetItems();
				if (items != null)
				{
					if (items.Count > 0)
					{
						leftButton = GetButtonByRewardItem(items[0], new Vector3(-130f, -5f, -0.01f));
					}
					if (items.Count > 1)
					{
						middleButton = GetButtonByRewardItem(items[1], new Vector3(0f, -5f, -0.01f));
					}
					if (items.Count > 2)
					{
						rightButton = GetButtonByRewardItem(items[2], new Vector3(130f, -5f, -0.01f));
					}
				}
			}
		}

		/// <summary>
		/// Same layout as LeftTabFocus, but it is fed by the best bonus reward instead of the rank
		/// reward.
		/// </summary>
		private void RightTabFocus()
		{
			awardCurrentFocus = 1;
			if (leftButton != null)
			{
				leftButton.Destroy();
			}
			leftButton = null;
			if (middleButton != null)
			{
				middleButton.Destroy();
			}
			middleButton = null;
			if (rightButton != null)
			{
				rightButton.Destroy();
			}
			rightButton = null;
			RankRewardItem rankRewardItem = FactionBattleGeneralLogic.GetBestBonusReward();
			if (rankRewardItem != null)
			{
				List<RewardItem> items = rankRewardItem.GetItems();
				if (items != null)
				{
					if (items.Count > 0)
					{
						leftButton = GetButtonByRewardItem(items[0], new Vector3(-130f, -5f, -0.01f));
					}
					if (items.Count > 1)
					{
						middleButton = GetButtonByRewardItem(items[1], new Vector3(0f, -5f, -0.01f));
					}
					if (items.Count > 2)
					{
						rightButton = GetButtonByRewardItem(items[2], new Vector3(130f, -5f, -0.01f));
					}
				}
			}
		}

		private SimpleRectButtonBase GetButtonByRewardItem(RewardItem item, Vector3 localPosition)
		{
			// Reward type 1 is equipment and is drawn at 0.85 scale with a fly-in effect; types 2
			// and above use the non-equipment frame; any lower type throws.
			if (item.GetRewardType() == 1)
			{
				EquipmentOnlyIconFrame equipmentOnlyIconFrame = new EquipmentOnlyIconFrame(OnClickEquipmentThumbnailCallBackProxy, item.GetRewardEquipmentId(), item.GetQuality(), item.GetItemType(), item.GetRewardAmount(), 0.85f, 1);
				// Parenting under AwardBackground before setting localPosition makes the -130, 0
				// and 130 offsets relative to that background.
				equipmentOnlyIconFrame.transform.parent = base.transform.Find("AwardTabManager/AwardBackground");
				equipmentOnlyIconFrame.transform.localPosition = localPosition;
				equipmentOnlyIconFrame.DoFlyWithIconEffect();
				return equipmentOnlyIconFrame;
			}
			if (item.GetRewardType() >= 2)
			{
				NonEquipmentOnlyIconFrame nonEquipmentOnlyIconFrame = new NonEquipmentOnlyIconFrame(OnClickNonEquipmentThumbnailCallBackProxy, item.GetRewardType(), 1f, item.GetRewardAmount(), 1);
				nonEquipmentOnlyIconFrame.transform.parent = base.transform.Find("AwardTabManager/AwardBackground");
				nonEquipmentOnlyIconFrame.transform.localPosition = localPosition;
				return nonEquipmentOnlyIconFrame;
			}
			throw new MoleExceptions.InvalidStateException("Unknown type:" + item.GetRewardType());
		}

		private void OnClickEquipmentThumbnailCallBackProxy(EquipmentMetaBase equipmentMeta)
		{
			// Closes this panel and the map page first, then opens the equipment detail page only
			// if one is not already open.
			Destroy();
			if (GameObject.FindWithTag("MapPageManager") != null)
			{
				GameObject gameObject = GameObject.FindWithTag("MapPageManager");
				gameObject.GetComponent<MonoMapPageManager>().Destroy();
			}
			if (GameObject.Find("EquipmentDetailPageManager") == null)
			{
				UnityEngine.Object instance = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/EquipmentDetailPageManager"));
				instance.name = "EquipmentDetailPageManager";
				// The new page is fetched by its tag, so the instantiated root must carry the
				// EquipmentDetailPageManager tag.
				MonoEquipmentDetailPageManager component = GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
				component.Init(equipmentMeta, 48);
			}
		}

		private void OnClickNonEquipmentThumbnailCallBackProxy(int rewardType)
		{
			// Same flow as the equipment case, except the detail page is found by name rather than
			// by tag.
			Destroy();
			if (GameObject.FindWithTag("MapPageManager") != null)
			{
				GameObject gameObject = GameObject.FindWithTag("MapPageManager");
				gameObject.GetComponent<MonoMapPageManager>().Destroy();
			}
			if (GameObject.Find("NonEquipmentDetailPageManager") == null)
			{
				UnityEngine.Object instance = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/NonEquipmentDetailPageManager"));
				instance.name = "NonEquipmentDetailPageManager";
				GameObject gameObject2 = GameObject.Find("NonEquipmentDetailPageManager");
				gameObject2.GetComponent<MonoNonEquipmentDetailPageManager>().Init(rewardType, 6);
			}
		}

		public void StartChangeWorldLine()
		{
			// Unlike Destroy, this leaves the shared UI items in place and hands over to the world
			// line selection, finding the map page by name rather than by tag.
			UnityEngine.Object.Destroy(base.gameObject);
			if (GameObject.Find("MapPageManager") != null)
			{
				GameObject gameObject = GameObject.Find("MapPageManager");
				gameObject.GetComponent<MonoMapPageManager>().LoadSelectInsideWorldLineManager();
			}
		}

		protected void SetupStoryButton()
		{
			List<int> saidStoryList = new List<int>();
			// Scans story entries from index 1 upward and picks those whose end part matches the
			// battle's progress. Part 5 counts once signup has started, part 6 once the battle has
			// started, and part 7 only after the battle has ended. While the battle is running,
			// parts 5 and 6 qualify and part 7 does not.
			for (int i = 1; i <= StoryGeneralLogicData.storyData.Length - 1; i++)
			{
				switch (StoryGeneralLogicData.storyData[i].getEndPartID())
				{
				case 5:
					if (FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_SIGNUP_STARTED || FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_BATTLE_STARTED || FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_BATTLE_ENDED)
					{
						saidStoryList.Add(i);
					}
					continue;
				case 6:
					if (FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_BATTLE_STARTED || FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_BATTLE_ENDED)
					{
						saidStoryList.Add(i);
					}
					continue;
				case 7:
					// Part 7 leaves the switch and falls through to the ended-only check below;
					// every other case continues the loop.
					break;
				default:
					continue;
				}
				if (FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_BATTLE_ENDED)
				{
					saidStoryList.Add(i);
				}
			}
			Transform transform = base.transform.Find("StoryButton");
			if (saidStoryList.Count > 0)
			{
				if (transform != null)
				{
					storyButton = new GeneralFunctionButtonBase(transform, delegate
					{
						TryToPopOrDirectlyEnterStoryPlot(saidStoryList, 0);
					}, 50, 50);
				}
				return;
			}
			if (transform != null)
			{
				// With nothing to replay, the button is hidden by zero scale and left null, so
				// Update skips it.
				transform.localScale = Vector3.zero;
			}
			storyButton = null;
		}

		private void TryToPopOrDirectlyEnterStoryPlot(List<int> toBeSaidStoryIndexList, int currentToBeSaidStoryIndex)
		{
			// Once past the last entry, the panel is reloaded through the map page manager; with
			// no map page present, nothing reloads.
			if (currentToBeSaidStoryIndex >= toBeSaidStoryIndexList.Count)
			{
				if (GameObject.FindWithTag("MapPageManager") != null)
				{
					GameObject gameObject = GameObject.FindWithTag("MapPageManager");
					gameObject.GetComponent<MonoMapPageManager>().LoadFactionBattleStatusPanel();
				}
				return;
			}
			// Each story's finish callback starts the next one, so plots play strictly in list
			// order, one at a time.
			StoryGeneralLogic.OnFinish onStoryFinished = delegate
			{
				TryToPopOrDirectlyEnterStoryPlot(toBeSaidStoryIndexList, currentToBeSaidStoryIndex + 1);
			};
			StoryGeneralLogic.TryToStartStoryPlot(toBeSaidStoryIndexList[currentToBeSaidStoryIndex], 1, 0, onStoryFinished);
		}
	}
}
