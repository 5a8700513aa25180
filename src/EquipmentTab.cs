/*
 * Drives the equipment tab on top of SingleTabBase. A throttled update refreshes an attention
 * badge from the bag's notification count. Opening the tab spawns a top-button manager prefab, and
 * closing it tears that manager down. Switching away destroys each equipment-related page or
 * dialog still in the scene. The top-button manager is found by its GameObject name, so the name
 * assigned right after instantiation is what lets the close handler locate it later. The switch
 * handler ends with a static reset and a packet-send call that run no matter which pages existed.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class EquipmentTab : SingleTabBase
    {
        private const float REFRESH_INTERVAL = 0.5f;
        /// <summary>
        /// Seconds until the next badge refresh; as a float field it starts at 0, so the first
        /// UpdateLogic call refreshes at once.
        /// </summary>
        private float _timeLeftToRefresh;

        public EquipmentTab(Transform parent, Transform view, int tabId, int normalImageIndex, int selectedImageIndex, TabManagerBase manager) : base(parent, view, tabId, normalImageIndex, selectedImageIndex, manager, 0f, 0f)
        {
        }

        /// <summary>
        /// The base update runs first. Each call then subtracts the frame time, and only when the
        /// countdown reaches zero or below is the count read and the countdown rearmed to half a
        /// second.
        /// </summary>
        public override void UpdateLogic()
        {
            base.UpdateLogic();
            this._timeLeftToRefresh -= Time.deltaTime;
            if (this._timeLeftToRefresh <= 0f)
            {
                this._timeLeftToRefresh = 0.5f;
                int num = EquipmentGeneralLogic.NotificationCountOfBag(EquipmentGeneralLogic.StaticInfo);
                // A zero count hides the badge by scaling it to zero; any other count shows it at
                // unit scale and rewrites its text.
                if (num == 0)
                {
                    base.m_offTab.parent.Find("AttentionMark").transform.localScale = Vector3.zero;
                }
                else
                {
                    base.m_offTab.parent.Find("AttentionMark").transform.localScale = Vector3.one;
                    // Counts of 10 or more display as "N" and lower counts as digits, e.g. 7 gives
                    // "7" and 12 gives "N"; the text is recoloured red on every refresh.
                    CommonMenuUIData.ResetTransformByText(base.m_offTab.parent.Find("AttentionMark/AttentionText"), (num >= 10) ? "N" : (string.Empty + num), CommonMenuUIData.RedAttentionTextColor, false);
                }
            }
        }

        /// <summary>
        /// Removes any object tagged WebViewNotice, then creates the top-button manager only if no
        /// object named EquipmentTopBtnManager is active, so reopening the tab does not stack a
        /// second copy.
        /// </summary>
        protected override void OnOpenFunc()
        {
            if (GameObject.FindWithTag("WebViewNotice"))
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("WebViewNotice"));
            }
            if (GameObject.Find("EquipmentTopBtnManager") == null)
            {
                // Instantiate names the copy after the prefab with a "(Clone)" suffix, so the name
                // is overwritten to match the name lookups here and in OnCloseFunc.
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Equipment/EquipmentTopBtnManager")).name = "EquipmentTopBtnManager";
            }
        }

        protected override void OnCloseFunc()
        {
            if (GameObject.Find("EquipmentTopBtnManager"))
            {
                GameObject.Find("EquipmentTopBtnManager").GetComponent<MonoEquipmentTopButtonManager>().Destroy();
            }
        }

        /// <summary>
        /// Each block looks for one page or dialog by tag or by name and, if one is active, calls
        /// that component's own Destroy; anything absent is skipped. Find and FindWithTag return a
        /// single active match, so at most one instance of each is destroyed per call.
        /// </summary>
        protected override void OnSwitchFunc()
        {
            if (GameObject.FindWithTag("EquipmentBoxPageManager"))
            {
                GameObject.FindWithTag("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("RoleBoxPageManager"))
            {
                GameObject.FindWithTag("RoleBoxPageManager").GetComponent<MonoRoleBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("EquipmentDetailPageManager"))
            {
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("EquipmentPowerUpPageManager"))
            {
                GameObject.FindWithTag("EquipmentPowerUpPageManager").GetComponent<MonoEquipmentPowerUpPageManager>().Destroy();
            }
            // Runs after the power-up page has been destroyed, and runs whether or not that page
            // existed.
            MonoEquipmentPowerUpPageManager.ResetMaterialList();
            if (GameObject.Find("EquipmentEvoUpPageManager"))
            {
                GameObject.Find("EquipmentEvoUpPageManager").GetComponent<MonoEquipmentEvoUpPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("EquipmentEditTeamPageManager"))
            {
                GameObject.FindWithTag("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("EquipmentPowerUpAniManager"))
            {
                GameObject.FindWithTag("EquipmentPowerUpAniManager").GetComponent<MonoEquipmentPowerUpAniPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("EquipmentPowerUpResultPageManager"))
            {
                GameObject.FindWithTag("EquipmentPowerUpResultPageManager").GetComponent<MonoEquipmentPowerUpResultPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("EquipmentEvoUpAniManager"))
            {
                GameObject.FindWithTag("EquipmentEvoUpAniManager").GetComponent<MonoEquipmentEvoUpAniPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("SellEquipmentDialog"))
            {
                GameObject.FindWithTag("SellEquipmentDialog").GetComponent<MonoSellEquipmentDialog>().Destroy();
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
            if (GameObject.FindWithTag("GeneralDoubleButtonDialogV2"))
            {
                GameObject.FindWithTag("GeneralDoubleButtonDialogV2").GetComponent<MonoDialogBase>().Destroy();
            }
            if (GameObject.FindWithTag("StaminaRetriveDialog"))
            {
                GameObject.FindWithTag("StaminaRetriveDialog").GetComponent<MonoStaminaRetriveDialog>().Destroy();
            }
            if (GameObject.FindWithTag("MaterialDropHintDialog"))
            {
                GameObject.FindWithTag("MaterialDropHintDialog").GetComponent<MonoMaterialDropHintDialog>().Destroy();
            }
            if (GameObject.Find("BreakDownEquipmentRewardDialog") != null)
            {
                GameObject.Find("BreakDownEquipmentRewardDialog").GetComponent<MonoEquipmentBreakDownDialog>().Destroy();
            }
            // Called last, after the edit-team page has been destroyed, and on every switch even
            // when that page was not open.
            MonoEquipmentEditTeamPageManager.SendEquipmentChangePacketIfNeeded();
        }
    }
}
