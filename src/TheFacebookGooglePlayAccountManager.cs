using System;
using UnityEngine;
using Facebook;

namespace QuavaVan {
	public class TheFacebookGooglePlayAccountManager : TheBaseAccountManager
	{
		private string purchasePath;
		private AndroidJavaObject activity;
		private AndroidJavaObject handler;
		private GoogleBillingV3Delegate billingDelegate;
		private static AndroidJavaRunnable activateAppRunnable;

		public TheFacebookGooglePlayAccountManager(string purchaseUrl) {
			this.purchasePath = purchaseUrl;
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

		public override void OnInitFinished(string message) {
			SuperDebug.Log(DebugPrefix.Account, "InitFinishedCallBack");
		}

		public override void LoginUI() {
			SuperDebug.Log(DebugPrefix.Account, "LoginUI");
			
			if (FB.IsLoggedIn) {
				this.Logout();
			}
			SuperDebug.Log(DebugPrefix.Account, "LoginUI Login");
			FB.Login("email,publish_actions", this.OnLoginComplete);
		}

		public override void OnLoginUiFinished(string uid, string token) {
			SuperDebug.Log(DebugPrefix.Account, "LoginUIFinishedCallBack");
		}

		protected override void OnSessionReset() {
		}

		public override void OnLoginTestFinished(string message)
		{
			SuperDebug.Log(DebugPrefix.Account, "LoginTestFinishedCallBack: " + message);
			int num = 0;
			if (int.TryParse(message, out num)) {
				if (num == 1) {
					this.accountName = this.sdkDelegate.getUid();
					this.accountToken = Guid.NewGuid().ToString("N");
					this.accountUid = this.sdkDelegate.getUid();
					SuperDebug.Log(DebugPrefix.Account, "Success login callback : " + this.accountUid);
					TheBaseAccountManager.getInstance().getAccountDelegate().SetAccountReady(true, this.OnLoginSucceeded);
				} else {
					SuperDebug.Log(DebugPrefix.Account, "Try again loginui");
					this.LoginUI();
				}
			} else {
				SuperDebug.Log(DebugPrefix.Account, "Try again loginui");
				this.LoginUI();
			}
		}

		public override void OnBindStarted() {
		}

		public override void OnExtraInfoReceived(string uid, string token, string email, string phone) {
		}

		protected override void OnBindReset()
		{
		}

		public override void OnRoleInfoReceived(string message) {
		}

		public override void Bind()
		{
			SuperDebug.Log(DebugPrefix.Account, "BindUI");

			if (FB.IsLoggedIn) {
				this.Logout();
			}

			FB.Login("email,publish_actions", this.OnBindComplete);
		}

		public override void OnBindNotified(string uid, string token) {
		}

		protected override void OnLogoutStarted() {
		}

		public override void OnBindTestFinished(string message)
		{
			SuperDebug.Log(DebugPrefix.Account, "BindTestFinishedCallBack");
			TheBaseAccountManager.getInstance().getAccountDelegate().SetAccountReady(true, this.OnBindSucceeded);
		}

		public override void Pay(string productId, string productName, float price)
		{
			if (BankGeneralLogicV2.getPendingOrder() != null) {
				BankGeneralLogicV2.processPendingOrders();
				return;
			}

			string url = string.Format("http://{0}/{1}", ServerGeneralLogic.getServerHost(), this.purchasePath);
			this.billingDelegate.Pay(url, productId, PlayerGeneralLogicV2.getPlayerId().ToString(), "AccountCallbackHandler", "PayFinishedCallBack");
		}

		public override void OnPayFinished(string message)
		{
			SuperDebug.Log(DebugPrefix.Payment, "PayFinishedCallBack called with param: " + message);
			if (string.IsNullOrEmpty(message)) {
				return;
			}

			BankGeneralLogicV2.savePurchaseResult(message);
			BankGeneralLogicV2.processPendingOrders();
		}

		public override void OnToolBarShown() {
		}

		public override void OnToolBarHidden() {
		}

		public override void OnPausePageShown() {
		}

		public override void ShowAccountPage()
		{
			if (GameObject.Find("SetupPageManager") != null) {
				GameObject.Find("SetupPageManager").GetComponent<MonoSetupPageManager>().Destroy();
			}

			if (GameObject.Find("AccountPageManager") == null) {            
				UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAssetByName("MenusV2/Account/AccountPageManager")).name = "AccountPageManager";
			}
		}

		public override void ShareFeed(string schemaName, string text) {
			FB.Feed(string.Empty, text, LocalizationGeneralLogicData.GetText(10360), schemaName, string.Empty, "http://www.gamestudio.example/game_homepage/public/img/screenshot/003.jpg", string.Empty, string.Empty, string.Empty, string.Empty, null, null);
		}

		public override void RequestQuit() {
			if (!GameObject.FindWithTag("QuitConfirmDialog")) {
				UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAssetByName("MenusV2/General/QuitConfirmDialog")).name = "QuitConfirmDialog";
			}
		}

		public override void Exit() {
			GeneralLogicManagerV2.quitGame();
		}

		private void OnLoginComplete(FBResult result)
		{
			if (result.Error != null) {
				SuperDebug.Log(DebugPrefix.Account, "Error Response:\n" + result.Error);
			} else if (!FB.IsLoggedIn) {
				SuperDebug.Log(DebugPrefix.Account, "Login cancelled by Player");
			} else {
				string fbUid = this.GetUserId();
				SuperDebug.Log(DebugPrefix.Account, "Login success, User ID is :" + fbUid);

				this.accountName = fbUid;
				this.accountToken = Guid.NewGuid().ToString("N");
				this.accountUid = fbUid;
				TheBaseAccountManager.getInstance().getAccountDelegate().SetAccountReady(true, this.OnLoginSucceeded);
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

				this.accountName = fbUid;
				this.accountToken = EncryptedPlayerPrefsV2.getHash(string.Concat(string.Empty, PlayerGeneralLogicV2.getPlayerId(), fbUid));
				this.accountUid = fbUid;
				TheBaseAccountManager.getInstance().getAccountDelegate().SetAccountReady(true, this.OnBindSucceeded);
			}
		}

		private void OnFacebookInitComplete()
		{
			SuperDebug.Log(DebugPrefix.Account, "FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
			if (FB.IsLoggedIn) {
				this.accountName = FB.UserId;
			}
			if (TheFacebookGooglePlayAccountManager.activateAppRunnable == null) {
				TheFacebookGooglePlayAccountManager.activateAppRunnable = new AndroidJavaRunnable(ActivateApp);
			}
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
