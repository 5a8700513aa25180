/*
 * Hosts the inside-world menu bar: one ranking tab, two reward tabs and a back button. Awake
 * builds the buttons and then calls SwitchTab with the static curTabIndex, so a newly opened bar
 * reopens on the last chosen tab. SwitchTab locks the chosen button, removes the pages of the
 * other tabs through Destroyield, and creates the chosen page only if no object with its name
 * exists. Both reward tabs use one prefab and differ only by the name given to the clone and the
 * type passed to Init. Every page is found later by GameObject.Find, so the clone names must match
 * the strings in Destroyield and Destroy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoInsideWorldMenuBar : MonoBehaviour
    {
        private const int RANKING_TEXT_ID = 10463;
        private const int RANK_REWARD_TEXT_ID = 10908;
        private const int SCORE_REWARD_TEXT_ID = 19980;
        private const int BG_WIDTH = 175;
        private const int LEFT_MENUBAR_BG_WIDTH_IPAD = 182;
        private const int RIGHT_MENUBAR_BG_WIDTH = 175;
        public const int RANK_TAB_INDEX = 0;
        public const int RANK_AWARD_TAB_INDEX = 1;
        public const int SCORE_AWARD_TAB_INDEX = 2;
        private BackButton backButton;
        private List <TabbedShortFunctionButton> tabbedShortFunctionButtons;
        /// <summary>
        /// Static, so it outlives this component. It starts at 0, the ranking tab, and keeps the
        /// last tab across reopenings of the bar. Values 0, 1 and 2 map to the three buttons in
        /// list order.
        /// </summary>
        private static int curTabIndex;
        public void Awake()
        {
            // Offsets the bar from the centre by half the virtual width minus the background
            // width, and mode 2 uses the wider 182 background. Example: with a virtual width of
            // 1024, mode 2 gives x = 512 - 182 = 330 and any other mode gives 512 - 175 = 337.
            if (GlobalVars.screenMode == 2)
            {
                transform.SetX(GlobalVars.virtualScreenWidth / 2 - LEFT_MENUBAR_BG_WIDTH_IPAD);
            }
            else if (GlobalVars.screenMode == 3)
            {
                transform.SetX(GlobalVars.virtualScreenWidth / 2 - RIGHT_MENUBAR_BG_WIDTH);
            }
            else
            {
                transform.SetX(GlobalVars.virtualScreenWidth / 2 - BG_WIDTH);
            }
            // List order matters because SwitchTab locks the button whose index equals the tab
            // number. Button1 to Button3 must stay in this order to match callbacks 0 to 2.
            tabbedShortFunctionButtons = new List < TabbedShortFunctionButton >();
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("Button1"), Button1CallBack));
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("Button2"), Button2CallBack));
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("Button3"), Button3CallBack));
            // The back button is a separate root instance rather than a child found under this
            // transform. It is released through backButton.Destroy in Destroy.
            var clone = (GameObject) Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/BackButton"));
            backButton = new BackButton(clone.transform, BackCallBack);
            CommonMenuUIData.SetTextProperties(transform.Find("Button1/ButtonText"),
                RANKING_TEXT_ID, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            CommonMenuUIData.SetTextProperties(transform.Find("Button2/ButtonText"),
                RANK_REWARD_TEXT_ID, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            CommonMenuUIData.SetTextProperties(transform.Find("Button3/ButtonText"),
                SCORE_REWARD_TEXT_ID, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            // This must run after the list is filled, because SwitchTab locks and unlocks buttons
            // by index. It also opens the page for the remembered tab.
            SwitchTab(curTabIndex);
        }

        public void Start()
        {
        }

        public void Update()
        {
            // While any of these dialogs is open the bar ignores input, so taps on a dialog do not
            // also switch tabs or leave the screen.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("ViewPlayerDetailDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null
            )
            {
                return;
            }
            for (int i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                tabbedShortFunctionButtons[i].CheckTouch();
            }
            backButton.CheckTouch();
        }
        public int GetCurrentTabIndex()
        {
            return curTabIndex;
        }
        //传入具体的分页，点即到达，其余按钮设为可点
        public void SwitchTab(int tabIndex)
        {
            // The value is stored before Destroyield runs, so the teardown spares the page being
            // opened.
            curTabIndex = tabIndex;
            for (var i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                if (tabIndex == i)
                {
                    tabbedShortFunctionButtons[i].SetButtonLocked();
                }
                else
                {
                    tabbedShortFunctionButtons[i].SetButtonUnlocked();
                }
            }
            // Removes the pages of the two other tabs. If the chosen tab's page is already open,
            // it is kept and reused.
            Destroyield(curTabIndex);
            if (curTabIndex == 0)
            {
                // The name check makes repeated switches to tab 0 create nothing new. The clone is
                // renamed because Instantiate adds a "(Clone)" suffix and every later Find looks
                // for the exact name.
                if (GameObject.Find("InsideWorldRankBoxPageManager") == null)
                {
                    var clone=(GameObject) Instantiate
                        ( AssetBundleManager.Instance.LoadAsset
                     ("MenusV2/Map/InsideWorld/InsideWorldRankBoxPageManager"));
                    clone.name = "InsideWorldRankBoxPageManager";
                }
            }
            else if (curTabIndex == 1)
            {
                if (GameObject.Find("InsideWorldRankRewardBoxPageManager") == null)
                {
                    var clone=(GameObject) Instantiate
                        ( AssetBundleManager.Instance.LoadAsset
                        ("MenusV2/Map/InsideWorld/InsideWorldRewardBoxPageManager"));
                    clone.name = "InsideWorldRankRewardBoxPageManager";
                }
                // Init runs on every switch, whether the page was just created or already existed,
                // so the reward page rebuilds its list each time.
                GameObject.Find("InsideWorldRankRewardBoxPageManager")
                .GetComponent<MonoInsideWorldRewardBoxPageManager>().Init(MonoInsideWorldRewardBoxPageManager.RANK_REWARD_TYPE);
            }
            else if (curTabIndex == 2)
            {
                if (GameObject.Find("InsideWorldScoreRewardBoxPageManager") == null)
                {
                    var clone=(GameObject) Instantiate
                        ( AssetBundleManager.Instance.LoadAsset
                        ("MenusV2/Map/InsideWorld/InsideWorldRewardBoxPageManager"));
                    clone.name = "InsideWorldScoreRewardBoxPageManager";
                }
                // This is the same prefab as tab 1. SCORE_REWARD_TYPE passed to Init is what hides
                // its world-line tabs and selects score rewards.
                GameObject.Find("InsideWorldScoreRewardBoxPageManager")
                .GetComponent<MonoInsideWorldRewardBoxPageManager>().Init(MonoInsideWorldRewardBoxPageManager.SCORE_REWARD_TYPE);
            }
        }
        /// <summary>
        /// Destroys each page manager whose tab differs from tabIndex. For example, with tabIndex 1
        /// the ranking page and the score reward page are destroyed if found.
        /// </summary>
        private void Destroyield(int tabIndex)
        {
            if (tabIndex != 0)
            {
                if (GameObject.Find("InsideWorldRankBoxPageManager") != null)
                {
                    GameObject.Find("InsideWorldRankBoxPageManager").GetComponent<MonoInsideWorldRankBoxPageManager>().Destroy();
                }
            }
            if (tabIndex != 1)
            {
                if (GameObject.Find("InsideWorldRankRewardBoxPageManager") != null)
                {
                    GameObject.Find("InsideWorldRankRewardBoxPageManager").GetComponent<MonoInsideWorldRewardBoxPageManager>().Destroy();
                }
            }
            if (tabIndex != 2)
            {
                if (GameObject.Find("InsideWorldScoreRewardBoxPageManager") != null)
                {
                    GameObject.Find("InsideWorldScoreRewardBoxPageManager").GetComponent<MonoInsideWorldRewardBoxPageManager>().Destroy();
                }
            }

        }

        public void Button1CallBack()
        {
            SwitchTab(0);
        }

        public void Button2CallBack()
        {
            SwitchTab(1);
        }

        public void Button3CallBack()
        {
            SwitchTab(2);
        }

        /// <summary>
        /// id is 1-based, so id 2 locks the button at index 1 and unlocks the rest. SwitchTab, by
        /// contrast, takes a 0-based index.
        /// </summary>
        private void SetWorldLineIDBtnList(int id)
        {
            for (int i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                if (id == i + 1)
                {
                    tabbedShortFunctionButtons[i].SetButtonLocked();
                }
                else
                {
                    tabbedShortFunctionButtons[i].SetButtonUnlocked();
                }
            }
        }

        public void BackCallBack()
        {
            // The bar and all its pages are torn down first. Only the reward page's scroll memory
            // is cleared; the ranking page keeps its saved offsets.
            Destroy();
            MonoInsideWorldRewardBoxPageManager.ClearScrollPositions();

            // Init(3) is reached only when a new map page is created. An existing map page is left
            // untouched.
            if (GameObject.Find("MapPageManager") == null)
            {
                var clone = (GameObject) Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Map/MapPageManager"));
                clone.name = "MapPageManager";
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(3);
            }
        }


        public void Destroy()
        {
            for (int i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                tabbedShortFunctionButtons[i].Destroy();
            }
            backButton.Destroy();
            // Unity destroys the object at the end of the frame, so the lookups below still run.
            // They clean up all three page managers, and each one saves its scroll offset in its
            // own Destroy.
            Destroy(gameObject);
            if (GameObject.Find("InsideWorldRankRewardBoxPageManager") != null)
            {
                GameObject.Find("InsideWorldRankRewardBoxPageManager").GetComponent<MonoInsideWorldRewardBoxPageManager>().Destroy();
            }
            if (GameObject.Find("InsideWorldScoreRewardBoxPageManager") != null)
            {
                GameObject.Find("InsideWorldScoreRewardBoxPageManager").GetComponent<MonoInsideWorldRewardBoxPageManager>().Destroy();
            }

            if (GameObject.Find("InsideWorldRankBoxPageManager") != null)
            {
                GameObject.Find("InsideWorldRankBoxPageManager").GetComponent<MonoInsideWorldRankBoxPageManager>().Destroy();
            }
        }
    }
}
//根据不同分页跳至各分页对应的单例
