/*
 * Drives the machine tab, whose attention badge is hidden once at construction and not updated
 * again by this class. Opening the tab creates, names and initialises a machine page manager, then
 * sends a sync packet for the custom egg machine. Closing it destroys that manager. Switching away
 * destroys any machine animation, detail, store, expansion or general dialog still present.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class MachineTab : SingleTabBase
    {
        public MachineTab(Transform parent, Transform view, int tabId, int normalImageIndex, int selectedImageIndex, TabManagerBase manager) : base(parent, view, tabId, normalImageIndex, selectedImageIndex, manager, 0f, 0f)
        {
            // This class has no UpdateLogic override, so nothing in it shows the badge again.
            base.m_offTab.parent.Find("AttentionMark").transform.localScale = Vector3.zero;
        }

        protected override void OnOpenFunc()
        {
            if (GameObject.FindWithTag("WebViewNotice"))
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("WebViewNotice"));
            }
            // The existence check uses the MachinePageManager tag, so the page is built and the
            // sync packet sent only when no tagged page is active; reopening with one present does
            // neither.
            if (GameObject.FindWithTag("MachinePageManager") == null)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Machine/MachinePageManager")) as GameObject;
                obj2.name = "MachinePageManager";
                // The new instance is found again by tag rather than through obj2, so this depends
                // on the prefab carrying the MachinePageManager tag.
                GameObject.FindWithTag("MachinePageManager").GetComponent<MonoMachinePageManager>().Init();
                SyncCustomEggMachinePacket p = new SyncCustomEggMachinePacket();
                // The sync request goes out only after Init, once for each fresh creation of the
                // page.
                bool flag = MonoNetworkManagerV2.GetInstance().SendPack(p);
            }
        }

        protected override void OnCloseFunc()
        {
            if (GameObject.FindWithTag("MachinePageManager"))
            {
                GameObject.FindWithTag("MachinePageManager").GetComponent<MonoMachinePageManager>().Destroy();
            }
        }

        /// <summary>
        /// Each block destroys one active match, found by tag or by name, through that component's
        /// own Destroy and skips any that are absent.
        /// </summary>
        protected override void OnSwitchFunc()
        {
            if (GameObject.FindWithTag("EggMachineAniPageManager"))
            {
                GameObject.FindWithTag("EggMachineAniPageManager").GetComponent<MonoEggMachineAniPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("EquipmentDetailPageManager"))
            {
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("RoleDetailPageManager"))
            {
                GameObject.FindWithTag("RoleDetailPageManager").GetComponent<MonoRoleDetailPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("EquipmentBoxFullDialog"))
            {
                GameObject.FindWithTag("EquipmentBoxFullDialog").GetComponent<MonoEquipmentBoxFullDialog>().Destroy();
            }
            if (GameObject.FindWithTag("MachineDialog"))
            {
                GameObject.FindWithTag("MachineDialog").GetComponent<MonoMachineDialog>().Destroy();
            }
            if (GameObject.Find("StoreItemBoxPageManager"))
            {
                GameObject.Find("StoreItemBoxPageManager").GetComponent<MonoStoreItemBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("ExpandPackPageManager"))
            {
                GameObject.FindWithTag("ExpandPackPageManager").GetComponent<MonoExpandPackPageManager>().Destroy();
            }
            if (GameObject.Find("ExpandPackDialog"))
            {
                GameObject.Find("ExpandPackDialog").GetComponent<MonoExpandPackDialog>().Destroy();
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
