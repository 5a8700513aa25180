using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The account page of the "other" tab: the bound user name and phone number, and the bind
    /// button, which opens the bind account dialog. It is opened to bind an account and refreshed
    /// when a bind succeeds; its back returns to the other tab's bar. Opened on the title screen
    /// (the server box's change of server, ShowEnterInterface, which only makes it) it opens for
    /// binding at once, so the server box finds its bind dialog to show the change of server.
    /// </summary>
    public class MonoAccountPageManager : MonoBehaviour
    {
        private GeneralLongFunctionButton bindButton;
        private BackButton backButton;
        private bool onTitleScreen;

        public void Awake()
        {
            // The page's own back, placed by its prefab below the title screen's server button.
            backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            onTitleScreen = GameObject.Find("IndexLoading") != null;
            if (onTitleScreen)
            {
                BindAccountCallBack();
            }
        }

        public void Init()
        {
            CommonMenuUIData.SetupText(transform.Find("UserNameText"), AccountGeneralLogic.HasUserName() ? AccountGeneralLogic.GetUserName() : string.Empty,
                CommonMenuUIData.TEXT_SIZE_1, true);
            CommonMenuUIData.SetupText(transform.Find("PhoneNumText"), AccountGeneralLogic.HasPhoneNum() ? AccountGeneralLogic.GetPhoneNum() : string.Empty,
                CommonMenuUIData.TEXT_SIZE_1, true);
            if (bindButton == null)
            {
                bindButton = new GeneralLongFunctionButton(transform.Find("BindButton"), BindAccountCallBack);
            }
        }

        public void Update()
        {
            // The page takes no tap under a dialog (the bind dialog's own buttons among them).
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("BindAccountDialog") != null || GameObject.FindWithTag("2144BindAccountDialog") != null)
            {
                return;
            }
            backButton.TouchDetection();
            if (bindButton != null)
            {
                bindButton.Update();
            }
        }

        /// <summary>
        /// Back to the other tab's bar, made only if it is not there (on the title screen there is none).
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            if (!onTitleScreen && GameObject.Find("OtherTopBtnManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/OtherTopBtnManager")).name = "OtherTopBtnManager";
            }
        }

        /// <summary>
        /// Opened for binding (or its bind button tapped): shows the account as it stands and
        /// opens the bind dialog of the channel (the 2144 channels, 26 and 3, have their own); the
        /// bind's answer calls Init again.
        /// </summary>
        public void BindAccountCallBack()
        {
            Init();
            if (GameObject.FindWithTag("BindAccountDialog") == null && GameObject.FindWithTag("2144BindAccountDialog") == null)
            {
                if (GlobalVars.SELECT_BB_LEVEL == 26 || GlobalVars.SELECT_BB_LEVEL == 3)
                {
                    CommonMenuUIData.jkr("MenusV2/Account/2144BindAccountDialog", "2144BindAccountDialog").GetComponent<Mono2144BindAccountDialog>().Init();
                }
                else
                {
                    CommonMenuUIData.jkr("MenusV2/Account/BindAccountDialog", "BindAccountDialog").GetComponent<MonoBindAccountDialog>().Init();
                }
            }
        }

        public void Destroy()
        {
            backButton.DestroyBackButton();
            if (bindButton != null)
            {
                bindButton.Destroy();
            }
            Object.Destroy(gameObject);
        }
    }
}
