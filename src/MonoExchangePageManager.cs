/*
 * Runs an exchange page with four tabs: inside world, world boss fox, world boss mirror and
 * haunted house. Each tab has its own coin count and list of exchange items. Awake builds the
 * scroller from the screen size, then the back button, the coin dashboard and the tab strip, and
 * Init then sets the _scanior value and selects a tab. A tab selection goes through
 * LoadExchangeTab. While that tab's sync flag is unset, it sends a store sync request and sets the
 * flag. Once the flag is set, it rebuilds the frames in a three-column grid. Each tab's scroll
 * position is kept in static state, so it carries over to later instances of the page.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MonoExchangePageManager : MonoBehaviour
    {
        private const int INSIDE_WORLD_TAB_TEXT_ID = 0x4e10;
        private const int WORLD_BOSS_FOX_TAB_TEXT_ID = 0x4e0f;
        private const int WORLD_BOSS_MIRROR_TAB_TEXT_ID = 0x3803;
        private const int HAUNTED_HOUSE_TAB_TEXT_ID = 0x4e0e;
        /// <summary>
        /// Awake passes these offsets as literal numbers: 0x94 (148) when aut() returns 2, and 140
        /// (0x8c) otherwise.
        /// </summary>
        private const int SCROLL_START_OFFSET = 140;
        private const int SCROLL_START_OFFSET_IPAD = 0x94;
        private const int SCROLL_START_OFFSET_IPHONE_5 = 140;
        private const int BOTTOM_RESTRICT = 20;
        private const int BOTTOM_RESTRICT_IPAD = 20;
        private const int BOTTOM_RESTRICT_IPHONE_5 = 20;
        private const int COLUMN_COUNT = 3;
        /// <summary>
        /// The order of frames in this list decides each frame's grid cell in AddExchangeFrame.
        /// </summary>
        private List<ExchangeItemFrame> _exchangeFrames;
        protected const int COIN_TEXT_ID = 0x2a77;
        public const int FROM_HAUNTED_HOUSE_MAP = 2;
        public const int FROM_INSIDE_WORLD_MAP = 0;
        public const int FROM_WORLD_BOSS_MAP = 1;
        public const float MOVE_RATIO = 1f;
        public const int TOP_RESTRICT = 230;
        public const int TOP_RESTRICT_IPAD = 230;
        public const int TOP_RESTRICT_IPHONE_5 = 230;
        protected int SHIFT_X;
        /// <summary>
        /// This is static, so a new page opened with Init and no tabIndex comes back on the last
        /// tab used.
        /// </summary>
        protected static int _currentTabIndex;
        protected BackButton _backButton;
        protected UnityEngine.GameObject _coinDashboard;
        /// <summary>
        /// The keys are the tab indices 0 to 3. A flag turns true once a sync request has been sent
        /// for that tab.
        /// </summary>
        protected Dictionary<int, bool> _dataSyncFlagDict;
        protected TabManagerBase _filterTabManager;
        protected Transform _filterTabManagerView;
        /// <summary>
        /// BackCallBack and GetEquipmentDetailScanior use this value. Only 0, 1 and 2 are handled,
        /// and BackCallBack throws for any other value.
        /// </summary>
        protected int _scanior;
        protected VerticalScrollerBase _scroller;
        /// <summary>
        /// This is static and keyed by tab index. It holds each tab's scroll position between tab
        /// switches and between page instances.
        /// </summary>
        private static Dictionary<int, float> _scrollPosYDict;
        public const int HAUNTED_HOUSE_TAB_INDEX = 3;
        public const int INSIDE_WORLD_TAB_INDEX = 0;
        public const int WORLD_BOSS_FOX_TAB_INDEX = 1;
        public const int WORLD_BOSS_MIRROR_TAB_INDEX = 2;
        /// <summary>
        /// This is the horizontal spacing between the centres of grid columns, used in
        /// AddExchangeFrame.
        /// </summary>
        protected int WIDTH_INTERVAL = 260;

        static MonoExchangePageManager()
        {
            // Keys 0 to 3 are seeded so that Save and Restore can always index the current tab
            // without a missing key.
            Dictionary<int, float> dictionary = new Dictionary<int, float> {
                { 
                    0,
                    0f
                },
                { 
                    1,
                    0f
                },
                { 
                    2,
                    0f
                },
                { 
                    3,
                    0f
                }
            };
            _scrollPosYDict = dictionary;
            _currentTabIndex = 0;
        }

        public virtual void Awake()
        {
            // The three branches differ only in the fifth argument, and the aut() == 3 branch is
            // the same as the default. For a screen height of 960, the arguments are 480-230=250,
            // 480-148=332 (or 340) and -480+20=-460.
            if (GlobalVars.aut() == 2)
            {
                this._scroller = new VerticalScrollerBase(base.transform, (GlobalVars.GetScreenHeight() / 2) - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, (GlobalVars.GetScreenHeight() / 2) - 0x94, (-GlobalVars.GetScreenHeight() / 2) + 20, 1f);
            }
            else if (GlobalVars.aut() == 3)
            {
                this._scroller = new VerticalScrollerBase(base.transform, (GlobalVars.GetScreenHeight() / 2) - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, (GlobalVars.GetScreenHeight() / 2) - 0x8c, (-GlobalVars.GetScreenHeight() / 2) + 20, 1f);
            }
            else
            {
                this._scroller = new VerticalScrollerBase(base.transform, (GlobalVars.GetScreenHeight() / 2) - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, (GlobalVars.GetScreenHeight() / 2) - 0x8c, (-GlobalVars.GetScreenHeight() / 2) + 20, 1f);
            }
            UnityEngine.GameObject obj2 = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(AssetBundleManager.abl().apbh("MenusV2/General/BackButton") as UnityEngine.GameObject);
            // Pressing the back button runs BackCallBack.
            this._backButton = new BackButton(obj2.transform, new Action(this.BackCallBack));
            this._coinDashboard = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Exchange/CoinDashboard")) as UnityEngine.GameObject;
            // The dashboard is placed at (width/2, -height/2) with z set to 140.
            this._coinDashboard.transform.position = new Vector3((float) (GlobalVars.GetScreenWidth() / 2), (float) (-GlobalVars.GetScreenHeight() / 2), 140f);
            this._exchangeFrames = new List<ExchangeItemFrame>();
            this._dataSyncFlagDict = new Dictionary<int, bool>();
            this.InitSyncFlagDict();
            // InitFilterTab must run after the back button exists, because it places the tab strip
            // relative to _backButton.ahqz().
            this.InitFilterTab();
        }

        public virtual void BackCallBack()
        {
            // The page is torn down first, so an unknown _scanior throws only after everything has
            // already been destroyed.
            this.Destroy();
            switch (this._scanior)
            {
                case 0:
                    // A map page is created only when no object named MapPageManager exists. Its
                    // Init argument depends on _scanior: 0 gives 3, 1 gives 2 and 2 gives 6.
                    if (UnityEngine.GameObject.Find("MapPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager")).name = "MapPageManager";
                        UnityEngine.GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(3);
                    }
                    return;

                case 1:
                    if (UnityEngine.GameObject.Find("MapPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager")).name = "MapPageManager";
                        UnityEngine.GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(2);
                    }
                    return;

                case 2:
                    if (UnityEngine.GameObject.Find("MapPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager")).name = "MapPageManager";
                        UnityEngine.GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(6);
                    }
                    return;
            }
            throw new MoleExceptions.InvalidStateException("Unknown scanior: " + this._scanior);
        }

        protected virtual void Clear()
        {
            // Emptying the list and resetting the scroller makes the next AddExchangeFrame start
            // again at grid cell 0.
            for (int i = 0; i < this._exchangeFrames.Count; i++)
            {
                this._exchangeFrames[i].DestroyFrame();
            }
            this._exchangeFrames.Clear();
            this._scroller.Reset();
        }

        public virtual void Destroy()
        {
            // The scroll position is saved before Clear, because Clear resets the scroller.
            this.SaveCurrentScrollPosY();
            this.Clear();
            this._backButton.ahqy();
            UnityEngine.Object.Destroy(this._coinDashboard);
            UnityEngine.Object.Destroy(base.gameObject);
            UnityEngine.Object.Destroy(this._filterTabManagerView.gameObject);
        }

        protected virtual void InitFilterTab()
        {
            this._filterTabManagerView = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipFilterTabManager")) as UnityEngine.GameObject).transform;
            this._filterTabManagerView.position = this._backButton.ahqz().position + new Vector3(520f, -148f, -150f);
            // Tab index i uses the child objects "Filter(i+1)/TabUp" and "Filter(i+1)/TabDown".
            // The array is filled out of order, but each slot gets the tab with its own index.
            int totalTabCount = 4;
            this._filterTabManager = new TabManagerBase(4);
            AppreciationTab instantiatedTab = new AppreciationTab(0x4e10, new Action(this.OnInsideWorldTabSelected), this._filterTabManagerView.Find("Filter" + 1 + "/TabUp"), this._filterTabManagerView.Find("Filter" + 1 + "/TabDown"), 0, this._filterTabManager);
            SingleTabBase[] instantiatedTabs = new SingleTabBase[totalTabCount];
            instantiatedTabs[0] = instantiatedTab;
            instantiatedTabs[1] = new AppreciationTab(0x4e0f, new Action(this.OnWorldBossFoxTabSelected), this._filterTabManagerView.Find("Filter" + 2 + "/TabUp"), this._filterTabManagerView.Find("Filter" + 2 + "/TabDown"), 1, this._filterTabManager);
            instantiatedTabs[3] = new AppreciationTab(0x4e0e, new Action(this.OnHauntedHouseTabSelected), this._filterTabManagerView.Find("Filter" + 4 + "/TabUp"), this._filterTabManagerView.Find("Filter" + 4 + "/TabDown"), 3, this._filterTabManager);
            instantiatedTabs[2] = new AppreciationTab(0x3803, new Action(this.OnWorldBossMirrorTabSelected), this._filterTabManagerView.Find("Filter" + 3 + "/TabUp"), this._filterTabManagerView.Find("Filter" + 3 + "/TabDown"), 2, this._filterTabManager);
            this._filterTabManager.aopi(instantiatedTabs);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so calling this a second time on the same
        /// instance throws.
        /// </summary>
        public virtual void InitSyncFlagDict()
        {
            this._dataSyncFlagDict.Add(0, false);
            this._dataSyncFlagDict.Add(1, false);
            this._dataSyncFlagDict.Add(2, false);
            this._dataSyncFlagDict.Add(3, false);
        }

        public void AddExchangeFrame(ExchangeItemFrame exchangeFrame)
        {
            this._exchangeFrames.Add(exchangeFrame);
            // Frame number n (counting from 0) goes in column n % 3 and row n / 3. For example,
            // the fifth frame has n = 4, which gives column 1 and row 1.
            int x = (this._exchangeFrames.Count - 1) % 3;
            int index = (this._exchangeFrames.Count - 1) / 3;
            // With WIDTH_INTERVAL at 260, x = 260*col - 390 + 130 + SHIFT_X. That gives -260, 0
            // and 260 for columns 0 to 2 when SHIFT_X is 0. The y value is the frame's own value
            // multiplied by the row number.
            Vector3 framePosition = new Vector3((float) ((((this.WIDTH_INTERVAL * x) - ((this.WIDTH_INTERVAL * 3) / 2)) + (this.WIDTH_INTERVAL / 2)) + this.SHIFT_X), (float) (exchangeFrame.__ne7cf46a078fed4fafd0b5e3a() * index), 100f);
            this._scroller.aokz(exchangeFrame, framePosition);
        }

        protected virtual int GetEquipmentDetailScanior()
        {
            // Every frame built for this page receives this value. Any _scanior other than 0, 1 or
            // 2 gives 0.
            switch (this._scanior)
            {
                case 0:
                    return 0x21;

                case 1:
                    return 0x1f;

                case 2:
                    return 0x2e;
            }
            return 0;
        }

        public void Init(int? scanior = null, int? tabIndex = null)
        {
            // A null argument keeps the current value, so Init() with no arguments just selects
            // the stored tab again.
            this._scanior = !scanior.HasValue ? this._scanior : scanior.Value;
            _currentTabIndex = !tabIndex.HasValue ? _currentTabIndex : tabIndex.Value;
            // The tab at _currentTabIndex is selected in the tab manager.
            this._filterTabManager.aopi(_currentTabIndex);
        }

        public void Start()
        {
        }

        public virtual void SetCoinDisplay(int coins)
        {
            // Call this after _currentTabIndex has been set to the new tab, because the icon is
            // chosen from it.
            Transform transform = this._coinDashboard.transform.Find("CoinIcon");
            switch (_currentTabIndex)
            {
                case 0:
                    transform.GetComponent<SpriteRenderer>().sprite = transform.GetComponent<MonoSpriteContainer>().sprites[0];
                    break;

                case 1:
                    transform.GetComponent<SpriteRenderer>().sprite = transform.GetComponent<MonoSpriteContainer>().sprites[1];
                    break;

                case 2:
                    // Tabs 2 and 3 use sprites 3 and 2, which is the reverse of their tab indices.
                    // Tabs 0 and 1 use sprites 0 and 1.
                    transform.GetComponent<SpriteRenderer>().sprite = transform.GetComponent<MonoSpriteContainer>().sprites[3];
                    break;

                case 3:
                    transform.GetComponent<SpriteRenderer>().sprite = transform.GetComponent<MonoSpriteContainer>().sprites[2];
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException("Unknown tabindex:" + _currentTabIndex);
            }
            CommonMenuUIData.jkq(this._coinDashboard.transform.Find("CoinNumText"), coins.ToString(), CommonMenuUIData.jjp, true);
        }

        protected virtual void SaveCurrentScrollPosY()
        {
            // This stores the value under the current tab, so it must run before _currentTabIndex
            // changes.
            _scrollPosYDict[_currentTabIndex] = this._scroller.GetCurTouchPos();
        }

        protected virtual void RestoreCurrentScrollPosY()
        {
            // The value returned by aokz is stored back as that tab's position.
            _scrollPosYDict[_currentTabIndex] = this._scroller.aokz(_scrollPosYDict[_currentTabIndex]);
        }

        protected void SwitchTab(int tabIndex)
        {
            // Selecting the tab that is already current leaves the saved position and the index
            // unchanged.
            if (_currentTabIndex != tabIndex)
            {
                this.SaveCurrentScrollPosY();
                _currentTabIndex = tabIndex;
            }
        }

        public virtual void Update()
        {
            // Frames, the back button, the scroller and the tabs update only while no inside-world
            // exchange sync request is pending and none of the tagged dialogs exists. Each check
            // is a FindWithTag call made on every Update.
            if ((!RequestStatusManager.IsRequesting(RequestStatusManager.SYNC_INSIDE_WORLD_EXCHANGE_REQUEST_ID) && (UnityEngine.GameObject.FindWithTag("ConnectionDialog") == null)) && ((UnityEngine.GameObject.FindWithTag("ErrorDialog") == null) && ((UnityEngine.GameObject.FindWithTag("ExceptionAlertDialog") == null) && ((UnityEngine.GameObject.FindWithTag("QuitConfirmDialog") == null) && ((UnityEngine.GameObject.FindWithTag("ViewFriendDetailDialog") == null) && ((UnityEngine.GameObject.FindWithTag("GeneralSingleButtonDialog") == null) && (UnityEngine.GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)))))))
            {
                for (int i = 0; i < this._exchangeFrames.Count; i++)
                {
                    this._exchangeFrames[i].UpdateButtonsState();
                }
                this._backButton.__n452ba1ddef80246c48be7690();
                this.UpdateScroller();
                // The tab manager is checked for null before use.
                if (this._filterTabManager != null)
                {
                    this._filterTabManager.aopi();
                }
            }
        }

        protected virtual void UpdateScroller()
        {
            this._scroller.__nbd4fc42a21f1f860a1030e6e();
        }

        private void LoadExchangeTab(StoreType storeType, int newTab, int getEquipmentDetailScanior, int hasCoin, List<ExchangeItem> exchangeItems)
        {
            // On a tab's first selection this only sends the store sync request and sets the flag.
            // The current tab, coin display and frames all stay as they were.
            if (this._dataSyncFlagDict[newTab])
            {
                // Clear runs before SwitchTab, so the frames of the previous tab are destroyed
                // before the index changes.
                this.Clear();
                this.SwitchTab(newTab);
                this.SetCoinDisplay(hasCoin);
                base.transform.aops(0f);
                for (int i = 0; i < exchangeItems.Count; i++)
                {
                    ExchangeItem exchangeData = exchangeItems[i];
                    // Null entries are skipped and take up no grid cell, so the frames after them
                    // move up in the layout.
                    if (exchangeData != null)
                    {
                        // Each frame gets the shared coin text id, the current tab and the value
                        // from GetEquipmentDetailScanior.
                        ExchangeItemFrame exchangeFrame = new ExchangeItemFrame(exchangeData, COIN_TEXT_ID, _currentTabIndex, getEquipmentDetailScanior);
                        this.AddExchangeFrame(exchangeFrame);
                    }
                }
                base.transform.aops(150f);
                // The scroll position is restored only after all frames are added.
                this.RestoreCurrentScrollPosY();
            }
            else
            {
                RequestStatusManager.SyncStoreInfoWritePacket(storeType);
                this._dataSyncFlagDict[newTab] = true;
            }
        }

        private void OnInsideWorldTabSelected()
        {
            // The coin count and item list are read when the tab is selected, even on the first
            // selection, which only sends the sync request.
            this.LoadExchangeTab(StoreType.Insideworld, 0, this.GetEquipmentDetailScanior(), InsideWorldGeneralLogic.GetHindranceCoin(), InsideWorldGeneralLogic.aqfc());
        }

        private void OnWorldBossFoxTabSelected()
        {
            // Byte argument 0 picks the fox world boss data here, and 1 picks the mirror data in
            // the next handler.
            this.LoadExchangeTab(StoreType.WorldBossFox, 1, this.GetEquipmentDetailScanior(), WorldBossGeneralLogic.GetWorldBossCoinCount((byte) 0), WorldBossGeneralLogic.GetWorldBossExchangeItems((byte) 0));
        }

        private void OnWorldBossMirrorTabSelected()
        {
            this.LoadExchangeTab(StoreType.WorldBossMirror, 2, this.GetEquipmentDetailScanior(), WorldBossGeneralLogic.GetWorldBossCoinCount((byte) 1), WorldBossGeneralLogic.GetWorldBossExchangeItems((byte) 1));
        }

        private void OnHauntedHouseTabSelected()
        {
            // The haunted house tab reads its coins and items from AdditionalStoryGeneralLogic,
            // keyed by AdditionalStoryType.HauntedHouse.
            this.LoadExchangeTab(StoreType.HauntedHouse, 3, this.GetEquipmentDetailScanior(), AdditionalStoryGeneralLogic.GetStoryCoin(AdditionalStoryType.HauntedHouse), AdditionalStoryGeneralLogic.GetExchangeItems(AdditionalStoryType.HauntedHouse));
        }
    }
}
