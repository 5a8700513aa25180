/*
 * Shows a two-button dialog offering to refill stamina for the price from PriceData.xoh(). Init
 * checks the source, fills the localized texts and creates the dialog with ChargeStaminaCallBack
 * and BackCallBack as its actions. Start hides the level detail page behind the foreground, and
 * Destroy unhides it, so the two calls pair up. Both callbacks close the page before doing their
 * own work.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using System;
using System.Text.RegularExpressions;

namespace QuavaVan
{
	public class MonoChargeStaminaPageManager : MonoBehaviour
	{
		public const int CHARGE_STAMINA_TITLE_TEXT_ID = 10140;
		public const int CHARGE_STAMINA_DESP_TEXT_ID = 10142;
		public const int CHARGE_STAMINA_WARNING_TEXT_ID = 10143;
		public const int BUY_STAMINA_TEXT_ID = 10070;
		public const int CANCEL_TEXT_ID = 10040;
		/// <summary>
		/// The only source Init and BackCallBack accept; any other value throws
		/// InvalidStateException.
		/// </summary>
		public const int FROM_LEVEL_DETAIL = 1;
		private int source;
		private GameObject dialog;

		public void Awake()
		{
		}

		public void Start()
		{
			if (GameObject.FindWithTag("LevelDetailPageManager"))
			{
				GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().HideBehindFG();
			}
		}

		public void Init(int scanior)
		{
			// Kept because BackCallBack checks the source again later.
			source = scanior;
			int i = scanior;
			switch (i)
			{
			case 1:
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			string title = LocalizationGeneralLogicData.wvb(CHARGE_STAMINA_TITLE_TEXT_ID);
			string description = LocalizationGeneralLogicData.wvb(CHARGE_STAMINA_DESP_TEXT_ID);
			string warningText = LocalizationGeneralLogicData.wvb(CHARGE_STAMINA_WARNING_TEXT_ID);
			string rightButtonText = LocalizationGeneralLogicData.wvb(BUY_STAMINA_TEXT_ID);
			string leftButtonText = LocalizationGeneralLogicData.wvb(CANCEL_TEXT_ID);
			// The warning is dropped when aabe() is at least the price; ChargeStaminaCallBack uses
			// the same comparison to choose between buying and recharging.
			if (PlayerGeneralLogicV2.aabe() >= PriceData.xoh())
			{
				warningText = string.Empty;
			}
			// Every #1 in the description is replaced by the price.
			var pattern = new Regex("#1");
			if (pattern.IsMatch(description))
			{
				description = pattern.Replace(description, string.Empty + PriceData.xoh());
			}
			// The dialog is created only when no object tagged GeneralSingleButtonDialog exists;
			// otherwise dialog stays null.
			if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
			{
				dialog = Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")) as GameObject;
				dialog.GetComponent<MonoGeneralDoubleButtonDialog>().Init(title, description, warningText, string.Empty, rightButtonText, leftButtonText, new Action(ChargeStaminaCallBack), new Action(BackCallBack));
				dialog.name = "ChargeStaminaDialog";
			}
		}

		/// <summary>
		/// If aabe() is below the price, it destroys the level detail and map pages and runs the
		/// BankGeneralLogicV2.ydu coroutine on the network manager, which keeps running after this
		/// object is gone. Otherwise it stores the aabc() stamina on the level detail page and
		/// sends a recharge request.
		/// </summary>
		public void ChargeStaminaCallBack()
		{
			Destroy();
			if (PlayerGeneralLogicV2.aabe() < PriceData.xoh())
			{
				if (GameObject.FindWithTag("LevelDetailPageManager"))
				{
					GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().Destroy();
				}
				if (GameObject.FindWithTag("MapPageManager"))
				{
					GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
				}
				Coroutine coroutine1 = MonoNetworkManagerV2.GetInstance().StartCoroutine(BankGeneralLogicV2.ydu(3, new Action<int>(TheBaseAccountManager.la().__n58f7b0780592032e4d8602a3)));
			}
			else
			{
				if (GameObject.FindWithTag("LevelDetailPageManager"))
				{
					GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().SetStaminaBeforeCharge(PlayerGeneralLogicV2.aabc());
				}
				RequestStatusManager.RechargeStaminaRequest();
			}
		}

		public void Update()
		{
			if (GameObject.FindWithTag("ConnectionDialog") != null || (GameObject.FindWithTag("ErrorDialog") != null || (GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsAnyRequestWaiting())))
			{
				return;
			}
		}

		public void NullButtonCallBack()
		{
		}

		public void BackCallBack()
		{
			Destroy();
			int i = source;
			switch (i)
			{
			case 1:
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
		}

		public void Destroy()
		{
			// Unity defers object destruction to the end of the frame, so the callback code after
			// Destroy() still runs.
			Destroy(this.gameObject);
			Destroy(dialog);
			if (GameObject.FindWithTag("LevelDetailPageManager"))
			{
				GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().UnHideBehindFG();
			}
		}
	}
}
