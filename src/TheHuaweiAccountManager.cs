/*
 * Connects account, payment and overlay features to a platform SDK through a delegate built in the
 * constructor. Init names InitFinishedCallBack, which registers a switch-account listener and then
 * starts LoginTest; the result arrives in LoginTestFinishedCallBack. When the SDK reports an
 * account switch, the game restarts to the login screen. Pay sends orders for only one platform
 * type, and binding, switch requests and the pay result are empty overrides.
 */
using System;
using System.Collections;
using UnityEngine;

namespace QuavaVan {
    public class TheHuaweiAccountManager : TheBaseAccountManager {

        public TheHuaweiAccountManager() {
            this._theAccountDelegate = new TheHuaweiAccountDelegate();
        }

        public override void Init() {
            this._theAccountDelegate.init(GlobalVars.sdkKey, "AccountCallbackHandler", "InitFinishedCallBack", null);
        }

        public override void InitFinishedCallBack(string message) {
            // setSwitchAccountListener is called through the concrete delegate type, so the type
            // is checked before the cast. The listener names SwitchAccountFinishedCallBack.
            if (this._theAccountDelegate is TheHuaweiAccountDelegate) {
                (this._theAccountDelegate as TheHuaweiAccountDelegate).setSwitchAccountListener("AccountCallbackHandler", "SwitchAccountFinishedCallBack");
            }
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
            // Only the reply 1 counts as success, and other numbers or non-numeric text call
            // LoginTest again. On success the UID is empty, the token is a new GUID and the sign
            // is the SDK's uid.
            if (int.TryParse(message, out res) && res == 1) {
                this.currentUID = string.Empty;
                this.currentToken = Guid.NewGuid().ToString("N");
                this.currentSign = this._theAccountDelegate.getUid();
                TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, this._SetStatusLoginSuccess);
            }
            else {
                this.LoginTest();
            }
        }

        public override void SwitchAccountFinishedCallBack(string error) {
            // Ignores the error text, so any reported switch sends the game back to login.
            GeneralLogicManagerV2.restartToLogin();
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
            if (platformLastEnum != 34) {
                return;
            }
            // Prefixes the product id with the server id and an underscore, so server 5 and
            // product "gem01" give "5_gem01". The price is passed as given, and a new GUID serves
            // as the order id.
            this._theAccountDelegate.pay(ServerGeneralLogic.getServerId() + "_" + productId, productName, price, Guid.NewGuid().ToString("N"), "" + PlayerGeneralLogicV2.getPlayerId(), ServerGeneralLogic.getServerHost() + "/huawei", "AccountCallbackHandler", "PayFinishedCallBack", null);
        }

        public override void PayFinishedCallBack(string message) {
        }

        public override void ShowToolBar() {
            this._theAccountDelegate.showToolBar();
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
            // Creates the quit confirmation only when none with its tag exists, so repeated exit
            // taps open a single dialog.
            if (!GameObject.FindWithTag("QuitConfirmDialog")) {
                UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAssetByName("MenusV2/General/QuitConfirmDialog")).name = "QuitConfirmDialog";
            }
        }

        public override void Switch() {
            this._theAccountDelegate.exit();
        }
    }
}
