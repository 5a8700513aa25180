/*
 * Implements the account flow for one platform by forwarding to its delegate. Init asks the
 * delegate to initialise, the init callback starts login, and the login callback either stores a
 * fresh token and the delegate's uid and arms the handler's connect loop, or starts login again.
 * Payment runs only for pay channel 22, and a failed result shows a dialog. The bind, unbind,
 * account switch and entry interface methods are empty.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
	public class TheYoukuAccountManager : TheBaseAccountManager
	{
		private const float _YOUKU_DIVIDETOQUOTEFEN = 1f;

		public TheYoukuAccountManager()
		{
			this._theAccountDelegate = new TheYoukuAccountDelegate();
		}

		public override void Init()
		{
			// The object and method names match the handler that GetInstance creates and its
			// InitFinishedCallBack forwarder, so the result comes back through that handler.
			this._theAccountDelegate.init(GlobalVars.SDK_INIT_MODE, "AccountCallbackHandler", "InitFinishedCallBack", null);
		}

		public override void InitFinishedCallBack(string param)
		{
			this.LoginTest();
		}

		public override void LoginTest()
		{
			this._theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty, null);
		}

		public override void Login(string param, string deviceinfo)
		{
		}

		protected override void Bind()
		{
		}

		public override void LoginTestFinishedCallBack(string param)
		{
			int num = 0;
			// Only the exact value 1 counts as success; anything else, including text that doesn't
			// parse, starts login again, and this repeats as long as the result isn't 1.
			if (int.TryParse(param, out num) && num == 1)
			{
				this.currentUID = string.Empty;
				// The uid stays empty and the delegate's uid goes into the sign; the token is a
				// new GUID formatted as 32 hex digits without hyphens.
				this.currentToken = Guid.NewGuid().ToString("N");
				this.currentSign = this._theAccountDelegate.getUid();
				// Calling GetInstance first makes sure the handler exists before it is looked up;
				// _SetStatusLoginSuccess runs only once the handler's Update sees a connection or
				// a version error dialog.
				TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, new Action(this._SetStatusLoginSuccess));
			}
			else
			{
				this.LoginTest();
			}
		}

		public override void Unbind()
		{
		}

		public override void BindFinishedCallBack(string param, string param2, string param3, string param4)
		{
		}

		protected override void UnbindFinishedCallBack()
		{
		}

		public override void BindTest(string param)
		{
		}

		public override void BindTestFinishedCallBack()
		{
		}

		public override void SwitchAccount(string param, string param2)
		{
		}

		protected override void SwitchAccountInternal()
		{
		}

		public override void BindTestFinishedCallBack(string param)
		{
		}

		public override void Pay(string paramterData, string paramA, float param)
		{
			int payChannel = GlobalVars.SELECT_PAY_CHANNEL;
			// Any other pay channel returns without paying or calling back.
			if (payChannel != 22)
			{
				return;
			}
			// The price is multiplied by 1, so 6.0 goes out as 6.0; a new GUID serves as the order
			// id, and the callback URL is the game server URL with a fixed path appended.
			this._theAccountDelegate.pay(paramterData, paramA, param * 1f, Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.GetMyID() + string.Empty, ServerGeneralLogic.GetGameAppServerURL() + "/youku", "AccountCallbackHandler", "PayFinishedCallBack", null);
		}

		public override void PayFinishedCallBack(string param)
		{
			int num = 0;
			// A result of 0 or unparsable text counts as failure: the third-party store frame is
			// hidden and a dialog opens unless one is already up; any other integer does nothing
			// here.
			if (!int.TryParse(param, out num) || num == 0)
			{
				StoreItemFrame.hide3rd();
				if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
				{
					UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")).name = "GeneralSingleButtonDialog";
					// The new dialog is found again by tag, which relies on the loaded prefab
					// carrying the GeneralSingleButtonDialog tag.
					GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10188, 10189, null);
				}
			}
		}

		public override void ShowToolBar()
		{
			this._theAccountDelegate.showToolBar();
		}

		public override void HideToolBar()
		{
			this._theAccountDelegate.hideToolBar();
		}

		public override void ShowPausePage()
		{
			this._theAccountDelegate.showPausePage();
		}

		public override void ShowEnterInterface()
		{
		}

		public override void OnClickPasueExit()
		{
			// Exiting from the pause page and Switch both end in the delegate's exit call.
			this.Switch();
		}

		public override void Switch()
		{
			this._theAccountDelegate.exit();
		}

		public override void SwitchAccountFinishedCallBack(string param)
		{
			// Any switch result sends the player back to the login UI; param is not read.
			GeneralLogicManagerV2.gotoLoginUI();
		}
	}
}
