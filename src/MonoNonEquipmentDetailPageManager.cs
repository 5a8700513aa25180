using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Detail page of a reward item that is not equipment (currency, materials, tickets), opened
    /// from the status panels, rank rewards and the pet explorer. The scanior is the opener's
    /// menu; a pet explorer opener (8) and the run-run-run reward box (45) are rebuilt on back, as the
    /// equipment detail page rebuilds them, the others stay open under this page. It shows the item's
    /// icon, as its opener's tile shows it, larger.
    /// </summary>
    public class MonoNonEquipmentDetailPageManager : MonoBehaviour
    {
        public const int FROM_PET_EXPLORER_DETAIL = 8;

        private int _itemId;
        private int _scanior;
        private PetExplorerItem _petExplorerItem;
        private int[] _petIds;
        private const float ICON_SCALE = 1.5f;

        private BackButton _backButton;
        private NonEquipmentOnlyIconFrame _icon;

        public void Init(int itemId, int scanior)
        {
            _itemId = itemId;
            _scanior = scanior;
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
            _icon = new NonEquipmentOnlyIconFrame(null, _itemId, ICON_SCALE);
            _icon.GetTransform().parent = transform;
            _icon.GetTransform().localPosition = transform.Find("IconAnchor").localPosition;
        }

        public void SetPetExplorerInfo(PetExplorerItem petExplorerItem, int[] petIds, bool setLeft = true)
        {
            _petExplorerItem = petExplorerItem;
            _petIds = petIds;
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

        public void BackCallBack()
        {
            Destroy();
            if (_scanior == FROM_PET_EXPLORER_DETAIL && GameObject.FindWithTag("PetExplorerDetailPageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/PetExplorer/PetExplorerDetailPageManager")).name = "PetExplorerDetailPageManager";
                GameObject.FindWithTag("PetExplorerDetailPageManager").GetComponent<MonoPetExplorerDetailPageManager>().initForPetExplorerDetail(_petExplorerItem, _petIds);
            }
            else if (_scanior == MenuBarType.RunRunRunRandomLevel && GameObject.Find("RunRunRunRewardBoxPageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/RunRunRun/RunRunRunRewardBoxPageManager")).name = "RunRunRunRewardBoxPageManager";
                GameObject.Find("RunRunRunRewardBoxPageManager").GetComponent<MonoRunRunRunRewardBoxPageManager>().Init(2);
            }
        }

        public void Destroy()
        {
            if (_backButton != null)
            {
                _backButton.Destroy();
                _backButton = null;
            }
            if (_icon != null)
            {
                _icon.Destroy();
                _icon = null;
            }
            Object.Destroy(gameObject);
        }
    }
}
