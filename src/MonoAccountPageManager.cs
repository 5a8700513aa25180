using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The account page of the "other" tab: the bound user name and phone number, and the bind
    /// button, which opens the bind account dialog. It is opened to bind an account and refreshed
    /// when a bind succeeds.
    /// </summary>
    public class MonoAccountPageManager : MonoBehaviour
    {
        private GeneralLongFunctionButton bindButton;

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
            if (bindButton != null)
            {
                bindButton.Update();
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
            if (bindButton != null)
            {
                bindButton.Destroy();
            }
            Object.Destroy(gameObject);
        }
    }
}
