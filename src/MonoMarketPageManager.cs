/*
 * Drives a three-tab market page built on the shared exchange page: a normal market, a senior
 * market and an equipment breakdown board. Each tab callback clears the page, then either sends a
 * data request on the first visit to a market tab or switches the tab, fills the coin dashboard
 * and builds item frames. SetDashBoard reads _currentTabIndex, so it must follow SwitchTab. The
 * senior tab adds a refresh button, a refresh-cost panel and countdown coroutines started by
 * SetLeftTime, and each countdown requests senior market data again when it reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoMarketPageManager : MonoExchangePageManager
    {
        #region CONFIG
        private const int NORMAL_MARKET_TAB_TITLEID = 14910;
        private const int SENIOR_MARKET_TAB_TITLEID = 14911;
        private const int BREAKDOWN_TAB_TITLEID = 14912;

        private const int CURRENTINFO_TITLEID = 14913;
        private const int LEFTUPDATE_TITLEID = 14914;
        private const int UPDATEBTN_TITLEID = 14915;

        private const int REFRESHBTN_TITLEID = 14916;
        private const int COMPLETELYREFRESHBTN_TITLEID = 14917;
        private const int REFRESHINFO_TITLEID = 14918;
        private const int REFRESHCOST_TITLEID = 14919;
        private const int LEFTDAY_TITLEID = 14920;

        private const int CLOSE_TITLEID = 14927;
        private const int REFRESH_LVLLIMIT_TITLEID = 14928;

        private const int NOITEMINLEFT_TITLEID = 14929;
        private const int NOITEMINRIGHT_TITLEID = 14930;

        private const int LEFTHOUR_TITLEID = 14931;
        private const int LEFTDAY_A_TITLEID = 14932;
        private const int UPDATE_TITLEID = 14933;
        private const int LEFTDAY_B_TITLEID = 14934;
        private const int LEFTTIME_TITLEID = 14935;

        public const int NORMAL_MARKET_TAB_INDEX = 0;
        public const int SENIOR_MARKET_TAB_INDEX = 1;
        public const int BREAK_DOWN_TAB_INDEX = 2;

        private const float iconSizeScale = 1.2f;
        #endregion


        private Transform _seniorMarketLeftTimeDashboard;
        private Transform _seniorMarketDashboardTransform;
        private Transform _seniorMarketFGTransform;
        private Transform _refreshTimesText;
        private Transform _consumeCoinText;
        private GameObject _marketLeftBG;
        private GameObject _marketRightBG;
        private GameObject _normalBreakDownBoard;

        /// <summary>
        /// Value of _scanior for which BackCallBack recreates the equipment top button manager; any
        /// other value only destroys the page.
        /// </summary>
        public const int FROM_TOP_BUTTON_MANAGER = 0;

        private GeneralShortFunctionButton _refreshButton;

        /// <summary>
        /// The layout values are set before base.Awake so they are already in place when the base
        /// setup runs. The refresh button binds to a child of the senior dashboard, so that clone
        /// must exist first.
        /// </summary>
        public override void Awake()
        {
            WIDTH_INTERVAL = 230;
            SHIFT_X = -30;

            _seniorMarketLeftTimeDashboard = CommonMenuUIData.LoadAssetBundleClone("MenusV2/Market/SeniorMarketLeftTime", "SeniorMarketLeftTime").transform;

            _seniorMarketDashboardTransform = CommonMenuUIData.LoadAssetBundleClone("MenusV2/Market/SeniorMarketDashboard", "SeniorMarketDashboard").transform;
            _seniorMarketFGTransform = CommonMenuUIData.LoadAssetBundleClone("MenusV2/Market/SeniorMarketFG", "SeniorMarketFG").transform;

            // Both texts are children of the dashboard clone, so destroying the dashboard in
            // Destroy removes them as well.
            _refreshTimesText = _seniorMarketDashboardTransform.Find("RefreshTimesText");
            _consumeCoinText = _seniorMarketDashboardTransform.Find("ConsumeCoinText");

            _marketLeftBG = CommonMenuUIData.LoadAssetBundleClone("MenusV2/Market/MarketLeftBG", "MarketLeftBG");
            _marketRightBG = CommonMenuUIData.LoadAssetBundleClone("MenusV2/Market/MarketRightBG", "MarketRightBG");

            _refreshButton = new GeneralShortFunctionButton(_seniorMarketDashboardTransform.Find("RefreshButton"), RefreshButtonCallBack);

            base.Awake();

            // Everything starts hidden; SetDashBoard later shows only the panel that belongs to
            // the active tab.
            _coinDashboard.gameObject.SetActive(false);
            _seniorMarketDashboardTransform.gameObject.SetActive(false);
            _seniorMarketLeftTimeDashboard.gameObject.SetActive(false);
        }

        /// <summary>
        /// Only the two market tabs get a flag. While a flag is false, the tab callback sends a
        /// request instead of drawing. The breakdown tab never reads this dictionary.
        /// </summary>
        public override void InitSyncFlagDict()
        {
            _dataSyncFlagDict.Add(NORMAL_MARKET_TAB_INDEX, false);
            _dataSyncFlagDict.Add(SENIOR_MARKET_TAB_INDEX, false);
        }

        protected override void InitFilterTab()
        {
            _filterTabManagerView = ((GameObject) GameObject.Instantiate(AssetBundleManager.GetInstance().LoadResourceSync("MenusV2/Equipment/EquipFilterTabManager"))).transform;
            _filterTabManagerView.position = _backButton.GetTransform().position + new Vector3(520, -148, -150);

            int tabNum = 3;
            _filterTabManager = new TabManagerBase(tabNum);

            SingleTabBase[] singleTabs = new SingleTabBase[tabNum];
            // View children are named Filter1 to Filter3, one above the tab index, so index 0 uses
            // "Filter1/TabUp" and "Filter1/TabDown".
            singleTabs[NORMAL_MARKET_TAB_INDEX] = new AppreciationTab(NORMAL_MARKET_TAB_TITLEID, NormalMarketCallBack, _filterTabManagerView.Find("Filter" + 1 + "/TabUp"), _filterTabManagerView.Find("Filter" + 1 + "/TabDown"), NORMAL_MARKET_TAB_INDEX, _filterTabManager);
            singleTabs[SENIOR_MARKET_TAB_INDEX] = new AppreciationTab(SENIOR_MARKET_TAB_TITLEID, SeniorMarketCallBack, _filterTabManagerView.Find("Filter" + 2 + "/TabUp"), _filterTabManagerView.Find("Filter" + 2 + "/TabDown"), SENIOR_MARKET_TAB_INDEX, _filterTabManager);
            singleTabs[BREAK_DOWN_TAB_INDEX] = new AppreciationTab(BREAKDOWN_TAB_TITLEID, BreakDownCallBack, _filterTabManagerView.Find("Filter" + 3 + "/TabUp"), _filterTabManagerView.Find("Filter" + 3 + "/TabDown"), BREAK_DOWN_TAB_INDEX, _filterTabManager);

            _filterTabManager.InitSingleTabArray(singleTabs);
        }

        public override void Update()
        {
            // While the refresh confirmation dialog from RefreshButtonCallBack is on screen, the
            // whole page, including the base update, stops reacting.
            if (GameObject.FindWithTag("GeneralDoubleButtonDialog2") != null)
            {
                return;
            }

            base.Update();

            // The refresh button only takes input on the senior tab while the senior market is
            // open.
            if (_refreshButton != null && _currentTabIndex == SENIOR_MARKET_TAB_INDEX)
            {
                if (MarketGeneralLogic.SeniorMarketOpen())
                {
                    _refreshButton.Update();
                }
            }
        }

        /// <summary>
        /// The breakdown tab shows its own board, so the exchange scroller is not updated on that
        /// tab.
        /// </summary>
        protected override void UpdateScroller()
        {
            if (_currentTabIndex != BREAK_DOWN_TAB_INDEX)
            {
                _scroller.Update();
            }
        }

        protected override void Clear()
        {
            base.Clear();

            // Hides every panel this page adds on top of the base clear, including the senior
            // foreground shown when the market is closed.
            CommonMenuUIData.SetActive(false, _coinDashboard.gameObject, _seniorMarketDashboardTransform.gameObject, _seniorMarketLeftTimeDashboard.gameObject, _seniorMarketFGTransform.gameObject);

            if (_normalBreakDownBoard != null)
            {
                _normalBreakDownBoard.GetComponent<MonoEquipmentBoxPageManager>().Destroy();
            }
        }

        public override void Destroy()
        {
            base.Destroy();

            GameObject.Destroy(_seniorMarketDashboardTransform.gameObject);

            GameObject.Destroy(_seniorMarketLeftTimeDashboard.gameObject);
            GameObject.Destroy(_seniorMarketFGTransform.gameObject);

            GameObject.Destroy(_marketLeftBG);
            GameObject.Destroy(_marketRightBG);
        }

        /// <summary>
        /// The page is torn down before deciding where to return.
        /// </summary>
        public override void BackCallBack()
        {
            Destroy();

            switch (_scanior)
            {
                case FROM_TOP_BUTTON_MANAGER:
                    if (GameObject.Find("EquipmentTopBtnManager") == null)
                    {
                        // The instance is renamed because Instantiate appends "(Clone)" to the
                        // name, and the GameObject.Find check above looks for the exact name.
                        UnityEngine.Object equipTopBtnManager = AssetBundleManager.GetInstance().LoadResourceSync("MenusV2/Equipment/EquipmentTopBtnManager");

                        (GameObject.Instantiate(equipTopBtnManager) as GameObject).name = "EquipmentTopBtnManager";
                    }
                    break;
            }
        }

        /// <summary>
        /// On the first click this only sends the normal market request and marks the tab synced,
        /// without drawing. Later clicks switch to the tab, show the player's coins and build one
        /// frame per normal market item.
        /// </summary>
        public void NormalMarketCallBack()
        {
            Clear();
            if (!_dataSyncFlagDict[NORMAL_MARKET_TAB_INDEX])
            {
                RequestStatusManager.RequestOutsourceMarket(StoreType.OUTSOURCE);
                _dataSyncFlagDict[NORMAL_MARKET_TAB_INDEX] = true;
            }
            else
            {
                SwitchTab(NORMAL_MARKET_TAB_INDEX);
                SetDashBoard(PlayerGeneralLogicV2.GetCoins());
                // The literal 61 is forwarded unchanged to every MarketItemFrame, next to the
                // current tab index (0 here).
                UpdateExChangeFrame(61, PlayerGeneralLogicV2.GetCoins(), MarketGeneralLogic.GetNormalItems());


            }
        }

        /// <summary>
        /// Follows the same first-visit pattern as the normal tab. The request here passes false,
        /// while the refresh button's request passes true.
        /// </summary>
        public void SeniorMarketCallBack()
        {
            Clear();
            if (!_dataSyncFlagDict[SENIOR_MARKET_TAB_INDEX])
            {
                RequestStatusManager.RequestSeniorMarket(false);
                _dataSyncFlagDict[SENIOR_MARKET_TAB_INDEX] = true;
            }
            else
            {
                SwitchTab(SENIOR_MARKET_TAB_INDEX);
                SetDashBoard(PlayerGeneralLogicV2.GetCoins());

                // When the senior market is closed, SetDashBoard has already shown the foreground
                // panel, so no frames or refresh info are built.
                if (!MarketGeneralLogic.SeniorMarketOpen())
                {
                    return;
                }

                UpdateExChangeFrame(62, PlayerGeneralLogicV2.GetCoins(), MarketGeneralLogic.GetSeniorItems());
                SetSeniorMarketDashboardInfo();
            }
        }

        /// <summary>
        /// Breakdown uses no sync flag and sends no request. When nothing can be broken down, a
        /// notice is shown and the tab strip is switched back to _currentTabIndex. That index still
        /// holds the previous tab, because SwitchTab was not called.
        /// </summary>
        public void BreakDownCallBack()
        {
            if (!EquipBreakDownGeneralLogic.IsAnyEquipBreakable())
            {
                GameObject confirmDialog = CommonMenuUIData.LoadDialogAssetBundleClone("MenusV2/General/GeneralSingleButtonDialog", "GeneralSingleButtonDialog");
                confirmDialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 14927, 10006, null);
                _filterTabManager.SwitchTag(_currentTabIndex);
            }
            else
            {
                SwitchTab(BREAK_DOWN_TAB_INDEX);
                // SetDashBoard does nothing on the breakdown tab, so the 0 has no effect.
                SetDashBoard(0);

                transform.SetPosY(0);

                // The board is created once and reused. Clear runs before the board is loaded, so
                // it cannot tear down the new board. Later visits that find the board still
                // present skip Clear and only call Init again.
                if (_normalBreakDownBoard == null)
                {
                    Clear();
                    _normalBreakDownBoard = CommonMenuUIData.LoadAssetBundleClone("MenusV2/Equipment/EquipmentBoxPageManager", "EquipmentBoxPageManager");
                }

                _normalBreakDownBoard.GetComponent<MonoEquipmentBoxPageManager>().Init(11);
            }
        }

        /// <summary>
        /// Frames are added while the page sits at Y 0, then the page moves to Y 150 and the
        /// current tab's saved scroll position is restored. Null entries are skipped, so an
        /// all-null list adds no frames.
        /// </summary>
        private void UpdateExChangeFrame(int tabIndex, int coins, List<ExchangeItem> inputList)
        {
            transform.SetPosY(0);

            MarketItemFrame itemFrame;
            for (int i = 0; i < inputList.Count; i++)
            {
                ExchangeItem exchangeItem = inputList[i];

                if (exchangeItem == null)
                {
                    continue;
                }

                itemFrame = new MarketItemFrame(exchangeItem, COIN_TEXT_ID, _currentTabIndex, tabIndex);

                AddExchangeFrame(itemFrame);
            }

            transform.SetPosY(150);


            //得到滚动前的位置
            RestoreCurrentScrollPosY();
        }

        /// <summary>
        /// Normal tab: coin dashboard with icon sprite 4. Senior tab when open: senior dashboard
        /// with sprite 0 plus the countdown panel; when closed, only the foreground panel.
        /// Breakdown shows nothing, and any other index throws.
        /// </summary>
        public void SetDashBoard(int coins)
        {
            Transform coinIcon = null;
            switch (_currentTabIndex)
            {
                case NORMAL_MARKET_TAB_INDEX:
                    CommonMenuUIData.SetActive(true, _coinDashboard);
                    coinIcon = _coinDashboard.transform.Find("CoinIcon");
                    coinIcon.GetComponent<SpriteRenderer>().sprite = coinIcon.GetComponent<MonoSpriteContainer>().sprites[4];
                    coinIcon.localScale = Vector3.one * iconSizeScale;
                    CommonMenuUIData.ChangeText(_coinDashboard.transform.Find("CoinNumText"), coins.ToString(), CommonMenuUIData.DEFAULT_TITLE_COLOR, true);
                    break;
                case SENIOR_MARKET_TAB_INDEX:
                    if (MarketGeneralLogic.SeniorMarketOpen())
                    {
                        CommonMenuUIData.SetActive(true, _seniorMarketDashboardTransform.gameObject, _seniorMarketLeftTimeDashboard.gameObject);
                        coinIcon = _seniorMarketDashboardTransform.transform.Find("CoinIcon");
                        coinIcon.GetComponent<SpriteRenderer>().sprite = coinIcon.GetComponent<MonoSpriteContainer>().sprites[0];
                        coinIcon.localScale = Vector3.one * iconSizeScale;
                        CommonMenuUIData.ChangeText(_seniorMarketDashboardTransform.Find("CoinNumText"), coins.ToString(), CommonMenuUIData.DEFAULT_TITLE_COLOR, true);
                    }
                    else
                    {
                        CommonMenuUIData.SetActive(true, _seniorMarketFGTransform.gameObject);
                    }
                    break;
                case BREAK_DOWN_TAB_INDEX:
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException("Unknown tabindex:" + _currentTabIndex);
            }
        }
        private void SetSeniorMarketDashboardInfo()
        {
            // Both texts are hidden first so only one ends up visible. With free refreshes left,
            // the button shows the plain refresh label and the count is shown. With none, the
            // button shows the full refresh label and the GetRefreshTime value is shown;
            // RefreshButtonCallBack checks that same value against the player's coins.
            _refreshTimesText.gameObject.SetActive(false);
            _consumeCoinText.gameObject.SetActive(false);

            if (VIPGeneralLogic.GetMarketRefreshTimes() != 0)
            {
                _refreshTimesText.gameObject.SetActive(true);
                CommonMenuUIData.ChangeText(_seniorMarketDashboardTransform.Find("RefreshButton/ButtonText"), REFRESHBTN_TITLEID, CommonMenuUIData.DEFAULT_INNERTEXT_COLOR, true);
                CommonMenuUIData.ChangeText(_refreshTimesText, CURRENTINFO_TITLEID, CommonMenuUIData.DEFAULT_TITLE_COLOR, true, VIPGeneralLogic.GetMarketRefreshTimes());
            }
            else
            {
                _consumeCoinText.gameObject.SetActive(true);
                CommonMenuUIData.ChangeText(_seniorMarketDashboardTransform.Find("RefreshButton/ButtonText"), COMPLETELYREFRESHBTN_TITLEID, CommonMenuUIData.DEFAULT_INNERTEXT_COLOR, true);
                CommonMenuUIData.ChangeText(_consumeCoinText, LEFTUPDATE_TITLEID, CommonMenuUIData.DEFAULT_TITLE_COLOR, true, MarketGeneralLogic.GetRefreshTime());
            }
        }

        protected override void SaveCurrentScrollPosY()
        {
            _marketScrollerPosYDict[_currentTabIndex] = _scroller.GetCurrentPosY();
        }

        protected override void RestoreCurrentScrollPosY()
        {
            // Stores the position JumpToAppointedPosY returns rather than the one requested.
            _marketScrollerPosYDict[_currentTabIndex] = _scroller.JumpToAppointedPosY(_marketScrollerPosYDict[_currentTabIndex]);
        }

        /// <summary>
        /// Static, so all instances share it and the positions outlive the page; reopening the
        /// market returns each tab to where it was left. Every tab index is seeded with 0, so
        /// lookups never miss.
        /// </summary>
        protected static Dictionary<int, float> _marketScrollerPosYDict = new Dictionary<int, float>()
                {
                    {NORMAL_MARKET_TAB_INDEX, 0 },
                    {SENIOR_MARKET_TAB_INDEX, 0  },
                    {BREAK_DOWN_TAB_INDEX, 0 }
                };

        /// <summary>
        /// There are three outcomes. With free refreshes left, a confirmation with no cost is
        /// shown. Otherwise coins below the cost give a single-button notice and no refresh, and
        /// enough coins give a confirmation showing the cost. With a cost of 50, 30 coins gives the
        /// notice, while exactly 50 gives the confirmation, since the check is strictly less than.
        /// </summary>
        public void RefreshButtonCallBack()
        {
            GameObject comfirmDialog = null;
            if (VIPGeneralLogic.GetMarketRefreshTimes() != 0)
            {
                comfirmDialog = CommonMenuUIData.LoadDialogAssetBundleClone("MenusV2/General/GeneralDoubleButtonDialog2", "GeneralDoubleButtonDialog2");
                comfirmDialog.GetComponent<MonoGeneralDoubleButtonDialog2>().Init(REFRESHINFO_TITLEID, DoRefreshCallBack);
            }
            else
            {
                if (PlayerGeneralLogicV2.GetCoins() < MarketGeneralLogic.GetRefreshTime())
                {
                    comfirmDialog = CommonMenuUIData.LoadDialogAssetBundleClone("MenusV2/General/GeneralSingleButtonDialog", "GeneralSingleButtonDialog");
                    comfirmDialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, REFRESH_LVLLIMIT_TITLEID, 10006, null);
                }
                else
                {
                    comfirmDialog = CommonMenuUIData.LoadDialogAssetBundleClone("MenusV2/General/GeneralDoubleButtonDialog2", "GeneralDoubleButtonDialog2");
                    comfirmDialog.GetComponent<MonoGeneralDoubleButtonDialog2>().Init(REFRESHCOST_TITLEID, DoRefreshCallBack, MarketGeneralLogic.GetRefreshTime());
                }
            }
        }

        /// <summary>
        /// Handed to both confirmation dialogs above. It passes true, unlike the first-visit and
        /// countdown requests, which pass false.
        /// </summary>
        public void DoRefreshCallBack()
        {
            RequestStatusManager.RequestSeniorMarket(true);
        }

        /// <summary>
        /// With no market items, the start label gets a fixed text and the method returns before
        /// StopAllCoroutines, so countdowns already running continue. Otherwise every coroutine on
        /// this component is stopped, so repeated calls replace the countdowns instead of stacking
        /// them.
        /// </summary>
        public void SetLeftTime(int leftRefreshSeconds, int leftStartTime, int leftEndTime)
        {
            if (MarketGeneralLogic.GetItems().Count == 0)
            {
                CommonMenuUIData.ChangeText(_seniorMarketFGTransform.Find("LeftStartTime"), LEFTHOUR_TITLEID, CommonMenuUIData.DEFAULT_TITLE_COLOR);
                return;
            }

            StopAllCoroutines();

            // When open, a refresh countdown runs on the left-time dashboard and an end countdown
            // on its SeniorMarketLeftEndTime child. When closed, one countdown runs on the
            // foreground's start label. In each call, the three ids fill CountDown's default, hour
            // and day slots in that order.
            if (MarketGeneralLogic.SeniorMarketOpen())
            {

                TimeSpan countdown = TimeSpan.FromSeconds(leftRefreshSeconds);
                Coroutine c = StartCoroutine(CountDown(countdown, _seniorMarketLeftTimeDashboard, CommonMenuUIData.DEFAULT_TIME_COLOR, LEFTDAY_TITLEID, LEFTDAY_A_TITLEID, LEFTHOUR_TITLEID));

                TimeSpan countdown2 = TimeSpan.FromSeconds(leftEndTime);
                Coroutine c2 = StartCoroutine(CountDown(countdown2, _seniorMarketLeftTimeDashboard.Find("SeniorMarketLeftEndTime"), CommonMenuUIData.DEFAULT_TIME_COLOR, LEFTTIME_TITLEID, LEFTDAY_B_TITLEID, UPDATE_TITLEID));
            }
            else
            {
                TimeSpan countdown2 = TimeSpan.FromSeconds(leftStartTime);
                Coroutine c2 = StartCoroutine(CountDown(countdown2, _seniorMarketFGTransform.Find("LeftStartTime"), CommonMenuUIData.DEFAULT_INNERTEXT_COLOR, LEFTHOUR_TITLEID, LEFTDAY_B_TITLEID, LEFTTIME_TITLEID));
            }
        }

        /// <summary>
        /// Each pass waits one second and takes one second off the span, redrawing only while the
        /// target object is itself active. At zero it waits one more second, then requests senior
        /// market data. A span that starts at zero skips the loop and requests after one second.
        /// </summary>
        IEnumerator CountDown(TimeSpan timeSpan, Transform location, Color color, int defaultTitleID, int? hourTitleID = null, int? dayTitleID = null)
        {
            while (!timeSpan.Equals(TimeSpan.Zero))
            {
                if (location.gameObject.activeSelf)
                {
                    // Uses the coarsest format that applies, falling to the next one when an id is
                    // missing. Over 1 day 1 hour shows days and hours; over 1 hour 1 minute shows
                    // total hours and minutes; otherwise it shows total minutes and seconds. For
                    // example, 90061 s shows 1 and 1 with the day id, 3700 s shows 1 and 1 with
                    // the hour id, and 3600 s shows 60 and 0.
                    if (timeSpan.CompareTo(new TimeSpan(1, 1, 0, 0)) > 0 && dayTitleID.HasValue)
                    {
                        CommonMenuUIData.ChangeText(location, dayTitleID.Value, color, true, (int)timeSpan.TotalDays, timeSpan.Hours);
                    }
                    else if (timeSpan.CompareTo(new TimeSpan(1, 1, 0)) > 0 && hourTitleID.HasValue)
                    {
                        CommonMenuUIData.ChangeText(location, hourTitleID.Value, color, true, (int)timeSpan.TotalHours, timeSpan.Minutes);
                    }
                    else
                    {
                        CommonMenuUIData.ChangeText(location, defaultTitleID, color, true, (int)timeSpan.TotalMinutes, timeSpan.Seconds);
                    }
                }
                yield return new WaitForSeconds(1);
                timeSpan = timeSpan.Subtract(TimeSpan.FromSeconds(1));
            }

            yield return new WaitForSeconds(1);
            RequestStatusManager.RequestSeniorMarket(false);
        }
    }
}
