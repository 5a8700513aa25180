using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Detail page of a reward item that is not equipment (currency, materials, tickets), opened
    /// from the status panels, rank rewards and the pet explorer. The scanior is the opener's
    /// menu; a pet explorer opener (8) is rebuilt on back, the others stay open under this page.
    /// </summary>
    public class MonoNonEquipmentDetailPageManager : MonoBehaviour
    {
        public const int FROM_PET_EXPLORER_DETAIL = 8;

        private int _itemId;
        private int _scanior;
        private PetExplorerItem _petExplorerItem;
        private int[] _petIds;
        private BackButton _backButton;

        public void Init(int itemId, int scanior)
        {
            _itemId = itemId;
            _scanior = scanior;
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
        }

        public void SetPetExplorerInfo(PetExplorerItem petExplorerItem, int[] petIds, bool setLeft = true)
        {
            _petExplorerItem = petExplorerItem;
            _petIds = petIds;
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

        public void BackCallBack()
        {
            Destroy();
            if (_scanior == FROM_PET_EXPLORER_DETAIL && GameObject.FindWithTag("PetExplorerDetailPageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/PetExplorer/PetExplorerDetailPageManager")).name = "PetExplorerDetailPageManager";
                GameObject.FindWithTag("PetExplorerDetailPageManager").GetComponent<MonoPetExplorerDetailPageManager>().initForPetExplorerDetail(_petExplorerItem, _petIds);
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
