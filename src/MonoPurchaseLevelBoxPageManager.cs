using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The box of levels that can be bought, opened from the purchase level map (which closes
    /// itself) or from an equipment page with a bought level to show. Back returns to the map on
    /// its purchase level page.
    /// </summary>
    public class MonoPurchaseLevelBoxPageManager : MonoBehaviour
    {
        private short _purchasedLevelId;
        private BackButton _backButton;

        public void Init()
        {
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
        }

        /// <summary>
        /// Shows the detail of a level already bought.
        /// </summary>
        public void InitPurchasedLevelDetail(short levelId)
        {
            _purchasedLevelId = levelId;
            CommonMenuUIData.SetupText(transform.Find("LevelText"), string.Empty + _purchasedLevelId, CommonMenuUIData.TEXT_SIZE_1, true);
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
            if (GameObject.FindWithTag("MapPageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager")).name = "MapPageManager";
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(MonoMapPageManager.FROM_TOP_TO_PURCHASE_LEVEL_MAP);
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
