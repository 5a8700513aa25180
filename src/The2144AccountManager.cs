using System;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 26: the player keeps the game's own account with its server, so
	/// the sign-in, bind and switch hooks are empty, and payment goes through the channel's SDK.
	/// </summary>
	public class The2144AccountManager : TheBaseAccountManager
	{
		public The2144AccountManager()
		{
			this._theAccountDelegate = new The2144AccountDelegate();
		}

		public override void Init() { }

		public override void InitFinishedCallBack(string param) { }

		public override void LoginTest() { }

		public override void Login(string param, string deviceinfo) { }

		protected override void Bind() { }

		public override void LoginTestFinishedCallBack(string param) { }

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
			this._theAccountDelegate.pay(paramterData, paramA, param, Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.GetMyID() + string.Empty, ServerGeneralLogic.GetGameAppServerURL() + "/2144", "AccountCallbackHandler", "PayFinishedCallBack", null);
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

		public override void ShowToolBar() { }

		public override void HideToolBar() { }

		public override void ShowPausePage() { }

		public override void ShowEnterInterface() { }

		/// <summary>
		/// Asks before quitting; the tag check keeps a second dialog from stacking.
		/// </summary>
		public override void OnClickPasueExit()
		{
			if (GameObject.FindWithTag("QuitConfirmDialog") == null)
			{
				UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/QuitConfirmDialog")).name = "QuitConfirmDialog";
			}
		}

		public override void Switch()
		{
			GeneralLogicManagerV2.QuitGame();
		}
	}
}
