using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The page for buying more box space, opened from the equipment top buttons (scanior 2); its
    /// back button returns there.
    /// </summary>
    public class MonoExpandPackPageManager : MonoBehaviour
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
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.Find("ExpandPackDialog") != null ||
                RequestStatusManager.apql())
            {
                return;
            }
            if (_backButton != null)
            {
                _backButton.Update();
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
            Object.Destroy(gameObject);
        }
    }
}
