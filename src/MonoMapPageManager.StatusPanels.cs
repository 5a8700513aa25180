/*
 * Runs the map page's side panels: the level-purchase button and icon, the event status panels,
 * the exchange and reward pages, and a transition effect for the inside-world map.
 * UpdatePurchaseLevelPage reads the state in LevelPurchaseGeneralLogic. If the purchased level has
 * expired, it rebuilds the purchase button. It then either shows the unpurchased icon and removes
 * the level buttons, or removes the icon and buys and refreshes a level when no level buttons
 * exist. The status panel loaders share the amei field, so none of them creates a panel while amei
 * holds an object. The page loaders find or create a named manager object, initialise it, and then
 * destroy the tagged map page manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using QuavaVan.Config;

namespace QuavaVan
{
    public partial class MonoMapPageManager : MonoBehaviour
    {
        /// <summary>
        /// Returns at once while amdk is null. Otherwise the counter text is the localized prefix
        /// followed by GetNumber()/GetN(); for example, 2 and 5 give the prefix plus "2/5".
        /// </summary>
        public void UpdatePurchaseLevelPage()
        {
            if (amdk == null)
            {
                return;
            }
            string text = LocalizationGeneralLogicData.GetTextById(PURCHASE_LEVEL_REMAINING_TEXT_ID) +
                          LevelPurchaseGeneralLogic.GetNumber() + "/" + LevelPurchaseGeneralLogic.GetN();
            CommonMenuUIData.ChangeTransformText(amdk.GetButton().Find("AdditionalText"), text, CommonMenuUIData.ButtonTextType.NORMAL, false);
            // The scale is set after the text change, so the AdditionalText label is drawn eight
            // times its prefab size.
            amdk.GetButton().Find("AdditionalText").localScale = Vector3.one*8f;

            if (LevelPurchaseGeneralLogic.PurchasedLevelMeta != null)
            {
                // A reset time of zero or less means the purchased level has expired. Clearing
                // HasActivePurchasedLevel here sends this same call into the unpurchased branch
                // below.
                if (LevelPurchaseGeneralLogic.PurchasedLevelMeta.GetResetTime() <= TimeSpan.Zero)
                {
                    LevelPurchaseGeneralLogic.HasActivePurchasedLevel = false;
                    if (amdk != null)
                    {
                        amdk.Destroy();
                        amdk = null;
                    }
                    // The old button is destroyed and a fresh one is built from the shared prefab.
                    // Clicking the new button runs LoadPurchaseLevelBoxPage, and Init must follow
                    // construction.
                    Transform transform = ((GameObject) Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/General/GeneralLongFunctionButton"))).transform;
                    transform.name = "PurchaseButton";
                    transform.parent = base.transform;
                    transform.SetPositionX(-190);
                    transform.SetPositionY(-150);
                    transform.SetPositionZ(150.0f);
                    amdk = new GeneralLongFunctionButton(transform, new Action(LoadPurchaseLevelBoxPage));
                    amdk.Init();
                }
            }
            if (!LevelPurchaseGeneralLogic.HasActivePurchasedLevel)
            {
                // Clearing the meta stops the expiry check above from running again on later
                // calls.
                LevelPurchaseGeneralLogic.PurchasedLevelMeta = null;

                // The lookup by name keeps repeated calls from stacking duplicate icons.
                if (GameObject.Find("unpurchasedLevelIcon") == null)
                {
                    amdj = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/MapLevelButton")) as GameObject;
                    amdj.transform.parent = base.transform;
                    amdj.name = "unpurchasedLevelIcon";
                    amdj.transform.localPosition = new Vector3(-190f, -50f, 0);
                    // Icon id 111 is passed unchanged to MapGeneralLogicV2.zqn.
                    MapGeneralLogicV2.zqn(111, amdj.transform.Find("MapIcons"));
                }
                if (amdk != null)
                {
                    CommonMenuUIData.ChangeTransformText(amdk.GetButton().Find("ButtonText"), PURCHASE_LEVEL_TEXT_ID, CommonMenuUIData.ButtonTextType.BUTTON);
                }
                // The level buttons are destroyed and the list is set to null. This lets the
                // active branch below detect that it must purchase a level again.
                if (amdh != null)
                {
                    foreach (LevelButtonV2 button in amdh)
                    {
                        button.Destroy();
                    }
                    amdh = null;
                }
            }
            else
            {
                if (amdj != null)
                {
                    Destroy(amdj);
                }
                // A new level is bought and the map refreshed only while amdh is null or empty. On
                // later calls with buttons present, only the label changes.
                if (amdh == null || (amdh != null && amdh.Count == 0))
                {
                    LevelPurchaseGeneralLogic.PurchaseNewLevel();
                    RefreshLevelMap();
                }
                if (amdk != null)
                {
                    CommonMenuUIData.ChangeTransformText(amdk.GetButton().Find("ButtonText"), CHANGE_PURCHASED_LEVEL_TEXT_ID, CommonMenuUIData.ButtonTextType.BUTTON);
                }
            }
            
        }

        /// <summary>
        /// Finds or creates the box page by name and always calls Init. It then destroys whatever
        /// map page manager carries the tag, which can be this instance.
        /// </summary>
        public void LoadPurchaseLevelBoxPage()
        {
            if (GameObject.Find("PurchaseLevelBoxPageManager") == null)
            {
                Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Other/PurchaseLevelBoxPageManager")).name = "PurchaseLevelBoxPageManager";
            }
            GameObject.Find("PurchaseLevelBoxPageManager").GetComponent<MonoPurchaseLevelBoxPageManager> ().Init();

            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Destroys this page first. The rank bar is created and initialised with (1, 2) only when
        /// no tagged one exists. The FindWithTag call on the new object depends on the prefab
        /// carrying that tag.
        /// </summary>
        void LoadCommunityRankBoxPageMenuBar(){
            Destroy();
            if (GameObject.FindWithTag("CommunityRankBoxPageMenuBar") == null) {
                Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Community/CommunityRankBoxPageMenuBar")).name = "CommunityRankBoxPageMenuBar";
                GameObject.FindWithTag("CommunityRankBoxPageMenuBar").GetComponent<MonoCommunityRankBoxPageMenuBar>().Init(1, 2);
            }
        }

        /// <summary>
        /// Like the other status panel loaders, this does nothing while amei already refers to a
        /// panel.
        /// </summary>
        public void LoadRunRunRunStatusPanel()
        {
            if (amei == null)
            {
                amei = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/RunRunRun/RunRunRunStatusPanel")) as GameObject;
            }
        }

        public void LoadFactionBattleStatusPanel()
        {
            if (amei == null)
            {
                amei = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/FactionBattle/FactionBattleStatusPanel")) as GameObject;
            }
        }

        public void LoadHauntedHouseStatusPanel()
        {
            if (amei == null)
            {
                amei = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/HauntedHouse/HauntedHouseStatusPanel")) as GameObject;
            }
        }

        public void LoadHauntedHouseExchangePage()
        {
            if (GameObject.Find("ExchangePageManager") == null)
            {
                GameObject go = (GameObject)Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Other/ExchangePageManager"));
                go.name = "ExchangePageManager";
            }
            // Init always runs, whether the manager was just created or already existed.
            GameObject.Find("ExchangePageManager").GetComponent<MonoExchangePageManager>().Init(2, 3);

            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        public void LoadDeepSeaStatusPanel()
        {
            if (amei == null)
            {
                amei = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/DeepSea/DeepSeaStatusPanel")) as GameObject;
            }
        }

        public void LoadInsideWorldRank()
        {
            if (GameObject.Find("SelectRankRewardManager") == null)
            {
                // Only creates the reward manager when none exists by name. This loader neither
                // initialises it nor closes the map page.
                NGUIToolsEX.CreateWithSharedAssetBundle("MenusV2/Map/InsideWorld/SelectRankRewardManager").name = "SelectRankRewardManager";
            }
        }

        public void LoadInsideWorldExchangePage()
        {
            if (GameObject.Find("ExchangePageManager") == null)
            {
                GameObject go = (GameObject)Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Other/ExchangePageManager"));
                go.name = "ExchangePageManager";
            }
            GameObject.Find("ExchangePageManager").GetComponent<MonoExchangePageManager>().Init(0, 0);

            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        public void LoadWorldBossStatusPanel()
        {
            if (amei == null)
            {
                amei = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/WorldBoss/WorldBossPanel")) as GameObject;
            }
        }

        public void LoadWorldBossExchangePage()
        {
            if (GameObject.Find("ExchangePageManager") == null)
            {
                GameObject go = (GameObject)Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Other/ExchangePageManager"));
                go.name = "ExchangePageManager";
            }
            // The exchange type falls back to 1. A current boss of WorldBossType 0 keeps 1, type 1
            // gives 2, and any other type or no boss keeps 1.
            int type = 1;
            if (WorldBossGeneralLogic.HasCurrentWorldBoss())
            {
                if (WorldBossGeneralLogic.GetCurrentWorldBoss().WorldBossType == 0) type = 1;
                else if (WorldBossGeneralLogic.GetCurrentWorldBoss().WorldBossType == 1) type = 2;
            }
            
            GameObject.Find("ExchangePageManager").GetComponent<MonoExchangePageManager>().Init(1, type);

            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        void SelectInsideWorldLine()
        {
            LoadSelectInsideWorldLineManager();
            // SwitchToInsideWorldMap is stored in amel to be invoked later, not called now.
            amel = new Action(SwitchToInsideWorldMap);
        }

        IEnumerator SwitchToInsideWorldMapCoroutine()
        {
            // Polls once per frame until neither tagged dialog exists.
            while (GameObject.FindWithTag("FactionChooseDialog") || GameObject.FindWithTag("StoryDialog"))
            {
                yield return null;
            }
            if (m_ClickItems == null)
            {
                // Stops without any effect if the click items are gone.
                yield break;
            }
            m_ClickItems.Find("Home").GetComponent<SpriteRenderer>().sprite = m_ClickItems.Find("Home").GetComponent<MonoSpriteContainer>().sprites[0];
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlaySoundEffect((int)AudioData.Sfx.UIClick0);
            }
            // Over 1.5 seconds, the glow start size grows linearly from 30 to 600. For example,
            // with 0.75 s left the fraction is 0.5, giving 315.
            float time = 1.5f;
            while (time > 0)
            {
                time -= Time.deltaTime;
                // Checked every frame because the click items can be destroyed while the effect
                // runs.
                if (m_ClickItems == null)
                {
                    yield break;
                }
                m_ClickItems.Find("Home/Rays/GlowBall").particleSystem.startSize = Mathf.Lerp(30, 600, Mathf.Clamp01(1 - time / 1.5f));
                yield return null;
            }
            m_ClickItems.Find("Home/Rays/GlowBall").particleSystem.startSize = 30;
            // The size is reset to 30. The Home sprite then shows the user's faction, so the
            // faction id must be a valid index into the sprites array.
            m_ClickItems.Find("Home").GetComponent<SpriteRenderer>().sprite = m_ClickItems.Find("Home").GetComponent<MonoSpriteContainer>().sprites[(int)FactionBattleGeneralLogic.GetUserFactionId()];
        }

        public MiniGameManager GetMiniGameManager()
        {
            return amfk;
        }

        /// <summary>
        /// Returns true at the first non-null level meta that is unlocked at index 0. It returns
        /// false for an empty list or when every entry is null or locked.
        /// </summary>
        public bool IsCurrentStageActive()
        {
            List<LevelMetaDataV2> list = GetSpecificLevelMetaData(MapGeneralLogicV2.GetCurMapID());
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    if (!list[i].IsLevelLock(0))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void LoadCarnivalStatusPanel()
        {
            if (amei == null)
            {
                // Init(0) runs only when the panel is first created.
                amei = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/GeneralStatusPanel")) as GameObject;
                amei.GetComponent<MonoGeneralStatusPanel>().Init(0);
            }
        }

        void SpecialInit()
        {
            // The page is cleared before the special map is set up.
            ClearMapPage();
            InitForSpecialMap();
        }

        /// <summary>
        /// Resets each existing level button's display panel to unit scale and skips null entries.
        /// </summary>
        private void ChangeSmoothLevelMapScale()
        {
            if (amdh != null)
            {
                for (int i = 0; i < amdh.Count; i++)
                {
                    if (amdh[i] != null)
                    {
                        amdh[i].GetDisplayPanel().localScale = Vector3.one;
                    }
                }
            }
        }
    }
}
