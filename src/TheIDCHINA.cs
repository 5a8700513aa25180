/*
 * Seven channel adapters derive from TheBaseAccountManager, and each constructor installs its own
 * channel delegate in _theAccountDelegate, which all the SDK-facing calls go through. Startup is a
 * callback chain: Init asks the delegate to initialize and names "AccountCallbackHandler" plus a
 * method name for the reply, InitFinishedCallBack starts LoginTest, and LoginTestFinishedCallBack
 * treats a reply that parses to 1 as success, fills the inherited currentUID, currentToken and
 * currentSign, then marks the account ready. Purchases follow the same pattern: Pay, or
 * ShowStoreItemBoxView for the Taiwan adapter, sends a fresh GUID order id and a notify address
 * built from ServerGeneralLogic.defaultDomainAddress. PayFinishedCallBack then parses the reply as
 * an int and, on the codes that adapter treats as failure, closes the store and shows one error
 * dialog. Toolbar, pause and exit overrides forward to the delegate or open local dialogs, while
 * the login, bind and account-switch overrides are empty.
 */
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Adapter for the Taiwan channel. Unlike the other adapters it opens the store through the
    /// SDK's own page (ShowStoreItemBoxView), and it keeps a flag so the SDK toolbar is shown once per
    /// Init.
    /// </summary>
    public class TheTaiwanAccountManager : TheBaseAccountManager
    {
        /// <summary>
        /// Set to false by Init and to true by the first ShowToolBar. HideToolBar leaves it alone,
        /// so once the toolbar has been hidden a later ShowToolBar does nothing until Init runs
        /// again.
        /// </summary>
        private bool isShowingTool;

        /// <summary>
        /// The delegate must be in place before any other member runs, because every SDK-facing
        /// override dereferences _theAccountDelegate without a null check.
        /// </summary>
        public TheTaiwanAccountManager()
            : base()
        {
            _theAccountDelegate = new TheTaiwanAccountDelegate();
        }
        public override void Init()
        {
            // The reply goes to InitFinishedCallBack through the handler and method names passed
            // here, not through a return value.
            _theAccountDelegate.init(GlobalVars.Instance, "AccountCallbackHandler", "InitFinishedCallBack");
            // Cleared after the init request is sent, so every Init lets the next ShowToolBar
            // reach the SDK once more.
            isShowingTool = false;
        }
        /// <summary>
        /// The reply string is ignored, so login starts whatever the init result was. The YYH
        /// adapter is the only one here that checks it.
        /// </summary>
        public override void InitFinishedCallBack(string str)
        {
            LoginTest();
        }
        public override void LoginTest()
        {
            // Empty username and password are sent, and the outcome arrives later in
            // LoginTestFinishedCallBack.
            System.Collections.IEnumerator co = _theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty);
        }
        public override void LoginTestFinishedCallBack(string para)
        {
            int nState = 0;
            // Only a value that parses to 1 counts as success. For example "1" succeeds, while
            // "0", "2", "abc" or null make TryParse fail or the comparison false, and those go to
            // the retry branch.
            if (int.TryParse(para, out nState) && nState == 1)
            {
                // The UID stays empty and the token is a new random GUID in "N" format (32 hex
                // digits, no hyphens). The SDK's own id goes into currentSign instead.
                currentUID = string.Empty;
                currentToken = System.Guid.NewGuid().ToString("N");
                currentSign = _theAccountDelegate.getUid();
                // The ready state is reported through the base singleton's callback handler rather
                // than through this instance, with _SetStatusLoginSuccess passed along.
                TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, _SetStatusLoginSuccess);
            }
            else
            {
                // There is no retry counter, so each reply other than 1 sends another login
                // request right away.
                LoginTest();
            }
        }
        public override void PayFinishedCallBack(string para)
        {
            SuperDebug.Log(7, "~~ Taiwan pay callback :" + para);
            int payState = 0;
            // Failure means the reply does not parse or equals 0. "1" changes nothing here, while
            // "0" or an empty string closes the store and may show the dialog.
            if (!int.TryParse(para, out payState) || payState == 0)
            {
                // The store is closed before the dialog is created, so the dialog does not sit
                // over a stale store frame.
                StoreItemFrame.StoreClosedByRefresh();

                // The tag check keeps repeated failure callbacks from stacking several copies of
                // the dialog.
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    // The prefab is loaded through the asset bundle manager and cloned. The name
                    // is set so the clone does not carry Unity's "(Clone)" suffix.
                    GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                    dialog.name = "GeneralSingleButtonDialog";
                    // The clone is looked up again by tag to reach its component, which works only
                    // because the prefab carries that tag. The same two fixed ids are passed in
                    // every adapter's failure dialog.
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10188, 10189);
                }
            }
        }
        /// <summary>
        /// Does nothing for this channel, because purchases start from ShowStoreItemBoxView.
        /// </summary>
        public override void Pay(string product, string productName, float cash)
        {

        }
        /// <summary>
        /// Does nothing, because this adapter logs in only through LoginTest.
        /// </summary>
        public override void Login(string username, string password)
        {

        }
        protected override void Bind()
        {

        }
        public override void Unbind()
        {

        }
        public override void BindFinishedCallBack(string username, string password, string email, string verifyCode)
        {

        }
        protected override void UnbindFinishedCallBack()
        {

        }
        public override void BindTest(string para)
        {

        }
        /// <summary>
        /// There are two BindTestFinishedCallBack overloads, one with a string argument and one
        /// without, and both are empty here.
        /// </summary>
        public override void BindTestFinishedCallBack()
        {

        }
        public override void SwitchAccount(string username, string password)
        {

        }
        protected override void SwitchAccountInternal()
        {

        }
        public override void BindTestFinishedCallBack(string para)
        {

        }
        public override void ShowToolBar()
        {
            // The guard sends at most one showToolBar call per Init, however many times the game
            // asks.
            if (!isShowingTool)
            {
                SuperDebug.Log(0, "Taiwan ShowToolBar");
                ((TheTaiwanAccountDelegate)_theAccountDelegate).showToolBar(ServerGeneralLogic.curServerCode, PlayerGeneralLogicV2.PID + string.Empty, PlayerGeneralLogicV2.UID + string.Empty);
                isShowingTool = true;
            }
        }
        public override void HideToolBar()
        {
            // isShowingTool is not reset here, so hiding does not allow a second show.
            _theAccountDelegate.hideToolBar();
        }
        public override void ShowPausePage()
        {
            _theAccountDelegate.showPausePage();
        }
        public override void ShowEnterInterface()
        {

        }
        public override void OnClickPasueExit()
        {
            // Opens the game's own quit confirmation and does not call the SDK. The tag check
            // keeps it to one open dialog.
            if (GameObject.FindWithTag("QuitConfirmDialog") == null)
            {
                GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/QuitConfirmDialog")) as GameObject;
                // The name is set for the object only. The duplicate check above relies on the
                // prefab's tag, not on this name.
                dialog.name = "QuitConfirmDialog";
            }
  
        }

        public override void Switch()
        {
            // Quits the game directly without calling the delegate's exit. The Tencent adapter
            // calls exit first.
            GeneralLogicManagerV2.QuitGame();
        }
        public override void ShowStoreItemBoxView(int type)
        {
            SuperDebug.Log(0, "Taiwan ShowStorePage");
            bool hasMonthlyCard = false;
            int surplusDate = 0;
            bool isAbleBuy = false;
            // Doubled braces are literal braces in string.Format, so only {0}, {1} and {2} are
            // placeholders. The result is a JSON array holding one object.
            string jsonTemplate = "[{{\"showFlag\":\"{0}\",\"proId\":\"bhxymonthlycard\",\"surplusDay\":\"{1}\",\"isAbleBuy\":\"{2}\"}}]";

            // The merged store list is only read here and is never changed.
            var storeItems = BankGeneralLogicV2.GetStoreItemMergeListReference();
            // The loop does not break, so if several entries share the id, the last one's values
            // win.
            foreach (var item in storeItems)
            {
                // The id compared here is the same literal written into the template's proId, so
                // the flags describe the product the JSON names.
                if (item.itemId== "bhxymonthlycard")
                {
                    hasMonthlyCard = true;
                    surplusDate = item.restvalue;
                    // isAbleBuy comes from the item's isCombo field.
                    isAbleBuy = item.isCombo;
                }
            }
            // For example, a card entry with restvalue 12 and isCombo true gives
            // [{"showFlag":"1","proId":"bhxymonthlycard","surplusDay":"12","isAbleBuy":"1"}]. With
            // no entry the result is "0", "0", "0".
            string jsonContent = string.Format(jsonTemplate, hasMonthlyCard?"1":"0", surplusDate, isAbleBuy ? "1" : "0");
            SuperDebug.Log(0, "Monthly card Json: " + jsonContent);

            // The JSON goes in the product slot, with an empty name, zero cash, a fresh GUID order
            // id, the JsonString player data, and the domain plus "/efun" as notify address with
            // no scheme prefix. The result comes back in PayFinishedCallBack.
            _theAccountDelegate.pay(jsonContent, string.Empty, 0, System.Guid.NewGuid().ToString("N"), JsonString(), ServerGeneralLogic.defaultDomainAddress + "/efun", "AccountCallbackHandler", "PayFinishedCallBack");
        }

        public override bool IsShowThirdExchange()
        {
            // Always false for this channel.
            return false;
        }

        public string JsonString()
        {
            // A char plus a string concatenates as a string, so the braces wrap the formatted
            // pairs. Note the mapping: the "UID" key holds PID, "ULEVEL" holds UID, and "NAME"
            // holds UserID. For example, PID 5, UID 9, UserID "abc" and server "s1" give
            // {"UID":"5","ULEVEL":"9","NAME":"abc","SERVERCODE":"s1"}.
            string ss = '{' + string.Format("\"UID\":\"{0}\",\"ULEVEL\":\"{1}\",\"NAME\":\"{2}\",\"SERVERCODE\":\"{3}\"", PlayerGeneralLogicV2.PID, PlayerGeneralLogicV2.UID, PlayerGeneralLogicV2.UserID, ServerGeneralLogic.curServerCode) + '}';
            return ss;
        }
    }

    /// <summary>
    /// Uses the same init and login chain as the Taiwan adapter. Purchases go straight through Pay,
    /// but only when the selected channel is 15, and the toolbar call is forwarded every time with
    /// no guard flag.
    /// </summary>
    public class TheTencentAccountManager : TheBaseAccountManager
    {
        public TheTencentAccountManager()
            : base()
        {
            _theAccountDelegate = new TheTencentAccountDelegate();
        }
        public override void Init()
        {
            _theAccountDelegate.init(GlobalVars.Instance, "AccountCallbackHandler", "InitFinishedCallBack");
        }
        public override void InitFinishedCallBack(string str)
        {
            LoginTest();
        }
        public override void LoginTest()
        {
            System.Collections.IEnumerator co = _theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty);
        }
        public override void LoginTestFinishedCallBack(string para)
        {
            int nState = 0;
            if (int.TryParse(para, out nState) && nState == 1)
            {
                currentUID = string.Empty;
                currentToken = System.Guid.NewGuid().ToString("N");
                currentSign = _theAccountDelegate.getUid();
                TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, _SetStatusLoginSuccess);
            }
            else
            {
                LoginTest();
            }
        }
        public override void PayFinishedCallBack(string para)
        {
            int payState = 0;
            // The reply splits four ways. 2 closes the store silently, 0 closes it and shows the
            // dialog, any other number such as 1 does nothing, and an unparseable reply closes the
            // store without the dialog.
            if (int.TryParse(para, out payState))
            {
                switch(payState)
                {
                    case 2:
                        StoreItemFrame.StoreClosedByRefresh();
                        break;
                    case 0:
                        {
                            StoreItemFrame.StoreClosedByRefresh();

                            if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                            {
                                GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                                dialog.name = "GeneralSingleButtonDialog";
                                GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10188, 10189);
                            }
                        }
                        break;
                }
            }
            else
            {
                StoreItemFrame.StoreClosedByRefresh();
            }
        }
        public override void Pay(string product, string productName, float cash)
        {
            // Pay is sent only when GlobalVars.SelectChanel is 15. Every other value falls through
            // to default and returns without paying or calling back.
            int curChannel = GlobalVars.SelectChanel;
            switch (curChannel)
            {
                case 15://qq
                    {
                        // The PID goes in as the extra field, and the notify address is left empty
                        // for this channel.
                        _theAccountDelegate.pay(product, productName, cash, System.Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.PID + string.Empty, string.Empty, "AccountCallbackHandler", "PayFinishedCallBack");
                    }
                    break;
                default:
                    break;
            }
        }
        public override void Login(string username, string password)
        {

        }
        protected override void Bind()
        {

        }
        public override void Unbind()
        {

        }
        public override void BindFinishedCallBack(string username, string password, string email, string verifyCode)
        {

        }
        protected override void UnbindFinishedCallBack()
        {

        }
        public override void BindTest(string para)
        {

        }
        public override void BindTestFinishedCallBack()
        {

        }
        public override void SwitchAccount(string username, string password)
        {

        }
        protected override void SwitchAccountInternal()
        {

        }
        public override void BindTestFinishedCallBack(string para)
        {

        }
        public override void ShowToolBar()
        {
            // No guard flag here, so each call reaches the SDK.
            _theAccountDelegate.showToolBar();
        }
        public override void HideToolBar()
        {
            _theAccountDelegate.hideToolBar();
        }
        public override void ShowPausePage()
        {
            _theAccountDelegate.showPausePage();
        }
        public override void ShowEnterInterface()
        {
           
        }
        public override void OnClickPasueExit()
        {
            // Same single-instance quit confirmation as the Taiwan adapter, found by tag.
            if (GameObject.FindWithTag("QuitConfirmDialog") == null)
            {
                GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/QuitConfirmDialog")) as GameObject;
                dialog.name = "QuitConfirmDialog";
            }
        }

        public override void Switch()
        {
            // The SDK's exit runs before the game quits, so the SDK can close its session first.
            _theAccountDelegate.exit();
            GeneralLogicManagerV2.QuitGame();
        }
    }

    /// <summary>
    /// Uses the same init and login chain as the Tencent adapter. Pay is gated on channel 8, and
    /// pause-exit goes straight to the SDK's exit instead of a local dialog.
    /// </summary>
    public class TheUCAccountManager : TheBaseAccountManager
    {
        public TheUCAccountManager()
            : base()
        {
            _theAccountDelegate = new TheUCAccountDelegate();
        }
        public override void Init()
        {
            _theAccountDelegate.init(GlobalVars.Instance, "AccountCallbackHandler", "InitFinishedCallBack");
        }
        public override void InitFinishedCallBack(string str)
        {
            LoginTest();
        }
        public override void LoginTest()
        {
            System.Collections.IEnumerator co = _theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty);
        }
        public override void LoginTestFinishedCallBack(string para)
        {
            int nState = 0;
            if (int.TryParse(para, out nState) && nState == 1)
            {
                currentUID = string.Empty;
                currentToken = System.Guid.NewGuid().ToString("N");
                currentSign = _theAccountDelegate.getUid();
                TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, _SetStatusLoginSuccess);
            }
            else
            {
                LoginTest();
            }
        }
        public override void PayFinishedCallBack(string para)
        {
            int payState = 0;
            // Codes are checked in two separate if statements. 4 closes the store only, and 2
            // closes it and shows the dialog. An unparseable reply meets both conditions, so the
            // store close runs in each block before the dialog appears.
            if (!int.TryParse(para, out payState) || payState == 4)
            {
                StoreItemFrame.StoreClosedByRefresh();
            }
            if (!int.TryParse(para, out payState) || payState == 2)
            {
                StoreItemFrame.StoreClosedByRefresh();

                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                    dialog.name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10188, 10189);
                }
            }
        }
        public override void Pay(string product, string productName, float cash)
        {
            // Only channel 8 pays, and other channels return without effect.
            int curChannel = GlobalVars.SelectChanel;
            switch (curChannel)
            {
                case 8://uc
                    {
                        _theAccountDelegate.pay(product, productName, cash, System.Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.PID + string.Empty, "http://" + ServerGeneralLogic.defaultDomainAddress + "/uc", "AccountCallbackHandler", "PayFinishedCallBack");
                    }
                    break;
                default:
                    break;
            }
        }
        public override void Login(string username, string password)
        {

        }
        protected override void Bind()
        {

        }
        public override void Unbind()
        {

        }
        public override void BindFinishedCallBack(string username, string password, string email, string verifyCode)
        {

        }
        protected override void UnbindFinishedCallBack()
        {

        }
        public override void BindTest(string para)
        {

        }
        public override void BindTestFinishedCallBack()
        {

        }
        public override void SwitchAccount(string username, string password)
        {

        }
        protected override void SwitchAccountInternal()
        {

        }
        public override void BindTestFinishedCallBack(string para)
        {

        }
        public override void ShowToolBar()
        {
            _theAccountDelegate.showToolBar();
        }
        public override void HideToolBar()
        {
            _theAccountDelegate.hideToolBar();

        }
        public override void ShowPausePage()
        {
            _theAccountDelegate.showPausePage();
        }
        public override void ShowEnterInterface()
        {

        }
        public override void OnClickPasueExit()
        {
            // Exit from the pause page goes through Switch and so straight to the SDK's exit, with
            // no in-game confirmation and no QuitGame call here.
            Switch();
        }

        public override void Switch()
        {
            // Only the SDK's exit is called, and the game itself is not quit here.
            _theAccountDelegate.exit();
        }
    }

    /// <summary>
    /// Uses the same init and login chain. Pay is gated on channel 19 and prefixes the product id
    /// with the current server id.
    /// </summary>
    public class TheVivoAccountManager : TheBaseAccountManager
    {
        /// <summary>
        /// With a factor of 1.0 the price passes through unchanged, so 6.0 stays 6.0. A different
        /// factor would scale every amount sent to the SDK.
        /// </summary>
        const float vivoRatio = 1.0f;

        public TheVivoAccountManager()
            : base()
        {
            _theAccountDelegate = new TheVivoAccountDelegate();
        }
        public override void Init()
        {
            _theAccountDelegate.init(GlobalVars.Instance, "AccountCallbackHandler", "InitFinishedCallBack");
        }
        public override void InitFinishedCallBack(string str)
        {
            LoginTest();
        }
        public override void LoginTest()
        {
            System.Collections.IEnumerator co = _theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty);
        }
        public override void LoginTestFinishedCallBack(string para)
        {
            int nState = 0;
            if (int.TryParse(para, out nState) && nState == 1)
            {
                currentUID = string.Empty;
                currentToken = System.Guid.NewGuid().ToString("N");
                currentSign = _theAccountDelegate.getUid();
                TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, _SetStatusLoginSuccess);
            }
            else
            {
                LoginTest();
            }
        }
        public override void PayFinishedCallBack(string para)
        {
            int payState = 0;
            // Failure for this channel means 0 or an unparseable reply, and any other number is
            // left alone.
            if (!int.TryParse(para, out payState) || payState == 0)
            {
                StoreItemFrame.StoreClosedByRefresh();

                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                    dialog.name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10188, 10189);
                }
            }
        }
        public override void Pay(string product, string productName, float cash)
        {
            int curChannel = GlobalVars.SelectChanel;
            switch (curChannel)
            {
                // Only channel 19 pays, and other channels return without effect.
                case 19://vivo
                    {
                        // The product id becomes "<serverId>_<product>". For example, server 3 and
                        // product "gem60" send "3_gem60". The amount is scaled by vivoRatio, and
                        // the notify address is the domain plus "/vivo".
                        _theAccountDelegate.pay(string.Format("{0}_{1}", ServerGeneralLogic.curServerId, product), productName, cash * vivoRatio, System.Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.PID + string.Empty, ServerGeneralLogic.defaultDomainAddress + "/vivo", "AccountCallbackHandler", "PayFinishedCallBack");
                    }
                    break;
                default:
                    break;
            }
        }
        public override void Login(string username, string password)
        {

        }
        protected override void Bind()
        {

        }
        public override void Unbind()
        {

        }
        public override void BindFinishedCallBack(string username, string password, string email, string verifyCode)
        {

        }
        protected override void UnbindFinishedCallBack()
        {

        }
        public override void BindTest(string para)
        {

        }
        public override void BindTestFinishedCallBack()
        {

        }
        public override void SwitchAccount(string username, string password)
        {

        }
        protected override void SwitchAccountInternal()
        {

        }
        public override void BindTestFinishedCallBack(string para)
        {

        }
        public override void ShowToolBar()
        {
            _theAccountDelegate.showToolBar();
        }
        public override void HideToolBar()
        {
            _theAccountDelegate.hideToolBar();
        }
        public override void ShowPausePage()
        {
            _theAccountDelegate.showPausePage();
        }
        public override void ShowEnterInterface()
        {
            
        }
        public override void OnClickPasueExit()
        {
            // Pause-exit calls the SDK's exit through Switch, with no local dialog.
            Switch();
        }

        public override void Switch()
        {
            _theAccountDelegate.exit();
        }
    }

    /// <summary>
    /// Uses the same init and login chain. Pay is gated on channel 10, and a pay reply of 2 is the
    /// failure code.
    /// </summary>
    public class TheWandouAccountManager : TheBaseAccountManager
    {
        /// <summary>
        /// A factor of 1.0 leaves cash unchanged before it reaches the SDK.
        /// </summary>
        const float wdjRatio = 1.0f;           
       
        public TheWandouAccountManager()
            : base()
        {
            _theAccountDelegate = new TheWandouAccountDelegate();
        }
        public override void Init()
        {
            _theAccountDelegate.init(GlobalVars.Instance, "AccountCallbackHandler", "InitFinishedCallBack");
        }
        public override void InitFinishedCallBack(string str)
        {
            LoginTest();
        }
        public override void LoginTest()
        {
            System.Collections.IEnumerator co = _theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty);
        }
        public override void LoginTestFinishedCallBack(string para)
        {
            int nState = 0;
            if (int.TryParse(para, out nState) && nState == 1)
            {
                currentUID = string.Empty;
                currentToken = System.Guid.NewGuid().ToString("N");
                currentSign = _theAccountDelegate.getUid();
                TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, _SetStatusLoginSuccess);
            }
            else
            {
                LoginTest();
            }
        }
        public override void PayFinishedCallBack(string para)
        {
            int payState = 0;
            // Here 2, or a reply that does not parse, triggers the store close and the dialog,
            // while 0 does nothing. That is the reverse of the Vivo and Taiwan adapters.
            if (!int.TryParse(para, out payState) || payState == 2)
            {
                StoreItemFrame.StoreClosedByRefresh();

                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                    dialog.name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10188, 10189);
                }
            }
        }
        public override void Pay(string product, string productName, float cash)
        {
            int curChannel = GlobalVars.SelectChanel; 
            switch (curChannel)
            {
                case 10://wdj
                    {
                        // The amount is scaled by wdjRatio, and the notify address is the domain
                        // plus "/wdj".
                        _theAccountDelegate.pay(product, productName, cash * wdjRatio, System.Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.PID + string.Empty, ServerGeneralLogic.defaultDomainAddress + "/wdj", "AccountCallbackHandler", "PayFinishedCallBack");
                    }
                    break;
                default:
                    break;
            }
        }
        public override void Login(string username, string password)
        {

        }
        protected override void Bind()
        {

        }
        public override void Unbind()
        {

        }
        public override void BindFinishedCallBack(string username, string password, string email, string verifyCode)
        {

        }
        protected override void UnbindFinishedCallBack()
        {

        }
        public override void BindTest(string para)
        {

        }
        public override void BindTestFinishedCallBack()
        {

        }
        public override void SwitchAccount(string username, string password)
        {

        }
        protected override void SwitchAccountInternal()
        {

        }
        public override void BindTestFinishedCallBack(string para)
        {

        }

        public override void ShowToolBar()
        {
            _theAccountDelegate.showToolBar();
        }

        public override void HideToolBar()
        {
            _theAccountDelegate.hideToolBar();
        }

        public override void ShowPausePage()
        {
            _theAccountDelegate.showPausePage();
        }

        public override void ShowEnterInterface()
        {

        }
        public override void OnClickPasueExit()
        {
            // Exit from the pause page goes through Switch and straight to the SDK's exit.
            Switch();
        }

        public override void Switch()
        {
            _theAccountDelegate.exit(); //退出登录
        }
    }

    /// <summary>
    /// Uses the same init and login chain. Pay is gated on channel 9, and the pay reply handling
    /// splits between a quiet close and a close with an error dialog.
    /// </summary>
    public class TheXiaoMiAccountManager : TheBaseAccountManager
    {
        /// <summary>
        /// With a factor of 1.0 the cash is sent unchanged.
        /// </summary>
        const float xmRatio = 1.0f;       

        public TheXiaoMiAccountManager()
            : base()
        {
            _theAccountDelegate = new TheXiaoMiAccountDelegate();
        }
        public override void Init()
        {
            _theAccountDelegate.init(GlobalVars.Instance, "AccountCallbackHandler", "InitFinishedCallBack");
        }
        public override void InitFinishedCallBack(string str)
        {
            LoginTest();
        }
        public override void LoginTest()
        {
            System.Collections.IEnumerator co = _theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty);
        }
        public override void LoginTestFinishedCallBack(string para)
        {
            int nState = 0;
            if (int.TryParse(para, out nState) && nState == 1)
            {
                currentUID = string.Empty;
                currentToken = System.Guid.NewGuid().ToString("N");
                currentSign = _theAccountDelegate.getUid();
                TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, _SetStatusLoginSuccess);
            }
            else
            {
                LoginTest();
            }
        }
        public override void PayFinishedCallBack(string para)
        {
            int payState = 0;
            // Two separate checks: 2 closes the store only, and 0 closes it and shows the dialog.
            // An unparseable reply meets both conditions, so the close runs in each block before
            // the dialog.
            if (!int.TryParse(para, out payState) || payState == 2)
            {
                StoreItemFrame.StoreClosedByRefresh();
            }
            if (!int.TryParse(para, out payState) || payState == 0)
            {
                StoreItemFrame.StoreClosedByRefresh();

                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                    dialog.name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10188, 10189);
                }
            }
        }
        public override void Pay(string product, string productName, float cash)
        {
            int curChannel = GlobalVars.SelectChanel;
            switch (curChannel)
            {
                case 9://xiaomi
                    {
                        // The amount is scaled by xmRatio, and the notify address is the domain
                        // plus "/xiaomi".
                        _theAccountDelegate.pay(product, productName, cash * xmRatio, System.Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.PID + string.Empty, ServerGeneralLogic.defaultDomainAddress + "/xiaomi", "AccountCallbackHandler", "PayFinishedCallBack");
                    }
                    break;
                default:
                    break;
            }
        }
        public override void Login(string username, string password)
        {

        }
        protected override void Bind()
        {

        }
        public override void Unbind()
        {

        }
        public override void BindFinishedCallBack(string username, string password, string email, string verifyCode)
        {

        }
        protected override void UnbindFinishedCallBack()
        {

        }
        public override void BindTest(string para)
        {

        }
        public override void BindTestFinishedCallBack()
        {

        }
        public override void SwitchAccount(string username, string password)
        {

        }
        protected override void SwitchAccountInternal()
        {

        }
        public override void BindTestFinishedCallBack(string para)
        {

        }

        public override void ShowToolBar()
        {
            _theAccountDelegate.showToolBar();
        }

        public override void HideToolBar()
        {
            _theAccountDelegate.hideToolBar();
        }

        public override void ShowPausePage()
        {
            _theAccountDelegate.showPausePage();
        }

        public override void ShowEnterInterface()
        {
            
        }
        public override void OnClickPasueExit()
        {
            // Pause-exit calls the SDK's exit through Switch.
            Switch();
        }

        public override void Switch()
        {
            _theAccountDelegate.exit(); //退出登录
        }
    }

    /// <summary>
    /// Differs from the other adapters in its callbacks. Init is repeated until the SDK reports 1,
    /// and a failed login is not retried. It also adds ExitFinishedCallback to end the game.
    /// </summary>
    public class TheYYHAccountManager : TheBaseAccountManager
    {
        /// <summary>
        /// A factor of 1.0 leaves cash unchanged in Pay.
        /// </summary>
        const float ratio = 1.0f;

        public TheYYHAccountManager()
            : base()
        {
            _theAccountDelegate = new TheYYHAccountDelegate();
        }
        public override void Init()
        {
            _theAccountDelegate.init(GlobalVars.Instance, "AccountCallbackHandler", "InitFinishedCallBack");
        }
        public override void InitFinishedCallBack(string str)
        {
            int nState = 0;
            // Only an init reply that parses to 1 moves on to login. Anything else, including an
            // unparseable string, calls Init again, and this repeats with no limit until the SDK
            // answers 1.
            if (int.TryParse(str, out nState) && nState == 1)
                LoginTest();
            else 
                Init();

        }
        public override void LoginTest()
        {
            System.Collections.IEnumerator co = _theAccountDelegate.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty);
        }
        public override void LoginTestFinishedCallBack(string para)
        {
            int nState = 0;
            // Unlike the other adapters, a reply other than 1 or an unparseable one does nothing.
            // No retry is sent, so the account stays not ready until a later callback reports 1.
            if (int.TryParse(para, out nState))
            {
                if (nState == 1)
                {
                    currentUID = string.Empty;
                    currentToken = System.Guid.NewGuid().ToString("N");
                    currentSign = _theAccountDelegate.getUid();
                    TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountReady(true, _SetStatusLoginSuccess);
                }
            }
        }
        public override void PayFinishedCallBack(string para)
        {
            int payState = 0;
            // Failure means 0 or an unparseable reply, and any other number leaves the store open.
            if (!int.TryParse(para, out payState) || payState == 0)
            {
                StoreItemFrame.StoreClosedByRefresh();

                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    GameObject dialog = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                    dialog.name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10188, 10189);
                }
            }
        }
        public override void Pay(string product, string productName, float cash)
        {
            int curChannel = GlobalVars.SelectChanel;
            switch (curChannel)
            {
                // Only channel 21 pays, and other channels return without effect.
                case 21://yyh
                    {

                        // The amount is scaled by ratio, and the notify address is the domain plus
                        // "/yyh".
                        _theAccountDelegate.pay(product, productName, cash * ratio, System.Guid.NewGuid().ToString("N"), PlayerGeneralLogicV2.PID + string.Empty, ServerGeneralLogic.defaultDomainAddress + "/yyh", "AccountCallbackHandler", "PayFinishedCallBack");
                    }
                    break;
                default:
                    break;
            }
        }
        public override void Login(string username, string password)
        {

        }
        protected override void Bind()
        {

        }
        public override void Unbind()
        {

        }
        public override void BindFinishedCallBack(string username, string password, string email, string verifyCode)
        {

        }
        protected override void UnbindFinishedCallBack()
        {

        }
        public override void BindTest(string para)
        {

        }
        public override void BindTestFinishedCallBack()
        {

        }
        public override void SwitchAccount(string username, string password)
        {

        }
        protected override void SwitchAccountInternal()
        {

        }
        public override void BindTestFinishedCallBack(string para)
        {

        }
        /// <summary>
        /// Declared virtual rather than override, so it is new to this class. It ends the game with
        /// ExitGame, whereas the Taiwan and Tencent switches use QuitGame.
        /// </summary>
        public virtual void ExitFinishedCallback(string para)
        {
            GeneralLogicManagerV2.ExitGame();
        }
        public override void ShowToolBar()
        {
            _theAccountDelegate.showToolBar();
        }

        public override void HideToolBar()
        {
            _theAccountDelegate.hideToolBar();   
        }

        public override void ShowPausePage()
        {
            _theAccountDelegate.showPausePage();
        }

        public override void ShowEnterInterface()
        {

        }
        public override void OnClickPasueExit()
        {
            // Exit from the pause page goes through Switch and straight to the SDK's exit.
            Switch();
        }

        public override void Switch()
        {
            // Only asks the SDK to exit. Ending the game itself is left to ExitFinishedCallback.
            _theAccountDelegate.exit();
        }
    }

}
