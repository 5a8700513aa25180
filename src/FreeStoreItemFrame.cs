using UnityEngine;

namespace QuavaVan {
/// <summary>
/// Store entry for free premium currency. It has no price, description or hint; the buy button
/// opens the free-coin dialog.
/// </summary>
public class FreeStoreItemFrame : StoreItemFrame {
    private const string ITEM_ID = "FREE_HARD_COIN";
    private const int BUTTON_TEXT_ID = 10197;
    private const int NAME_TEXT_ID = 10196;
    private const int ICON_ID = 2;

    public FreeStoreItemFrame() {
        // Cleared first so the button is never used before it has been rebuilt below.
        anhs = null;
        anhp = Object.Instantiate(
            AssetBundleManager.abl().apbh("MenusV2/Other/StoreItemFrameButton") as GameObject)
                as GameObject;
        CommonMenuUIData.jkq(anhp.transform.Find("NameText"), NAME_TEXT_ID, 
            CommonMenuUIData.jjp, true);
        anhp.transform.Find("DespText").localScale = Vector3.zero;
        anhp.transform.Find("PriceText").localScale = Vector3.zero;
        anhp.transform.Find("HintText").localScale = Vector3.zero;
        anhs = new GeneralShortFunctionButton(anhp.transform.Find("BuyButton"), 
            new System.Action(anak));
        CommonMenuUIData.jkq(anhp.transform.Find("BuyButton/ButtonText"), BUTTON_TEXT_ID, 
            CommonMenuUIData.jjr, true);
        __n0bccb20c1e6954898629a4af(ICON_ID);
        __n452ba1ddef80246c48be7690();
    }

    protected override void __n0bccb20c1e6954898629a4af(int iconId) {
        // Pads the id to two digits, so icon 2 loads "StoreICon02".
        string path = string.Empty + iconId;
        while (path.Length < 2) {
            path = "0" + path;
        }
        path = "StoreICon" + path;
        Transform iconGO = (Object.Instantiate(
            AssetBundleManager.abl().apbh("MenusV2/Other/StoreICons/" + path)) 
                as GameObject).transform;
        iconGO.position = anhp.transform.position + 
            new Vector3(-338f, 1f, 1f);
        // Placed in world space first, then parented, so the icon keeps its offset from the frame.
        iconGO.parent = anhp.transform;
    }

    public override void __nbd4fc42a21f1f860a1030e6e() {
    }

    public override void __nca358758f6d27e6cf4527293() {
    }

    public override void __n452ba1ddef80246c48be7690() {
        base.__n452ba1ddef80246c48be7690();
        if (anhs != null) {
            anhs.__n452ba1ddef80246c48be7690();
        }
    }

    public override void __n7cb7c4547cf2653590d7a9ac() {
        Object.Destroy(anhp);
    }

    public override string __n1f18d650d205d71d934c3646() {
        return ITEM_ID;
    }

    public override Transform __ndbc1b4c900ffe48d575b5da5() {
        return anhp.transform;
    }

    public override int __ne7cf46a078fed4fafd0b5e3a() {
        return 135;
    }

    protected override void __ne77b9a9ae9e30b0dbdb6f510() {
    }

    protected override void __n2f0fd1e89b8de1d57292742e() {
    }

    public override void __n9d1e0e2d9459d06523ad13e2() {
        anhp.transform.Find("BG").localScale = Vector3.zero;
    }

    public void anak() {
        // The tag check keeps repeated taps from opening a second dialog.
        if (GameObject.FindWithTag("FreeHardCoinDialog") == null) {
            (Object.Instantiate(
                AssetBundleManager.abl().apbh("MenusV2/Other/FreeHardCoinDialog") as GameObject) 
                    as GameObject).name = "FreeHardCoinDialog";
        }
    }
}
}
