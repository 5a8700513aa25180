/*
 * Shows the RunRunRun status panel: the player's total points, the time left or a finished notice,
 * and up to three reward icons for the player's current rank reward. Awake wires the help,
 * show-award and return buttons plus a close touch area, fills the labels and builds the icons;
 * Start adds the frame blur that Destroy removes. Update polls every button and the touch listener
 * each frame unless one of the listed dialogs is open. The help button opens a dialog over the
 * panel. The show-award button opens the score reward list and closes the map page, while the
 * reward icons close both the panel and the map page before opening a detail page.
 */
using System;
namespace QuavaVan
{
	using System.Collections.Generic;
	using UnityEngine;
	
	public class MonoRunRunRunStatusPanel: MonoBehaviour
	{
		private const int LABEL_ID_TEXT_TITLE = 19988;
		private const int LABEL_ID_TEXT_SCORE = 19979;
		private const int LABEL_ID_TEXT_AWARD_TAB_NAME = 14305;
		private const int LABEL_ID_TEXT_LEFT_TIME = 10923;
		private const int LABEL_ID_TEXT_FINISHED_TIME = 19977;
		private const int LABEL_ID_TEXT_END_TIME = 19975;
		private const int LABEL_ID_TEXT_SHOW_AWARD = 10463;
		private const int LABEL_ID_TEXT_HELP_DIALOG_TITLE = 19946;
		private const int LABEL_ID_TEXT_BACK = 10012;
		private const int LABEL_ID_HELP_DIALOG_TITLE = 19945;
		private const int LABEL_ID_HELP_DIALOG_CONTENT = 19944;
		private const int TAB_ID_RANK_AWARD = 0;
		private const int TAB_ID_HELP = 1;

		private GeneralFunctionButtonBase _helperButton;

		private GeneralFunctionButtonBase _scoreShowAwardButton;

		private GeneralFunctionButtonBase _returnButton;

		private SimpleRectButtonBase _reward1Button;
		private SimpleRectButtonBase _reward2Button;
		private SimpleRectButtonBase _reward3Button;
		/// <summary>
		/// Listens on a 430 by 430 area of the panel and closes the panel when a touch ends without
		/// being cancelled.
		/// </summary>
		private TouchEventListener _closeTouchListner;
	
		public MonoRunRunRunStatusPanel()
		{
		}
	
		public void Awake()
		{
			this._helperButton = new GeneralFunctionButtonBase(base.transform.Find("HelperButton"), new Action(this.HelperButtonCallBack), 70, 70);
			this._scoreShowAwardButton = new GeneralFunctionButtonBase(base.transform.Find("ShowAwardButton"), new Action(this.SocreShowRewardCallBack), 128, 40);
			this._returnButton = new GeneralFunctionButtonBase(base.transform.Find("ReturnButton"), new Action(this.ReturnButtonCallBack), 128, 40);
			this._closeTouchListner = new TouchEventListener(base.transform, 430, 430, null, new TouchEventListener.OnTouchCallBack(this.OnCloseTouchEnd));
			CommonMenuUIData.SetLabel(base.transform.Find("TitleLabel"), 19988, CommonMenuUIData.titleLableColor, true, new object[0]);
			CommonMenuUIData.SetLabel(base.transform.Find("ShowAwardButton/ButtonText"), 19946, CommonMenuUIData.buttonLableColor, true, new object[0]);
			CommonMenuUIData.SetLabel(base.transform.Find("ReturnButton/ButtonText"), 10012, CommonMenuUIData.buttonLableColor, true, new object[0]);
			// The score text joins a localized label, a colon and the point total; a total of 1250
			// gives the label text followed by ":1250".
			string msgText = LocalizationGeneralLogicData.GetTextFromId(19979) + ":" + AdditionalStoryGeneralLogic.GetTotalPoint(AdditionalStoryType.RunRunRun);
			// Remaining time is the end time minus the local clock. Its Days, Hours and Minutes
			// replace the D%, H% and M% markers, so 2 days 3 hours 15 minutes left fills in 2, 3
			// and 15, and seconds are dropped.
			TimeSpan timeSpan = AdditionalStoryGeneralLogic.GetEndTime(AdditionalStoryType.RunRunRun) - DateTime.Now;
			string msgText2 = LocalizationGeneralLogicData.GetTextFromId(19975).Replace("D%", timeSpan.Days.ToString()).Replace("H%", timeSpan.Hours.ToString()).Replace("M%", timeSpan.Minutes.ToString());
			bool flag = AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.RunRunRun);
			// Once the story is closed, both texts are replaced. The score line takes a different
			// label with the same point total, the time line takes a fixed text, and the computed
			// remaining time goes unused.
			if (!flag)
			{
				msgText = LocalizationGeneralLogicData.GetTextFromId(10923) + ":" + AdditionalStoryGeneralLogic.GetTotalPoint(AdditionalStoryType.RunRunRun);
				msgText2 = LocalizationGeneralLogicData.GetTextFromId(19977);
			}
			CommonMenuUIData.SetLabel(base.transform.Find("ScoreLabel"), msgText, CommonMenuUIData.contentColor, false);
			CommonMenuUIData.SetLabel(base.transform.Find("LeftTimeLabel"), msgText2, CommonMenuUIData.contentColor, false);
			CommonMenuUIData.SetLabel(base.transform.Find("AwardTabManager/RankAwardTab/Name"), 14305, CommonMenuUIData.contentColor, true, new object[0]);
			// Runs last, after the labels are set, so the icon buttons exist before the first
			// Update polls them.
			this.UpdateRewards();
		}
	
		public void Start()
		{
			// Destroy is the counterpart that removes the frame blur added here.
			GeneralUIHelper.AddFrameBlur(99f);
			GeneralUIHelper.AddFrameBlur(new Vector3(1.2f, 1.2f, 1.2f));
		}
	
		public void Update()
		{
			// While any listed dialog or the chat window is present, every button and the close
			// area stop responding. This list differs from the reward page's by including story,
			// chat and helper dialogs.
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || GameObject.FindWithTag("StoryDialog") != null || GameObject.FindWithTag("ChatWindow") != null || GameObject.FindWithTag("InsideWorldHelperDialog") != null)
			{
				return;
			}
			if (this._helperButton != null)
			{
				this._helperButton.MyUpdate();
			}
			if (this._scoreShowAwardButton != null)
			{
				this._scoreShowAwardButton.MyUpdate();
			}
			if (this._returnButton != null)
			{
				this._returnButton.MyUpdate();
			}
			if (this._reward1Button != null)
			{
				this._reward1Button.MyUpdate();
			}
			if (this._reward2Button != null)
			{
				this._reward2Button.MyUpdate();
			}
			if (this._reward3Button != null)
			{
				this._reward3Button.MyUpdate();
			}
			if (this._closeTouchListner != null)
			{
				this._closeTouchListner.MyUpdate();
			}
		}
	
		public void Destroy()
		{
			// Unity defers destroying the object to the end of the frame, so the blur and mask
			// removal after it still runs.
			Destroy(base.gameObject);
			GeneralUIHelper.RemoveFrameBlur();
			GeneralUIHelper.RemoveFrameMask();
		}
	
		private void HelperButtonCallBack()
		{
			GameObject gameObject = NGUIToolsEX.InstantiatePrefab("MenusV2/Map/HelperDialog");
			gameObject.GetComponent<MonoHelperDialog>().SetTitleAndContent(19945, 19944);
		}
	
		private void SocreShowRewardCallBack()
		{
			// Creates the reward page only if none is named RunRunRunRewardBoxPageManager, so a
			// second press reuses it. Init(2) then rebuilds it with the rewards whose unlock id is
			// 3.
			bool flag = GameObject.Find("RunRunRunRewardBoxPageManager") == null;
			if (flag)
			{
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().getAssetBundle("MenusV2/Map/RunRunRun/RunRunRunRewardBoxPageManager"));
				gameObject.name = "RunRunRunRewardBoxPageManager";
			}
			GameObject.Find("RunRunRunRewardBoxPageManager").GetComponent<MonoRunRunRunRewardBoxPageManager>().Init(2);
			// Unity's implicit GameObject-to-bool conversion makes this true only when a
			// MapPageManager-tagged object exists. The panel itself stays open.
			bool flag2 = GameObject.FindWithTag("MapPageManager");
			if (flag2)
			{
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
		}
	
		private void ReturnButtonCallBack()
		{
			this.Destroy();
		}
	
		private void OnCloseTouchEnd(bool isCanceling, TouchEventListener source)
		{
			// A cancelled touch leaves the panel open.
			bool flag = !isCanceling;
			if (flag)
			{
				this.Destroy();
			}
		}
	
		private void UpdateRewards()
		{
			// Existing icons are destroyed and their fields cleared before rebuilding, so the
			// method can be rerun without leaving old icons behind.
			bool flag = this._reward1Button != null;
			if (flag)
			{
				this._reward1Button.DestroySelf();
			}
			this._reward1Button = null;
			bool flag2 = this._reward2Button != null;
			if (flag2)
			{
				this._reward2Button.DestroySelf();
			}
			this._reward2Button = null;
			bool flag3 = this._reward3Button != null;
			if (flag3)
			{
				this._reward3Button.DestroySelf();
			}
			this._reward3Button = null;
			// A missing player reward item or a null list leaves all three slots empty, and any
			// items beyond the third are not shown.
			RankRewardItem playerRankRewardItem = AdditionalStoryGeneralLogic.GetPlayerRankRewardItem(AdditionalStoryType.RunRunRun);
			bool flag4 = playerRankRewardItem != null;
			if (flag4)
			{
				List<RewardItem> itemRewardList = playerRankRewardItem.GetItemRewardList();
				bool flag5 = itemRewardList != null;
				if (flag5)
				{
					bool flag6 = itemRewardList.Count > 0;
					if (flag6)
					{
						// Icons sit 130 units apart at x = -130, 0 and 130, slightly in front of
						// the background at z = -0.01.
						this._reward1Button = this.CreateRewardIconFrame(itemRewardList[0], new Vector3(-130f, -5f, -0.01f));
					}
					bool flag7 = itemRewardList.Count > 1;
					if (flag7)
					{
						this._reward2Button = this.CreateRewardIconFrame(itemRewardList[1], new Vector3(0f, -5f, -0.01f));
					}
					bool flag8 = itemRewardList.Count > 2;
					if (flag8)
					{
						this._reward3Button = this.CreateRewardIconFrame(itemRewardList[2], new Vector3(130f, -5f, -0.01f));
					}
				}
			}
		}
	
		private SimpleRectButtonBase CreateRewardIconFrame(RewardItem item, Vector3 pos)
		{
			int itemType = item.GetItemType();
			// Type 1 is drawn as an equipment icon with a blur mask, and every type from 2 up uses
			// the non-equipment icon. A type of 0 or below throws.
			if (itemType == 1)
			{
				EquipmentOnlyIconFrame equipmentOnlyIconFrame = new EquipmentOnlyIconFrame(new EquipmentOnlyIconFrame.OnEquipment(this.onEquipment), item.GetRewardEquipmentId(), item.GetQuality(), item.GetItemType(), item.GetRewardAmount(), 0.85f, 1);
				// The icon is parented before localPosition is set, so pos is measured from the
				// award background.
				equipmentOnlyIconFrame.GetButtonTransform().parent = base.transform.Find("AwardTabManager/AwardBackground");
				equipmentOnlyIconFrame.GetButtonTransform().localPosition = pos;
				equipmentOnlyIconFrame.EnableIconBlurMask();
				return equipmentOnlyIconFrame;
			}
			bool flag = itemType >= 2;
			if (flag)
			{
				NonEquipmentOnlyIconFrame nonEquipmentOnlyIconFrame = new NonEquipmentOnlyIconFrame(new NonEquipmentOnlyIconFrame.OnClick(this.onNonEquipment), itemType, 1f, item.GetRewardAmount(), 1);
				nonEquipmentOnlyIconFrame.GetButtonTransform().parent = base.transform.Find("AwardTabManager/AwardBackground");
				nonEquipmentOnlyIconFrame.GetButtonTransform().localPosition = pos;
				return nonEquipmentOnlyIconFrame;
			}
			throw new MoleExceptions.InvalidStateException("Unknown type:" + itemType);
		}
	
		private void onEquipment(EquipmentMetaBase itemMeta)
		{
			// The panel and any map page are closed before the detail page opens.
			this.Destroy();
			bool flag = GameObject.FindWithTag("MapPageManager") != null;
			if (flag)
			{
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
			// The detail page is created by name if missing but then looked up by tag, so the
			// prefab must carry the EquipmentDetailPageManager tag.
			bool flag2 = GameObject.Find("EquipmentDetailPageManager") == null;
			if (flag2)
			{
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().getAssetBundle("MenusV2/Equipment/EquipmentDetailPageManager"));
				gameObject.name = "EquipmentDetailPageManager";
			}
			GameObject equipmentDetailPageManager = GameObject.FindWithTag("EquipmentDetailPageManager");
			equipmentDetailPageManager.GetComponent<MonoEquipmentDetailPageManager>().Init(itemMeta, 44);
		}
	
		private void onNonEquipment(int id)
		{
			this.Destroy();
			bool flag = GameObject.FindWithTag("MapPageManager") != null;
			if (flag)
			{
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
			// Here creation and lookup both use the name NonEquipmentDetailPageManager.
			bool flag2 = GameObject.Find("NonEquipmentDetailPageManager") == null;
			if (flag2)
			{
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().getAssetBundle("MenusV2/General/NonEquipmentDetailPageManager"));
				gameObject.name = "NonEquipmentDetailPageManager";
			}
			GameObject nonEquipmentDetailPageManager = GameObject.Find("NonEquipmentDetailPageManager");
			nonEquipmentDetailPageManager.GetComponent<MonoNonEquipmentDetailPageManager>().Init(id, 3);
		}
	
		public void StartChangeWorldLine()
		{
			// Destroys the panel object, then has the map page, found by name, load the
			// inside-world-line selection. Nothing more happens if no such object exists.
			UnityEngine.Object.Destroy(this.gameObject);
			bool flag = GameObject.Find("MapPageManager") != null;
			if (flag)
			{
				GameObject.Find("MapPageManager").GetComponent<MonoMapPageManager>().LoadSelectInsideWorldLineManager();
			}
		}
	}
}
