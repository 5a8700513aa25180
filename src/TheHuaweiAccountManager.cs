using System;
using System.Collections;
using UnityEngine;

namespace QuavaVan {
    public class TheHuaweiAccountManager : TheBaseAccountManager {

        public TheHuaweiAccountManager() {
            this.sdkDelegate = new TheHuaweiAccountDelegate();
        }

        public override void Init() {
            this.sdkDelegate.init(GlobalVars.sdkKey, "AccountCallbackHandler", "InitFinishedCallBack", null);
        }

        public override void OnInitFinished(string message) {
            if (this.sdkDelegate is TheHuaweiAccountDelegate) {
                (this.sdkDelegate as TheHuaweiAccountDelegate).setSwitchAccountListener("AccountCallbackHandler", "SwitchAccountFinishedCallBack");
            }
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
            }
            else {
                this.LoginUI();
            }
        }

        public override void OnAccountSwitched(string error) {
            GeneralLogicManagerV2.restartToLogin();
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
            if (platformLastEnum != 34) {
                return;
            }
            this.sdkDelegate.pay(ServerGeneralLogic.getServerId() + "_" + productId, productName, price, Guid.NewGuid().ToString("N"), "" + PlayerGeneralLogicV2.getPlayerId(), ServerGeneralLogic.getServerHost() + "/huawei", "AccountCallbackHandler", "PayFinishedCallBack", null);
        }

        public override void OnPayFinished(string message) {
        }

        public override void ShowToolBar() {
            this.sdkDelegate.showToolBar();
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
            if (!GameObject.FindWithTag("QuitConfirmDialog")) {
                UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAssetByName("MenusV2/General/QuitConfirmDialog")).name = "QuitConfirmDialog";
            }
        }

        public override void Exit() {
            this.sdkDelegate.exit();
        }
    }
}
