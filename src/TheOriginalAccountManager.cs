using System;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Account manager for the game's own builds (channel levels 0 and 25): the player keeps the game's own account with its server, so
	/// the sign-in, bind and switch hooks are empty and no channel SDK is called; the region picks the build's market.
	/// </summary>
	public class TheOriginalAccountManager : TheBaseAccountManager
	{
		private OriginalAccountRegion region;

		public TheOriginalAccountManager(OriginalAccountRegion region)
		{
			this.region = region;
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

		public override void Pay(string paramterData, string paramA, float param) { }

		public override void PayFinishedCallBack(string param) { }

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
