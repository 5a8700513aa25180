/*
 * Runs the faction sign-up dialog, where the player picks the white or black faction and confirms
 * joining. During signup nothing is preselected and both faction buttons work. At any other
 * status, the signed-up faction is preselected and only its button stays enabled. Join opens a
 * confirmation dialog whose OK closes this dialog and sends the sign-up packet. Awake shows the
 * GeneralFG layer and moves the map's basic buttons ahead, and Destroy reverses both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class MonoFactionChooseDialog : MonoBehaviour
	{
		private const int FACTION_CHOOSE_TITLE = 14259;

		private const int POP_TITLE = 10470;

		private const int CONTENT_TEXT = 14260;

		private const int JOIN_TEXT = 14261;

		private const int JOINED_NUM_TEXT = 14280;

		private const int OPERATE_CONFIRM_POP_TITLE = 10470;

		private const int OPERATE_CONFIRM_POP_CONTENT = 14262;

		private const int OK = 10006;

		private const int CANCEL = 10040;

		private FactionID selectedFaction;

		private Dictionary<FactionID, GeneralFunctionSpriteButton> factionChooseButtonMap;

		private GeneralShortFunctionButton joinButton;

		public void Awake()
		{
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("TitleText"), 14259, CommonMenuUIData.ENABLE_TEXT_STYLE, true);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("TipTitleText"), 10470, CommonMenuUIData.ENABLE_TEXT_STYLE, true);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("TipDespText"), 14260, CommonMenuUIData.ENABLE_TEXT_STYLE, true);
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("JoinButton/ButtonText"), 14261, CommonMenuUIData.BUTTON_TEXT_STYLE, true);
			// Outside signup, the player's existing choice is shown and the other faction cannot
			// be picked.
			selectedFaction = ((FactionBattleGeneralLogic.GetClientFactionBattleStatus() != FactionBattleStatus.BATTLE_STATUS_SIGNUP_STARTED) ? FactionBattleGeneralLogic.GetSignedUpFactionID() : FactionID.FACTION_ID_NONE);
			factionChooseButtonMap = new Dictionary<FactionID, GeneralFunctionSpriteButton>();
			factionChooseButtonMap.Add(FactionID.FACTION_ID_WHITE, new GeneralFunctionSpriteButton(base.transform.Find("WhiteButton"), delegate
			{
				FactionChooseCallBack(FactionID.FACTION_ID_WHITE);
			}, 96, 96));
			factionChooseButtonMap.Add(FactionID.FACTION_ID_BLACK, new GeneralFunctionSpriteButton(base.transform.Find("BlackButton"), delegate
			{
				FactionChooseCallBack(FactionID.FACTION_ID_BLACK);
			}, 96, 96));
			CommonMenuUIData.BindSimpleLabel(base.transform.Find("JoinedNum"), LocalizationGeneralLogicData.GetStringWithNamedParameters(14280, "#1", FactionBattleGeneralLogic.GetTotalFactionScore()), CommonMenuUIData.ENHANCED_TEXT_STYLE, true);
			if (selectedFaction == FactionID.FACTION_ID_NONE)
			{
				factionChooseButtonMap[FactionID.FACTION_ID_WHITE].Enable();
				factionChooseButtonMap[FactionID.FACTION_ID_BLACK].Enable();
			}
			else
			{
				factionChooseButtonMap[FactionID.FACTION_ID_WHITE].Disable();
				factionChooseButtonMap[FactionID.FACTION_ID_BLACK].Disable();
				// Disabling both buttons and then re-enabling one leaves only the signed-up
				// faction clickable; selectedFaction must be white or black here, the only two
				// keys in the map.
				factionChooseButtonMap[selectedFaction].Enable();
			}
			joinButton = new GeneralShortFunctionButton(base.transform.Find("JoinButton"), JoinCallBack);
			GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.DEFAULT_SCALE;
			if ((bool)GameObject.FindWithTag("MapPageManager"))
			{
				GameObject gameObject = GameObject.FindWithTag("MapPageManager");
				gameObject.GetComponent<MonoMapPageManager>().MoveBasicButtonAhead();
			}
		}

		public void Update()
		{
			// Input is skipped while any blocking dialog is open, and that includes any
			// StatusPanel.
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || GameObject.FindWithTag("StoryDialog") != null || GameObject.FindWithTag("ChatWindow") != null || GameObject.FindWithTag("StatusPanel") != null)
			{
				return;
			}
			// The selected mark is shown with scale 1 and hidden with scale 0.
			base.transform.Find("WhiteButton/SelectedMark").localScale = Vector3.one * ((selectedFaction == FactionID.FACTION_ID_WHITE) ? 1 : 0);
			base.transform.Find("BlackButton/SelectedMark").localScale = Vector3.one * ((selectedFaction == FactionID.FACTION_ID_BLACK) ? 1 : 0);
			foreach (FactionID key in factionChooseButtonMap.Keys)
			{
				factionChooseButtonMap[key].Update();
			}
			if (joinButton != null)
			{
				// This check runs every frame, so Join turns on as soon as a faction is picked.
				if (selectedFaction == FactionID.FACTION_ID_NONE)
				{
					joinButton.Disable();
				}
				else
				{
					joinButton.Enable();
				}
				joinButton.Update();
			}
		}

		/// <summary>
		/// Only records the choice; sign-up waits for Join and its confirmation.
		/// </summary>
		public void FactionChooseCallBack(FactionID id)
		{
			selectedFaction = id;
		}

		public void JoinCallBack()
		{
			// Nothing happens while selectedFaction holds the enum's zero value.
			if (selectedFaction != 0)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralDoubleButtonDialog")) as GameObject;
				// The confirmation text puts the selected faction's localized name in place of #1.
				gameObject.GetComponent<MonoGeneralDoubleButtonDialog>().Init(LocalizationGeneralLogicData.GetLocString(10470), LocalizationGeneralLogicData.GetStringWithNamedStringParameters(14262, "#1", LocalizationGeneralLogicData.GetLocString(FactionBattleGeneralLogicData.sFactionNameLocalDic[selectedFaction])), string.Empty, string.Empty, LocalizationGeneralLogicData.GetLocString(10006), LocalizationGeneralLogicData.GetLocString(10040), OnClickDoubleButtonOK);
				gameObject.name = "ChooseHintDialog";
			}
		}

		public void Destroy()
		{
			// Clears the map before the deferred GameObject destroy; then GeneralFG is hidden
			// again by zero scale and the basic buttons are moved back, undoing Awake.
			factionChooseButtonMap.Clear();
			factionChooseButtonMap = null;
			joinButton = null;
			UnityEngine.Object.Destroy(base.gameObject);
			GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
			if ((bool)GameObject.FindWithTag("MapPageManager"))
			{
				GameObject gameObject = GameObject.FindWithTag("MapPageManager");
				gameObject.GetComponent<MonoMapPageManager>().MoveBasicButtonBack();
			}
		}

		private void OnClickDoubleButtonOK()
		{
			// The dialog closes before the packet is sent, but selectedFaction is still set, so
			// the packet carries the confirmed choice.
			Destroy();
			SignUpFactionWritePacket pack = new SignUpFactionWritePacket(selectedFaction);
			bool flag = MonoNetworkManagerV2.GetInstance().SendPack(pack);
		}
	}
}
