using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Detail page of a role (equipment IDs from 4000 up, given here less 4000), opened from the
    /// egg machine animation (scaniors 2 to 5) and the VIP page (6). A page opened from the store
    /// carries the store's scanior and page so the back button can return there. It shows the role's
    /// name, description and what it adds to the player (HP, experience), from the role table.
    /// </summary>
    public class MonoRoleDetailPageManager : MonoBehaviour
    {
        public const int FROM_VIP_DETAIL = 6;

        private int _roleId;
        private int _scanior;
        private int _storeScanior;
        private int _storePage;
        private BackButton _backButton;

        public void Init(int roleId, int scanior)
        {
            _roleId = roleId;
            _scanior = scanior;
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
            if (_roleId >= 1 && _roleId <= RoleGeneralLogicData.xov)
            {
                CommonMenuUIData.SetLabelText(transform.Find("NameText"), RoleGeneralLogicData.xox[_roleId], CommonMenuUIData.TEXT_SIZE_1, true);
                CommonMenuUIData.SetLabelText(transform.Find("DescriptionText"), RoleGeneralLogicData.xpa[_roleId], CommonMenuUIData.TEXT_SIZE_1, true);
                CommonMenuUIData.SetupText(transform.Find("HPText"), "+" + RoleGeneralLogic.GetRoleBaseHPIncrease(_roleId));
                CommonMenuUIData.SetupText(transform.Find("ExpText"), "+" + Mathf.RoundToInt(RoleGeneralLogic.GetExpBonus(_roleId) * 100) + "%");
            }
        }

        public void SetStoreScanior(int storeScanior, int storePage)
        {
            _storeScanior = storeScanior;
            _storePage = storePage;
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsAnyRequestWaiting())
            {
                return;
            }
            if (_backButton != null)
            {
                _backButton.Update();
            }
        }

        /// <summary>
        /// From the VIP page it goes back to the VIP page at the stored level; otherwise to the
        /// machine page.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            if (_scanior == FROM_VIP_DETAIL)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/VIPDetailPageManager")).name = "VIPDetailPageManager";
                GameObject.Find("VIPDetailPageManager").GetComponent<MonoVIPDetailPageManager>().Init(_storeScanior, _storePage);
            }
            else if (GameObject.FindWithTag("MachinePageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Machine/MachinePageManager")).name = "MachinePageManager";
                GameObject.FindWithTag("MachinePageManager").GetComponent<MonoMachinePageManager>().Init();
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
