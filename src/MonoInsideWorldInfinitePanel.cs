/*
 * Drives the inside-world infinite panel. Awake binds three buttons to the equipment page, the
 * reset confirmation and the help dialog; it disables reset unless the level from zdv() already
 * has a win, and fills the fixed texts. Start calls Refresh for the level figures and the
 * difficulty title. Update does nothing while the foreground, any listed dialog or the detail
 * panel is showing; otherwise it polls the buttons and refreshes the figures once a second. A
 * reset goes from ResetButtonCallBack's dialog to DoResetCallBack, which sends the reset packet,
 * and OnReset then greys the button again.
 */
using UnityEngine;
using System.Text.RegularExpressions;

namespace QuavaVan {
//	“以假乱真，发现不了敌方忍者的行动”	10910
//	“今日的无尽已经突破到”	10911
//	“第#1 倍难度”	10912
//	“开始挑战”	10913
//	“通过奖励”	10935
//	“重置无限战”	10920
public class MonoInsideWorldInfinitePanel : MonoBehaviour {
		/// <summary>
		/// Text ids for the panel; RIGHT_BUTTON_TEXT_ID shares 10920 with RESET_OK_BUTTON_ID and
		/// also labels the reset dialog's confirm button.
		/// </summary>
		public const int INFINITE_TITLE_TEXT_ID = 10910;
		public const int LINE_1_TEXT_ID = 10911;
		public const int LINE_2_TEXT_ID = 10912;
		public const int CENTER_BUTTON_TEXT_ID = 10913;
		public const int LEFT_BUTTON_TEXT_ID = 10935;
		public const int RIGHT_BUTTON_TEXT_ID = 10920;
	
	
		/// <summary>
		/// Refresh adds the difficulty (1..3) minus one to this, giving title ids 10886 to 10888.
		/// </summary>
		private const int TITLE_ID_BASE = 10886;
		private const int TITLE_NAME_ID = 10892;
		private const int TITLE_MODE_ID = 10054;
		private const int RESET_DESP_TITLE_ID = 10919;
		private const int RESET_CANCEL_BUTTON_ID = 10918;
		private const int RESET_OK_BUTTON_ID = 10920;
		private const int GET_INFINITE_INFO_TTLE_ID = 10040;
	
		private const int TUTOR_TITLE_ID = 10012;
	
	
		/// <summary>
		/// Size used for the center button only; the left and right buttons use 126 by 58.
		/// </summary>
		private const int BUTTON_WIDTH = 140;
		private const int BUTTON_HEIGHT = 65;
		private const int BUTTON_WIDTH_SCALE = 70;	
		private const int BUTTON_HEIGHT_SCALE = 70;	
	
		/// <summary>
		/// The left button.
		/// </summary>
		private GeneralFunctionButtonBase leftButton;

		/// <summary>
		/// The right button.
		/// </summary>
		private GeneralFunctionButtonBase rightButton;
	
		/// <summary>
		/// The event button.
		/// </summary>
		private GeneralFunctionButtonBase eventButton;
	
		
		private Transform fgTransform;
		/// <summary>
		/// Countdown in seconds to the next RefreshLevelInfo. It resets to fTimeRefresh when it
		/// runs out, and freezes while Update returns early.
		/// </summary>
		float fTimeCount;
		float fTimeRefresh = 1.0f;

		public void Init() {
		
		}
	
		public void Awake() {
			Transform tmpLeftButtonTransform = transform.Find("Relative/ShortButtonLeft");
			Transform tmpRightButtonTransform = transform.Find("Relative/ShortButtonRight");
			Transform tmpCenterButtonTransform = transform.Find("Relative/ShortButtonUpper");
			leftButton = new GeneralFunctionButtonBase(tmpLeftButtonTransform, EquipmentCallBack, 126, 58);
			rightButton = new GeneralFunctionButtonBase(tmpRightButtonTransform, ResetButtonCallBack, 126, 58);
			eventButton = new GeneralFunctionButtonBase(tmpCenterButtonTransform, HelpButtonCallBack, BUTTON_WIDTH, BUTTON_HEIGHT);

			// Reset is enabled only if zdv() is positive and the metadata for it, looked up with a
			// short cast, exists and has GetWinCount(0) above zero.
			var next_level = InsideWorldGeneralLogic.zdv();
			bool hasPassed = false;
			if (next_level > 0) {
				var meta = MapGeneralLogicV2.zqn((short)next_level);
				if (meta != null) {
					if (meta.GetWinCount(0) > 0) {
						hasPassed = true;
					}
				}
			}
			
			if (!hasPassed) {
				rightButton.SetButtonToGrayButton();
				rightButton.SwitchButtonToDisableState();
			}
			// Update treats any non-zero scale of this object as a reason to block input.
			fgTransform = GameObject.Find("GeneralFG").transform;
		
			CommonMenuUIData.setTextWithLocalizationText (transform.Find ("Relative/BarredLine1Left"), LINE_1_TEXT_ID,
				CommonMenuUIData.jctBigContentMainTextStyleDarkBlack,
				true);
			CommonMenuUIData.setTextWithLocalizationText (transform.Find ("Relative/BarredLine2Left"), LINE_2_TEXT_ID,
				CommonMenuUIData.jctBigContentMainTextStyleDarkBlack,
				true);
			CommonMenuUIData.setTextWithLocalizationText (transform.Find ("Relative/Title2"), INFINITE_TITLE_TEXT_ID,
				CommonMenuUIData.jctBigContentMainTextStyleDarkBlack,
				true);

			CommonMenuUIData.setTextWithLocalizationText (tmpLeftButtonTransform.Find ("ButtonText"), LEFT_BUTTON_TEXT_ID,
				CommonMenuUIData.jctContentMainTextStyleWhite,
				true);
			CommonMenuUIData.setTextWithLocalizationText (tmpRightButtonTransform.Find ("ButtonText"), RIGHT_BUTTON_TEXT_ID,
				CommonMenuUIData.jctContentMainTextStyleWhite,
				true);
			// The first periodic refresh comes after one unblocked second of Update.
			fTimeCount = 1.0f;
		}
	
		public void Refresh(){

			RefreshLevelInfo();

			// A difficulty of 1..3 picks a title id and a TitlePage sprite; for example, 2 gives
			// id 10887 and sprites[1]. Any other value shows TITLE_NAME_ID and leaves the sprite
			// unchanged.
			var i = InsideWorldGeneralLogic.GetCurMainLevelReqLevDif();
			if (i > 0 && i <= 3) {
				CommonMenuUIData.setTextWithLocalizationText (transform.Find ("Relative/Title"), TITLE_ID_BASE + i - 1,
					CommonMenuUIData.jctBigContentMainTextStyleDarkBlack, true);
				transform.Find ("Relative/TitlePage").GetComponent<SpriteRenderer>().sprite = transform.Find ("Relative/TitlePage").GetComponent<MonoSpriteContainer>().sprites[i - 1];
			} else {
				CommonMenuUIData.setTextWithLocalizationText (transform.Find ("Relative/Title"), TITLE_NAME_ID,
					CommonMenuUIData.jctBigContentMainTextStyleDarkBlack, true);
			}
		}

		/// <summary>
		/// After a reset the reset button stays grey and disabled; nothing in this class enables it
		/// again.
		/// </summary>
		public void OnReset() {
			RefreshLevelInfo();
			rightButton.SetButtonToGrayButton ();
			rightButton.SwitchButtonToDisableState ();
		}

		/// <summary>
		/// Writes the aqfh() and aqfl() values as plain numbers beside the two lines.
		/// </summary>
		void RefreshLevelInfo() {
			CommonMenuUIData.setTextWithLocalizationText (transform.Find ("Relative/BarredLine1Right"), string.Empty + 
				InsideWorldGeneralLogic.aqfh (), CommonMenuUIData.jstBasicContentMainTextStyleAliceBlue,
				false);
			CommonMenuUIData.setTextWithLocalizationText (transform.Find ("Relative/BarredLine2Right"), string.Empty + 
				InsideWorldGeneralLogic.aqfl(), CommonMenuUIData.jstBasicContentMainTextStyleAliceBlue,
				false);
		}

		// Use this for initialization
		public void Start () {
			Refresh();
		}
		
		// Update is called once per frame
		public void Update () {
	
			MonoMapPageManager manager = GameObject.FindWithTag ("MapPageManager").GetComponent<MonoMapPageManager> ();
			// Any of these conditions skips the rest of the frame, so button presses are not
			// detected and the refresh timer does not count down.
			if (fgTransform.localScale != Vector3.zero 
				|| GameObject.FindWithTag ("ConnectionDialog") != null
				|| GameObject.FindWithTag ("ErrorDialog") != null
				|| GameObject.FindWithTag ("ExceptionAlertDialog") != null
                || GameObject.FindWithTag("ChatWindow") != null
                || GameObject.FindWithTag("GeneralSingleButtonDialog") != null
				|| GameObject.FindWithTag ("InfiniteLevelFailedDialog") != null
			    || GameObject.FindWithTag ("GeneralDoubleButtonDialog") != null
				|| GameObject.FindWithTag ("InsideWorldHelperDialog") != null
				|| manager.IsShowDetailPanel ()) {
				return;
			}
			if (leftButton != null) {
				leftButton.DetectDoublePress ();
			}
			if (rightButton != null) {
				rightButton.DetectDoublePress ();
			}
			if (eventButton != null) {
				eventButton.DetectDoublePress ();
			}

			fTimeCount -= Time.deltaTime;
			if (fTimeCount <= 0.0f) {
				fTimeCount = fTimeRefresh;
				RefreshLevelInfo();
			}
		}
	
	    /// <summary>
	    /// Equipments the call back.
	    /// </summary>
		public void EquipmentCallBack() {
			// Destroys the map page before the equipment page opens; the name check stops a second
			// equipment page from being created.
			if (GameObject.FindWithTag("MapPageManager")) {
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
			
			if (GameObject.Find("EquipmentEditTeamPageManager") == null) {
				Object tmpPaiHangBang = Object.Instantiate(
					AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentEditTeamPageManager"));
				tmpPaiHangBang.name = "EquipmentEditTeamPageManager";
				GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init (3);
			}
		}
		
		/// <summary>
		/// Helps the button call back.
		/// </summary>
		public void HelpButtonCallBack() {
			
			// Skipped while an object tagged GeneralSingleButtonDialog exists; the body text comes
			// from aqfd() and the button label from TUTOR_TITLE_ID.
			if (GameObject.FindWithTag ("GeneralSingleButtonDialog") == null) {
				GameObject go = Object.Instantiate (
					AssetBundleManager.abl ().apbh ("MenusV2/General/GeneralBigSingleButtonDialog") 
					as GameObject) as GameObject;

				go.GetComponent<MonoGeneralSingleButtonDialog>().Init(
					LocalizationGeneralLogicData.wvb(INFINITE_TITLE_TEXT_ID), 
					InsideWorldGeneralLogic.aqfd(),
					null,
					LocalizationGeneralLogicData.wvb(TUTOR_TITLE_ID),
					null);
				go.transform.setX (0f);
			}
		}
		
	    /// <summary>
	    /// Rank review call back.
	    /// </summary>
		public void RankButtonCallBack() {
			if (GameObject.FindWithTag("MapPageManager")) {
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
			}
			
			if (GameObject.Find("InsideWorldMenuBar") == null) {
				// InitForInfinite runs before the menu bar is instantiated, and only when no
				// InsideWorldMenuBar object is present.
				MonoInsideWorldRankBoxPageManager.InitForInfinite ();
				Object tmpPaiHangBang = Object.Instantiate (
					AssetBundleManager.abl ().apbh ("MenusV2/Map/InsideWorld/InsideWorldMenuBar"));
				tmpPaiHangBang.name = "InsideWorldMenuBar";
			}
		}
		
		public void ResetButtonCallBack() {
			
			if (GameObject.FindWithTag ("GeneralDoubleButtonDialog") == null) {
				GameObject go = Object.Instantiate (
					AssetBundleManager.abl ().apbh ("MenusV2/General/GeneralDoubleButtonDialog") 
					as GameObject) as GameObject;

				string tmpResetDespText = LocalizationGeneralLogicData.wvb (RESET_DESP_TITLE_ID);
				Regex tmpRegex = new Regex ("#1");
				// The cost for the current difficulty replaces '#1' in the description, so with
				// count 50 the text shows 50; text without '#1' is used unchanged.
				int count = InsideWorldGeneralLogic.aqfo(InsideWorldGeneralLogic.GetCurMainLevelReqLevDif());
				if (tmpRegex.IsMatch (tmpResetDespText)) {
					tmpResetDespText = tmpRegex.Replace (tmpResetDespText, string.Empty 
						+ count);
				}
	
				// Passes DoResetCallBack to the dialog as its callback, with the
				// RIGHT_BUTTON_TEXT_ID label and GET_INFINITE_INFO_TTLE_ID as the last text.
				go.GetComponent<MonoGeneralDoubleButtonDialog>().Init(
					LocalizationGeneralLogicData.wvb(TITLE_MODE_ID), 
					string.Empty, 
					tmpResetDespText,
					LocalizationGeneralLogicData.wvb(RESET_CANCEL_BUTTON_ID),
					LocalizationGeneralLogicData.wvb(RIGHT_BUTTON_TEXT_ID),
					LocalizationGeneralLogicData.wvb(GET_INFINITE_INFO_TTLE_ID),
					DoResetCallBack);  

				// Centers the first description line at y 77 and moves the second to y 43.
				go.transform.Find ("Desp1Text").setX (0f);
				go.transform.Find ("Desp1Text").setY (77f);
				go.transform.Find ("Desp1Text").GetComponent<TextMesh> ().anchor = TextAnchor.UpperCenter;
				go.transform.Find ("Desp2Text").setY (43f);
				// Disables the dialog's left button when aabf() is below the cost; for example, 30
				// against 50 disables it, and 50 against 50 does not.
				if (PlayerGeneralLogicV2.aabf() < count) {
					go.GetComponent<MonoGeneralDoubleButtonDialog>().DisableLeftButton();
				}
			}
		}

		public void DoResetCallBack() {
			// Requests a reset for the level id from zdv(), the same id Awake checks to enable the
			// button.
			var packet = new ResetInfiniteLevelWritePacket(InsideWorldGeneralLogic.zdv());
			var res = MonoNetworkManagerV2.GetInstance().SendPack(packet);
		}
	}
}
