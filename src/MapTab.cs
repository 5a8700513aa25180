namespace QuavaVan
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Map tab of the main menu, the one it opens on: shows the map page of the current map, as the
    /// menu bars open it. It has no notification count, so its badge is hidden once at construction.
    /// </summary>
    public class MapTab : SingleTabBase
    {
        public MapTab(Transform parent, Transform view, int tabId, int normalImageIndex, int selectedImageIndex, TabManagerBase manager) : base(parent, view, tabId, normalImageIndex, selectedImageIndex, manager, 0f, 0f)
        {
            base.m_offTab.parent.Find("AttentionMark").transform.localScale = Vector3.zero;
        }

        protected override void OnOpenFunc()
        {
            if (GameObject.FindWithTag("WebViewNotice"))
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("WebViewNotice"));
            }
            if (GameObject.FindWithTag("MapPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/MapPageManager")).name = "MapPageManager";
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(MapGeneralLogicV2.aqlu());
            }
        }

        protected override void OnCloseFunc()
        {
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Clears the level detail page and the dialogs that the map opens over itself.
        /// </summary>
        protected override void OnSwitchFunc()
        {
            if (GameObject.FindWithTag("LevelDetailPageManager"))
            {
                GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("GeneralSingleButtonDialog"))
            {
                GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoDialogBase>().Destroy();
            }
            if (GameObject.FindWithTag("GeneralDoubleButtonDialog"))
            {
                GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoDialogBase>().Destroy();
            }
            if (GameObject.FindWithTag("StaminaRetriveDialog"))
            {
                GameObject.FindWithTag("StaminaRetriveDialog").GetComponent<MonoStaminaRetriveDialog>().Destroy();
            }
        }
    }
}
