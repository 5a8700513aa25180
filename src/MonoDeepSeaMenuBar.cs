/*
 * Builds the deep-sea menu. It has a bar of three tabs with a back button, plus the scrolling
 * pages those tabs open: a two-column ranking list and single-column reward lists.
 * MonoDeepSeaMenuBar owns the tabs. Switching tabs destroys the other tabs' page managers, found
 * by object name, then creates or reuses the chosen one and fills it from DeepSeaGeneralLogic data
 * or, for an empty rank cache, a network request. Page managers lay frames out inside a
 * VerticalScrollerBase and save scroll positions in static fields on Destroy, so a recreated page
 * can go back to them. The selected tab index is also static. The three MonoBehaviours skip
 * per-frame input while any of several dialog tags is present.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using QuavaVan.Config;

namespace QuavaVan
{
    /// <summary>
    /// A rect button built from a transform's "ButtonUp" and "ButtonDown" children. It runs a
    /// stored callback on tap and switches the up button's shader while the inner rect is shown.
    /// </summary>
    public class ChargeButton : SimpleRectButtonBase
    {
        private const int COMPLETION_WIDTH = 280;
        private const int EXTRA_X = 70;

        private Action onClickCallback;
        private Transform buttonTransform;
        /// <summary>
        /// The width (280) and extra X (70) go to the base button with the two children. The whole
        /// button is then pinned near the left edge, 50 units in from -SCREEN_SIZE_Y/2.
        /// </summary>
        public ChargeButton(Transform transform, Action onClickCallback)
            : base(transform.Find("ButtonUp"), transform.Find("ButtonDown"), COMPLETION_WIDTH, EXTRA_X)
        {
            this.onClickCallback = onClickCallback;
            this.buttonTransform = transform;
            transform.SetLocalPositionX(-(GlobalVars.SCREEN_SIZE_Y / 2) + 50);
        }

        public override void OnTap()
        {
            // The callback is invoked with no null check, so a button built with a null callback
            // throws on tap.
            onClickCallback();
        }

        public override void OnPress()
        {
            // The press hook acts only when a "MainMenuTab" object exists. It then calls
            // InitSheet(0) on that tab's UI audio manager, and the tag lookup runs twice.
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().InitSheet(0);
            }
        }

        protected override void UnshowInnerRect()
        {
            base.UnshowInnerRect();
            // Restores the plain lit shader that ShowInnerRect replaced.
            _upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }
        protected override void ShowInnerRect()
        {
            base.ShowInnerRect();
            // Reading .material gives this renderer its own material instance, so the shader swap
            // and emission change stay on this button.
            _upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            // Emission is a dark grey of 50/255 on each colour channel with zero alpha.
            _upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(50f / 255f, 50f / 255f, 50f / 255f, 0f));
        }
        public void Destroy()
        {
            // Unity's overloaded bool check skips transforms that are already destroyed, so
            // calling Destroy twice does nothing the second time.
            if (buttonTransform)
            {
                UnityEngine.Object.Destroy(buttonTransform.gameObject);
            }
        }
    }

    /// <summary>
    /// The deep-sea menu bar: three tab buttons and a back button, which open and close the page
    /// managers for the ranking list, the rank rewards and the score rewards.
    /// </summary>
    public class MonoDeepSeaMenuBar : MonoBehaviour
    {
        /// <summary>
        /// Text ids for the three tab labels, passed to CommonMenuUIData.SetText in Awake.
        /// </summary>
        private const int TITLE_TEXT_ID = 10463;
        private const int TITLE_TEXT_ID2 = 10908;
        private const int TITLE_TEXT_ID3 = 14348;
        private const int TEXT_AUDIO_ID2 = 14349;

        private const int BAR_WIDTH = 175;
        private const int BAR_CENTER_WIDTH = 182;
        private const int BAR_CENTER_WIDTH_IPHONE_5 = 175;

        /// <summary>
        /// Tab indexes match the order of the tabs list built in Awake (Button1, Button2, Button3)
        /// and the branches in SwitchTab.
        /// </summary>
        public const int RANK_TAB_INDEX = 0;
        public const int RANK_AWARD_TAB_INDEX = 1;
        public const int SCORE_AWARD_TAB_INDEX = 2;

        private BackButton backButton;
        private List<TabbedShortFunctionButton> tabs;
        /// <summary>
        /// Static, so the last chosen tab outlives this object; a new bar opens on the same tab
        /// through SwitchTab in Awake.
        /// </summary>
        private static int currentTagIndex;
        public void Awake()
        {
            // Places the bar so its centre sits 182 units left of half the screen height on iPad,
            // and 175 units left on every other screen type.
            if (GlobalVars.SCREEN_VERSION == GlobalVars.SCREEN_TYPE.IPAD)
            {
                transform.SetLocalPositionX((GlobalVars.SCREEN_SIZE_Y / 2) - BAR_CENTER_WIDTH);
            }
            else if (GlobalVars.SCREEN_VERSION == GlobalVars.SCREEN_TYPE.IPHONE5)
            {
                transform.SetLocalPositionX((GlobalVars.SCREEN_SIZE_Y / 2) - BAR_CENTER_WIDTH_IPHONE_5);
            }
            else
            {
                transform.SetLocalPositionX((GlobalVars.SCREEN_SIZE_Y / 2) - BAR_CENTER_WIDTH_IPHONE_5);
            }

            // Tabs must exist before SwitchTab runs at the end of Awake, because it loops over
            // this list.
            tabs = new List<TabbedShortFunctionButton>();
            tabs.Add(new TabbedShortFunctionButton(transform.Find("Button1"),
                                                    new Action(Button1CallBack)));

            tabs.Add(new TabbedShortFunctionButton(transform.Find("Button2"),
                                                    new Action(Button2CallBack)));

            tabs.Add(new TabbedShortFunctionButton(transform.Find("Button3"),
                                                    new Action(Button3CallBack)));

            // The back button prefab is loaded from the asset bundle and instantiated as its own
            // object, so Destroy has to remove it separately.
            GameObject backButtonObject = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/BackButton")) as GameObject;
            backButton = new BackButton(backButtonObject.transform,
                                            new Action(BackCallBack));
              
            CommonMenuUIData.SetText(transform.Find("Button1/ButtonText"), TITLE_TEXT_ID, 
                CommonMenuUIData.FONT_BIG_3, true);
            CommonMenuUIData.SetText(transform.Find("Button2/ButtonText"), TITLE_TEXT_ID2, 
                CommonMenuUIData.FONT_BIG_3, true);
            CommonMenuUIData.SetText(transform.Find("Button3/ButtonText"), TITLE_TEXT_ID3,
                CommonMenuUIData.FONT_BIG_3, true);

            // Opens the remembered tab. That is 0 (ranking) the first time, since the static int
            // starts at zero.
            SwitchTab(currentTagIndex);
        }

        public void Start()
        {

        }

        public void Update()
        {
            // While any listed dialog is open, neither the tabs nor the back button get updates,
            // so taps cannot reach them through the dialog. These tag lookups run every frame.
            if (GameObject.FindWithTag("ConnectionDialog")   != null ||
                GameObject.FindWithTag("ErrorDialog")        != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("ViewPlayerDetailDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null)
                return;

            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].Update();
            }
            backButton.Update();
        }

        /// <summary>
        /// Marks the chosen tab as selected and the others as released. It then closes every page
        /// manager not tied to this tab and creates or refreshes the chosen tab's page. An index
        /// outside 0-2 closes all pages and opens none.
        /// </summary>
        public void SwitchTab(int tabIndex)
        {
            currentTagIndex = tabIndex;
            for (int i = 0; i < tabs.Count; i++)
            {
                if (tabIndex == i)
                {
                    tabs[i].SetSelected();
                }
                else
                {
                    tabs[i].OnRelease();
                }
            }

            // The field was updated above, so this call keeps the new tab's page and removes the
            // other two.
            CloseCurrentTab(currentTagIndex);

            if (tabIndex == 0)
            {
                // The ranking page is reused if an object with this exact name already exists;
                // otherwise the prefab is instantiated and renamed so later Find calls locate it.
                if (GameObject.Find("DeepSeaRankBoxPageManager") == null)
                {
                    GameObject go = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/DeepSea/DeepSeaRankBoxPageManager")) as GameObject;
                    go.name = "DeepSeaRankBoxPageManager";
                }
                // Rank type 1 is always requested from this tab.
                LoadDeepSeaNextRankBox(1);
            }
            else if (tabIndex == 1)
            {
                // Tabs 1 and 2 both instantiate the DeepSeaRewardBoxPageManager prefab but rename
                // it differently. Each reward tab therefore has its own instance, looked up by
                // name.
                if (GameObject.Find("DeepSeaRankRewardBoxPageManager") == null)
                {
                    GameObject go = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/DeepSea/DeepSeaRewardBoxPageManager")) as GameObject;
                    go.name = "DeepSeaRankRewardBoxPageManager";
                }
                // Init records the scroll position under the previous reward type, switches to
                // rank rewards, and rebuilds the list.
                GameObject.Find("DeepSeaRankRewardBoxPageManager").GetComponent<MonoDeepSeaRewardBoxPageManager>().Init(MonoDeepSeaRewardBoxPageManager.RANK_REWARD_TYPE);
            }
            else if (tabIndex == 2)
            {
                if (GameObject.Find("DeepSeaRewardBoxPageManager") == null)
                {
                    GameObject go = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/DeepSea/DeepSeaRewardBoxPageManager")) as GameObject;
                    go.name = "DeepSeaRewardBoxPageManager";
                }
                GameObject.Find("DeepSeaRewardBoxPageManager").GetComponent<MonoDeepSeaRewardBoxPageManager>().Init(MonoDeepSeaRewardBoxPageManager.SCORE_REWARD_TYPE);
            }
        }

        /// <summary>
        /// Destroys each existing page manager whose tab index differs from the argument. Lookups
        /// use the names set in SwitchTab. Each page's Destroy saves its scroll position before
        /// removing the object.
        /// </summary>
        void CloseCurrentTab(int currentTagIndex)
        {
            if (currentTagIndex != 0)
            {
                if (GameObject.Find("DeepSeaRankBoxPageManager") != null)
                {
                    GameObject.Find("DeepSeaRankBoxPageManager").GetComponent<MonoDeepSeaRankBoxPageManager>().Destroy();
                }
            }
            if (currentTagIndex != 1)
            {
                if (GameObject.Find("DeepSeaRankRewardBoxPageManager") != null)
                {
                    GameObject.Find("DeepSeaRankRewardBoxPageManager").GetComponent<MonoDeepSeaRewardBoxPageManager>().Destroy();
                }
            }
            if (currentTagIndex != 2)
            {
                if (GameObject.Find("DeepSeaRewardBoxPageManager") != null)
                {
                    GameObject.Find("DeepSeaRewardBoxPageManager").GetComponent<MonoDeepSeaRewardBoxPageManager>().Destroy();
                }
            }
        }

        /// <summary>
        /// Shows the cached ranking list for rankType if DeepSeaGeneralLogic has one; otherwise it
        /// sends a GetDeepSeaRankWritePacket. The result of SendPack is not read here, and no list
        /// is drawn by this call when the cache is empty.
        /// </summary>
        void LoadDeepSeaNextRankBox(int rankType)
        {
            List<RankPlayerItem> rankPlayerItems = DeepSeaGeneralLogic.GetDeepSeaRankByType(rankType);

            // These lookups use tags rather than the object names used in SwitchTab, so they only
            // find objects whose prefab carries the matching tag.
            if (GameObject.FindWithTag("DeepSeaRewardBoxPageManager") != null)
            {
                GameObject.FindWithTag("DeepSeaRewardBoxPageManager").GetComponent<MonoDeepSeaRewardBoxPageManager>().Destroy();
            }

            if (GameObject.FindWithTag("DeepSeaRankBoxPageManager") == null)
            {
                // Loaded from the WorldBoss folder, unlike the DeepSea path SwitchTab uses for the
                // same name.
                GameObject go = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/WorldBoss/DeepSeaRankBoxPageManager")) as GameObject;
                go.name = "DeepSeaRankBoxPageManager";
            }

            // A null list means "not cached yet". An empty list still goes to ShowRankList, which
            // then shows the not-ready hint.
            if (rankPlayerItems != null)
            {
                if (GameObject.FindWithTag("DeepSeaRankBoxPageManager") != null)
                {
                    GameObject.FindWithTag("DeepSeaRankBoxPageManager").GetComponent<MonoDeepSeaRankBoxPageManager>().ShowRankList(rankType, rankPlayerItems);
                }
            }
            else
            {
                GetDeepSeaRankWritePacket getDeepSeaRankWritePacket = new GetDeepSeaRankWritePacket(rankType);
                var result = MonoNetworkManagerV2.GetInstance().SendPack(getDeepSeaRankWritePacket);
            }
        }

        public void Button1CallBack()
        {

            SwitchTab(RANK_TAB_INDEX);
        }

        public void Button2CallBack()
        {
            SwitchTab(RANK_AWARD_TAB_INDEX);
        }

        public void Button3CallBack()
        {
            SwitchTab(SCORE_AWARD_TAB_INDEX);
        }

        /// <summary>
        /// Compares against i + 1, so it treats tabIndex as one-based. For example, 1 selects
        /// tabs[0] and 3 selects tabs[2].
        /// </summary>
        void SetBarButtonCursor(int tabIndex)
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                if (tabIndex == i + 1)
                {
                    tabs[i].SetSelected();
                }
                else
                {
                    tabs[i].OnRelease();
                }
            }
        }


        /// <summary>
        /// Leaving the menu tears down the bar and its pages first. It then empties the deep-sea
        /// rank and reward cache and the reward pages' saved scroll positions, and opens the map
        /// page if none exists.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            DeepSeaGeneralLogic.ClearDeepSeaRewardAndRankCache();
            MonoDeepSeaRewardBoxPageManager.ClearScrollPositions();
            if (GameObject.Find("MapPageManager") == null)
            {
                GameObject go = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/MapPageManager")) as GameObject;
                go.name = "MapPageManager";
                // The new map object is found again by tag, so this relies on the MapPageManager
                // prefab being tagged "MapPageManager". Init gets the value 7.
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(7);
            }
        }

        /// <summary>
        /// Destroys the tab buttons, the back button, this bar, and any of the three page managers
        /// found by name.
        /// </summary>
        public void Destroy()
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].Destroy();
            }
            backButton.Destroy();

            // Unity destroys the object at the end of the frame, so the page-manager lookups below
            // still run normally after this call.
            Destroy(gameObject);

            if (GameObject.Find("DeepSeaRankBoxPageManager") != null)
            {
                GameObject.Find("DeepSeaRankBoxPageManager").GetComponent<MonoDeepSeaRankBoxPageManager>().Destroy();
            }
            if (GameObject.Find("DeepSeaRankRewardBoxPageManager") != null)
            {
                GameObject.Find("DeepSeaRankRewardBoxPageManager").GetComponent<MonoDeepSeaRewardBoxPageManager>().Destroy();
            }
            if (GameObject.Find("DeepSeaRewardBoxPageManager") != null)
            {
                GameObject.Find("DeepSeaRewardBoxPageManager").GetComponent<MonoDeepSeaRewardBoxPageManager>().Destroy();
            }
        }
      
    }

    /// <summary>
    /// The ranking page. It lays RankPlayerFrame entries out in two columns inside a vertical
    /// scroller and opens a player-detail dialog when a frame calls back.
    /// </summary>
    public class MonoDeepSeaRankBoxPageManager : MonoBehaviour
    {
        private const int NOT_READY_TEXT_ID = 10845;
        /// <summary>
        /// Grid layout: column = index % 2 and row = index / 2. Each cell is 410 wide and 135 high,
        /// starting at (-170, 0).
        /// </summary>
        private const int COLOUMN_NUM = 2;
        private const int ITEM_WIDTH = 410;
        private const int ITEM_HEIGHT = 135;
        private const int ORIGIN_X = -170;
        private const int ORIGIN_Y = 0;

        private const int EXTRA_TOP = 40;
        private const int EXTRA_BOTTOM = -40;

        public const int TOP_RESTRICT = 290;
        public const int TOP_RESTRICT_IPAD = 290;
        public const int TOP_RESTRICT_IPHONE_5 = 290;
        public const float MOVE_RATIO = 1f;

        private const int UPARROW_WIDTH = 200;
        private const int UPARROW_CENTER_WIDTH = 200 + 8;
        private const int UPARROW_CENTER_WIDTH_IPHONE_5 = 200;
        private const int UPARROW_HEIGHT = 20;
        private const int DOWNARROW_WIDTH = 20;
        private const int DOWNARROW_HEIGHT = 20;

        const int MY_RANK_ARROW_TEXT_ID = 14621;
        private VerticalScrollerBase verticalScroller;
        private List<RankPlayerFrame> rankPlayerFrames;

        /// <summary>
        /// Static, so a position saved in Destroy carries over to the next ranking page instance;
        /// ClearScrollPositions sets it back to 0.
        /// </summary>
        private static float recordScrollerPosition; 

        public MonoDeepSeaRankBoxPageManager()
        {
        }

        public static void ClearScrollPositions()
        {
            recordScrollerPosition = 0f;
        }

        public void Awake()
        {
            // The three scroller setups differ only in the up-arrow offset: SCREEN_SIZE_Y/2 - 208
            // on iPad and - 200 otherwise. The top limit is SCREEN_SIZE_Y/2 - 290, and the
            // horizontal bounds are ±SCREEN_WIDTH/2.
            if (GlobalVars.SCREEN_VERSION == GlobalVars.SCREEN_TYPE.IPAD)
            {
                verticalScroller = new VerticalScrollerBase(transform,
                                               GlobalVars.SCREEN_SIZE_Y / 2 - TOP_RESTRICT, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2,
                                               GlobalVars.SCREEN_SIZE_Y / 2 - UPARROW_CENTER_WIDTH, -GlobalVars.SCREEN_SIZE_Y / 2 + DOWNARROW_HEIGHT,
                                               MOVE_RATIO);
            }
            else if (GlobalVars.SCREEN_VERSION == GlobalVars.SCREEN_TYPE.IPHONE5)
            {
                verticalScroller = new VerticalScrollerBase(transform,
                                              GlobalVars.SCREEN_SIZE_Y / 2 - TOP_RESTRICT, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2,
                                              GlobalVars.SCREEN_SIZE_Y / 2 - UPARROW_CENTER_WIDTH_IPHONE_5, -GlobalVars.SCREEN_SIZE_Y / 2 + DOWNARROW_HEIGHT,
                                              MOVE_RATIO);
            }
            else
            {
                verticalScroller = new VerticalScrollerBase(transform,
                                            GlobalVars.SCREEN_SIZE_Y / 2 - TOP_RESTRICT, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2,
                                            GlobalVars.SCREEN_SIZE_Y / 2 - UPARROW_CENTER_WIDTH_IPHONE_5, -GlobalVars.SCREEN_SIZE_Y / 2 + DOWNARROW_HEIGHT,
                                            MOVE_RATIO);
            }

            // Init actual buttons
            rankPlayerFrames = new List<RankPlayerFrame>();
        }

        public void Start()
        {

        }

        public void Update()
        {
            // Same dialog guard as the menu bar, with QuitConfirmDialog added. While one is open,
            // the scroller and frames get no update.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                 GameObject.FindWithTag("ErrorDialog") != null ||
                 GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                 GameObject.FindWithTag("QuitConfirmDialog") != null ||
                 GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                 GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                 GameObject.FindWithTag("ViewPlayerDetailDialog") != null)
                return;

            if (verticalScroller != null)
            {
                // The scroller updates first. While it is being touched, or when it reports its
                // children as not interactive, the rank frames get no Update, so a drag does not
                // also count as a tap on a row.
                verticalScroller.Update();
                if (verticalScroller.IsTouching())
                    return;
                if (verticalScroller.IsChildInteractive())
                {
                    for (int i = 0; i < rankPlayerFrames.Count; i++)
                    {
                        rankPlayerFrames[i].Update();
                    }
                }
            }

        }

        /// <summary>
        /// Rebuilds the whole list. Old frames are destroyed and the scroller is cleared before new
        /// frames are added, so calling it again does not stack entries.
        /// </summary>
        public void ShowRankList(int rankType, List<RankPlayerItem> rankPlayerItems)
        {
            for (int i = 0; i < rankPlayerFrames.Count; i++)
            {
                rankPlayerFrames[i].DestroyForUI();
            }

            rankPlayerFrames.Clear();
            verticalScroller.Clear();

            for (int i = 0; i < rankPlayerItems.Count; i++)
            {
                AddToRankPlayerList(rankPlayerItems[i]);
            }

            // Applied after all frames are added, so the saved position is checked against the new
            // list; the returned value is not kept.
            float restrictScroller = verticalScroller.RestrictScroller(recordScrollerPosition);

            // With no entries, the hint text is scaled up and given the not-ready text, and the
            // method returns before hiding the hint.
            if (rankPlayerItems.Count == 0)
            {
                SetNotReadyText(true);
                CommonMenuUIData.SetText(transform.Find("HintText"), NOT_READY_TEXT_ID, CommonMenuUIData.FONT_SMALL_1, true);
                return;
            }

            SetNotReadyText(false);

        }

        /// <summary>
        /// Builds one RankPlayerFrame, marks it if it belongs to the local player, and places it in
        /// the next grid cell.
        /// </summary>
        void AddToRankPlayerList(RankPlayerItem tial)
        {
            RankPlayerFrame rankListFrame = new RankPlayerFrame(RankPlayerFrameCallBack, tial, MY_RANK_ARROW_TEXT_ID);


            // For the player's own entry, the MyRankArrow marker is shown at scale one while its
            // Tutorial_Arrow child stays hidden at scale zero.
            if (tial.GetUserId() == PlayerGeneralLogicV2.GetPlayerId())
            {
                Transform myRankArrow = rankListFrame.GetGameObject().Find("MyRankArrow");
                myRankArrow.localScale = Vector3.one;
                myRankArrow.Find("Tutorial_Arrow").localScale = Vector3.zero;
            }

            // If the scroller already holds a frame with the same hash code, the new frame is
            // destroyed and skipped. It is then not counted in the grid position either.
            if (verticalScroller.IsScrollerFrameExisted(rankListFrame.GetHashCode()))
            {
                rankListFrame.DestroyForUI();
                return;
            }
            rankPlayerFrames.Add(rankListFrame);

            // Position comes from the list count after adding. For example, the 3rd frame has
            // index 2, so column 0 and row 1, giving (-170, 135); the 4th gives (240, 135).
            int column = (rankPlayerFrames.Count - 1) % COLOUMN_NUM;
            int row = (rankPlayerFrames.Count - 1) / COLOUMN_NUM;
            Vector3 position = new Vector3(ORIGIN_X + column * ITEM_WIDTH, ORIGIN_Y + row * ITEM_HEIGHT,
                                           0);
            verticalScroller.AddScrollerFrame(rankListFrame, position);
        }

        /// <summary>
        /// Opens at most one detail dialog. If one is already tagged ViewPlayerDetailDialog, the
        /// tap is ignored; while it is open, Update also skips this page.
        /// </summary>
        public void RankPlayerFrameCallBack(RankPlayerItem rankPlayerItem)
        {
            if (GameObject.FindWithTag("ViewPlayerDetailDialog") == null)
            {
                GameObject go = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/WorldBoss/ViewPlayerDetailDialog")) as GameObject;
                go.name = "ViewPlayerDetailDialog";
                GameObject.FindWithTag("ViewPlayerDetailDialog").GetComponent<MonoViewPlayerDetailDialog>().InitWithRankPlayerItem(rankPlayerItem);
            }
        }

        public void Destroy()
        {
            // Saves the scroll position before teardown so a later ShowRankList can return to it.
            recordScrollerPosition = verticalScroller.GetScrollerPosition();

            for (int i = 0; i < rankPlayerFrames.Count; i++)
            {
                rankPlayerFrames[i].DestroyForUI();
            }
            rankPlayerFrames.Clear();

            Destroy(gameObject);
        }

        public void SetNotReadyText(bool show)
        {
            // Shown means scale 8 and hidden means scale zero; the text object stays active either
            // way.
            transform.Find("HintText").localScale = show ? Vector3.one * 8f :
                                                           Vector3.zero;
        }
    }

    /// <summary>
    /// A reward page listing RankRewardFrame entries in one column. The rewardType set by Init
    /// picks rank rewards (groups 1 and 2) or score rewards (group 3).
    /// </summary>
    public class MonoDeepSeaRewardBoxPageManager : MonoBehaviour
    {
        private const int NOT_READY_TEXT_ID = 19948;
        private const int CLICK_BUTTON_TIPS_TEXT_ID = 19947;
        /// <summary>
        /// One column, so each frame goes on its own row, 135 units below the previous one.
        /// </summary>
        private const int COLOUMN_NUM = 1;
        private const int ITEM_WIDTH = 410;
        private const int ITEM_HEIGHT = 135;
        private const int ORIGIN_X = -200;
        private const int ORIGIN_Y = 10;

        private const int EXTRA_BOTTOM = -40;

        public const int TOP_RESTRICT = 290;
        public const int TOP_RESTRICT_IPAD = 290;
        public const int TOP_RESTRICT_IPHONE_5 = 290;
        public const float MOVE_RATIO = 1f;

        private const int UPARROW_WIDTH = 200;
        private const int UPARROW_CENTER_WIDTH = 200 + 8;
        private const int UPARROW_CENTER_WIDTH_IPHONE_5 = 200;
        private const int UPARROW_HEIGHT = 20;
        private const int DOWNARROW_WIDTH = 20;
        private const int DOWNARROW_HEIGHT = 20;

        /// <summary>
        /// These reward types double as indexes into recordScrollPositions.
        /// </summary>
        public const int RANK_REWARD_TYPE = 1;
        public const int SCORE_REWARD_TYPE = 2;

        /// <summary>
        /// Never assigned in this class, so it stays 0 and rows start at y = 0.
        /// </summary>
        int scrollHeight;
        private VerticalScrollerBase verticalScroller;
        private List<RankRewardFrame> rankRewardFrames;

        /// <summary>
        /// Static and shared by every reward page instance, one slot per reward type. Three slots
        /// let types 1 and 2 index directly; slot 0 takes the position saved before the first Init
        /// sets a type.
        /// </summary>
        private static readonly float[] recordScrollPositions = new float[3];
        int rewardType;

        public static void ClearScrollPositions()
        {
            for (int i = 0; i < recordScrollPositions.Length; i++)
            {
                recordScrollPositions[i] = 0f;
            }
        }
        public void Awake()
        {

            // Same scroller setup as the ranking page: the branches differ only in the up-arrow
            // offset of 208 on iPad and 200 elsewhere.
            if (GlobalVars.SCREEN_VERSION == GlobalVars.SCREEN_TYPE.IPAD)
            {
                verticalScroller = new VerticalScrollerBase(transform,
                                               GlobalVars.SCREEN_SIZE_Y / 2 - TOP_RESTRICT, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2,
                                               GlobalVars.SCREEN_SIZE_Y / 2 - UPARROW_CENTER_WIDTH, -GlobalVars.SCREEN_SIZE_Y / 2 + DOWNARROW_HEIGHT,
                                               MOVE_RATIO);
            }
            else if (GlobalVars.SCREEN_VERSION == GlobalVars.SCREEN_TYPE.IPHONE5)
            {
                verticalScroller = new VerticalScrollerBase(transform,
                                              GlobalVars.SCREEN_SIZE_Y / 2 - TOP_RESTRICT, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2,
                                              GlobalVars.SCREEN_SIZE_Y / 2 - UPARROW_CENTER_WIDTH_IPHONE_5, -GlobalVars.SCREEN_SIZE_Y / 2 + DOWNARROW_HEIGHT,
                                              MOVE_RATIO);
            }
            else
            {
                verticalScroller = new VerticalScrollerBase(transform,
                                              GlobalVars.SCREEN_SIZE_Y / 2 - TOP_RESTRICT, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2,
                                              GlobalVars.SCREEN_SIZE_Y / 2 - UPARROW_CENTER_WIDTH_IPHONE_5, -GlobalVars.SCREEN_SIZE_Y / 2 + DOWNARROW_HEIGHT,
                                              MOVE_RATIO);
            }
            rankRewardFrames = new List<RankRewardFrame>();
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("QuitConfirmDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                GameObject.FindWithTag("ViewPlayerDetailDialog") != null)
                return;

            if (verticalScroller != null)
            {
                verticalScroller.Update();
                if (verticalScroller.IsTouching())
                    return;
                // Frames get UpdateButton only when the scroller is not being touched and reports
                // its children as interactive.
                if (verticalScroller.IsChildInteractive())
                {
                    for (int i = 0; i < rankRewardFrames.Count; i++)
                    {
                        rankRewardFrames[i].UpdateButton();
                    }
                }

            }
        }

        /// <summary>
        /// The order matters. The current position is saved under the old rewardType before the new
        /// type is set, then the list is rebuilt and the new type's saved position restored. For
        /// example, going from type 2 to Init(1) saves into slot 2 and restores slot 1.
        /// </summary>
        public void Init(int type)
        {
            UpdateCurrentScrollerPosition();
            rewardType = type;
            Refresh();
        }

        public void Refresh()
        {
            RefreshRewardList();
            AdjustToOldScrollPosition();
        }

        void UpdateCurrentScrollerPosition()
        {
            // A position of exactly 0 is not written, so the slot keeps whatever nonzero value it
            // held before.
            if(verticalScroller.GetScrollerPosition() != 0f)
            {
                recordScrollPositions[rewardType] = verticalScroller.GetScrollerPosition();
            }

        }

        void AdjustToOldScrollPosition()
        {
            // Only a nonzero saved value is applied. It is passed through RestrictScroller, and
            // the returned value replaces the saved one.
            if(recordScrollPositions[rewardType] != 0f)
            recordScrollPositions[rewardType] = verticalScroller.RestrictScroller(recordScrollPositions[rewardType]);
        }

        /// <summary>
        /// Destroys old frames and clears the scroller, then fetches the award list for rewardType
        /// and adds one frame per item. Any type other than 1 or 2 leaves the page empty.
        /// </summary>
        void RefreshRewardList()
        {

            for (int i = 0; i < rankRewardFrames.Count; i++)
            {
                rankRewardFrames[i].DestroyUI();
            }
            rankRewardFrames.Clear();
            verticalScroller.Clear();


            List<RankRewardItem> rankRewardItems = new List<RankRewardItem>();
            if (rewardType == SCORE_REWARD_TYPE)
            {
                rankRewardItems = DeepSeaGeneralLogic.GetServerRankAward(3);
            }
            else if (rewardType == RANK_REWARD_TYPE)
            {
                // Rank rewards join group 1 then group 2. If group 1 is null, group 2 is not
                // fetched and the list stays empty, which leads to the request branch below.
                List<RankRewardItem> tmpRankRewardItems = DeepSeaGeneralLogic.GetServerRankAward(1);

                if (tmpRankRewardItems != null)
                {
                    rankRewardItems.AddRange(tmpRankRewardItems);
                    rankRewardItems.AddRange(DeepSeaGeneralLogic.GetServerRankAward(2));
                }
            }
            else
            {
                return;
            }

            if (rankRewardItems != null && rankRewardItems.Count != 0)
            {
                int row = 0;
                for (int i = 0; i < rankRewardItems.Count; i++)
                {
                    RankRewardItem rewardItem = rankRewardItems[i];
                    // The row counter is passed to each frame as its order, so order runs 0, 1, 2
                    // in list order.
                    AddRankRewardItemToScrollerList(row++, rewardItem);
                }
            }
            else
            {
                // An empty or missing list is reported as a failed reward data request, and
                // nothing is drawn; the award groups 1-3 are asked for again (their reply refreshes the page).
                RequestStatusManager.SetDataRequestFail(RankInfoType.REWARD_INFO);
                RequestStatusManager.SendRequest(RankInfoType.REWARD_INFO, new int[] { 1, 2, 3 });
                return;
            }

        }

        void AddRankRewardItemToScrollerList( int order,RankRewardItem rankRewardItem)
        {
           // The frame gets the item's order, the item, and the value 4.
           RankRewardFrame frame = new RankRewardFrame(order,rankRewardItem,4);
           // A frame whose hash code the scroller already holds is destroyed and not added, so it
           // takes no row.
           if (verticalScroller.IsScrollerFrameExisted(frame.GetHashCode()))
           {
               frame.DestroyUI();
               return;
           }
           rankRewardFrames.Add(frame);

            // Row comes from the frame count after adding. The 3rd frame is row 2, at y = 0 + 2 *
            // 135 = 270, with x fixed at 0.
            int row = (rankRewardFrames.Count - 1) / COLOUMN_NUM;
            Vector3 position = new Vector3(0, scrollHeight + row * ITEM_HEIGHT,
                                           0);
            verticalScroller.AddScrollerFrame(frame, position);
        }

        public void Destroy()
        {
            // The position is saved under the current reward type before the frames and the object
            // go away.
            UpdateCurrentScrollerPosition();

            for (int i = 0; i < rankRewardFrames.Count; i++)
            {
                rankRewardFrames[i].DestroyUI();
            }

            rankRewardFrames.Clear();

            Destroy(gameObject);
        }

        /// <summary>
        /// Unity calls this only in the editor, so the scroller's gizmo drawing has no effect in a
        /// build.
        /// </summary>
        public void OnDrawGizmos()
        {
            if(verticalScroller != null)
                verticalScroller.DrawGizmos();
        }

    }
}
