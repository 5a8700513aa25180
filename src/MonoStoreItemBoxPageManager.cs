using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The store's item box: what the player bought and has not taken yet. Opened from the store,
    /// the VIP page and the account manager; the scanior is the screen the back button returns to.
    /// A purchase answered by the store closes it through BackCallBack.
    /// </summary>
    public class MonoStoreItemBoxPageManager : MonoBehaviour
    {
        private int _scanior;
        private BackButton _backButton;

        public void Init(int scanior)
        {
            _scanior = scanior;
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
            Refresh();
        }

        /// <summary>
        /// Shows the player's current balance; the box is built again on each visit.
        /// </summary>
        public void Refresh()
        {
            CommonMenuUIData.SetupText(transform.Find("BalanceText"), string.Empty + PlayerGeneralLogicV2.aabe(), CommonMenuUIData.TEXT_SIZE_1, true);
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.apql())
            {
                return;
            }
            if (_backButton != null)
            {
                _backButton.Update();
            }
        }

        /// <summary>
        /// Returns to the other top buttons, as the VIP page does for the same scaniors.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            if (GameObject.Find("OtherTopBtnManager") == null && GameObject.FindWithTag("MachinePageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/OtherTopBtnManager")).name = "OtherTopBtnManager";
            }
        }

        public void Destroy()
        {
            if (_backButton != null)
            {
                _backButton.Destroy();
                _backButton = null;
            }
            Object.Destroy(gameObject);
        }
    }
}
