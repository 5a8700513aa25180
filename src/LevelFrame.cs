/*
 * Builds a scroller row for one level. It resolves the level's metadata, following
 * LevelPurchaseGeneralLogic.zpq to another id when that is nonzero, along with its purchase data.
 * It then instantiates the LevelFrameButton prefab and lays out the name and the cost display. A
 * VIP mark appears when VIPGeneralLogic.aqtw() is below purchaseMeta.zfa, which also draws the
 * icon with a border. Tap calls the supplied callback with the level id, and the
 * IVerticalScrollerFrame members report the root, a height of 135 and the id as the name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
public class LevelFrame : SimpleRectButtonBase, IVerticalScrollerFrame {
    // Constants
    private const int BUTTON_WIDTH = 375;
    private const int BUTTON_HEIGHT = 120;
    private const int FRAME_HEIGHT = 135;
    
    private GameObject frameObject;
    private OnClickLevelFrame onClick;
    private short levelId;
    private LevelMetaDataV2 levelMeta;
    private CanBePurchasedLevelMeta purchaseMeta;
    private Transform icon;
    public static Dictionary<int, Material> anay = new Dictionary<int, Material>();

    public LevelFrame(OnClickLevelFrame onClick, short levelId) {
        this.onClick = onClick;
        this.levelId = levelId;
        // If zpq returns nonzero, that value is the id passed to zqn; otherwise levelId itself is
        // used.
        levelMeta = LevelPurchaseGeneralLogic.zpq(levelId) != 0 ? 
            MapGeneralLogicV2.zqn(LevelPurchaseGeneralLogic.zpq(levelId)) : 
            MapGeneralLogicV2.zqn(levelId);
        purchaseMeta = LevelPurchaseGeneralLogic.zpp(levelId);
        frameObject = Object.Instantiate(
            AssetBundleManager.abl().apbh("MenusV2/Other/LevelFrameButton") as GameObject)
                as GameObject;
        // Both coin icons start at zero scale; the cost branches below show the ones needed.
        frameObject.transform.Find("HardCoinIcon").localScale = new Vector3(0f, 0f, 0f);
        frameObject.transform.Find("SoftCoinIcon").localScale = new Vector3(0f, 0f, 0f);
        bool hasVIPMark = false;
        if (VIPGeneralLogic.aqtw() < purchaseMeta.zfa) {
            Transform vipMark = frameObject.transform.Find("VIPMark");
            int vipMarkMeshTexWidth = vipMark.renderer.material.mainTexture.width;
            int vipMarkMeshTexHeight = vipMark.renderer.material.mainTexture.height;
            vipMark.GetComponent<MeshFilter>().mesh.uv = 
                EmblemGeneralLogicData.wpa(
                    EmblemGeneralLogicData.wpc(1, purchaseMeta.zfa), 
                    vipMarkMeshTexWidth, vipMarkMeshTexHeight);
            vipMark.localScale = Vector3.one;
            hasVIPMark = true;
        }
        if (levelMeta != null && purchaseMeta != null) {
            // Only the last space-separated word of the localized name is shown; for example,
            // "Stage 12" shows "12".
            string[] nameGroup = LocalizationGeneralLogicData.wvb(
                LocalizationGeneralLogicData.wve(levelMeta.aqgk())).Split(new char[]{' '});
            string levelName = nameGroup[nameGroup.Length - 1];
            CommonMenuUIData.jkq(frameObject.transform.Find("NameText"), levelName, 
                CommonMenuUIData.jjp, true);
            // Both costs nonzero shows both icons with the "or" text. Only zez shows the hard-coin
            // icon, and only zey shows the soft-coin icon. If both are zero, no cost is shown.
            if (purchaseMeta.zez != 0 && purchaseMeta.zey != 0) {
                frameObject.transform.Find("HardCoinIcon").localScale = Vector3.one * 0.65f;
                frameObject.transform.Find("SoftCoinIcon").localScale = Vector3.one * 0.65f;
                frameObject.transform.Find("OrText").localScale = 
                    Vector3.one * 7f;
                frameObject.transform.Find("CostText2").localScale = 
                    Vector3.one * 7f;
                string softCoinNum = purchaseMeta.zey.ToString();
                // Soft amounts above 10000 are shown in units of 10000 by integer division, with
                // text 15121 appended: 25000 shows "2" plus that text, while 10000 itself stays
                // "10000".
                if (purchaseMeta.zey > 10000) {
                    int num = purchaseMeta.zey / 10000;
                    softCoinNum = num.ToString() + LocalizationGeneralLogicData.wvb(15121);
                }
                CommonMenuUIData.jkq(frameObject.transform.Find("CostText"), 
                    purchaseMeta.zez.ToString(), CommonMenuUIData.jjp, true);
                CommonMenuUIData.jkq(frameObject.transform.Find("CostText2"), 
                    softCoinNum, CommonMenuUIData.jjp, true);
                CommonMenuUIData.jkq(frameObject.transform.Find("OrText"), 15117,
                    CommonMenuUIData.jjp, true);
                // Hard costs below 100 pass 123 to aoqc for the soft-coin icon and the second
                // cost. Larger costs pass 133 and also move OrText with 13.
                if (purchaseMeta.zez < 100) {
                    frameObject.transform.Find("SoftCoinIcon").aoqc(123f);
                    frameObject.transform.Find("CostText2").aoqc(123f);
                } else {
                    frameObject.transform.Find("OrText").aoqc(13f);
                    frameObject.transform.Find("SoftCoinIcon").aoqc(133f);
                    frameObject.transform.Find("CostText2").aoqc(133f);
                }
            } else if (purchaseMeta.zez != 0) {
                frameObject.transform.Find("HardCoinIcon").localScale = Vector3.one * 0.65f;
                CommonMenuUIData.jkq(frameObject.transform.Find("CostText"), 
                    purchaseMeta.zez.ToString(), CommonMenuUIData.jjp, true);
            } else if (purchaseMeta.zey != 0) {
                frameObject.transform.Find("SoftCoinIcon").localScale = Vector3.one * 0.65f;
                string softCoinNum = purchaseMeta.zey.ToString();
                if (purchaseMeta.zey > 10000) {
                    softCoinNum = (purchaseMeta.zey / 10000).ToString() + 
                        LocalizationGeneralLogicData.wvb(15121);
                }
                CommonMenuUIData.jkq(frameObject.transform.Find("CostText"), 
                    softCoinNum, CommonMenuUIData.jjp, true);
            }
        }

        // The frame root serves as both transforms, with a 375 by 120 button inside the 135-high
        // row.
        base.CommonInit(frameObject.transform, frameObject.transform, 
            BUTTON_WIDTH, BUTTON_HEIGHT);
        anaz(levelMeta.zhl(), hasVIPMark);
        Update();
    }

    /// <summary>
    /// Looks up the Icon child and passes it to MapGeneralLogicV2.zqn with the thumbnail id; from
    /// the constructor, hasBorder is true exactly when the VIP mark was shown.
    /// </summary>
    public void anaz(int thumbnailId, bool hasBorder) {
        icon = frameObject.transform.Find("Icon");
        MapGeneralLogicV2.zqn(thumbnailId, icon, hasBorder);
    }

    public override void OnTap() {
        if (onClick != null) {
            onClick(levelId);
        }
    }

    /// <summary>
    /// A sound plays only when a callback exists and an object tagged MainMenuTab is found.
    /// </summary>
    public override void OnPress() {
        if (onClick != null) {
            if (GameObject.FindWithTag("MainMenuTab")) {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(0);
            }
        }
    }

    public override void Update() {
        base.Update();
    }

    public void anba() {
        Object.Destroy(frameObject);
    }

    public Transform __ndbc1b4c900ffe48d575b5da5() {
        return frameObject.transform;
    }

    public virtual int __ne7cf46a078fed4fafd0b5e3a() {
        return FRAME_HEIGHT;
    }

    /// <summary>
    /// The name is levelId as decimal text, so 7 gives "7".
    /// </summary>
    public virtual string __n1f18d650d205d71d934c3646() {
        return string.Empty + levelId;
    }

    protected override void ShowInnerRect() {
    }

    protected override void UnshowInnerRect() {
    }

    /// <summary>
    /// Hides BG by zero scale; nothing in this class shows it again.
    /// </summary>
    public virtual void __n9d1e0e2d9459d06523ad13e2() {
        frameObject.transform.Find("BG").localScale = Vector3.zero;
    }

    // The scroller's frame contract, answered by this frame's own name, root and height.
    string IVerticalScrollerFrame.GetName() { return __n1f18d650d205d71d934c3646(); }
    Transform IVerticalScrollerFrame.GetTransform() { return __ndbc1b4c900ffe48d575b5da5(); }
    int IVerticalScrollerFrame.GetItemHeight() { return __ne7cf46a078fed4fafd0b5e3a(); }
}
}
