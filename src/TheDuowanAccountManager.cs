using System;
using System.Collections;

namespace QuavaVan {
	public class TheDuowanAccountManager : TheBaseAccountManager {
		private const float PRICE_MULTIPLIER = 1f;

		public TheDuowanAccountManager() {
			this.sdkDelegate = new TheDuoWanAccountDelegate();
		}

		public override void Init2() {
			this.sdkDelegate.init(GlobalVars.sdkKey, "AccountCallbackHandler", "InitFinishedCallBack", null);
		}

		public override void OnInitFinished(string message) {
			this.LoginUI();
		}

		public override void LoginUI() {
			IEnumerator dummy = this.sdkDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty, null);
		}

		public override void OnLoginUiFinished(string uid, string token) {
		}

		protected override void OnSessionReset() {
		}

		public override void OnLoginTestFinished(string message) {
			int res = 0;
			if (int.TryParse(message, out res) && res == 1) {
				this.accountName = string.Empty;
				this.accountToken = Guid.NewGuid().ToString("N");
				this.accountUid = this.sdkDelegate.getUid();
				TheBaseAccountManager.getInstance().getAccountDelegate().SetAccountReady(true, this.OnLoginSucceeded);
			} else {
				this.LoginUI();
			}
		}

		public override void OnBindStarted() {
		}

		public override void OnExtraInfoReceived(string uid, string token, string email, string phone) {
		}

		protected override void OnBindReset() {
		}

		public override void OnRoleInfoReceived(string message) {
		}

		public override void OnBindRequested() {
		}

		public override void OnBindNotified(string uid, string token) {
		}

		protected override void OnLogoutStarted() {
		}

		public override void OnBindTestFinished(string message) {
		}

		public override void Pay(string productId, string productName, float price) {
			int platformLastEnum = GlobalVars.platformType;
			if (platformLastEnum != 23) {
				return;
			}
			this.sdkDelegate.pay(productId, productName, price * TheDuowanAccountManager.PRICE_MULTIPLIER, Guid.NewGuid().ToString("N"), "" + PlayerGeneralLogicV2.getPlayerId(), ServerGeneralLogic.getServerHost() + "/duowan", "AccountCallbackHandler", "PayFinishedCallBack", null);
		}

		public override void ShowSingleButtonDialog(string message) {
			int num = 0;
			if (!int.TryParse(message, out num) || num == 0) {
				StoreItemFrame.resetPurchaseState();
				if (!UnityEngine.GameObject.FindWithTag("GeneralSingleButtonDialog")) {
					UnityEngine.Object.Instantiate(AssetBundleManager.getInstance()
						.loadAssetByName("MenusV2/General/GeneralSingleButtonDialog"))
						.name = "GeneralSingleButtonDialog";
					UnityEngine.GameObject.FindWithTag("GeneralSingleButtonDialog")
						.GetComponent<MonoGeneralSingleButtonDialog>()
						.Init(10188, 10189, null);
				}
			}
		}

		public override void ShowToolBar() {
			this.sdkDelegate.showToolBar();
			this.RefreshToolBar();
		}

		public override void HideToolBar() {
			this.sdkDelegate.hideToolBar();
		}

		public override void ShowPausePage() {
			this.sdkDelegate.showPausePage();
		}

		public override void OnAccountPageShown() {
		}

		public override void RequestQuit() {
			this.Exit();
		}

		public override void Exit() {
			this.sdkDelegate.exit();
		}

		
	}
}
