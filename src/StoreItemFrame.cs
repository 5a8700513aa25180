using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The store's product tiles in the store list (and the base of the free one): the tile object,
    /// its buy button and the purchase state that all tiles share. A product's buy starts its
    /// purchase through the account manager's billing, and the billing answer (success, failure or
    /// a closed store) ends it through ResetPurchaseState.
    /// </summary>
    public class StoreItemFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int FRAME_WIDTH = 700;
        private const int FRAME_HEIGHT = 120;
        private const int BUTTON_TEXT_ID = 10188;
        private const int ICON_ID = 1;

        // Set while a purchase waits for the billing answer, so a second buy is not started.
        protected static bool _isPurchasing;

        protected GameObject _frameObject;
        protected GeneralShortFunctionButton _buyButton;
        private StoreItem _item;

        protected StoreItemFrame()
        {
        }

        /// <summary>
        /// A product's tile: its name, description and price, and the buy button.
        /// </summary>
        public StoreItemFrame(StoreItem item)
        {
            this._item = item;
            this._frameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Other/StoreItemFrameButton")) as GameObject;
            CommonMenuUIData.jkq(this._frameObject.transform.Find("NameText"), item.GetItemName(), CommonMenuUIData.jjp, true);
            CommonMenuUIData.jkq(this._frameObject.transform.Find("DespText"), item.GetItemDesc(), CommonMenuUIData.jjp, true);
            CommonMenuUIData.jkq(this._frameObject.transform.Find("PriceText"), item.GetPrice(), CommonMenuUIData.jjp, true);
            this._frameObject.transform.Find("HintText").localScale = Vector3.zero;
            this._buyButton = new GeneralShortFunctionButton(this._frameObject.transform.Find("BuyButton"), new Action(this.Buy));
            CommonMenuUIData.jkq(this._frameObject.transform.Find("BuyButton/ButtonText"), BUTTON_TEXT_ID, CommonMenuUIData.jjr, true);
            this.SetIcon(ICON_ID);
        }

        /// <summary>
        /// Starts the product's purchase, one at a time; a price that is not a number buys nothing.
        /// </summary>
        public void Buy()
        {
            float price;
            if (_isPurchasing || !float.TryParse(this._item.GetPrice(), out price))
            {
                return;
            }
            _isPurchasing = true;
            TheBaseAccountManager.GetInstance().Pay(this._item.GetProductID(), this._item.GetItemName(), price);
        }

        public static void ResetPurchaseState()
        {
            _isPurchasing = false;
        }

        // The end of a purchase under the names the bank and the account managers call it by.
        public static void StoreClosedByRefresh() { ResetPurchaseState(); }
        public static void resetPurchaseState() { ResetPurchaseState(); }
        public static void hide3rd() { ResetPurchaseState(); }
        public static void CleanAllStoreItemFrame() { ResetPurchaseState(); }

        /// <summary>
        /// The tile's icon ("StoreICon" and the id in two digits), placed at the tile's left.
        /// </summary>
        protected virtual void SetIcon(int iconId)
        {
            Transform icon = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/StoreICons/StoreICon" + iconId.ToString("00"))) as GameObject).transform;
            icon.position = this._frameObject.transform.position + new Vector3(-338f, 1f, 1f);
            icon.parent = this._frameObject.transform;
        }

        public override void OnTap()
        {
        }

        public override void OnPress()
        {
        }

        /// <summary>
        /// A product tile runs its buy button (the free tile runs its own).
        /// </summary>
        public override void Update()
        {
            if (this._item != null && this._buyButton != null)
            {
                this._buyButton.Update();
            }
        }

        public virtual string GetName()
        {
            return this._item.GetProductID();
        }

        public virtual Transform GetTransform()
        {
            return this._frameObject.transform;
        }

        public virtual int GetItemHeight()
        {
            return FRAME_HEIGHT;
        }

        public virtual void HideBackground()
        {
        }

        public override void Destroy()
        {
            UnityEngine.Object.Destroy(this._frameObject);
        }
    }
}
