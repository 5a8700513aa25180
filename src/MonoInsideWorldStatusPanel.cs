/*
 * Shows the player's inside-world status: the current world line's title, rank, score and time
 * left, plus a two-tab view of up to three reward icons, one tab for rank and one for score. Awake
 * builds every button, label and the award tabs, and Start shows the general foreground and
 * animation. Update then forwards each frame to every control unless a blocking dialog is open.
 * Button and icon callbacks close this panel and open other screens, such as the menu bar, the
 * item detail pages or the world-line selector. The static _showTabType carries the last chosen
 * award tab over to the next panel instance.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoInsideWorldStatusPanel : MonoBehaviour
    {
        private const int NEW_CHANGE_WORLD_LINE_DIALOG_TITLE_TEXT_ID = 10054;
        private const int NEW_CHANGE_WORLD_LINE_DIALOG_CONTENT_TEXT_ID = 10916;
        private const int RANK_TEXT_ID = 19978;
        private const int WORLD_SCORE_TEXT_ID = 19979;
        private const int AWARD_TEXT_ID = 14306;
        private const int RANK_AWARD_TEXT_ID = 14305;
        private const int MY_RANK_TEXT_ID = 19976;
        private const int MY_WORLD_SCORE_TEXT_ID = 10923;
        private const int END_TIME_TEXT_ID = 19977;
        private const int INSIDE_WORLD_CN_TITLE_TEXT_ID = 10886;
        private const int INSIDE_WORLD_TIME_TEXT_ID = 19975;
        private const int VIEW_RANK_TEXT_ID = 10463;
        private const int VIEW_REWARD_TEXT_ID = 19946;
        private const int CHANGE_WORLD_LINE_TEXT_ID = 10870;
        private const int HELPER_DIALOG_TITLE_TEXT_ID = 10875;
        private const int HELPER_DIALOG_CONTENT_TEXT_ID = 10869;
        private const int RANK_TAB_INDEX = 0;
        private const int AWARD_TAB_INDEX = 1;
        private GeneralFunctionButtonBase _helperButtonBase;
        private GeneralFunctionButtonBase _showRankButtonBase;
        private GeneralFunctionButtonBase _showAwardButtonBase;
        private GeneralFunctionButtonBase _changeWorldLineBase;
        private TabManagerBase _awardTabManagerBase;
        private SimpleRectButtonBase _nonEquipmentButtonBase0;
        private SimpleRectButtonBase _nonEquipmentButtonBase1;
        private SimpleRectButtonBase _nonEquipmentButtonBase2;
        private TouchEventListener _touchEventListener;
        /// <summary>
        /// Static, so it outlives this component: a panel opened later starts on whichever award
        /// tab was last selected. InitRankAwardTab and InitScoreAwardTab write it, and InitAwardTab
        /// reads it.
        /// </summary>
        private static int _showTabType = RANK_TAB_INDEX;

        public void Awake()
        {
            _helperButtonBase = new GeneralFunctionButtonBase(this.transform.Find("HelperButton"), HelperButtonCallBack, 70, 70);
            _showRankButtonBase = new GeneralFunctionButtonBase(this.transform.Find("ShowRankButton"), ShowRankButtonCallBack, 128, 40);
            _showAwardButtonBase = new GeneralFunctionButtonBase(this.transform.Find("ShowAwardButton"), ShowAwardButtonCallBack, 128, 40);
            CommonMenuUIData.InitSubTitle(this.transform.Find("ShowRankButton/ButtonText"), VIEW_RANK_TEXT_ID, CommonMenuUIData.WHITE_FONT_COLOR);
            CommonMenuUIData.InitSubTitle(this.transform.Find("ShowAwardButton/ButtonText"), VIEW_REWARD_TEXT_ID, CommonMenuUIData.WHITE_FONT_COLOR);
            CommonMenuUIData.InitSubTitle(this.transform.Find("ChangeWorldLineButton/ButtonText"), CHANGE_WORLD_LINE_TEXT_ID, CommonMenuUIData.WHITE_FONT_COLOR);
            // With no unlocked world line, or when the inside world is not open, the button only
            // shows its disabled sprite. _changeWorldLineBase then stays null, so Update never
            // drives it and its callback cannot fire.
            if (InsideWorldGeneralLogic.GetUnlockedWorldLineCount() <= 0 || !InsideWorldGeneralLogic.GetOpenStatus())
            {
                this.transform.Find("ChangeWorldLineButton/ButtonUp").localScale = Vector3.zero;
                this.transform.Find("ChangeWorldLineButton/ButtonDown").localScale = Vector3.zero;
                this.transform.Find("ChangeWorldLineButton/ButtonDisable").localScale = Vector3.one;
            }
            else
            {
                _changeWorldLineBase = new GeneralFunctionButtonBase(this.transform.Find("ChangeWorldLineButton"), ChangeWorldLineButtonCallBack, 128, 40);
            }
            _touchEventListener = new TouchEventListener(this.transform, 430, 430, null, ShowRank);
            string rankStr = LocalizationGeneralLogicData.GetContentById(RANK_TEXT_ID) + ":" + InsideWorldGeneralLogic.GetMyWorldLineRank();
            string scoreStr = LocalizationGeneralLogicData.GetContentById(WORLD_SCORE_TEXT_ID) + ":" + InsideWorldGeneralLogic.GetTotalGameScore();
            // Time left is the end time minus the local clock now.
            System.TimeSpan timeSpan = InsideWorldGeneralLogic.GetWorldLineEndTime() - System.DateTime.Now;
            // Each placeholder gets one TimeSpan component, not a total: with 2 days 5 hours 30
            // minutes left, D% becomes 2, H% becomes 5 and M% becomes 30.
            string timeStr = LocalizationGeneralLogicData.GetContentById(INSIDE_WORLD_TIME_TEXT_ID).Replace("D%", timeSpan.Days.ToString()).Replace("H%", timeSpan.Hours.ToString()).Replace("M%", timeSpan.Minutes.ToString());
            // When the inside world is closed, the labels switch to the MY_ text ids and the time
            // line shows the fixed END_TIME text instead of a countdown.
            if (!InsideWorldGeneralLogic.GetOpenStatus())
            {
                rankStr = LocalizationGeneralLogicData.GetContentById(MY_RANK_TEXT_ID) + ":" + InsideWorldGeneralLogic.GetMyWorldLineRank();
                scoreStr = LocalizationGeneralLogicData.GetContentById(MY_WORLD_SCORE_TEXT_ID) + ":" + InsideWorldGeneralLogic.GetTotalGameScore();
                timeStr = LocalizationGeneralLogicData.GetContentById(END_TIME_TEXT_ID);
            }
            CommonMenuUIData.InitSubTitle(this.transform.Find("TitleLabel"), INSIDE_WORLD_CN_TITLE_TEXT_ID + InsideWorldGeneralLogic.GetCurrentWorldLine() - 1, CommonMenuUIData.YELLOW_FONT_COLOR);
            CommonMenuUIData.InitSubTitle(this.transform.Find("RankLabel"), rankStr, CommonMenuUIData.BLACK_FONT_COLOR, false);
            CommonMenuUIData.InitSubTitle(this.transform.Find("ScoreLabel"), scoreStr, CommonMenuUIData.BLACK_FONT_COLOR, false);
            CommonMenuUIData.InitSubTitle(this.transform.Find("LeftTimeLabel"), timeStr, CommonMenuUIData.BLACK_FONT_COLOR, false);
            // Built last, after the labels; it selects the stored tab and fills the reward icons.
            InitAwardTab();
        }

        /// <summary>
        /// Shows the general foreground and entry animation that Destroy later hides.
        /// </summary>
        public void Start()
        {
            GeneralUIHelper.ShowGeneralFg(99);
            GeneralUIHelper.ShowGeneralAnimation(new Vector3(1.2f, 1.2f, 1.2f));
        }

        public void Update()
        {
            // While any of these tagged dialogs or windows exists, the whole update is skipped, so
            // buttons, tabs, reward icons and the touch listener ignore input underneath them.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || GameObject.FindWithTag("StoryDialog") != null || GameObject.FindWithTag("ChatWindow") != null || GameObject.FindWithTag("InsideWorldHelperDialog") != null)
            {
                return;
            }
            // Each control is null-checked because some may be absent: the change-world-line
            // button is never built when disabled, and reward slots stay null when the reward list
            // is short.
            if (_helperButtonBase != null)
            {
                _helperButtonBase.OnUpdate();
            }
            if (_showRankButtonBase != null)
            {
                _showRankButtonBase.OnUpdate();
            }
            if (_showAwardButtonBase != null)
            {
                _showAwardButtonBase.OnUpdate();
            }
            if (_changeWorldLineBase != null)
            {
                _changeWorldLineBase.OnUpdate();
            }
            if (_awardTabManagerBase != null)
            {
                _awardTabManagerBase.OnUpdate();
            }
            if (_nonEquipmentButtonBase0 != null)
            {
                _nonEquipmentButtonBase0.OnUpdate();
            }
            if (_nonEquipmentButtonBase1 != null)
            {
                _nonEquipmentButtonBase1.OnUpdate();
            }
            if (_nonEquipmentButtonBase2 != null)
            {
                _nonEquipmentButtonBase2.OnUpdate();
            }
            if (_touchEventListener != null)
            {
                _touchEventListener.Update();
            }
        }

        /// <summary>
        /// Unity defers object destruction to the end of the frame, so the two hide calls after it
        /// still run; they undo what Start showed.
        /// </summary>
        public void Destroy()
        {
            UnityEngine.GameObject.Destroy(this.gameObject);
            GeneralUIHelper.HideGeneralFg();
            GeneralUIHelper.HideGeneralAnimation();
        }

        /// <summary>
        /// Opens the helper dialog prefab with this panel's fixed title and content ids; the panel
        /// stays open beneath it.
        /// </summary>
        public void HelperButtonCallBack()
        {
            UnityEngine.GameObject att = NGUIToolsEX.LoadPrefabInstance("MenusV2/Map/HelperDialog");
            att.GetComponent<MonoHelperDialog>().SetTitleAndContent(HELPER_DIALOG_TITLE_TEXT_ID, HELPER_DIALOG_CONTENT_TEXT_ID);
        }

        private void ShowRankButtonCallBack()
        {
            // Creates the menu bar only once. The instance is renamed because Instantiate appends
            // (Clone), and the Find on the next line and later checks look it up by this exact
            // name.
            if (GameObject.Find("InsideWorldMenuBar") == null)
            {
                MonoInsideWorldRankBoxPageManager.InitForNormal();
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Map/InsideWorld/InsideWorldMenuBar")).name = "InsideWorldMenuBar";
            }

            // Switches to the rank tab whether the bar was just created or already open, then
            // closes the map page if one is tagged.
            GameObject.Find("InsideWorldMenuBar").GetComponent<MonoInsideWorldMenuBar>().SwitchTab(RANK_TAB_INDEX);
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Same steps as ShowRankButtonCallBack, but switches the menu bar to the award tab.
        /// </summary>
        private void ShowAwardButtonCallBack()
        {
            if (GameObject.Find("InsideWorldMenuBar") == null)
            {
                MonoInsideWorldRankBoxPageManager.InitForNormal();
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Map/InsideWorld/InsideWorldMenuBar")).name = "InsideWorldMenuBar";
            }

            GameObject.Find("InsideWorldMenuBar").GetComponent<MonoInsideWorldMenuBar>().SwitchTab(AWARD_TAB_INDEX);

            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        private void ChangeWorldLineButtonCallBack()
        {
            // Looks the dialog up by name so repeated clicks open only one; the name is set after
            // Init, and confirming calls StartChangeWorldLine.
            if (GameObject.Find("ChangeWorldLineAlertDialog") == null)
            {
                GameObject _changeWorldLineAlertDialog = NGUIToolsEX.LoadPrefabInstance("MenusV2/General/GeneralDoubleButtonDialogV3");
                _changeWorldLineAlertDialog.GetComponent<MonoGeneralDoubleButtonDialogV3>().Init(LocalizationGeneralLogicData.GetContentById(NEW_CHANGE_WORLD_LINE_DIALOG_TITLE_TEXT_ID), LocalizationGeneralLogicData.GetContentById(NEW_CHANGE_WORLD_LINE_DIALOG_CONTENT_TEXT_ID), StartChangeWorldLine);
                _changeWorldLineAlertDialog.name = "ChangeWorldLineAlertDialog";
            }
        }

        private void ShowRank(bool endMove, TouchEventListener touchEventListener)
        {
            // Closes the panel on each callback from the touch listener whose endMove is false;
            // calls with true do nothing.
            if (!endMove)
            {
                Destroy();
            }
        }

        /// <summary>
        /// Builds the two award tabs, one per index constant, each bound to the method that fills
        /// its rewards. OnStart receives the array before OnChangeTab selects the tab stored in
        /// _showTabType.
        /// </summary>
        private void InitAwardTab()
        {
            int SingleTabNum = 2;
            _awardTabManagerBase = new TabManagerBase(SingleTabNum);
            SingleTabBase[] singleTabArray = new SingleTabBase[SingleTabNum];
            Transform awardTabManager = this.transform.Find("AwardTabManager");
            singleTabArray[RANK_TAB_INDEX] = new AwardTab(InitRankAwardTab, awardTabManager.Find("RankAwardTab/TabUp"), awardTabManager.Find("RankAwardTab/TabDown"), RANK_TAB_INDEX, _awardTabManagerBase);
            singleTabArray[AWARD_TAB_INDEX] = new AwardTab(InitScoreAwardTab, awardTabManager.Find("ScoreAwardTab/TabUp"), awardTabManager.Find("ScoreAwardTab/TabDown"), AWARD_TAB_INDEX, _awardTabManagerBase);
            CommonMenuUIData.InitSubTitle(awardTabManager.Find("RankAwardTab/Name"), AWARD_TEXT_ID, CommonMenuUIData.BLACK_FONT_COLOR);
            CommonMenuUIData.InitSubTitle(awardTabManager.Find("ScoreAwardTab/Name"), RANK_AWARD_TEXT_ID, CommonMenuUIData.BLACK_FONT_COLOR);
            _awardTabManagerBase.OnStart(singleTabArray);
            _awardTabManagerBase.OnChangeTab(_showTabType);
        }

        /// <summary>
        /// Replaces the reward icons with the rank reward. Old icons are destroyed and nulled
        /// first, so switching tabs leaves no icons from the other reward behind, and Update stops
        /// driving removed ones.
        /// </summary>
        private void InitRankAwardTab()
        {
            _showTabType = RANK_TAB_INDEX;
            if (_nonEquipmentButtonBase0 != null)
            {
                _nonEquipmentButtonBase0.Destroy();
            }
            _nonEquipmentButtonBase0 = null;
            if (_nonEquipmentButtonBase1 != null)
            {
                _nonEquipmentButtonBase1.Destroy();
            }
            _nonEquipmentButtonBase1 = null;
            if (_nonEquipmentButtonBase2 != null)
            {
                _nonEquipmentButtonBase2.Destroy();
            }
            _nonEquipmentButtonBase2 = null;
            // A null reward item or list leaves all three slots empty. At most the first three
            // rewards are shown, at x -130, 0 and 130; with two rewards, slot 2 stays null.
            RankRewardItem _rankRewardItem = InsideWorldGeneralLogic.GetMyWorldLineRankReward();
            if (_rankRewardItem != null)
            {
                var rewardList = _rankRewardItem.GetReward();
                if (rewardList != null)
                {
                    if (rewardList.Count > 0)
                    {
                        _nonEquipmentButtonBase0 = InitItemFrameButton(rewardList[0], new Vector3(-130f, -5f, -0.01f));
                    }
                    if (rewardList.Count > 1)
                    {
                        _nonEquipmentButtonBase1 = InitItemFrameButton(rewardList[1], new Vector3(0f, -5f, -0.01f));
                    }
                    if (rewardList.Count > 2)
                    {
                        _nonEquipmentButtonBase2 = InitItemFrameButton(rewardList[2], new Vector3(130f, -5f, -0.01f));
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors InitRankAwardTab step for step, but takes the score reward and stores the award
        /// tab index.
        /// </summary>
        private void InitScoreAwardTab()
        {
            _showTabType = AWARD_TAB_INDEX;
            if (_nonEquipmentButtonBase0 != null)
            {
                _nonEquipmentButtonBase0.Destroy();
            }
            _nonEquipmentButtonBase0 = null;
            if (_nonEquipmentButtonBase1 != null)
            {
                _nonEquipmentButtonBase1.Destroy();
            }
            _nonEquipmentButtonBase1 = null;
            if (_nonEquipmentButtonBase2 != null)
            {
                _nonEquipmentButtonBase2.Destroy();
            }
            _nonEquipmentButtonBase2 = null;
            RankRewardItem _rankRewardItem = InsideWorldGeneralLogic.GetMyWorldLineScoreReward();
            if (_rankRewardItem != null)
            {
                var rewardList = _rankRewardItem.GetReward();
                if (rewardList != null)
                {
                    if (rewardList.Count > 0)
                    {
                        _nonEquipmentButtonBase0 = InitItemFrameButton(rewardList[0], new Vector3(-130f, -5f, -0.01f));
                    }
                    if (rewardList.Count > 1)
                    {
                        _nonEquipmentButtonBase1 = InitItemFrameButton(rewardList[1], new Vector3(0f, -5f, -0.01f));
                    }
                    if (rewardList.Count > 2)
                    {
                        _nonEquipmentButtonBase2 = InitItemFrameButton(rewardList[2], new Vector3(130f, -5f, -0.01f));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the icon for one reward under AwardTabManager/AwardBackground at the given local
        /// position. Reward type 1 makes an equipment icon. Any type of 2 or more makes a
        /// non-equipment icon and passes the type itself as its meta type. A type of 0 or less
        /// throws InvalidStateException, which propagates out of the tab method and leaves the
        /// later slots unset.
        /// </summary>
        SimpleRectButtonBase InitItemFrameButton(RewardItem _rewardItem, Vector3 pos)
        {
            // Equipment
            if (_rewardItem.GetRewardType() == 1)
            {
                EquipmentOnlyIconFrame _equipmentOnlyIconFrame = new EquipmentOnlyIconFrame(_Equipment_CallBack, _rewardItem.GetRewardEquipmentId(), _rewardItem.GetQuality(), _rewardItem.GetItemType(), _rewardItem.GetNumber(), 0.85f);
                _equipmentOnlyIconFrame.TransformBase._transform.parent = this.transform.Find("AwardTabManager/AwardBackground");
                // Parenting happens first, so the position is relative to the award background.
                _equipmentOnlyIconFrame.TransformBase._transform.localPosition = pos;
                // Only the equipment icon has InitLabel called, after it is placed.
                _equipmentOnlyIconFrame.InitLabel();
                return _equipmentOnlyIconFrame;
                // NonEquipment
            }
            else if (_rewardItem.GetRewardType() >= 2)
            {
                NonEquipmentOnlyIconFrame _nonEquipmentOnlyIconFrame = new NonEquipmentOnlyIconFrame(_NonEquipment_CallBack, _rewardItem.GetRewardType(), 1, _rewardItem.GetNumber());
                _nonEquipmentOnlyIconFrame.TransformBase._transform.parent = this.transform.Find("AwardTabManager/AwardBackground");
                _nonEquipmentOnlyIconFrame.TransformBase._transform.localPosition = pos;
                return _nonEquipmentOnlyIconFrame;
            }
            else
            {
                throw new QuavaVan.MoleExceptions.InvalidStateException("Unknown type:" + _rewardItem.GetRewardType());
            }
        }

        /// <summary>
        /// Runs when an equipment reward icon is used. It closes this panel and any tagged map
        /// page, then opens the equipment detail page for that item unless an object named
        /// EquipmentDetailPageManager already exists.
        /// </summary>
        void _Equipment_CallBack(EquipmentMetaBase _equipmentMetaBase)
        {
            /// 关闭MapPageManager
            this.Destroy();
            if (GameObject.FindWithTag("MapPageManager") != null)
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            /// 加载EquipmentDetailPageManager
            if (GameObject.Find("EquipmentDetailPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                // The new page is fetched by tag rather than by the name just set, so the prefab
                // must carry the EquipmentDetailPageManager tag or this lookup returns null.
                MonoEquipmentDetailPageManager _monoEquipmentDetailPageManager = GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
                _monoEquipmentDetailPageManager.Init(_equipmentMetaBase, GlobalVars.ViewType.invalid);
            }
        }

        /// <summary>
        /// Non-equipment counterpart: it passes the meta type it receives to the detail page, which
        /// is found again by the name given on the line above.
        /// </summary>
        void _NonEquipment_CallBack(int metaType)
        {
            /// 关闭MapPageManager
            this.Destroy();
            if (GameObject.FindWithTag("MapPageManager") != null)
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            /// 加载NonEquipmentDetailPageManager
            if (GameObject.Find("NonEquipmentDetailPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/NonEquipmentDetailPageManager")).name = "NonEquipmentDetailPageManager";
                GameObject.Find("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(metaType, GlobalVars.ViewType.none);
            }
        }
        /// <summary>
        /// Confirm callback of the change-world-line dialog. It closes this panel first, then asks
        /// the map page, looked up by name rather than tag, to load the world-line selector;
        /// without a MapPageManager object only the panel closes.
        /// </summary>
        public void StartChangeWorldLine()
        {
            Destroy();
            /// 加载SelectInsideWorldLineManager
            if (GameObject.Find("MapPageManager") != null)
            {
                GameObject.Find("MapPageManager").GetComponent<MonoMapPageManager>().LoadSelectInsideWorldLineManager();
            }
        }
    }
}
