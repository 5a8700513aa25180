using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The map's select-level page ("MenusV2/Map/SelectLevel/SelectLevelSroller"), which the map's
    /// switch button puts in place of the map: an entry for each map the map page switches to,
    /// whose tap switches the map page to it, and a back button to the normal map. An entry whose
    /// mode is closed, as its logic says, shows its closed mark; its map shows the mode closed (its
    /// foreground and hint). The map page destroys the page with the map it clears.
    /// </summary>
    public class MonoSelectLevelSroller : MonoBehaviour
    {
        private const int ENTRY_WIDTH = 200;
        private const int ENTRY_HEIGHT = 160;

        private BackButton backButton;
        private List<GeneralFunctionButtonBase> entries = new List<GeneralFunctionButtonBase>();

        public void Start()
        {
            MonoMapPageManager map = GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>();
            // The special map pages lock their own maps (PvP, world boss ...), and the purchase
            // level page is never locked.
            this.AddEntry("SpecialMapEntry", map.SwitchToSpecialMap, true);
            this.AddEntry("InsideWorldEntry", map.SwitchToInsideWorldMap, InsideWorldGeneralLogic.IsUnlock());
            this.AddEntry("RunRunRunEntry", map.SwitchToRunRunRunMap, IsStoryOpen(AdditionalStoryType.RunRunRun), AdditionalStoryGeneralLogic.HasStoryInfo(AdditionalStoryType.RunRunRun));
            this.AddEntry("FactionBattleEntry", map.SwitchToFactionBattleMap, FactionBattleGeneralLogic.GetStatus() != FactionBattleStatus.NOTSEND);
            this.AddEntry("HauntedHouseEntry", map.SwitchToHauntedHouseMap, IsStoryOpen(AdditionalStoryType.HauntedHouse), AdditionalStoryGeneralLogic.HasStoryInfo(AdditionalStoryType.HauntedHouse));
            this.AddEntry("DeepSeaEntry", map.SwitchToDeepSeaMap, DeepSeaGeneralLogic.IsDuringOpenTime());
            this.AddEntry("CarnivalEntry", map.SwitchToCarnivalPage, CarnivalGeneralLogic.IsOpen());
            this.AddEntry("PurchaseLevelEntry", map.SwitchToPurchaseLevelPage, true);

            GameObject backButtonObject = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/BackButton")) as GameObject;
            backButtonObject.transform.parent = base.transform;
            this.backButton = new BackButton(backButtonObject.transform, new Action(map.SwitchToNormalMap));
        }

        /// <summary>
        /// A story the server has not synced yet takes no taps: its map reads the story's state.
        /// </summary>
        private void AddEntry(string name, Action switchTo, bool isOpen, bool canOpen = true)
        {
            Transform entry = base.transform.Find(name);
            GeneralFunctionButtonBase button = new GeneralFunctionButtonBase(entry, switchTo, ENTRY_WIDTH, ENTRY_HEIGHT);
            entry.Find("ClosedMark").localScale = isOpen ? Vector3.zero : Vector3.one;
            if (!canOpen)
            {
                button.SetCantProcess();
            }
            this.entries.Add(button);
        }

        /// <summary>
        /// A story the server has not synced yet is not open.
        /// </summary>
        private static bool IsStoryOpen(AdditionalStoryType type)
        {
            return AdditionalStoryGeneralLogic.HasStoryInfo(type) && AdditionalStoryGeneralLogic.IsStoryOpen(type);
        }

        public void Update()
        {
            if (this.backButton == null || GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsAnyRequestWaiting())
            {
                return;
            }
            this.backButton.Update();
            for (int i = 0; i < this.entries.Count; i++)
            {
                this.entries[i].Update();
            }
        }
    }
}
