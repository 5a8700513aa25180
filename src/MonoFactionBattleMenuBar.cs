/*
 * Runs the four-tab faction battle menu bar and a separate back button. Each tab opens its own
 * page manager, and tabs 1 to 3 share one prefab told apart by the instance name. SwitchTab
 * records the tab in a static field, highlights its button, destroys every other tab's page, and
 * creates or reinitialises the selected page. Awake restores the last tab. Destroy removes the
 * bar, the back button and any open page, and BackCallBack also reopens the map page. Update
 * drives the buttons only while no blocking dialog exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoFactionBattleMenuBar : MonoBehaviour
    {
        // Fields
        private const int s_button1TextId = 0x28df;
        /// <summary>
        /// Button text ids, used again as literals in Awake in Button1 to Button4 order.
        /// </summary>
        private const int s_button2TextId = 0x2a9c;
        private const int s_button3TextId = 0x4e0c;
        private const int s_button4TextId = 0x4e0d;
        private const int s_image_1_border_width = 0xaf;
        private const int s_image_1_tab_width = 0xb6;
        private const int s_image_2_border_width = 0xaf;
        /// <summary>
        /// These indices match the buttons' positions in m_buttonList and the branches in
        /// SwitchTab.
        /// </summary>
        public const int SCORE_AWARD_TAB_INDEX = 2;
        public const int WINNER_AWARD_TAB_INDEX = 3;
        public const int RANK_AWARD_TAB_INDEX = 1;
        public const int RANK_TAB_INDEX = 0;
        private BackButton m_backButton;
        /// <summary>
        /// List position equals tab index: Button1 is index 0, up to Button4 at index 3.
        /// </summary>
        private List<TabbedShortFunctionButton> m_buttonList;
        /// <summary>
        /// Static, so reopening the bar returns to the last tab; it starts at the rank tab, 0.
        /// </summary>
        private static int s_selectedTab;

        // Methods
        public void Awake()
        {
            // The bar's X is half the screen width minus 182 for menu bar type 2, otherwise minus
            // 175. For example, width 960 with type 2 gives 480 - 182 = 298.
            if (GlobalVars.MENU_BAR_TYPE == 2)
            {
                base.transform.SetPositionX(((float) (GlobalVars.SCREEN_WIDTH / 2)) - 182f);
            }
            else if (GlobalVars.MENU_BAR_TYPE == 3)
            {
                base.transform.SetPositionX(((float) (GlobalVars.SCREEN_WIDTH / 2)) - 175f);
            }
            else
            {
                base.transform.SetPositionX(((float) (GlobalVars.SCREEN_WIDTH / 2)) - 175f);
            }
            this.m_buttonList = new List<TabbedShortFunctionButton>();
            this.m_buttonList.Add(new TabbedShortFunctionButton(base.transform.Find("Button1"), new Action(this.Button1CallBack)));
            this.m_buttonList.Add(new TabbedShortFunctionButton(base.transform.Find("Button2"), new Action(this.Button2CallBack)));
            this.m_buttonList.Add(new TabbedShortFunctionButton(base.transform.Find("Button3"), new Action(this.Button3CallBack)));
            this.m_buttonList.Add(new TabbedShortFunctionButton(base.transform.Find("Button4"), new Action(this.Button4CallBack)));
            // The back button comes from its own prefab instance rather than a child, so Destroy
            // must remove it explicitly.
            GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/General/BackButton")) as GameObject;
            this.m_backButton = new BackButton(obj2.transform, new Action(this.BackCallBack));
            CommonMenuUIData.SetTextById(base.transform.Find("Button1/ButtonText"), 0x28df, CommonMenuUIData.GrayColor, true, new object[0]);
            CommonMenuUIData.SetTextById(base.transform.Find("Button2/ButtonText"), 0x2a9c, CommonMenuUIData.GrayColor, true, new object[0]);
            CommonMenuUIData.SetTextById(base.transform.Find("Button3/ButtonText"), 0x4e0c, CommonMenuUIData.GrayColor, true, new object[0]);
            CommonMenuUIData.SetTextById(base.transform.Find("Button4/ButtonText"), 0x4e0d, CommonMenuUIData.GrayColor, true, new object[0]);
            // The buttons must exist before this call, since SwitchTab walks m_buttonList.
            this.SwitchTab(s_selectedTab);
        }

        /// <summary>
        /// Tears down the bar and its pages, clears the reward pages' saved scroll positions, and
        /// then opens the map page, if none exists, with Init(5).
        /// </summary>
        public void BackCallBack()
        {
            this.Destroy();
            MonoFactionBattleRewardBoxPageManager.ClearScrollPositions();
            if (GameObject.Find("MapPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/Map/MapPageManager")).name = "MapPageManager";
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(5);
            }
        }

        public void Button1CallBack()
        {
            this.SwitchTab(0);
        }

        public void Button2CallBack()
        {
            this.SwitchTab(1);
        }

        public void Button3CallBack()
        {
            this.SwitchTab(2);
        }

        public void Button4CallBack()
        {
            this.SwitchTab(3);
        }

        private void ChangeButtonSelectState(int switchTabIndex)
        {
            for (int i = 0; i < this.m_buttonList.Count; i++)
            {
                if (switchTabIndex == (i + 1))
                {
                    this.m_buttonList[i].OnStatusChangedClick();
                    continue;
                }
                this.m_buttonList[i].OnStatusChangedRelease();
            }
        }

        /// <summary>
        /// Any of the four page managers still open is destroyed too; each is found by its instance
        /// name.
        /// </summary>
        public void Destroy()
        {
            for (int i = 0; i < this.m_buttonList.Count; i++)
            {
                this.m_buttonList[i].Destroy();
            }
            this.m_backButton.Destroy();
            UnityEngine.Object.Destroy(base.gameObject);
            if (GameObject.Find("FactionBattleRankBoxPageManager") != null)
            {
                GameObject.Find("FactionBattleRankBoxPageManager").GetComponent<MonoFactionBattleRankBoxPageManager>().Destroy();
            }
            if (GameObject.Find("FactionBattleRankRewardBoxPageManager") != null)
            {
                GameObject.Find("FactionBattleRankRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().Destroy();
            }
            if (GameObject.Find("FactionBattleScoreRewardBoxPageManager") != null)
            {
                GameObject.Find("FactionBattleScoreRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().Destroy();
            }
            if (GameObject.Find("FactionBattleWinnerRewardBoxPageManager") != null)
            {
                GameObject.Find("FactionBattleWinnerRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Keeps only the page for currTabIndex; every other tab's page that exists is destroyed.
        /// </summary>
        private void DestroyOldMenu(int currTabIndex)
        {
            if ((currTabIndex != 0) && (GameObject.Find("FactionBattleRankBoxPageManager") != null))
            {
                GameObject.Find("FactionBattleRankBoxPageManager").GetComponent<MonoFactionBattleRankBoxPageManager>().Destroy();
            }
            if (currTabIndex != 1)
            {
                if (GameObject.Find("FactionBattleRankRewardBoxPageManager") != null)
                {
                    GameObject.Find("FactionBattleRankRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().Destroy();
                }
            }
            if (currTabIndex != 2)
            {
                if (GameObject.Find("FactionBattleScoreRewardBoxPageManager") != null)
                {
                    GameObject.Find("FactionBattleScoreRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().Destroy();
                }
            }
            if ((currTabIndex != 3) && (GameObject.Find("FactionBattleWinnerRewardBoxPageManager") != null))
            {
                GameObject.Find("FactionBattleWinnerRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().Destroy();
            }
        }

        public void Start()
        {
        }

        public void SwitchTab(int tabIndex)
        {
            // The index is stored before anything else, so it persists even though nothing checks
            // its range. An index outside 0 to 3 releases every button, destroys every page and
            // creates none.
            s_selectedTab = tabIndex;
            for (int i = 0; i < this.m_buttonList.Count; i++)
            {
                if (tabIndex == i)
                {
                    this.m_buttonList[i].OnStatusChangedClick();
                }
                else
                {
                    this.m_buttonList[i].OnStatusChangedRelease();
                }
            }
            // Old pages go before the new one is created. The three reward pages share a prefab,
            // so only their names keep them apart.
            this.DestroyOldMenu(s_selectedTab);
            // The rank page is only created, with no init call.
            if (s_selectedTab == 0)
            {
                if (GameObject.Find("FactionBattleRankBoxPageManager") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/Map/FactionBattle/FactionBattleRankBoxPageManager")).name = "FactionBattleRankBoxPageManager";
                }
            }
            else if (s_selectedTab == 1)
            {
                if (GameObject.Find("FactionBattleRankRewardBoxPageManager") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/Map/FactionBattle/FactionBattleRewardBoxPageManager")).name = "FactionBattleRankRewardBoxPageManager";
                }
                // Init runs even when the page already existed, so selecting the same tab again
                // reinitialises it. Tab 1 uses the win-or-lose reward init.
                GameObject.Find("FactionBattleRankRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().InitForWinOrLoseReward();
            }
            else if (s_selectedTab == 2)
            {
                if (GameObject.Find("FactionBattleScoreRewardBoxPageManager") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/Map/FactionBattle/FactionBattleRewardBoxPageManager")).name = "FactionBattleScoreRewardBoxPageManager";
                }
                // Tabs 2 and 3 use the general Init with the score or winner reward type.
                GameObject.Find("FactionBattleScoreRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().Init(FactionRewardType.ScoreReward);
            }
            else if (s_selectedTab == 3)
            {
                if (GameObject.Find("FactionBattleWinnerRewardBoxPageManager") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/Map/FactionBattle/FactionBattleRewardBoxPageManager")).name = "FactionBattleWinnerRewardBoxPageManager";
                }
                GameObject.Find("FactionBattleWinnerRewardBoxPageManager").GetComponent<MonoFactionBattleRewardBoxPageManager>().Init(FactionRewardType.WinnerReward);
            }
        }

        public void Update()
        {
            // Unlike the deep-sea panel, this set includes ViewPlayerDetailDialog and leaves out
            // StoryDialog.
            if (((GameObject.FindWithTag("ConnectionDialog") == null) && (GameObject.FindWithTag("ErrorDialog") == null)) && (((GameObject.FindWithTag("ExceptionAlertDialog") == null) && (GameObject.FindWithTag("ViewPlayerDetailDialog") == null)) && ((GameObject.FindWithTag("GeneralSingleButtonDialog") == null) && (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null))))
            {
                for (int i = 0; i < this.m_buttonList.Count; i++)
                {
                    this.m_buttonList[i].Update();
                }
                // The back button is updated after the tab buttons.
                this.m_backButton.Update();
            }
        }
    }
}
