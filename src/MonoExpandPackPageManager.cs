using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The page for buying more box space, opened from the equipment top buttons (scanior 2): it shows
    /// the box's items against its capacity and the price of more space, and its expand button opens
    /// the expand dialog that buys it; its back button returns there.
    /// </summary>
    public class MonoExpandPackPageManager : MonoBehaviour
    {
        private int _scanior;
        private BackButton _backButton;
        private GeneralShortFunctionButton _expandButton;

        public void Init(int scanior)
        {
            _scanior = scanior;
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
            _expandButton = new GeneralShortFunctionButton(transform.Find("ExpandButton"), ExpandCallBack);
            CommonMenuUIData.SetLabelText(transform.Find("TitleText"), MonoEquipmentTopButtonManager.EXPAND_PACK_TEXT_ID, CommonMenuUIData.TEXT_SIZE_1, true);
            Refresh();
        }

        /// <summary>Shows the box's weapons against its capacity and the price of more space.</summary>
        public void Refresh()
        {
            CommonMenuUIData.SetupText(transform.Find("CapacityText"), EquipmentGeneralLogic.GetNumByType(EquipmentGeneralLogic.WEAPON_TYPE_ARRAY_1) + " / " + EquipmentGeneralLogic.GetRemainNum());
            CommonMenuUIData.SetupText(transform.Find("PriceText"), string.Empty + PriceData.GetExpandPackCost());
        }

        public void ExpandCallBack()
        {
            if (GameObject.Find("ExpandPackDialog") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/ExpandPackDialog")).name = "ExpandPackDialog";
            }
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.Find("ExpandPackDialog") != null ||
                RequestStatusManager.IsAnyRequestWaiting())
            {
                return;
            }
            if (_backButton != null)
            {
                _backButton.Update();
            }
            if (_expandButton != null)
            {
                _expandButton.Update();
            }
        }

        public void BackCallBack()
        {
            Destroy();
            if (GameObject.Find("EquipmentTopBtnManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/EquipmentTopBtnManager")).name = "EquipmentTopBtnManager";
            }
        }

        public void Destroy()
        {
            if (_backButton != null)
            {
                _backButton.Destroy();
                _backButton = null;
            }
            if (_expandButton != null)
            {
                _expandButton.Destroy();
                _expandButton = null;
            }
            Object.Destroy(gameObject);
        }
    }
}
