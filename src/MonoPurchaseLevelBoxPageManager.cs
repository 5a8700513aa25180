using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The box of levels that can be bought, opened from the purchase level map (which closes
    /// itself) or from an equipment page with a bought level to show. Back returns to the map on
    /// its purchase level page. It lists the levels the server offers (the purchase list reply, 270),
    /// one row each, top down: the level, its price in crystals and in coins, and the VIP level it needs.
    /// </summary>
    public class MonoPurchaseLevelBoxPageManager : MonoBehaviour
    {
        private const float ROW_HEIGHT = 120f;
        private const float TOP_Y = 150f;

        private short _purchasedLevelId;
        private BackButton _backButton;

        public void Init()
        {
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
            List<CanBePurchasedLevelMeta> levels = LevelPurchaseGeneralLogic.GetCanBePurchasedLevels() ?? new List<CanBePurchasedLevelMeta>();
            for (int i = 0; i < levels.Count; i++)
            {
                GameObject row = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/PurchaseLevelFrame")) as GameObject;
                row.transform.parent = transform;
                row.transform.localPosition = new Vector3(0f, TOP_Y - i * ROW_HEIGHT, 0f);
                CommonMenuUIData.SetupText(row.transform.Find("LevelText"), string.Empty + levels[i].entityId);
                CommonMenuUIData.SetupText(row.transform.Find("HardCoinText"), string.Empty + levels[i].zez);
                CommonMenuUIData.SetupText(row.transform.Find("SoftCoinText"), string.Empty + levels[i].zey);
                CommonMenuUIData.SetupText(row.transform.Find("VIPText"), "VIP" + levels[i].zfa);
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
