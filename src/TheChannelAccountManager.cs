using System;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Account manager of a distribution channel whose player signs in through the channel's SDK;
	/// bind and switch hooks are empty, as the channel keeps its accounts itself. Each channel
	/// gives its SDK delegate and the path of its payment notices on the game server.
	/// </summary>
	public class TheChannelAccountManager : TheBaseAccountManager
	{
		private readonly string payPath;

		protected TheChannelAccountManager(TheBaseAccountDelegate accountDelegate, string payPath)
		{
			this._theAccountDelegate = accountDelegate;
			this.payPath = payPath;
		}

		public override void Init()
		{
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

		public override void Login(string param, string deviceinfo) { }

		protected override void Bind() { }

		/// <summary>
		/// Only "1" is a signed-in player; any other answer asks the SDK to sign in again.
		/// </summary>
		public override void LoginTestFinishedCallBack(string param)
		{
			int num = 0;
			if (int.TryParse(param, out num) && num == 1)
			{
				this.currentUID = string.Empty;
				this.currentToken = Guid.NewGuid().ToString("N");
				this.currentSign = this._theAccountDelegate.getUid();
				TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, new Action(this._SetStatusLoginSuccess));
			}
			else
			{
				this.LoginTest();
			}
		}

		public override void Unbind() { }

		public override void BindFinishedCallBack(string param, string param2, string param3, string param4) { }

		protected override void UnbindFinishedCallBack() { }

		public override void BindTest(string param) { }

		public override void BindTestFinishedCallBack() { }

		public override void SwitchAccount(string param, string param2) { }

		protected override void SwitchAccountInternal() { }

		public override void BindTestFinishedCallBack(string param) { }

		public override void Pay(string paramterData, string paramA, float param)
		{
			this._theAccountDelegate.pay(paramterData, paramA, param, Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.GetMyID() + string.Empty, ServerGeneralLogic.GetGameAppServerURL() + this.payPath, "AccountCallbackHandler", "PayFinishedCallBack", null);
		}

		/// <summary>
		/// An unparsable result or 0 is a failed payment and shows the failure dialog once.
		/// </summary>
		public override void PayFinishedCallBack(string param)
		{
			int num = 0;
			if (!int.TryParse(param, out num) || num == 0)
			{
				StoreItemFrame.hide3rd();
				if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
				{
					UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")).name = "GeneralSingleButtonDialog";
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

		public override void ShowEnterInterface() { }

		public override void OnClickPasueExit()
		{
			this.Switch();
		}

		public override void Switch()
		{
			this._theAccountDelegate.exit();
		}

		public override void SwitchAccountFinishedCallBack(string param)
		{
			GeneralLogicManagerV2.gotoLoginUI();
		}
	}
}
