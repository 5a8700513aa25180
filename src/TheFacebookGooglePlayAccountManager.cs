/*
 * Runs login, binding and in-app purchases on Android, using the Facebook SDK for identity and a
 * billing delegate for payments. Init starts FB.Init, and its completion restores a known user id
 * and runs app activation on the Android UI thread. LoginTest and BindTestFinishedCallBack both
 * clear any existing session before opening the Facebook login. Results land in OnLoginComplete or
 * OnBindComplete, which fill the current UID, token and sign and then mark the account ready with
 * different follow-up actions. The last receipt is kept in BankGeneralLogicV2, so a pending
 * receipt is sent for checking before any new purchase starts.
 */
using System;
using UnityEngine;
using Facebook;

namespace QuavaVan {
	public class TheFacebookGooglePlayAccountManager : TheBaseAccountManager
	{
		/// <summary>
		/// Appended to the server host to form the purchase URL in Pay.
		/// </summary>
		private string purchasePath;
		private AndroidJavaObject activity;
		private AndroidJavaObject handler;
		private GoogleBillingV3Delegate billingDelegate;
		/// <summary>
		/// Shared across instances and created only once in OnFacebookInitComplete, so later init
		/// completions reuse the same runnable.
		/// </summary>
		private static AndroidJavaRunnable activateAppRunnable;

		public TheFacebookGooglePlayAccountManager(string purchaseUrl) {
			this.purchasePath = purchaseUrl;
			// The activity and handler come from static getters on a Java plugin class. The
			// activity is handed to the billing delegate and later used to run code on the UI
			// thread.
			this.activity = new AndroidJavaClass("com.onevcat.uniwebview.AndroidPlugin").CallStatic<AndroidJavaObject>("getActivity");
			this.handler = new AndroidJavaClass("com.onevcat.uniwebview.AndroidPlugin").CallStatic<AndroidJavaObject>("getHandler");
			this.billingDelegate = new GoogleBillingV3Delegate(this.activity, GlobalVars.sdkKey);
		}

		public string GetUserId() {
			SuperDebug.Log(DebugPrefix.Account, "Get UID: " + FB.UserId);
			return FB.UserId;
		}

		public override void Init() {
			SuperDebug.Log(DebugPrefix.Account, "Call FBInit ID: " + FBSettings.AppId);
			FB.Init(this.OnFacebookInitComplete, this.OnHideUnity, null);
		}

		public override void InitFinishedCallBack(string message) {
			SuperDebug.Log(DebugPrefix.Account, "InitFinishedCallBack");
		}

		public override void LoginTest() {
			SuperDebug.Log(DebugPrefix.Account, "LoginUI");
			
			// Logging out first makes FB.Login start a new session instead of reusing the existing
			// one.
			if (FB.IsLoggedIn) {
				this.Logout();
			}
			SuperDebug.Log(DebugPrefix.Account, "LoginUI Login");
			FB.Login("email,publish_actions", this.OnLoginComplete);
		}

		public override void Login(string uid, string token) {
			SuperDebug.Log(DebugPrefix.Account, "LoginUIFinishedCallBack");
		}

		protected override void Bind() {
		}

		public override void LoginTestFinishedCallBack(string message)
		{
			SuperDebug.Log(DebugPrefix.Account, "LoginTestFinishedCallBack: " + message);
			int num = 0;
			// Only the numeric reply 1 counts as success; any other number or non-numeric text
			// calls LoginTest again.
			if (int.TryParse(message, out num)) {
				if (num == 1) {
					this.currentUID = this._theAccountDelegate.getUid();
					this.currentToken = Guid.NewGuid().ToString("N");
					this.currentSign = this._theAccountDelegate.getUid();
					SuperDebug.Log(DebugPrefix.Account, "Success login callback : " + this.currentSign);
					TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, this._SetStatusLoginSuccess);
				} else {
					SuperDebug.Log(DebugPrefix.Account, "Try again loginui");
					this.LoginTest();
				}
			} else {
				SuperDebug.Log(DebugPrefix.Account, "Try again loginui");
				this.LoginTest();
			}
		}

		public override void Unbind() {
		}

		public override void BindFinishedCallBack(string uid, string token, string email, string phone) {
		}

		protected override void UnbindFinishedCallBack()
		{
		}

		public override void BindTest(string message) {
		}

		public override void BindTestFinishedCallBack()
		{
			SuperDebug.Log(DebugPrefix.Account, "BindUI");

			if (FB.IsLoggedIn) {
				this.Logout();
			}

			FB.Login("email,publish_actions", this.OnBindComplete);
		}

		public override void SwitchAccount(string uid, string token) {
		}

		protected override void SwitchAccountInternal() {
		}

		public override void BindTestFinishedCallBack(string message)
		{
			SuperDebug.Log(DebugPrefix.Account, "BindTestFinishedCallBack");
			TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, this._CallBackAfterLogin);
		}

		public override void Pay(string productId, string productName, float price)
		{
			// While a receipt is stored, it is sent for checking again and no new purchase starts.
			if (BankGeneralLogicV2.GetIapReceipt() != null) {
				BankGeneralLogicV2.SendCheckReceiptPacket();
				return;
			}

			string url = string.Format("http://{0}/{1}", ServerGeneralLogic.getServerHost(), this.purchasePath);
			this.billingDelegate.Pay(url, productId, PlayerGeneralLogicV2.getPlayerId().ToString(), "AccountCallbackHandler", "PayFinishedCallBack");
		}

		public override void PayFinishedCallBack(string message)
		{
			SuperDebug.Log(DebugPrefix.Payment, "PayFinishedCallBack called with param: " + message);
			// A null or empty result means no receipt came back, so only the store's purchase
			// state is reset.
			if (string.IsNullOrEmpty(message)) {
				StoreItemFrame.resetPurchaseState();
				return;
			}

			// Because the receipt is stored before the check is sent, Pay resends it instead of
			// starting another purchase for as long as it stays stored.
			BankGeneralLogicV2.SetIapReceipt(message);
			BankGeneralLogicV2.SendCheckReceiptPacket();
		}

		public override void ShowToolBar() {
		}

		public override void HideToolBar() {
		}

		public override void ShowPausePage() {
		}

		public override void ShowEnterInterface()
		{
			// Destroys any setup page and creates the account page only if it is absent, so
			// repeated calls leave a single account page.
			if (GameObject.Find("SetupPageManager") != null) {
				GameObject.Find("SetupPageManager").GetComponent<MonoSetupPageManager>().Destroy();
			}

			if (GameObject.Find("AccountPageManager") == null) {            
				UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAssetByName("MenusV2/Account/AccountPageManager")).name = "AccountPageManager";
			}
		}

		public override void FBShare(string schemaName, string text) {
			FB.Feed(string.Empty, text, LocalizationGeneralLogicData.GetText(10360), schemaName, string.Empty, "http://www.gamestudio.example/game_homepage/public/img/screenshot/003.jpg", string.Empty, string.Empty, string.Empty, string.Empty, null, null);
		}

		public override void OnClickPasueExit() {
			if (!GameObject.FindWithTag("QuitConfirmDialog")) {
				UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAssetByName("MenusV2/General/QuitConfirmDialog")).name = "QuitConfirmDialog";
			}
		}

		public override void Switch() {
			GeneralLogicManagerV2.quitGame();
		}

		/// <summary>
		/// Handles three outcomes: an SDK error, no session after the dialog (logged as cancelled),
		/// or success. On success the Facebook id becomes both UID and sign, and the token is a new
		/// 32-hex GUID.
		/// </summary>
		private void OnLoginComplete(FBResult result)
		{
			if (result.Error != null) {
				SuperDebug.Log(DebugPrefix.Account, "Error Response:\n" + result.Error);
			} else if (!FB.IsLoggedIn) {
				SuperDebug.Log(DebugPrefix.Account, "Login cancelled by Player");
			} else {
				string fbUid = this.GetUserId();
				SuperDebug.Log(DebugPrefix.Account, "Login success, User ID is :" + fbUid);

				this.currentUID = fbUid;
				this.currentToken = Guid.NewGuid().ToString("N");
				this.currentSign = fbUid;
				TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, this._SetStatusLoginSuccess);
			}
		}

		private void OnBindComplete(FBResult result)
		{
			if (result.Error != null) {
				SuperDebug.Log(DebugPrefix.Account, "Error Response:\n" + result.Error);
			} else if (!FB.IsLoggedIn) {
				SuperDebug.Log(DebugPrefix.Account, "Bind cancelled by Player");
			} else {
				string fbUid = this.GetUserId();
				SuperDebug.Log(DebugPrefix.Account, "Bind success, User ID is :" + fbUid);

				this.currentUID = fbUid;
				// Unlike login, the bind token is a hash of the player id followed by the Facebook
				// id, so player 42 and id "1001" hash the text "421001".
				this.currentToken = EncryptedPlayerPrefsV2.getHash(string.Concat(string.Empty, PlayerGeneralLogicV2.getPlayerId(), fbUid));
				this.currentSign = fbUid;
				// Bind finishes with _CallBackAfterLogin rather than the login-success status that
				// OnLoginComplete uses.
				TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, this._CallBackAfterLogin);
			}
		}

		private void OnFacebookInitComplete()
		{
			SuperDebug.Log(DebugPrefix.Account, "FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
			if (FB.IsLoggedIn) {
				this.currentUID = FB.UserId;
			}
			if (TheFacebookGooglePlayAccountManager.activateAppRunnable == null) {
				TheFacebookGooglePlayAccountManager.activateAppRunnable = new AndroidJavaRunnable(ActivateApp);
			}
			// FB.ActivateApp is dispatched through runOnUiThread, so it runs on the Android UI
			// thread and not on Unity's thread.
			this.activity.Call("runOnUiThread", new object[] { TheFacebookGooglePlayAccountManager.activateAppRunnable }); 
			SuperDebug.Log(DebugPrefix.General, "FB.ActivateApp called.");
		}

		private void OnHideUnity(bool isGameShown)
		{
			SuperDebug.Log(DebugPrefix.Account, "Is game showing? " + isGameShown);
		}

		private void Logout()
		{
			SuperDebug.Log(DebugPrefix.Account, "FBLogout");
			FB.Logout();
		}

		private static void ActivateApp()
		{
			FB.ActivateApp();
		}
	}
}
