/*
 * Builds and runs the level map page for one of several map modes, picked by the number handed to
 * Init. Init sets curMapIndex and calls that mode's InitFor* builder. Most builders first lay out
 * the shared bar (page arrows, switch, task and notice buttons) and then the mode's own level
 * page. After a level end, Init can queue the steps in pageFunctions, which Update runs one per
 * frame until each calls DoNextFunction. Update holds all input while dialogs, requests or slides
 * cover the map, then polls every button. Arrows move the map logic to another page and slide a
 * newly built map view over the old one through the Porter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QuavaVan
{
    public partial class MonoMapPageManager : MonoBehaviour
    {
        private bool isMainMap = true;

        /// <summary>
        /// Localization text ids: dialogs, labels and CommonMenuUIData.SetText take these numbers
        /// and look up the shown string themselves.
        /// </summary>
        public const int TO_NORMAL_MAP_TEXT_ID = 10028;
        public const int TO_SPECIAL_MAP_TEXT_ID = 10041;
        public const int SWITCH_LEVEL_TEXT_ID = 19985;

        public const int INVITE_TITLE_TEXT_ID = 10253;
        public const int SUCCESS_INVITE_DESP_TEXT_ID = 10254;
        public const int FAIL_INVITE_WRONG_CODE_DESP_TEXT_ID = 10255;
        public const int FAIL_INVITE_OVER_MAX_DESP_TEXT_ID = 10256;

        public const int FRIEND_RANK_TITLE_TEXT_ID = 10410;
        public const int CURRENT_POINT_TEXT_ID = 10411;
        public const int MAX_POINT_TEXT_ID = 10412;
        public const int POINT_UNIT_TEXT_ID = 10413;
        public const int INFINITE_STAGE_ACTIVE_DESP_TEXT_ID = 10416;
        public const int INFINITE_STAGE_HINT_TITLE_TEXT_ID = 10417;
        public const int INFINITE_STAGE_HINT_DESP_TEXT_ID = 10418;
        public const int WEEK_MAX_POINT_TEXT_ID = 10601;

        public const int COMMUNITY_STAGE_ACTIVE_DESP_TEXT_ID = 10753;
        public const int COMMUNITY_STAGE_HINT_TITLE_TEXT_ID = 10758;
        public const int COMMUNITY_STAGE_HINT_DESP_TEXT_ID = 10759;
        public const int COMMUNITY_LEVEL_NOT_READY_TEXT_ID = 10787;

        public const int PVP_NEED_LEVEL_TEXT_ID = 10709;
        public const int PVP_LOG_TITLE_TEXT_ID = 10704;
        /// <summary>
        /// Init chooses the win or the lose pair of these ids from
        /// LevelGeneralLogicV2.IsWinOnceChallenge when a PvP level has just ended.
        /// </summary>
        public const int PVP_END_WIN_TITLE_TEXT_ID = 10719;
        public const int PVP_END_LOSE_TITLE_TEXT_ID = 10720;
        public const int PVP_END_WIN_CONTENT_TEXT_ID = 10721;
        public const int PVP_END_LOSE_CONTENT_TEXT_ID = 10722;

        /// <summary>
        /// Title, text and the two button labels of the continue-or-reset dialog that Init opens
        /// after a Caribbean level.
        /// </summary>
        public const int CHOOSE_CONTINUE_DIALOG_TITLE_TEXT_ID = 10414;
        public const int CHOOSE_CONTINUE_DIALOG_DESC_TEXT_ID = 10727;
        public const int CHOOSE_CONTINUE_DIALOG_CONTINUE_TEXT_ID = 10728;
        public const int CHOOSE_CONTINUE_DIALOG_RESET_TEXT_ID = 10729;

        public const int COMMUNITY_LEVEL_HARD_CHANGE_TITLE_ID = 10781;
        public const int COMMUNITY_LEVEL_HARD_CHANGE_WARN_DESC_ID = 10783;

        public const int INSIDE_ACTIVE_DESP_TEXT_ID = 10942;

        /// <summary>
        /// INFINITE_STAGE_ACTIVE_DESP_TEXT_ID, WORLDBOSS_ACTIVE_DESP_TEXT_ID and
        /// LEVEL_NOT_ACTIVE_DESP_TEXT_ID all hold 10416, so all three show the same text; giving
        /// one of them a new value separates it from the other two.
        /// </summary>
        public const int WORLDBOSS_ACTIVE_DESP_TEXT_ID = 10416;
        public const int RANK_BUTTON_TEXT_ID = 10463;

        public const int RUN_STAGE_ACTIVE_ENABLED_DESP_TEXT_ID = 20093;

        public const int FACTION_BATTLE_STAGE_NOT_ENABLED_DESP_TEXT_ID = 14255;
        public const int FACTION_BATTLE_STAGE_SIGN_UP_DESP_TEXT_ID = 14256;

        public const int LEVEL_NOT_ACTIVE_DESP_TEXT_ID = 10416;

        public const int STAGE_INFO_TEXT_ID = 19918;

        public const int MY_FACTION_TEXT_ID = 14278;
        public const int ENEMY_FACTION_TEXT_ID = 14279;
        public const int PURCHASE_LEVEL_TEXT_ID = 15101;
        public const int CHANGE_PURCHASED_LEVEL_TEXT_ID = 15102;
        public const int PURCHASE_LEVEL_REMAINING_TEXT_ID = 15111;

        /// <summary>
        /// Mode numbers from 0 to 9, named in the same order as the map modes in Init's switch.
        /// </summary>
        public const int FROM_TOP_TO_SELECT_LEVEL = 0;
        public const int FROM_TOP_TO_NORMAL_MAP = 1;
        public const int FROM_TOP_TO_SPECIAL_MAP = 2;
        public const int FROM_TOP_TO_INSIDE_WORLD_MAP = 3;
        public const int FROM_TOP_TO_RUN_RUN_RUN_MAP = 4;
        public const int FROM_TOP_TO_FACTION_BATTLE_MAP = 5;
        public const int FROM_TOP_TO_HAUNTED_HOUSE_MAP = 6;
        public const int FROM_TOP_TO_DEEP_SEA_MAP = 7;
        public const int FROM_TOP_TO_PURCHASE_LEVEL_MAP = 8;
        public const int FROM_TOP_TO_CARNIVAL_MAP = 9;

        /// <summary>
        /// Size of one map page texture, handed to BaseFigure. SlideToNewPage also uses the width
        /// as the slide distance, so each slide moves a page by exactly one texture width.
        /// </summary>
        private const int TEXTURE_MAP_WIDTH = 1136;
        private const int TEXTURE_MAP_HEIGHT = 640;

        /// <summary>
        /// Same factor as the literal 0.7f applied to ACTIVE_LEVEL_BUTTON_WORDS_COLOR below.
        /// </summary>
        private const float ACTIVE_COLOR_DARKEN = 0.7f;
        private const float FADE_HALF_DURATION = 0.5f;
        private const float FADE_FULL_DURATION = 1f;
        private const float FADE_LONG_DURATION = 1.75f;

        /// <summary>
        /// Each of these tables has six slots: slot 0 holds 0 and slots 1 to 5 hold the values.
        /// </summary>
        private static readonly int[] levelIndexMap = { 0, 36, 38, 39, 41, 18 };

        private static readonly int[] levelNameIndexMap =
            { 0, 10168, 10169, 10170, 10171, 10172 };
        private static readonly int[] levelPathMap = { 0, 16, 17, 47, 74, 96 };

        /// <summary>
        /// All five filled slots hold the same text id.
        /// </summary>
        private static readonly int[] levelLoadingDespNumMap = { 0, 10175, 10175, 10175, 10175, 10175 };

        /// <summary>
        /// Public and static, so every instance and every caller shares one value for as long as
        /// the class stays loaded.
        /// </summary>
        public static int USER_COMMENT_STATUS = 0;

        /// <summary>
        /// Unity's Color times float scales all four channels, alpha included, so this is about
        /// (0.7, 0.659, 0.299, 0.7) and not a fully opaque yellow.
        /// </summary>
        private static readonly Color ACTIVE_LEVEL_BUTTON_WORDS_COLOR =
            new Color(1f, 0.941f, 0.427f, 1f) * 0.7f;

        /// <summary>
        /// Settings for the VIP flash built in InitForNormalMap. They go to the Flasher in this
        /// order: full interval, half interval, half sub interval, then speed.
        /// </summary>
        private const float BUTTON_FLASH_FULL_INTERVAL = 2f;
        private const float BUTTON_FLASH_HALF_INTERVAL = 0.1f;
        private const float BUTTON_FLASH_HALF_SUB_INTERVAL = 2f;
        private const float BUTTON_FLASH_SPEED = 1.5f;

        /// <summary>
        /// Players at this VIP level or higher get the flashing switch button on the normal map.
        /// </summary>
        private const int FLASH_VIP_LEVEL = 10;

        private const int LEVEL_LOADING_TITLE_TEXT_ID = 10173;
        private const int LEVEL_LOADING_HINT_TEXT_ID = 10174;

        private const int NUM_LEVELS_ONE_LINE = 5;

        private const float TOUCH_INTERVAL_SHORT = 0.1f;
        private const float TOUCH_INTERVAL_MIN = 0.05f;
        private const float TOUCH_INTERVAL_DEFAULT = 0.1f;
        private const float STAGE_TITLE_SCALE = 10f;
        private const float STAGE_TITLE_OFFSET = -6f;

        /// <summary>
        /// Current map mode, one of MapGeneralLogicDataV2.MapIndexType.
        /// InitMapNavigatorBarAndStopButton and GetPageCount switch on it and throw on any value
        /// they don't list.
        /// </summary>
        private int curMapIndex = 0;

        /// <summary>
        /// Level buttons of the current page. Update polls them each frame through the amdh alias,
        /// and Init reads entry 0 for the Caribbean continue check.
        /// </summary>
        private List<LevelButtonV2> mapLayout;
        /// <summary>
        /// Buttons of special-map pages. Update polls them through amdi.
        /// </summary>
        private List<SpecialLevelButtonBase> mapLayoutForSpecialMap;

        private GameObject userAvatar;

        private GeneralLongFunctionButton longButton;

        /// <summary>
        /// The arrow objects and pageText exist only when GetPageCount is above 1 while the
        /// navigation bar is built.
        /// </summary>
        private GameObject leftArrowButton;

        private GameObject rightArrowButton;

        private GeneralArrowFunctionButton leftArrow;

        private GeneralArrowFunctionButton rightArrow;

        private GameObject pageText;

        /// <summary>
        /// Each "...Calc" field holds the button logic for the GameObject beside it. Update polls
        /// the logic object; the GameObject is used for placing and destroying the button.
        /// </summary>
        private TaskButton taskButtonCalc;

        private GameObject taskButton;

        private NoticeButton noticeButtonCalc;

        private GameObject noticeButton;

        private GameObject switchToNormalMapButton;

        private GeneralFunctionButtonBase normalMapButtonCalc;

        private GameObject switchToSelectLevelButton;

        private GeneralFunctionButtonBase specialMapButtonCalc;

        private MonoInsideWorldTopPointPanel insideWorldTopPointPanel;

        private SwitchMapButton switchMapButtonCalc;

        private GameObject switchToSpecialMapButton;

        private GameObject chatButton;

        private GeneralFunctionButtonBase chatButtonCalc;

        private GeneralFunctionButtonBase navigatorButtonCalc;

        /// <summary>
        /// Map view of the current page. Each page change replaces it, and SlideToNewPage takes the
        /// old view's root before the rebuild so that root can be animated away.
        /// </summary>
        private BaseFigure currentMapView;

        /// <summary>
        /// Set by InitNormalMapButtons: true if at least one shown level is unlocked at slot 0. It
        /// decides whether the GeneralFG overlay and the big stage title cover the map.
        /// </summary>
        private bool hasFirstLevel = false;

        /// <summary>
        /// Touch listeners checked last in Update, after every button.
        /// </summary>
        private List<TouchEventListener> mapButtons;

        private GameObject dialogBox;

        private GameObject buttonsEvent;

        private int touchCoolTime = 0;

        private float touchCoolTime1 = 0f;
        /// <summary>
        /// Holds the action stored by LoadSelectInsideWorldLineManager (SwitchToInsideWorldMap).
        /// </summary>
        private Action onComputeTouchTime1ToZero;

        public float _insideworldChangeUnTouchTime = 0f;

        // point Porter
        private Porter porter;
        /// <summary>
        /// InitNormalMapButtons sets this back to false on every rebuild, so each new page starts
        /// with its planets not set up.
        /// </summary>
        private bool planetsInited = false;
        private float cirle = 0f;
        private GameObject ObjMovingElements;
        private GameObject planetRootObj;
        private TextMesh textPlanetAlpha;
        private Vector3 posOldHsodCircleCenter;
        private Vector3 posOldMovingElements;
        private Vector3 scaleOldHsodCircle;
        private Vector3 scaleOldMovingElements;

        // Flasher
        private bool isFlashing = false;
        /// <summary>
        /// Built only for VIP players on the normal map. Its IsFlashing check keeps a later rebuild
        /// from starting a second flash.
        /// </summary>
        private Flasher flasherLevelButton;

        // PageModeManager
        private Action[] pageFunctions;

        /// <summary>
        /// Index of the next step in pageFunctions. Init sets it to 0 to run the steps after a
        /// level, or to pageFunctions.Length to skip them all.
        /// </summary>
        private int functionIndex = 0;

        // Check mini game
        private Gesture miniGameGesture;
        /// <summary>
        /// True between OnMultiTapDetected and OnMultiTapFinished. Init clears it.
        /// </summary>
        private bool isDownloadMinigame = false;
        /// <summary>
        /// SlideToNewPage stops this flasher and drops it, so a flash never carries over to the
        /// next page.
        /// </summary>
        private Flasher miniGameButtonFlasher;
        private MiniGameManager miniGameManager;

        // Right Bottom Tabs
        private GameObject tabs;
        private GameObject btnStageInfo;
        private StageInfoButton stageInfoButtonCalc;

        private Transform parentCanvasGeneral;
        private GeneralFunctionSpriteButton btnPurchaseMonthCard;

        private float touchCoolTime2Counter = 0;
        private float mapMoveTimer;
        private float mapMoveDuration;
        private float mapMoveStartX;
        private float mapMoveEndX;
        private float planetRotateAngle;
        private float planetRotateSpeed;
        private float levelPanelMoveTimer;
        private float levelPanelMoveDuration;

        private static readonly Color LEVEL_BUTTON_COLOR_RESET = new Color(1f, 0.078f, 0.165f, 1f);

        private GameObject mapWaveSurfers;

        //Insideworld级别选择
        private Transform insideWorldLevelPanel;

        private GameObject levelSelectRoot;

        private static Dictionary<string, int> levelNameToIndex;

        /// <summary>
        /// Update-free layout data for the notice web view: x, y, z and w become its left, top,
        /// right and bottom ratios. Only the top ratio is non-zero: 0.2375 for two screen modes and
        /// 0.1914 for the third.
        /// </summary>
        private static readonly Vector4 NOTICE_SP_UV_INFO = new Vector4(0f, 0.2375f, 0f, 0f);
        private static readonly Vector4 NOTICE_MC_UV_INFO = new Vector4(0f, 0.2375f, 0f, 0f);
        private static readonly Vector4 NOTICE_MB_UV_INFO = new Vector4(0f, 0.1914f, 0f, 0f);

        public void Awake()
        {
            // Init reads pageFunctions.Length, so this array has to exist before Init runs. Update
            // runs the entries one per frame in this order.
            pageFunctions = new Action[]
            {
                this.InitializeCommonFunction,
                this.InitializeSharePhotoFunction,
                this.UpdateSharePhoto,
                this.InitializeOthersFunction,
                this.InitializeMyFunction,
            };
        }

        public void Start()
        {
        }


        private bool isMickDraging()
        {
            // Normal (107) and special (108) maps always count. For 200 to 205 both
            // IsMickOrDeepOrNormalMap and InsideWorldGeneralLogic.isMick must hold; for example
            // 203 passes only if isMick is true. Any other id passes whenever
            // IsMickOrDeepOrNormalMap is true.
            int currMap = MapGeneralLogicV2.GetCurMapID();
            bool isNormal = currMap == 107;
            bool isSpecial = currMap == 108;
            bool isMicDraing = currMap >= 200 && currMap <= 204;
            bool isDeepMap = currMap == 205;
            bool isDeepOrMick = isMicDraing || isDeepMap;
            return isNormal || isSpecial || (LevelGeneralLogicV2.IsMickOrDeepOrNormalMap() && (!isDeepOrMick || InsideWorldGeneralLogic.isMick()));
        }

        private bool isPvpDraging()
        {
            // True for every map that isMickDraging rejects, and always for the PvP map.
            int currMap = MapGeneralLogicV2.GetCurMapID();
            bool isPvpDraging = (currMap == (int)LevelGeneralLogicV2.MapType.PvP);
            return !isMickDraging() || isPvpDraging;
        }

        public void Init(int scanior)
        {
            // Every builder sets this field again; setting it here first lets anything that reads
            // it during the switch see the requested mode.
            curMapIndex = scanior;

            // Removes the chat button left by an earlier page, so rebuilding the page doesn't
            // stack copies.
            if (GameObject.FindWithTag("ChatButton") != null)
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("ChatButton"));
            }

            // A chat button appears only when chat and guilds are both open. Without them,
            // chatButton keeps its old value.
            if (SPGeneralLogic.isSPOpenChat() && SPGeneralLogic.isGuildOpened())
            {
                chatButton = Instantiate(AssetBundleManager.getInstance().loadResource("MenusV2/Map/ChatButton")) as GameObject;
            }

            // Created before the switch, because InitForNormalMap calls
            // miniGameManager.alta (the captain view).
            miniGameManager = new MiniGameManager(this);

            // A value outside these ten modes throws InvalidStateException before the after-level
            // handling and the gesture below are set up.
            switch (curMapIndex)
            {
                case (int)MapGeneralLogicDataV2.MapIndexType.SELECT_LEVEL_MAP:
                    this.InitForSelectLevel();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.NORMAL_MAP:
                    this.InitForNormalMap();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.SPECIAL_MAP:
                    this.InitForSpecialMap();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.INSIDE_WORLD_MAP:
                    this.InitForInsideWorldMap();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.RUN_RUN_RUN_MAP:
                    this.InitForRunRunRunMap();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.FACTION_BATTLE_MAP:
                    this.InitForFactionBattleMap();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.HAUNTED_HOUSE_MAP:
                    this.InitForHauntedHouseMap();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.DEEP_SEA_MAP:
                    this.InitForDeepSeaMap();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.PURCHASE_LEVEL_MAP:
                    // aqls runs before the purchase page builder.
                    MapGeneralLogicV2.aqls();
                    this.InitForPurchaseLevelMap();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.CARNIVAL_MAP:
                    this.InitForCarnivalMap();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            // After a level on a map that isMickDraging accepts, the queued steps start from the
            // first one. In every other case the index goes past the end so Update never runs
            // them, and the level-end request status is added and the friend fetch flag cleared
            // instead.
            if (LevelGeneralLogicV2.aqjp() && isMickDraging())
            {
                functionIndex = 0;
            }
            else
            {
                functionIndex = pageFunctions.Length;
                RequestStatusManager.AddRequestStatus(RequestStatusManager.LEVEL_END_REQUEST_ID);
                FriendGeneralLogicDataV2.GETTING_FRIENDS_FROM_SERVER = false;
            }

            // Level-end result for maps that isPvpDraging accepts. aqix runs first; then the PvP
            // map gets its win or lose dialog, and the Caribbean map may get the continue-or-reset
            // choice.
            if (LevelGeneralLogicV2.aqjp())
            {
                if (isPvpDraging())
                {
                    LevelGeneralLogicV2.aqix();
                    if (MapGeneralLogicV2.GetCurMapID() == (int)LevelGeneralLogicV2.MapType.PvP)
                    {
                        int titleTextId = 0;
                        int contentTextId = 0;

                        if (LevelGeneralLogicV2.IsWinOnceChallenge())
                        {
                            titleTextId = PVP_END_WIN_TITLE_TEXT_ID;
                            contentTextId = PVP_END_WIN_CONTENT_TEXT_ID;
                        }
                        else
                        {
                            titleTextId = PVP_END_LOSE_TITLE_TEXT_ID;
                            contentTextId = PVP_END_LOSE_CONTENT_TEXT_ID;
                        }

                        // The tag check keeps a second result dialog from opening over the first
                        // one.
                        if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                        {
                            var dialog = Instantiate(AssetBundleManager.getInstance().loadResource(
                                    "MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                            dialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(
                                titleTextId, contentTextId, null);
                            dialog.name = "PvPEndDialog";
                        }
                    }
                    else if (MapGeneralLogicV2.GetCurMapID() == (int)LevelGeneralLogicV2.MapType.CARIBBEAN && this.mapLayout != null)
                    {
                        // This needs a built level list. A star above 0 at slot 0 of the first
                        // (newest) island opens the choice. Continue has no callback; reset calls
                        // SendResetInfiniteLevel.
                        if (this.mapLayout.Count > 0)
                        {
                            //第一个岛为最新岛, 判断是否出现继续or重打弹框
                            var metaData = this.mapLayout[0].GetMetaData();
                            if (metaData != null)
                            {
                                var star = metaData.GetStar(0);
                                if (star > 0)
                                {
                                    if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
                                    {
                                        // The Find by tag on the next line locates this copy only
                                        // because the prefab carries that tag.
                                        UnityEngine.Object go = UnityEngine.Object.Instantiate(
                                        AssetBundleManager.getInstance().loadResource(
                                            "MenusV2/General/GeneralDoubleButtonDialog"));
                                        GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>().Init(
                                            CHOOSE_CONTINUE_DIALOG_TITLE_TEXT_ID,
                                            CHOOSE_CONTINUE_DIALOG_DESC_TEXT_ID,
                                            0,
                                            0,
                                            CHOOSE_CONTINUE_DIALOG_CONTINUE_TEXT_ID,
                                            CHOOSE_CONTINUE_DIALOG_RESET_TEXT_ID,
                                            null,
                                            this.SendResetInfiniteLevel);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Built for every mode, select level included, after the mode builders have run. The
            // detect and finish callbacks turn isDownloadMinigame on and off.
            miniGameGesture = new Gesture();
            miniGameGesture.InitMutiTapFrame(200f, this.OnMultiTapDetected, this.OnMultiTapFinished, null);
            isDownloadMinigame = false;
        }

        public void InitForSelectLevel()
        {
            // This mode skips InitMapNavigatorBarAndStopButton, whose switch throws for the
            // select-level mode, so it gets no arrows, task or notice buttons.
            curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.SELECT_LEVEL_MAP;

            // Created only once. EraseWaveSurfers removes it and nulls the field when the normal
            // map is built, so returning here builds it again.
            if (mapWaveSurfers == null)
            {
                mapWaveSurfers = Instantiate(AssetBundleManager.getInstance().loadResource("MenusV2/Map/SelectLevel/SelectLevelSroller")) as GameObject;
            }
        }

        public void InitForNormalMap()
        {
            curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.NORMAL_MAP;

            // Has to run first: it creates switchToSpecialMapButton, which the VIP flash below
            // uses, and pageText, which InitNormalMapButtons writes to.
            this.InitMapNavigatorBarAndStopButton();

            // InitNormalMapButtons later shows or hides this button by its scale, depending on
            // stage info data and unlocked levels.
            btnStageInfo = Instantiate(AssetBundleManager.getInstance().loadResource("MenusV2/Map/StageInfoButton") as GameObject) as GameObject;
            btnStageInfo.name = "ButtonStageInfo";
            stageInfoButtonCalc = new StageInfoButton(btnStageInfo.transform, this.StageInfoCallBack);

            CommonMenuUIData.SetText(btnStageInfo.transform.Find("ButtonText"), STAGE_INFO_TEXT_ID, CommonMenuUIData.TitleFontSize, true);

            // The flash is attached to the ButtonUp renderer of the switch button. Its material's
            // shader is swapped by name before the Flasher gets the renderer.
            if (PlayerGeneralLogicV2.GetVipLevel() >= FLASH_VIP_LEVEL)
            {
                var buttonUp = this.switchToSpecialMapButton.transform.Find("ButtonUp");
                MeshRenderer up_mr = buttonUp.GetComponent<MeshRenderer>();

                up_mr.material.shader =
                    Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");

                flasherLevelButton = new Flasher(
                    up_mr,
                    ACTIVE_LEVEL_BUTTON_WORDS_COLOR,
                    BUTTON_FLASH_FULL_INTERVAL,
                    BUTTON_FLASH_HALF_INTERVAL,
                    BUTTON_FLASH_HALF_SUB_INTERVAL,
                    1,
                    null,
                    BUTTON_FLASH_SPEED,
                    true);

                // 999 is the flash count handed to StartFlash. IsFlashing guards against
                // restarting a flash already running.
                if (!this.flasherLevelButton.IsFlashing())
                {
                    this.flasherLevelButton.StartFlash( 999);
                }
            }

            // Builds currentMapView. alta (the captain view) below needs that transform, so it must come
            // after this call.
            this.InitNormalMapButtons();

            // The captain view gets -1, null, the current 1-based map index and the map view's
            // transform, which InitNormalMapButtons has just built.
            miniGameManager.alta(-1, null, MapGeneralLogicV2.GetCurMapIndex(), currentMapView.getTransform());
        }

        public void InitForSpecialMap()
        {
            // Same stage info button as the normal map, but with no VIP flash and no captain view;
            // InitMainWorldLevel builds the page.
            curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.SPECIAL_MAP;

            this.InitMapNavigatorBarAndStopButton();
            btnStageInfo = Instantiate(AssetBundleManager.getInstance().loadResource("MenusV2/Map/StageInfoButton") as GameObject) as GameObject;
            btnStageInfo.name = "ButtonStageInfo";
            stageInfoButtonCalc = new StageInfoButton(btnStageInfo.transform, this.StageInfoCallBack);

            CommonMenuUIData.SetText(btnStageInfo.transform.Find("ButtonText"), STAGE_INFO_TEXT_ID, CommonMenuUIData.TitleFontSize, true);

            this.InitMainWorldLevel();
        }

        private void InitForInsideWorldMap()
        {
            // The builders below all follow this order: set the mode, build the bar (whose switch
            // reads curMapIndex), then call the mode's level builder.
            this.curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.INSIDE_WORLD_MAP;
            this.InitMapNavigatorBarAndStopButton();
            this.InitInsideWorldLevel();
        }

        public void InitForRunRunRunMap()
        {
            this.curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.RUN_RUN_RUN_MAP;
            this.InitMapNavigatorBarAndStopButton();
            this.InitTravellingLevel();
        }

        private void InitForFactionBattleMap()
        {
            this.curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.FACTION_BATTLE_MAP;
            this.InitMapNavigatorBarAndStopButton();
            this.InitFactionBattleLevel();
        }

        public void InitForHauntedHouseMap()
        {
            curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.HAUNTED_HOUSE_MAP;
            this.InitMapNavigatorBarAndStopButton();
            this.InitHauntedHouseLevel();
        }

        public void InitForDeepSeaMap()
        {
            curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.DEEP_SEA_MAP;
            this.InitMapNavigatorBarAndStopButton();
            this.InitDeepSeaLevel();
        }

        public void InitForPurchaseLevelMap()
        {
            curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.PURCHASE_LEVEL_MAP;
            this.InitMapNavigatorBarAndStopButton();
            this.InitPurchaseLevel();
        }

        public void InitForCarnivalMap()
        {
            curMapIndex = (int)MapGeneralLogicDataV2.MapIndexType.CARNIVAL_MAP;
            this.InitMapNavigatorBarAndStopButton();
            // Like the normal map, the carnival counts the loaded meta data before its page is
            // built.
            this.InitLevelMetaBasicInfo();
            this.InitCarnivalLevel();
        }


        private void InitMapNavigatorBarAndStopButton()
        {
            // Both stay null only when the switch throws, so every mode that reaches the arrows
            // has both callbacks.
            Action onLeftArrow = null;
            Action onRightArrow = null;

            // The select-level mode isn't listed and falls to default, which throws with the mode
            // number in the message.
            switch (curMapIndex)
            {
                case (int)MapGeneralLogicDataV2.MapIndexType.NORMAL_MAP:
                    {
                        onLeftArrow = this.NormalMapLeftArrowCallBack;
                        onRightArrow = this.NormalMapRightArrowCallBack;
                        break;
                    }
                case (int)MapGeneralLogicDataV2.MapIndexType.SPECIAL_MAP:
                    {
                        onLeftArrow = this.SpecialMapLeftArrowCallBack;
                        onRightArrow = this.SpecialMapRightArrowCallBack;
                        break;
                    }
                case (int)MapGeneralLogicDataV2.MapIndexType.INSIDE_WORLD_MAP:
                    {
                        onLeftArrow = this.InsideWorldMapLeftArrowCallBack;
                        onRightArrow = this.InsideWorldMapRightArrowCallBack;
                        break;
                    }
                case (int)MapGeneralLogicDataV2.MapIndexType.RUN_RUN_RUN_MAP:
                    {
                        onLeftArrow = this.RunRunRunMapLeftArrowCallBack;
                        onRightArrow = this.RunRunRunMapRightArrowCallBack;
                        break;
                    }
                case (int)MapGeneralLogicDataV2.MapIndexType.FACTION_BATTLE_MAP:
                    {
                        onLeftArrow = this.FactionBattleMapLeftArrowCallBack;
                        onRightArrow = this.FactionBattleMapRightArrowCallBack;
                        break;
                    }
                case (int)MapGeneralLogicDataV2.MapIndexType.HAUNTED_HOUSE_MAP:
                    {
                        onLeftArrow = this.HauntedHouseMapLeftArrowCallBack;
                        onRightArrow = this.HauntedHouseMapRightArrowCallBack;
                        break;
                    }
                case (int)MapGeneralLogicDataV2.MapIndexType.DEEP_SEA_MAP:
                    {
                        onLeftArrow = this.DeepSeaMapLeftArrowCallBack;
                        onRightArrow = this.DeepSeaMapRightArrowCallBack;
                        break;
                    }
                case (int)MapGeneralLogicDataV2.MapIndexType.PURCHASE_LEVEL_MAP:
                    {
                        onLeftArrow = this.PurchaseLevelMapLeftArrowCallBack;
                        onRightArrow = this.PurchaseLevelMapRightArrowCallBack;
                        break;
                    }
                case (int)MapGeneralLogicDataV2.MapIndexType.CARNIVAL_MAP:
                    {
                        onLeftArrow = this.CarnivalLeftArrowCallBack;
                        onRightArrow = this.CarnivalRightArrowCallBack;
                        break;
                    }
                default:
                    throw new MoleExceptions.InvalidStateException(
                        "InitForCommon no such level index: " + curMapIndex);
            }

            // Insideworld级别选择模块
            if (insideWorldLevelPanel == null)
            {
                // The level panel is created once and kept across rebuilds, but it is placed again
                // on every call.
                insideWorldLevelPanel = (Instantiate(AssetBundleManager.getInstance().loadResource("MenusV2/Map/InsideWorld/LevelPanel")) as GameObject).transform;
            }
            // It sits 106 units in from the left edge; on a 1136-wide screen x is -568 + 106 =
            // -462.
            TransformExtension.SetLocalPositionX(insideWorldLevelPanel, -GlobalVars.GetScreenWidth() / 2 + 106);
            // The 1280x720 device class puts the panel at y 190; every other class puts it at 140.
            if (GlobalVars.GetDetailPixel() == (int)GlobalVars.DeviceDetailPixel.PIXEL_1280x720)
            {
                TransformExtension.SetLocalPositionY(insideWorldLevelPanel, 190f);
            }
            else
            {
                TransformExtension.SetLocalPositionY(insideWorldLevelPanel, 140f);
            }
            TransformExtension.SetLocalPositionZ(insideWorldLevelPanel, 150f);


            // Modes whose GetPageCount is fixed at 1 (run-run-run, faction battle, purchase) never
            // get arrows or page text.
            if (GetPageCount() > 1)
            {
                leftArrowButton = Instantiate(
                    AssetBundleManager.getInstance().loadResource(
                        "MenusV2/General/LeftArrowButton")) as GameObject;
                leftArrowButton.name = "LeftArrowButton";
                // The arrows sit at x -70 and +70, 40 units above the bottom edge; on a 640-high
                // screen y is -320 + 40 = -280.
                TransformExtension.SetPositionX(leftArrowButton.transform, -70f);
                TransformExtension.SetPositionY(leftArrowButton.transform,
                    (float)(-GlobalVars.GetScreenHeight() / 2 + 40));
                this.leftArrow = new GeneralArrowFunctionButton(leftArrowButton.transform, onLeftArrow);

                rightArrowButton = Instantiate(
                    AssetBundleManager.getInstance().loadResource(
                        "MenusV2/General/RightArrowButton")) as GameObject;
                rightArrowButton.name = "RightArrowButton";
                TransformExtension.SetPositionX(rightArrowButton.transform, 70f);
                TransformExtension.SetPositionY(rightArrowButton.transform,
                    (float)(-GlobalVars.GetScreenHeight() / 2 + 40));
                this.rightArrow = new GeneralArrowFunctionButton(rightArrowButton.transform, onRightArrow);

                pageText = Instantiate(
                    AssetBundleManager.getInstance().loadResource("MenusV2/Equipment/PageText")) as GameObject;
                pageText.name = "PageText";
                // Centered between the two arrows, which puts it at x 0 with the ±70 placement
                // above.
                TransformExtension.SetPositionX(pageText.transform, (this.rightArrowButton.transform.position.x + this.leftArrowButton.transform.position.x) / 2f);
                TransformExtension.SetPositionY(pageText.transform, this.rightArrowButton.transform.position.y);
            }
            // Created on every call. Setting IconSpecial to full scale and IconNormal to zero
            // shows only the special icon; a press calls SwitchToSelectLevel.
            switchToSpecialMapButton = Instantiate(
                    AssetBundleManager.getInstance().loadResource(
                        "MenusV2/Map/SwitchMapButton")) as GameObject;
            switchToSpecialMapButton.name = "SwitchMapButton";
            switchToSpecialMapButton.transform.Find("IconSpecial").localScale = Vector3.one;
            switchToSpecialMapButton.transform.Find("IconNormal").localScale = Vector3.zero;

            CommonMenuUIData.SetText(
                switchToSpecialMapButton.transform.Find("ButtonText"),
                LocalizationGeneralLogicData.GetText(SWITCH_LEVEL_TEXT_ID),
                CommonMenuUIData.TitleFontSize,
                true);

            switchMapButtonCalc = new SwitchMapButton(
                switchToSpecialMapButton.transform,
                this.SwitchToSelectLevel);




            // The task button opens in the NORMAL show status.
            taskButton = Instantiate(
                AssetBundleManager.getInstance().loadResource(
                    "MenusV2/Map/TaskButton")) as GameObject;
            taskButton.name = "TaskButton";
            taskButtonCalc = new TaskButton(
                taskButton.transform, this.TaskButtonCallBack
            );
            taskButtonCalc.ChangeShowStatus((int)TaskButton.TaskShowStatus.NORMAL);

            this.noticeButton = Instantiate(
                AssetBundleManager.getInstance().loadResource(
                    "MenusV2/Map/NoticeButton")) as GameObject;

            // The notice button is set up only if its prefab loaded. It reuses TaskButton's show
            // status values.
            if (this.noticeButton != null)
            {
                this.noticeButton.name = "NoticeButton";
                this.noticeButtonCalc = new NoticeButton(
                    this.noticeButton.transform,
                    this.NoticeButtonCallBack);
                noticeButtonCalc.ChangeShowStatus((int)TaskButton.TaskShowStatus.NORMAL);
            }
        }

        private void TaskButtonCallBack()
        {
            this.Destroy(); // 进入任务时候先去除关卡锁定层
            // The menu opens only if none with this name exists yet.
            if (GameObject.Find("TaskAchiBoxPageMenuBar") == null)
            {
                // The name is set before the Find below, which is how that Find gets this copy.
                var taskMenu = Instantiate(AssetBundleManager.getInstance().loadResource("MenusV2/Other/TaskAchiBoxPageMenuBar"));
                taskMenu.name = "TaskAchiBoxPageMenuBar";
                GameObject.Find("TaskAchiBoxPageMenuBar").GetComponent<MonoTaskAchiBoxPageMenuBar>().Init();
            }
        }

        private void NoticeButtonCallBack()
        {
            this.Destroy(); // 进入任务时候先去除关卡锁定层
            // One notice view at a time, found by name.
            if (GameObject.Find("BroadcastWebView") == null)
            {
                var webViewNotice = Instantiate(
                        AssetBundleManager.getInstance().loadResource(
                            "MenusV2/General/WebViewNotice") as GameObject) as GameObject;
                webViewNotice.name = "BroadcastWebView";

                // The address joins the API host, a fixed path and a query that marks the map as
                // the source, followed by the server's request parameters.
                string webViewParam = ServerGeneralLogic.GetWebViewRequestParam();
                string url = "http://" + ServerGeneralLogic.GetAPIHost()
                    + "/lanrara/hsod2_webview/index.php/broadcastTop/List";
                url += "?from=map&" + webViewParam;

                // One of the three UV settings is chosen by screen mode, and its components are
                // copied into the view's four edge ratios.
                Vector4 resultUVInfo = CommonMenuUIData.GetDataByScreenMode<Vector4>(NOTICE_SP_UV_INFO, NOTICE_MC_UV_INFO, NOTICE_MB_UV_INFO);

                webViewNotice.GetComponent<MonoWebViewNotice>().Url = url;
                webViewNotice.GetComponent<MonoWebViewNotice>().leftRatio = resultUVInfo.x;
                webViewNotice.GetComponent<MonoWebViewNotice>().topRatio = resultUVInfo.y;
                webViewNotice.GetComponent<MonoWebViewNotice>().rightRatio = resultUVInfo.z;
                webViewNotice.GetComponent<MonoWebViewNotice>().bottomRatio = resultUVInfo.w;

                // The notice is cleared once the view has opened.
                NoticeGeneralLogic.RemoveNotice();
            }
        }

        public void StageInfoCallBack()
        {
            // Every mode opens the dialog with Init(1, 1).
            GameObject infoDialog = NGUIToolsEX.aofq("MenusV2/Map/StageInfoDialog");
            infoDialog.GetComponent<MonoStageInfoDialog>().Init(1, 1);
        }

        private int GetPageCount()
        {
            // Page count for the arrows and StepPage. The inside world has one page more than its
            // maximum level count (max 5 gives 6 pages) and the haunted house always has 2. Select
            // level falls to default and throws.
            int result = 0;

            switch (curMapIndex)
            {
                case (int)MapGeneralLogicDataV2.MapIndexType.NORMAL_MAP:
                    result = MapGeneralLogicDataV2.GetMapCount();
                    break;

                case (int)MapGeneralLogicDataV2.MapIndexType.INSIDE_WORLD_MAP:
                    result = InsideWorldConfigData.GetMaxLevelcount() + 1;
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.RUN_RUN_RUN_MAP:
                    result = 1;
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.HAUNTED_HOUSE_MAP:
                    result = 2;
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.SPECIAL_MAP:
                    result = MapGeneralLogicDataV2.SpecialMapConfig.Count;
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.FACTION_BATTLE_MAP:
                    result = 1;
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.DEEP_SEA_MAP:
                    result = DeepSeaGeneralLogic.GetMapCount();
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.PURCHASE_LEVEL_MAP:
                    result = 1;
                    break;
                case (int)MapGeneralLogicDataV2.MapIndexType.CARNIVAL_MAP:
                    result = CarnivalGeneralLogic.GetTotalStages();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException(
                        "InitForCommon no such level index: " + curMapIndex);
            }

            return result;
        }

        private void InitNormalMapButtons()
        {
            // The select-level scroller goes first, so it never stays under a normal map page.
            EraseWaveSurfers();
            InitLevelMetaBasicInfo();
            // Shows "current / last" from MapNameConfig with a 1-based map index: index 2 of 5
            // maps shows entries 1 and 4.
            pageText.GetComponent<TextMesh>().text = MapGeneralLogicDataV2.MapNameConfig[MapGeneralLogicV2.GetCurMapIndex() - 1] + " / " + MapGeneralLogicDataV2.MapNameConfig[MapGeneralLogicDataV2.GetMapCount() - 1];

            // MapPathConfig is indexed with the 1-based map index itself, not index - 1 as
            // MapNameConfig is above.
            currentMapView = new BaseFigure(
                MapGeneralLogicDataV2.MapPathConfig[MapGeneralLogicV2.GetCurMapIndex()],
                TEXTURE_MAP_WIDTH,
                TEXTURE_MAP_HEIGHT
                );

            currentMapView.getTransform().name = "MapView";
            // Every device class gets the same position (0, -80, 200).
            if (GlobalVars.GetDetailPixel() == (int)GlobalVars.DeviceDetailPixel.PIXEL_1280x720)
            {
                currentMapView.getTransform().position
                    = new Vector3(0f, -80f, 200f);
            }
            else if (GlobalVars.GetDetailPixel() == (int)GlobalVars.DeviceDetailPixel.PIXEL_711x400)
            {
                currentMapView.getTransform().position
                    = new Vector3(0f, -80f, 200f);
            }
            else
            {
                currentMapView.getTransform().position
                    = new Vector3(0f, -80f, 200f);
            }

            // Only the levels of the current map id, through GetSpecificLevelMetaData's status
            // filter and merge.
            var metaList = this.GetSpecificLevelMetaData(MapGeneralLogicV2.GetCurMapID());

            // Reset on every rebuild, so an unlocked level from the previous page doesn't count
            // here.
            hasFirstLevel = false;

            // Null entries are skipped, and the loop stops at the first level whose slot 0 isn't
            // locked.
            for (int tempi = 0; tempi < metaList.Count; tempi++)
            {
                if (metaList[tempi] != null)
                {
                    if (!metaList[tempi].IsLocked(0))
                    {
                        hasFirstLevel = true;
                        break;
                    }
                }
            }

            // Pressing a button on this page opens its detail page with init type 1.
            this.RebuildLevelButtons(
                    metaList,
                    this.ChangeToNormalLevelDetail
                );

            // With a level to play, the overlay and titles shrink to nothing and the basic buttons
            // move back. Without one, the overlay covers the map, the buttons come ahead, and the
            // map title is shown at scale 10.
            if (hasFirstLevel)
            {
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero; // 此物体会覆盖地图导致无法进入关卡高并发情况
                MoveBasicButtonBack();
                transform.Find("StageTitleText").localScale = Vector3.zero;
                transform.Find("StageActiveDespText").localScale = Vector3.zero;
            }
            else
            {

                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.One;
                MoveBasicButtonAhead();

                transform.Find("StageTitleText").localScale = Vector3.one * 10f;
                transform.Find("StageActiveDespText").localScale = Vector3.zero;

                CommonMenuUIData.SetText(
                    transform.Find("StageTitleText"),
                    MapGeneralLogicDataV2.MapTitleConfig[MapGeneralLogicV2.GetCurMapIndex()],
                    CommonMenuUIData.TitleFontSize,
                    true);
            }

            // Created only once and kept across page changes, because a slide running on it must
            // outlive the rebuild that started it.
            if (porter == null)
            {
                porter = new Porter();
            }
            planetsInited = false;
            // The stage info button is visible only if the current map has stage info data and at
            // least one unlocked level; otherwise it is scaled to zero.
            if (StageInfoGeneralLogicData.isStageInfoDataItemsContainsKey(MapGeneralLogicV2.GetCurMapIndex()) && hasFirstLevel)
            {
                stageInfoButtonCalc.StageStatusHide();
                btnStageInfo.transform.localScale = Vector3.one;
            }
            else
            {
                stageInfoButtonCalc.StageStatusShow();
                btnStageInfo.transform.localScale = Vector3.zero;
            }
        }

        // The other pieces of this page name its fields by other names.
        private List<LevelButtonV2> amdh { get { return mapLayout; } set { mapLayout = value; } }
        private List<SpecialLevelButtonBase> amdi { get { return mapLayoutForSpecialMap; } set { mapLayoutForSpecialMap = value; } }
        private GameObject amdj { get { return userAvatar; } set { userAvatar = value; } }
        private GeneralLongFunctionButton amdk { get { return longButton; } set { longButton = value; } }
        private GameObject amdl { get { return leftArrowButton; } set { leftArrowButton = value; } }
        private GameObject amdm { get { return rightArrowButton; } set { rightArrowButton = value; } }
        private GeneralArrowFunctionButton amdn { get { return leftArrow; } set { leftArrow = value; } }
        private GeneralArrowFunctionButton amdo { get { return rightArrow; } set { rightArrow = value; } }
        private GameObject amdp { get { return pageText; } set { pageText = value; } }
        private TaskButton amdq { get { return taskButtonCalc; } set { taskButtonCalc = value; } }
        private GameObject amdr { get { return taskButton; } set { taskButton = value; } }
        private NoticeButton amds { get { return noticeButtonCalc; } set { noticeButtonCalc = value; } }
        private GameObject amdt { get { return noticeButton; } set { noticeButton = value; } }
        private GameObject amdu { get { return switchToNormalMapButton; } set { switchToNormalMapButton = value; } }
        private GeneralFunctionButtonBase amdv { get { return normalMapButtonCalc; } set { normalMapButtonCalc = value; } }
        private GameObject amdw { get { return switchToSelectLevelButton; } set { switchToSelectLevelButton = value; } }
        private GeneralFunctionButtonBase amdx { get { return specialMapButtonCalc; } set { specialMapButtonCalc = value; } }
        private MonoInsideWorldTopPointPanel amdy { get { return insideWorldTopPointPanel; } set { insideWorldTopPointPanel = value; } }
        private SwitchMapButton amdz { get { return switchMapButtonCalc; } set { switchMapButtonCalc = value; } }
        private GameObject amea { get { return switchToSpecialMapButton; } set { switchToSpecialMapButton = value; } }
        private GameObject ameb { get { return chatButton; } set { chatButton = value; } }
        private GeneralFunctionButtonBase amec { get { return chatButtonCalc; } set { chatButtonCalc = value; } }
        private GeneralFunctionButtonBase amed { get { return navigatorButtonCalc; } set { navigatorButtonCalc = value; } }
        private BaseFigure amee { get { return currentMapView; } set { currentMapView = value; } }
        private bool amef { get { return hasFirstLevel; } set { hasFirstLevel = value; } }
        private List<TouchEventListener> ameg { get { return mapButtons; } set { mapButtons = value; } }
        private GameObject ameh { get { return dialogBox; } set { dialogBox = value; } }
        private GameObject amei { get { return buttonsEvent; } set { buttonsEvent = value; } }
        private int amej { get { return touchCoolTime; } set { touchCoolTime = value; } }
        private float amek { get { return touchCoolTime1; } set { touchCoolTime1 = value; } }
        private Action amel { get { return onComputeTouchTime1ToZero; } set { onComputeTouchTime1ToZero = value; } }
        private Porter amem { get { return porter; } set { porter = value; } }
        private bool amen { get { return planetsInited; } set { planetsInited = value; } }
        private float ameo { get { return cirle; } set { cirle = value; } }
        private GameObject amep { get { return ObjMovingElements; } set { ObjMovingElements = value; } }
        private TextMesh amer { get { return textPlanetAlpha; } set { textPlanetAlpha = value; } }
        private Vector3 ames { get { return posOldHsodCircleCenter; } set { posOldHsodCircleCenter = value; } }
        private Vector3 amet { get { return posOldMovingElements; } set { posOldMovingElements = value; } }
        private Vector3 ameu { get { return scaleOldHsodCircle; } set { scaleOldHsodCircle = value; } }
        private Vector3 amev { get { return scaleOldMovingElements; } set { scaleOldMovingElements = value; } }
        private bool amew { get { return isFlashing; } set { isFlashing = value; } }
        private Flasher amex { get { return flasherLevelButton; } set { flasherLevelButton = value; } }
        private Flasher amfi { get { return miniGameButtonFlasher; } set { miniGameButtonFlasher = value; } }
        private MiniGameManager amfk { get { return miniGameManager; } set { miniGameManager = value; } }
        private GameObject amfl { get { return tabs; } set { tabs = value; } }
        private GameObject amfm { get { return btnStageInfo; } set { btnStageInfo = value; } }
        private StageInfoButton amfn { get { return stageInfoButtonCalc; } set { stageInfoButtonCalc = value; } }
        private GeneralFunctionSpriteButton amfp { get { return btnPurchaseMonthCard; } set { btnPurchaseMonthCard = value; } }
        private GameObject amfz { get { return mapWaveSurfers; } set { mapWaveSurfers = value; } }
        private Transform amga { get { return insideWorldLevelPanel; } set { insideWorldLevelPanel = value; } }
        private GameObject amgb { get { return levelSelectRoot; } set { levelSelectRoot = value; } }
        /// <summary>
        /// The static aliases have only getters, so nothing can replace the tables through them.
        /// </summary>
        private static int[] amez { get { return levelIndexMap; } }
        private static int[] amfa { get { return levelNameIndexMap; } }
        private static int[] amfb { get { return levelPathMap; } }
        private static int[] amfc { get { return levelLoadingDespNumMap; } }
        private static Color amfj { get { return ACTIVE_LEVEL_BUTTON_WORDS_COLOR; } }

        // The last level end's results: cleared, and a new weekly best on an infinite level.
        private bool amff;
        private bool amfh;
        // The inside world's clickable home items; the map has none until a world line is chosen.
        private Transform m_ClickItems;
        // The number of levels whose meta data is loaded; with none, no level button is built.
        private int amdg;

        /// <summary>
        /// Each map mode reads how many levels are loaded before its page is built.
        /// </summary>
        private void InitLevelMetaBasicInfo()
        {
            // No meta data dictionary counts as 0 loaded levels.
            amdg = MapGeneralLogicV2.GetMetaDataDict() == null ? 0 : MapGeneralLogicV2.GetMetaDataDict().Count;
        }

        /// <summary>
        /// The levels of one stage group that are shown (a level whose slot 0 has status 5 never
        /// is), with overlapping ones merged.
        /// </summary>
        private List<LevelMetaDataV2> GetSpecificLevelMetaData(int mapId)
        {
            // A null dictionary gives an empty list, which still goes through the filter.
            List<LevelMetaDataV2> levels = new List<LevelMetaDataV2>();
            if (MapGeneralLogicV2.GetMetaDataDict() != null)
            {
                // Levels keep the order of the ids that aqkw returns.
                foreach (int levelId in MapGeneralLogicV2.aqkw())
                {
                    LevelMetaDataV2 level = MapGeneralLogicV2.GetMetaDataDict()[levelId];
                    if (level != null && level.zhk() == mapId && level.zhs(0) != 5)
                    {
                        levels.Add(level);
                    }
                }
            }
            return FilterOverlappingLevels(levels);
        }

        private void ExecuteOnLevelButtons(List<LevelMetaDataV2> levels, LevelButtonV2.OnLevel onLevel)
        {
            // Forwards to RebuildLevelButtons without changing anything.
            RebuildLevelButtons(levels, onLevel);
        }

        /// <summary>
        /// Runs the page: slides, the steps queued after a level (pageFunctions, one a frame until
        /// each hands on with DoNextFunction), the listeners, then the buttons while nothing covers
        /// the map.
        /// </summary>
        public void Update()
        {
            // The Porter is pumped before any early return, so a slide keeps moving while dialogs
            // or requests hold the rest of the page.
            if (amem != null)
            {
                amem.Update();
            }
            // While the inside world change effect plays, it takes the whole frame.
            if (UpdateInsideWorldChangeEffect())
            {
                return;
            }
            // Connection, error and exception dialogs and waiting requests stop everything after
            // this point, the queued steps included.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsAnyRequestWaiting())
            {
                return;
            }
            if (UpdateQuitListener())
            {
                return;
            }
            // One step runs per frame. A step that doesn't call DoNextFunction runs again on the
            // next frame, so a waiting step holds up the steps after it and all button input.
            if (pageFunctions != null && functionIndex < pageFunctions.Length)
            {
                pageFunctions[functionIndex]();
                return;
            }
            // The stamina listener runs only while the player props bar exists.
            if (GameObject.FindWithTag("PlayerProps") != null && UpdateStaminaCostListener())
            {
                return;
            }
            if (UpdateInsideWorldListener())
            {
                return;
            }
            // Detail pages, friend pages, general dialogs, the top point panel's detail view and a
            // running Porter move (arvx) all keep the map buttons from reacting.
            if (GameObject.FindWithTag("LevelDetailPageManager") != null || GameObject.FindWithTag("FriendBoxPageManager") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                IsShowDetailPanel() || (amem != null && amem.arvx()))
            {
                return;
            }
            // The mini game manager ticks before the gesture check and the buttons.
            if (amfk != null)
            {
                amfk.altc();
            }
            if (miniGameGesture != null)
            {
                miniGameGesture.CheckUpdate();
            }
            // The bar and function buttons are polled even under the faction choose dialog; the
            // level buttons and touch listeners below are not.
            UpdateButton(leftArrow);
            UpdateButton(rightArrow);
            UpdateButton(switchMapButtonCalc);
            UpdateButton(taskButtonCalc);
            UpdateButton(noticeButtonCalc);
            UpdateButton(stageInfoButtonCalc);
            UpdateButton(amdv);
            UpdateButton(amdx);
            UpdateButton(amdk);
            // The faction choose dialog dims the map (GeneralFG) and brings only the buttons above ahead of it.
            if (GameObject.FindWithTag("FactionChooseDialog") != null)
            {
                return;
            }
            // The level buttons of both map kinds are polled; a list that hasn't been built is
            // skipped.
            if (amdh != null)
            {
                for (int i = 0; i < amdh.Count; i++)
                {
                    UpdateButton(amdh[i]);
                }
            }
            if (amdi != null)
            {
                for (int i = 0; i < amdi.Count; i++)
                {
                    UpdateButton(amdi[i]);
                }
            }
            // Touch listeners go last, after every button has had the frame.
            if (ameg != null)
            {
                for (int i = 0; i < ameg.Count; i++)
                {
                    ameg[i].CheckTouchUpdate();
                }
            }
        }

        private static void UpdateButton(SimpleRectButtonBase button)
        {
            // Many buttons exist only in some modes, so a missing one is skipped.
            if (button != null)
            {
                button.Update();
            }
        }

        private void DoNextFunction()
        {
            // Past the last index, Update stops running steps and goes on to input.
            functionIndex++;
        }

        /// <summary>
        /// First step after a level: its result and the level end page.
        /// </summary>
        private void InitializeCommonFunction()
        {
            // Nothing here calls DoNextFunction, so this step repeats each frame until
            // functionIndex moves on.
            UpdateLevelEndListener();
        }

        /// <summary>
        /// A flawless clear that finished the whole map offers the photo share.
        /// </summary>
        private void InitializeSharePhotoFunction()
        {
            // The flag is used once: it marks the picture ready and is cleared, so the next pass
            // doesn't mark it again.
            if (amew)
            {
                FriendGeneralLogicDataV2.PictureReady = true;
                amew = false;
            }
            DoNextFunction();
        }

        /// <summary>
        /// Waits for a friend request made from the level end to be answered.
        /// </summary>
        private void InitializeOthersFunction()
        {
            // Nothing here calls DoNextFunction; this step repeats until functionIndex moves on.
            UpdateFriendDetailListener();
        }

        /// <summary>
        /// The player's own invite code, asked for once; the step ends with its answer.
        /// </summary>
        private void InitializeMyFunction()
        {
            // A false answer from the listener means nothing is pending, so the queue moves to the
            // next step.
            if (!UpdateInviteCodeListener())
            {
                DoNextFunction();
            }
        }

        /// <summary>
        /// Opens the level's detail page over the map; the prefab follows the level's stage group
        /// and the init type the map mode (1 normal, 2 special, 3 inside world chapter 400, 4
        /// run-run-run, 5 haunted house, 6 faction battle, 7 deep sea, 8 purchase, 9 carnival).
        /// </summary>
        private void OpenLevelDetail(LevelMetaDataV2 level, int initType)
        {
            // Only one detail page at a time; a second press while one is open does nothing.
            if (GameObject.FindWithTag("LevelDetailPageManager") != null)
            {
                return;
            }
            string path;
            // The group check comes first, so a group below 100 always gets the mode prefab, even
            // if zhi is 400. Otherwise 400 picks the inside world prefab, 721 to 723 the deep sea
            // one, and anything else the default.
            if (level.zhk() < 100)
            {
                path = "MenusV2/Map/LevelDetailPageManagerForMode";
            }
            else if (level.zhi() == 400)
            {
                path = "MenusV2/Map/InsideWorld/InsideWorldLevelDetailManager";
            }
            else if (level.zhi() == 721 || level.zhi() == 722 || level.zhi() == 723)
            {
                path = "MenusV2/Map/DeepSea/LevelDetailPageManagerForDeepSea";
            }
            else
            {
                path = "MenusV2/Map/LevelDetailPageManager";
            }
            // The instance is named, then found by tag on the next line, which relies on each
            // prefab carrying the LevelDetailPageManager tag.
            Instantiate(AssetBundleManager.abl().apbh(path)).name = "LevelDetailPageManager";
            // The third argument is always 0 here.
            GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().Init(initType, level, 0);
        }

        public void ChangeToNormalLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, 1); }
        public void ChangeToSpecialLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, 2); }
        /// <summary>
        /// Chapter 400 opens as the inside world type (3); every other level from this map opens as
        /// the special type (2).
        /// </summary>
        public void ChangeToInsideLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, level.zhi() == 400 ? 3 : 2); }
        public void ChangeToRunRunRunLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, 4); }
        public void ChangeToHauntedHouseLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, 5); }
        public void ChangeToFactionBattleLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, 6); }
        public void ChangeToDeepSeaLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, 7); }
        public void ChangeToPurchaseLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, 8); }
        public void ChangeToCarnivalLevelDetail(LevelMetaDataV2 level) { OpenLevelDetail(level, 9); }

        /// <summary>
        /// Builds the new page over the old one and slides both a page width (1136) in 0.5 s; the
        /// new page comes from the left for the left arrow. The old page goes when the slide ends.
        /// </summary>
        private void SlideToNewPage(Action buildPage, bool fromLeft)
        {
            // The old root has to be taken before buildPage, because buildPage replaces amee with
            // the new view.
            GameObject curPage = amee.arvq().gameObject;
            buildPage();
            // Left arrow: offset -1136. With the old page at x 0, the new page starts at -1136 and
            // moves to 0, while the old page moves to 1136 and is removed. The right arrow mirrors
            // this.
            float offset = fromLeft ? -TEXTURE_MAP_WIDTH : TEXTURE_MAP_WIDTH;
            amee.arvq().aopq(curPage.transform.position.x + offset);
            amem.AddPort(curPage, 0.5f, curPage.transform.position - new Vector3(offset, 0f, 0f), Porter.PORT_DISAPPEAR);
            amem.AddPort(amee.arvq().gameObject, 0.5f, amee.arvq().position - new Vector3(offset, 0f, 0f), Porter.PORT_MOVE_TO_TARGET);
            // Any mini game flash is stopped and dropped so it doesn't keep running on the new
            // page.
            if (amfi != null)
            {
                amfi.Stop();
                amfi = null;
            }
        }

        /// <summary>
        /// The page before the first is the last, and the page after the last the first.
        /// </summary>
        private int StepPage(int page, bool left)
        {
            // Pages are numbered from 1. With 5 pages, left from 1 gives 0, which wraps to 5;
            // right from 5 gives 6, which wraps to 1.
            int count = GetPageCount();
            int next = left ? page - 1 : page + 1;
            if (next < 1)
            {
                return count;
            }
            return next > count ? 1 : next;
        }

        public void NormalMapLeftArrowCallBack() { ChangeNormalMapPage(true); }
        public void NormalMapRightArrowCallBack() { ChangeNormalMapPage(false); }

        private void ChangeNormalMapPage(bool left)
        {
            // Ignored without a Porter or while arvx reports true, so pressing an arrow during a
            // slide doesn't start a second one.
            if (amem != null && !amem.arvx())
            {
                // The new map index is stored before the rebuild, because InitNormalMapButtons
                // reads the map index from the map logic.
                MapGeneralLogicV2.aqlf(StepPage(MapGeneralLogicV2.GetCurMapIndex(), left));
                SlideToNewPage(InitNormalMapButtons, left);
            }
        }

        public void SpecialMapLeftArrowCallBack() { ChangeSpecialMapPage(true); }
        public void SpecialMapRightArrowCallBack() { ChangeSpecialMapPage(false); }

        /// <summary>
        /// The special stage is kept as a map id; its page number comes through wzv and goes back
        /// through wzw.
        /// </summary>
        private void ChangeSpecialMapPage(bool left)
        {
            if (amem != null && !amem.arvx())
            {
                // The new map id is stored before the rebuild, so InitMainWorldLevel builds the
                // new page.
                int page = StepPage(MapGeneralLogicDataV2.wzv(MapGeneralLogicV2.GetMainWorldMapID()), left);
                MapGeneralLogicV2.zqo(MapGeneralLogicDataV2.wzw(page));
                SlideToNewPage(InitMainWorldLevel, left);
            }
        }

        public void InsideWorldMapLeftArrowCallBack() { ChangeInsideWorldMapPage(true); }
        public void InsideWorldMapRightArrowCallBack() { ChangeInsideWorldMapPage(false); }

        /// <summary>
        /// Inside world stages are ids from 200; page 1 is id 200.
        /// </summary>
        private void ChangeInsideWorldMapPage(bool left)
        {
            if (amem != null && !amem.arvx())
            {
                // Id 203 is page 4, so left gives page 3 and id 202. With 6 pages, left from id
                // 200 (page 1) wraps to page 6, which is id 205.
                int page = StepPage(MapGeneralLogicV2.zqv() - 200 + 1, left);
                MapGeneralLogicV2.zqv(page + 200 - 1);
                SlideToNewPage(InitInsideWorldLevel, left);
            }
        }

        public void RunRunRunMapLeftArrowCallBack()
        {
            // Run-run-run has one page, so StepPage wraps back to the same one: id 300 is page 1,
            // left gives 0, which wraps to 1, and 300 is stored again. The page is still rebuilt
            // and slides in from the left.
            if (amem != null && !amem.arvx())
            {
                int page = StepPage(MapGeneralLogicV2.zqq() - 300 + 1, true);
                MapGeneralLogicV2.zqp(page + 300 - 1);
                SlideToNewPage(InitTravellingLevel, true);
            }
        }

        public void LoadInsideWorldStatusPanel()
        {
            // Created only once; the amei field keeps the instance.
            if (amei == null)
            {
                amei = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/InsideWorld/InsideWorldStatusPanel")) as GameObject;
            }
        }

        /// <summary>
        /// Opens the world line choice; a chosen line (request 0x13) closes it and plays the ink
        /// change, after which the map switches to the inside world.
        /// </summary>
        public void LoadSelectInsideWorldLineManager()
        {
            // A line choice is opened only if none is showing, but the action below is stored
            // either way and replaces any earlier one.
            if (GameObject.FindWithTag("SelectWorldLineManager") == null)
            {
                ameh = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/InsideWorld/SelectWorldLineManager")) as GameObject;
                ameh.name = "SelectWorldLineManager";
            }
            amel = new Action(SwitchToInsideWorldMap);
        }

        private void EraseWaveSurfers()
        {
            // The field is nulled too, so InitForSelectLevel knows to build the scroller again.
            if (mapWaveSurfers != null)
            {
                Destroy(mapWaveSurfers);
                mapWaveSurfers = null;
            }
        }

        public bool IsShowDetailPanel()
        {
            // False whenever there is no top point panel.
            return amdy != null && amdy.IsShowDetailPanel();
        }

        public void ToggleCommunityLevelHardPanel()
        {
            // A second call closes the panel that the first call opened.
            GameObject panel = GameObject.FindWithTag("CommunityLevelHardPanel");
            if (panel != null)
            {
                panel.GetComponent<MonoCommunityLevelHardPanel>().Destroy();
            }
            else
            {
                Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/Community/CommunityLevelHardPanel")).name = "CommunityLevelHardPanel";
            }
        }

        /// <summary>
        /// The world boss map shows one background for the boss's normal form and another for the
        /// others.
        /// </summary>
        public void SetWorldBossBG(bool otherForm)
        {
            // Without a map view the call does nothing.
            if (amee != null)
            {
                amee.ReSetTexture2dParam(MapGeneralLogicDataV2.GetCurLevelIndexInMap(otherForm));
            }
        }

        /// <summary>
        /// A week day icon of the event panel shows the stage information.
        /// </summary>
        private void OnTouchWeekInfo(bool inRange, TouchEventListener touchListener)
        {
            // Only a touch that ends inside the icon opens the stage info.
            if (inRange)
            {
                StageInfoCallBack();
            }
        }

        private void OnMultiTapDetected()
        {
            // Cleared again by OnMultiTapFinished or by the next Init.
            isDownloadMinigame = true;
        }

        private void OnMultiTapFinished()
        {
            isDownloadMinigame = false;
        }

        /// <summary>
        /// A status button at the right bottom (the slot the other modes use) with its callback.
        /// </summary>
        private void ShowStatusButton(Action onStatus, float rightOffset)
        {
            // Any earlier status button is destroyed and its logic dropped before the new one is
            // built, so only one exists at a time.
            if (amdu != null)
            {
                amdv = null;
                Destroy(amdu);
            }
            amdu = Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/InsideWorldStatusButton")) as GameObject;
            // x = collider width / 2 - rightOffset, y = 50 above the bottom edge. With an 1136 x
            // 640 collider and offset 180 that is (388, -270).
            amdu.transform.SetPositionX((float)(GlobalVars.GetCurrentColliderWidth() / 2 - rightOffset));
            amdu.transform.SetPositionY((float)(-GlobalVars.GetCurrentColliderHeight() / 2 + 50));
            // The button's touch area is 100 by 100.
            amdv = new GeneralFunctionButtonBase(amdu.transform, onStatus, 100, 100);
        }

        private void ShowExchangeButton(Action onExchange)
        {
            // Replaced the same way as the status button.
            if (amdw != null)
            {
                amdx = null;
                Destroy(amdw);
            }
            amdw = Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/InsideWorldExchangeButton")) as GameObject;
            // Always 60 in from the right edge; a status button placed at 180 sits to its left.
            amdw.transform.SetPositionX((float)(GlobalVars.GetCurrentColliderWidth() / 2 - 60));
            amdw.transform.SetPositionY((float)(-GlobalVars.GetCurrentColliderHeight() / 2 + 50));
            amdx = new GeneralFunctionButtonBase(amdw.transform, onExchange, 100, 100);
        }

        /// <summary>
        /// The world boss map's status and exchange buttons, and its page of boss buttons on the map
        /// view (its level select root), which goes with the view.
        /// </summary>
        private void ShowWorldBossUI()
        {
            // The status button at 180 leaves the slot at 60 for the exchange button.
            ShowStatusButton(LoadWorldBossStatusPanel, 180);
            ShowExchangeButton(LoadWorldBossExchangePage);
            amgb = Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/WorldBoss/WorldBossPageManager")) as GameObject;
            amgb.name = "WorldBossPageManager";
            // Parented to the current map view, so it is moved and removed together with that
            // page.
            amgb.transform.parent = amee.arvq();
            amgb.transform.localPosition = Vector3.zero;
        }

        private void ShowCommunityUI()
        {
            ShowStatusButton(ToggleCommunityLevelHardPanel, 180);
            ShowExchangeButton(LoadCommunityRankBoxPageMenuBar);
        }

        private void RefreshOctocatPage()
        {
            // The faction battle has no exchange button, so its status button takes the slot at
            // 60.
            ShowStatusButton(LoadFactionBattleStatusPanel, 60);
        }

        /// <summary>
        /// The purchase button of a map whose levels are bought opens the purchase level box.
        /// </summary>
        private void ShowLevelPurchaseBtn()
        {
            // Any earlier purchase button is destroyed first, so rebuilding a page leaves one
            // button.
            if (amdk != null)
            {
                amdk.Destroy();
            }
            Transform button = ((GameObject)Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/General/GeneralLongFunctionButton"))).transform;
            button.name = "PurchaseButton";
            button.parent = transform;
            // Placed at (-190, -150, 150) as a child of this page.
            button.SetPositionX(-190);
            button.SetPositionY(-150);
            button.SetPositionZ(150f);
            amdk = new GeneralLongFunctionButton(button, new Action(LoadPurchaseLevelBoxPage));
            // The button is usable only after Init has run on it.
            amdk.Init();
        }

        private void ShowRedCliffPurchaseBtn()
        {
            // Red cliff uses the same purchase button as the other purchase maps.
            ShowLevelPurchaseBtn();
        }

        /// <summary>
        /// The flagship battle is the PvP map: its axe and log box.
        /// </summary>
        private void ShowFlagshipBattlePurchaseBtn()
        {
            InitPvPLevel();
        }

        private void ShowPreludeStage()
        {
            ShowBefallMask();
        }

        /// <summary>
        /// The inside world's infinite map (0xcd), once its run has started, shows the infinite
        /// panel on the map view (the day's progress and difficulty, and its team, reset and help
        /// buttons), which goes with the map view.
        /// </summary>
        private void ShowFormulaInInsideWorld()
        {
            // Created once, found by name, and parented to the map view so it goes away with that
            // page.
            if (GameObject.Find("InsideWorldInfinitePanel") == null)
            {
                GameObject panel = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/InsideWorldInfinitePanel")) as GameObject;
                panel.name = "InsideWorldInfinitePanel";
                panel.transform.parent = this.amee.arvq();
            }
        }

        /// <summary>
        /// The infinite story map explains itself once; after that it shows the points and ranks.
        /// </summary>
        private void ShowFormulaInAdditionalStory()
        {
            // Until aqpz turns true the hint dialog is shown; after that the rank info is
            // refreshed instead.
            if (!PlayerGeneralLogicV2.aqpz())
            {
                ShowInfiniteLevelHintDialog();
            }
            else
            {
                RefreshInfiniteRankInfo();
            }
        }
    }
}
