/*
 * Connects the game's account and payment flow to a platform SDK through a delegate that the
 * constructor creates. Init names InitFinishedCallBack as its callback. That callback starts
 * LoginTest, which names LoginTestFinishedCallBack, so login begins as soon as the SDK reports
 * ready. Payments go through the same delegate, and their results come back to
 * PayFinishedCallBack.
 */
using System;
using System.Collections;

namespace QuavaVan {
	public class TheDuowanAccountManager : TheBaseAccountManager {
		/// <summary>
		/// Multiplies the price in Pay; at 1 the amount is unchanged, so 6.0 goes out as 6.0.
		/// </summary>
		private const float PRICE_MULTIPLIER = 1f;

		public TheDuowanAccountManager() {
			this._theAccountDelegate = new TheDuoWanAccountDelegate();
		}

		public override void Init() {
			this._theAccountDelegate.init(GlobalVars.sdkKey, "AccountCallbackHandler", "InitFinishedCallBack", null);
		}

		public override void InitFinishedCallBack(string message) {
			this.LoginTest();
		}

		public override void LoginTest() {
			IEnumerator dummy = this._theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty, null);
		}

		public override void Login(string uid, string token) {
		}

		protected override void Bind() {
		}

		public override void LoginTestFinishedCallBack(string message) {
			int res = 0;
			// Only the reply 1 counts as success, and any other number or non-numeric text starts
			// login again. On success the UID stays empty, the token is a new GUID of 32 hex
			// digits, and the SDK's uid becomes the sign.
			if (int.TryParse(message, out res) && res == 1) {
				this.currentUID = string.Empty;
				this.currentToken = Guid.NewGuid().ToString("N");
				this.currentSign = this._theAccountDelegate.getUid();
				TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, this._SetStatusLoginSuccess);
			} else {
				this.LoginTest();
			}
		}

		public override void Unbind() {
		}

		public override void BindFinishedCallBack(string uid, string token, string email, string phone) {
		}

		protected override void UnbindFinishedCallBack() {
		}

		public override void BindTest(string message) {
		}

		public override void BindTestFinishedCallBack() {
		}

		public override void SwitchAccount(string uid, string token) {
		}

		protected override void SwitchAccountInternal() {
		}

		public override void BindTestFinishedCallBack(string message) {
		}

		public override void Pay(string productId, string productName, float price) {
			int platformLastEnum = GlobalVars.platformType;
			// For any other platform type, Pay returns without calling the SDK.
			if (platformLastEnum != 23) {
				return;
			}
			// A new GUID serves as the order id, the player id is turned into text, and the server
			// host with a path suffix goes along with the callback names.
			this._theAccountDelegate.pay(productId, productName, price * TheDuowanAccountManager.PRICE_MULTIPLIER, Guid.NewGuid().ToString("N"), "" + PlayerGeneralLogicV2.getPlayerId(), ServerGeneralLogic.getServerHost() + "/duowan", "AccountCallbackHandler", "PayFinishedCallBack", null);
		}

		public override void PayFinishedCallBack(string message) {
			int num = 0;
			// A non-numeric reply or 0 means failure: the store's purchase state is reset, and the
			// error dialog is created only when none with its tag exists.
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
			this._theAccountDelegate.showToolBar();
			this.SetLevel();
		}

		public override void HideToolBar() {
			this._theAccountDelegate.hideToolBar();
		}

		public override void ShowPausePage() {
			this._theAccountDelegate.showPausePage();
		}

		public override void ShowEnterInterface() {
		}

		public override void OnClickPasueExit() {
			this.Switch();
		}

		public override void Switch() {
			this._theAccountDelegate.exit();
		}

		
	}
}
