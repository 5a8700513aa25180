using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The account page of the "other" tab: the bound user name and phone number. It is opened to
    /// bind an account and refreshed when a bind succeeds.
    /// </summary>
    public class MonoAccountPageManager : MonoBehaviour
    {
        public void Init()
        {
            CommonMenuUIData.SetupText(transform.Find("UserNameText"), AccountGeneralLogic.HasUserName() ? AccountGeneralLogic.GetUserName() : string.Empty,
                CommonMenuUIData.TEXT_SIZE_1, true);
            CommonMenuUIData.SetupText(transform.Find("PhoneNumText"), AccountGeneralLogic.HasPhoneNum() ? AccountGeneralLogic.GetPhoneNum() : string.Empty,
                CommonMenuUIData.TEXT_SIZE_1, true);
        }

        /// <summary>
        /// Opened for binding: shows the account as it stands; the bind's answer calls Init again.
        /// </summary>
        public void BindAccountCallBack()
        {
            Init();
        }

        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
