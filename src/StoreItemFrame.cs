using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Base of the store's product tiles in the store list: the tile object, its buy button and
    /// the purchase state that all tiles share. A buy starts a purchase, and the billing answer
    /// (success, failure or a closed store) ends it through ResetPurchaseState.
    /// </summary>
    public class StoreItemFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int FRAME_WIDTH = 700;
        private const int FRAME_HEIGHT = 120;

        // Set while a purchase waits for the billing answer, so a second buy is not started.
        protected static bool _isPurchasing;

        protected GameObject _frameObject;
        protected GeneralShortFunctionButton _buyButton;

        protected StoreItemFrame()
        {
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

        protected virtual void SetIcon(int iconId)
        {
        }

        public virtual string GetName()
        {
            return string.Empty;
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
