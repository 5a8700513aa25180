namespace QuavaVan
{
    using System;
    using UnityEngine;

    /// <summary>
    /// The "other" tab of the main menu: emblems, VIP, the store's item box, the handbook, the
    /// account and the appreciation pages, reached through its own top button bar. It has no
    /// notification count, so its badge is hidden once at construction.
    /// </summary>
    public class OtherTab : SingleTabBase
    {
        public OtherTab(Transform parent, Transform view, int tabId, int normalImageIndex, int selectedImageIndex, TabManagerBase manager) : base(parent, view, tabId, normalImageIndex, selectedImageIndex, manager, 0f, 0f)
        {
            base.m_offTab.parent.Find("AttentionMark").transform.localScale = Vector3.zero;
        }

        protected override void OnOpenFunc()
        {
            if (GameObject.FindWithTag("WebViewNotice"))
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("WebViewNotice"));
            }
            // Found by name, as the pages that restore the bar look it up.
            if (GameObject.Find("OtherTopBtnManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/OtherTopBtnManager")).name = "OtherTopBtnManager";
            }
        }

        protected override void OnCloseFunc()
        {
            if (GameObject.Find("OtherTopBtnManager"))
            {
                GameObject.Find("OtherTopBtnManager").GetComponent<MonoOtherTopButtonManager>().Destroy();
            }
        }

        /// <summary>
        /// Closes every page of the bar that may still be open, and the dialogs over them.
        /// </summary>
        protected override void OnSwitchFunc()
        {
            if (GameObject.FindWithTag("EmblemBoxPageManager"))
            {
                GameObject.FindWithTag("EmblemBoxPageManager").GetComponent<MonoEmblemBoxPageManager>().Destroy();
            }
            if (GameObject.Find("VIPDetailPageManager"))
            {
                GameObject.Find("VIPDetailPageManager").GetComponent<MonoVIPDetailPageManager>().Destroy();
            }
            if (GameObject.Find("StoreItemBoxPageManager"))
            {
                GameObject.Find("StoreItemBoxPageManager").GetComponent<MonoStoreItemBoxPageManager>().Destroy();
            }
            if (GameObject.Find("EquipmentBoxPageManager"))
            {
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Destroy();
            }
            if (GameObject.Find("AccountPageManager"))
            {
                GameObject.Find("AccountPageManager").GetComponent<MonoAccountPageManager>().Destroy();
            }
            if (GameObject.Find("AppreciationPageManager"))
            {
                GameObject.Find("AppreciationPageManager").GetComponent<MonoAppreciationPageManager>().Destroy();
            }
            if (GameObject.Find("SetupPageManager"))
            {
                GameObject.Find("SetupPageManager").GetComponent<MonoSetupPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("GeneralSingleButtonDialog"))
            {
                GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoDialogBase>().Destroy();
            }
            if (GameObject.FindWithTag("GeneralDoubleButtonDialog"))
            {
                GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoDialogBase>().Destroy();
            }
        }
    }
}
