/*
 * Builds a store row for a free item from the StoreItemFrameButton prefab. It shows only the name
 * and a button, hides the description, price and hint texts, and attaches icon 2. The button opens
 * the FreeHardCoinDialog prefab if none is open. Tap, press and the inner-rect hooks do nothing,
 * so all interaction goes through the button that Update drives.
 */
using UnityEngine;

namespace QuavaVan {
public class FreeStoreItemFrame : StoreItemFrame {
    private const string ITEM_ID = "FREE_HARD_COIN";
    private const int BUTTON_TEXT_ID = 10197;
    private const int NAME_TEXT_ID = 10196;
    private const int ICON_ID = 2;

    public FreeStoreItemFrame() {
        _buyButton = null;
        _frameObject = Object.Instantiate(
            AssetBundleManager.abl().apbh("MenusV2/Other/StoreItemFrameButton") as GameObject)
                as GameObject;
        CommonMenuUIData.jkq(_frameObject.transform.Find("NameText"), NAME_TEXT_ID, 
            CommonMenuUIData.jjp, true);
        _frameObject.transform.Find("DespText").localScale = Vector3.zero;
        _frameObject.transform.Find("PriceText").localScale = Vector3.zero;
        _frameObject.transform.Find("HintText").localScale = Vector3.zero;
        _buyButton = new GeneralShortFunctionButton(_frameObject.transform.Find("BuyButton"), 
            new System.Action(anak));
        CommonMenuUIData.jkq(_frameObject.transform.Find("BuyButton/ButtonText"), BUTTON_TEXT_ID, 
            CommonMenuUIData.jjr, true);
        SetIcon(ICON_ID);
        Update();
    }

    protected override void SetIcon(int iconId) {
        // Zero-pads the id to two digits: 2 becomes "StoreICon02", 12 gives "StoreICon12", and ids
        // of three or more digits are not padded.
        string path = string.Empty + iconId;
        while (path.Length < 2) {
            path = "0" + path;
        }
        path = "StoreICon" + path;
        Transform iconGO = (Object.Instantiate(
            AssetBundleManager.abl().apbh("MenusV2/Other/StoreICons/" + path)) 
                as GameObject).transform;
        // Positioned in world space at an offset of -338 on x from the frame, then parented so it
        // moves with the frame.
        iconGO.position = _frameObject.transform.position + 
            new Vector3(-338f, 1f, 1f);
        iconGO.parent = _frameObject.transform;
    }

    public override void OnTap() {
    }

    public override void OnPress() {
    }

    public override void Update() {
        base.Update();
        if (_buyButton != null) {
            _buyButton.Update();
        }
    }

    public override void Destroy() {
        Object.Destroy(_frameObject);
    }

    public override string GetName() {
        return ITEM_ID;
    }

    public override Transform GetTransform() {
        return _frameObject.transform;
    }

    /// <summary>
    /// A fixed row height of 135 is reported to the scroller.
    /// </summary>
    public override int GetItemHeight() {
        return 135;
    }

    protected override void ShowInnerRect() {
    }

    protected override void UnshowInnerRect() {
    }

    public override void HideBackground() {
        _frameObject.transform.Find("BG").localScale = Vector3.zero;
    }

    public void anak() {
        // Opens the dialog only when no object tagged FreeHardCoinDialog exists; the new instance
        // is renamed here, but its tag comes from the prefab.
        if (GameObject.FindWithTag("FreeHardCoinDialog") == null) {
            (Object.Instantiate(
                AssetBundleManager.abl().apbh("MenusV2/Other/FreeHardCoinDialog") as GameObject) 
                    as GameObject).name = "FreeHardCoinDialog";
        }
    }
}
}
