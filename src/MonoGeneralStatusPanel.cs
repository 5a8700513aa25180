/*
 * Builds a modal status panel for one of two map events, chosen by the int given to Init: 0 loads
 * carnival values, 1 loads deep-sea values, and any other value throws. Awake sets defaults (three
 * bottom buttons, the third closing the panel), the chosen loader overwrites the per-event fields,
 * and Init then turns those fields into labels, helper and story buttons, bottom buttons and award
 * tabs, so Init must run after Awake. Tab callbacks load up to three reward cards, and Update
 * polls every touch control unless a blocking dialog is open. Clicking a reward card closes the
 * panel and the map page and opens a detail page.
 */
using System;
using System.Collections.Generic;
using QuavaVan;
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
    public class MonoGeneralStatusPanel : MonoBehaviour
    {
        private const int LABEL_TITLE_GFT_ID = 0;
        private const int LABEL_TITLE_CP_ID = 1;
        private const int LABEL_TITLE_GFT = 10054;
        private const int LABEL_TITLE_DEM = 19978;
        private const int LABEL_LP_GFT = 14350;
        private const int LABEL_LP_DEM = 19976;
        private const int LABEL_CP_GFT = 14357;
        private const int LABEL_CP_DEM = 19977;
        private const int LABEL_OT_GFT = 14355;
        private const int LABEL_OT_DEM = 19975;
        private const int CARD_NAME = 10807;
        private const int CARD_NAME_CP = 14305;
        private const int IH_BUTTON_GFT = 10463;
        private const int IH_BUTTON_DEM = 19946;
        private const int RETURN_BUTTON = 10012;
        private const int LABEL_C_DEM = 19979;
        private const int OT_CONTENT_GFT = 14402;
        private const int OT_CONTENT = 14400;
        private const int OT_CONTENT_1_2 = 14400;
        private const int OT_CONTENT_1 = 14401;
        private const int ST_CONTENT = 14315;
        private const int ST_CONTENT_1 = 14353;
        private const int ST_CONTENT_2 = 14354;
        private const int OT_CONTENT_2 = 14356;
        /// <summary>
        /// These public values match the two cases that Init accepts.
        /// </summary>
        public const int FROM_CARNIVAL_MAP = 0;
        public const int FROM_DEEP_SEA_MAP = 1;
        private GeneralFunctionButtonBase _helperButton;
        private GeneralFunctionButtonBase _storyButton;
        private GeneralFunctionButtonBase _inButton1;
        private GeneralFunctionButtonBase _inButton2;
        private GeneralFunctionButtonBase _inButton3;
        private TabManagerBase _tabManager;
        private SimpleRectButtonBase _reward10Card;
        private SimpleRectButtonBase _reward20Card;
        private SimpleRectButtonBase _reward30Card;
        private TouchEventListener _touchEventListener;
        /// <summary>
        /// This field is static, so the last selected award tab outlives the panel and ShowTab
        /// reopens it the next time a panel is built. The tab callbacks write it.
        /// </summary>
        private static int _currentTab = 0;
        /// <summary>
        /// Holds the value passed to Init. The reward-card click handlers switch on it again to
        /// pick the id they pass to the detail page.
        /// </summary>
        private int _tabName;
        private int _titleNameTextId;
        private bool _hasHelper;
        private int _helperTitleTextId;
        private int _helperContentTextId;
        private bool _hasAdditionalStory;
        private Action _storyCallback;
        private int _totalAwardCount;
        private int _card1Title;
        private int _card2Title;
        private Action _reward1Callback;
        private Action _reward2Callback;
        /// <summary>
        /// Init lays out only 3 and 2. Awake sets 3 and the carnival loader lowers it to 2.
        /// </summary>
        private int _buttonNum;
        private string _buttonText1Text;
        private string _buttonText2Text;
        private string _buttonText3Text;
        private string _labelLeftTimeText = string.Empty;
        private string _labelTitlePointText = string.Empty;
        private string _labelRankText = string.Empty;
        private Action _buttonFunction1;
        private Action _buttonFunction2;
        private Action _buttonFunction3;

        /// <summary>
        /// Runs before Init and seeds defaults that the event loaders may overwrite: both card
        /// titles, three buttons with localized texts, and a third button that closes the panel.
        /// The touch listener on the panel root reports to CloseWindow.
        /// </summary>
        public void Awake()
        {
            this._card1Title = 10807;
            this._card2Title = 14305;
            this._buttonNum = 3;
            this._buttonText1Text = LocalizationGeneralLogicData.GetLocalizationDescription(10463);
            this._buttonText2Text = LocalizationGeneralLogicData.GetLocalizationDescription(19946);
            this._buttonText3Text = LocalizationGeneralLogicData.GetLocalizationDescription(10012);
            this._buttonFunction3 = new Action(this.OnCloseButtonClick);
            this._touchEventListener = new TouchEventListener(base.transform, 430, 430, null, new TouchEventListener.OnTouchCallBack(this.CloseWindow));
        }

        /// <summary>
        /// Changes layer and depth when the panel starts. Destroy calls the same helpers without
        /// arguments to restore them.
        /// </summary>
        public void Start()
        {
            GeneralUIHelper.ChangeAllChildrenLayer(99f);
            GeneralUIHelper.ChangePanelDepth(new Vector3(1.2f, 1.2f, 1.2f));
        }

        /// <summary>
        /// Call this once, after Awake. The loader must run first because every step below reads
        /// the fields it sets.
        /// </summary>
        public void Init(int scanior)
        {
            this._tabName = scanior;
            switch (scanior)
            {
                case 0:
                    this.InitCarnivalParam();
                    break;

                case 1:
                    this.LoadDeepSeaParam();
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            CommonMenuUIData.SetUILabelContent(base.transform.Find("TitleLabel"), this._titleNameTextId, CommonMenuUIData.LabelTypes.DEFAULT, true, new object[0]);
            // A helper button is created only when the loader asked for one. Otherwise the node is
            // hidden by scaling it to zero rather than by deactivating it.
            if (this._hasHelper)
            {
                this._helperButton = new GeneralFunctionButtonBase(base.transform.Find("HelperButton"), new Action(this.HelperButtonCallBack), 70, 70);
            }
            else
            {
                base.transform.Find("HelpButton").localScale = Vector3.zero;
            }
            if (this._hasAdditionalStory)
            {
                this._storyButton = new GeneralFunctionButtonBase(base.transform.Find("StoryButton"), this._storyCallback, 70, 70);
            }
            else
            {
                base.transform.Find("StoryButton").localScale = Vector3.zero;
            }
            // With three buttons, all keep their prefab positions. With two, Button1 is scaled
            // away, gets no handler and stays null, and Buttons 2 and 3 move to x -80 and 80 at y
            // -170. Any other count builds no bottom buttons.
            if (this._buttonNum == 3)
            {
                this._inButton1 = new GeneralFunctionButtonBase(base.transform.Find("Button1"), this._buttonFunction1, 0x80, 40);
                this._inButton2 = new GeneralFunctionButtonBase(base.transform.Find("Button2"), this._buttonFunction2, 0x80, 40);
                this._inButton3 = new GeneralFunctionButtonBase(base.transform.Find("Button3"), this._buttonFunction3, 0x80, 40);
                CommonMenuUIData.SetUILabelContent(base.transform.Find("Button1/ButtonText"), this._buttonText1Text, CommonMenuUIData.LabelTypes.SMALL_14, true);
                CommonMenuUIData.SetUILabelContent(base.transform.Find("Button2/ButtonText"), this._buttonText2Text, CommonMenuUIData.LabelTypes.SMALL_14, true);
                CommonMenuUIData.SetUILabelContent(base.transform.Find("Button3/ButtonText"), this._buttonText3Text, CommonMenuUIData.LabelTypes.SMALL_14, true);
            }
            else if (this._buttonNum == 2)
            {
                base.transform.Find("Button1").localScale = Vector3.zero;
                this._inButton2 = new GeneralFunctionButtonBase(base.transform.Find("Button2"), this._buttonFunction2, 0x80, 40);
                this._inButton3 = new GeneralFunctionButtonBase(base.transform.Find("Button3"), this._buttonFunction3, 0x80, 40);
                base.transform.Find("Button2").localPosition = new Vector3(-80f, -170f, 0f);
                base.transform.Find("Button3").localPosition = new Vector3(80f, -170f, 0f);
                CommonMenuUIData.SetUILabelContent(base.transform.Find("Button2/ButtonText"), this._buttonText2Text, CommonMenuUIData.LabelTypes.SMALL_14, true);
                CommonMenuUIData.SetUILabelContent(base.transform.Find("Button3/ButtonText"), this._buttonText3Text, CommonMenuUIData.LabelTypes.SMALL_14, true);
            }
            // These labels take whatever text the loader built, which may be an empty string.
            CommonMenuUIData.SetUILabelContent(base.transform.Find("RankLabel"), this._labelTitlePointText, CommonMenuUIData.LabelTypes.SMALLER_12, true);
            CommonMenuUIData.SetUILabelContent(base.transform.Find("ScoreLabel"), this._labelRankText, CommonMenuUIData.LabelTypes.SMALLER_12, true);
            CommonMenuUIData.SetUILabelContent(base.transform.Find("LeftTimeLabel"), this._labelLeftTimeText, CommonMenuUIData.LabelTypes.SMALLER_12, true);
            this.ShowTab();
        }

        /// <summary>
        /// Input is ignored for the whole frame while any of eight tagged dialogs or windows
        /// exists. Each control is null-checked because which ones exist depends on the event and
        /// the button count.
        /// </summary>
        public void Update()
        {
            if ((((((GameObject.FindWithTag("ConnectionDialog") != null) || (GameObject.FindWithTag("ErrorDialog") != null)) || ((GameObject.FindWithTag("ExceptionAlertDialog") != null) || (GameObject.FindWithTag("GeneralSingleButtonDialog") != null))) || ((GameObject.FindWithTag("GeneralDoubleButtonDialog") != null) || (GameObject.FindWithTag("StoryDialog") != null))) || (GameObject.FindWithTag("ChatWindow") != null)) || (GameObject.FindWithTag("InsideWorldHelperDialog") != null))
            {
                return;
            }
            if (this._helperButton != null)
            {
                this._helperButton.OnTouchUpdate();
            }
            if (this._storyButton != null)
            {
                this._storyButton.OnTouchUpdate();
            }
            if (this._inButton1 != null)
            {
                this._inButton1.OnTouchUpdate();
            }
            if (this._inButton2 != null)
            {
                this._inButton2.OnTouchUpdate();
            }
            if (this._inButton3 != null)
            {
                this._inButton3.OnTouchUpdate();
            }
            if (this._tabManager != null)
            {
                this._tabManager.Update();
            }
            if (this._reward10Card != null)
            {
                this._reward10Card.OnTouchUpdate();
            }
            if (this._reward20Card != null)
            {
                this._reward20Card.OnTouchUpdate();
            }
            if (this._reward30Card != null)
            {
                this._reward30Card.OnTouchUpdate();
            }
            if (this._touchEventListener != null)
            {
                this._touchEventListener.Update();
            }
        }

        /// <summary>
        /// Bound to the third bottom button in Awake.
        /// </summary>
        private void OnCloseButtonClick()
        {
            this.Destroy();
        }

        /// <summary>
        /// Unity removes the object at the end of the frame, so a caller that keeps running after
        /// this call still sees a live panel. The two helper calls without arguments undo the layer
        /// and depth changes made in Start.
        /// </summary>
        public void Destroy()
        {
            UnityEngine.Object.Destroy(base.gameObject);
            GeneralUIHelper.ChangeAllChildrenLayer();
            GeneralUIHelper.ChangePanelDepth();
        }

        /// <summary>
        /// Loads the helper dialog and passes it the title and content ids chosen by the event
        /// loader.
        /// </summary>
        public void HelperButtonCallBack()
        {
            GameObject obj2 = NGUIToolsEX.LoadPrefabToParent("MenusV2/Map/HelperDialog");
            obj2.GetComponent<MonoHelperDialog>().SetTitleAndContent(this._helperTitleTextId, this._helperContentTextId);
        }

        /// <summary>
        /// Builds one AwardTab per award. Index 0 is always filled, so _totalAwardCount must be at
        /// least 1. A count of 2 adds the second tab, and any other count hides AwardTab2. The tabs
        /// are given to the manager, which then opens the tab stored in the static _currentTab.
        /// </summary>
        private void ShowTab()
        {
            this._tabManager = new TabManagerBase(this._totalAwardCount);
            SingleTabBase[] tabs = new SingleTabBase[this._totalAwardCount];
            Transform transform = base.transform.Find("AwardTabManager");
            tabs[0] = new AwardTab(this._reward1Callback, transform.Find("AwardTab1/TabUp"), transform.Find("AwardTab1/TabDown"), 0, this._tabManager);
            CommonMenuUIData.SetUILabelContent(transform.Find("AwardTab1/Name"), this._card1Title, CommonMenuUIData.LabelTypes.SMALLER_12, true, new object[0]);
            if (this._totalAwardCount == 2)
            {
                tabs[1] = new AwardTab(this._reward2Callback, transform.Find("AwardTab2/TabUp"), transform.Find("AwardTab2/TabDown"), 1, this._tabManager);
                CommonMenuUIData.SetUILabelContent(transform.Find("AwardTab2/Name"), this._card2Title, CommonMenuUIData.LabelTypes.SMALLER_12, true, new object[0]);
            }
            else
            {
                transform.Find("AwardTab2").localScale = Vector3.zero;
            }
            this._tabManager.InitTabs(tabs);
            this._tabManager.GotoTab(_currentTab);
        }

        /// <summary>
        /// Destroys any existing cards and clears all three slots, then rebuilds cards from the
        /// first three reward items, left to right at x -130, 0 and 130. A null item, a null list
        /// or an empty list leaves every slot empty, and items past the third are not shown. For
        /// example, two rewards fill slots 1 and 2 and leave the third null.
        /// </summary>
        private void LoadAwardsRank(RankRewardItem rankRewardItem)
        {
            if (this._reward10Card != null)
            {
                this._reward10Card.Destroy();
            }
            this._reward10Card = null;
            if (this._reward20Card != null)
            {
                this._reward20Card.Destroy();
            }
            this._reward20Card = null;
            if (this._reward30Card != null)
            {
                this._reward30Card.Destroy();
            }
            this._reward30Card = null;
            if (rankRewardItem != null)
            {
                List<RewardItem> rewards = rankRewardItem.RewardItems;
                if (rewards != null)
                {
                    if (rewards.Count > 0x0)
                    {
                        this._reward10Card = this.CalculateRewardCard(rewards[0x0], new Vector3(-130f, -5f, -0.5f));
                    }
                    if (rewards.Count > 0x1)
                    {
                        this._reward20Card = this.CalculateRewardCard(rewards[0x1], new Vector3(0f, -5f, -0.5f));
                    }
                    if (rewards.Count > 0x2)
                    {
                        this._reward30Card = this.CalculateRewardCard(rewards[0x2], new Vector3(130f, -5f, -0.5f));
                    }
                }
            }
        }

        /// <summary>
        /// Picks the frame by RewardType. Type 1 gives an equipment icon at 0.85 scale, built from
        /// item id, count, level and the first-get flag. Type 2 or more gives a non-equipment icon
        /// that receives the RewardType itself. Type 0 or negative throws. Both frames are parented
        /// under AwardBackground and placed at the given position.
        /// </summary>
        private SimpleRectButtonBase CalculateRewardCard(RewardItem item, Vector3 targetLocalPosition)
        {
            if (item.RewardType == 1)
            {
                EquipmentOnlyIconFrame frame = new EquipmentOnlyIconFrame(new EquipmentOnlyIconFrame.OnEquipment(this.OnClickEquipmentButton), item.ItemId, item.ItemNum, item.Level, item.IsFirstGet, 0.85f, 1);
                frame.Root.parent = base.transform.Find("AwardTabManager/AwardBackground");
                frame.Root.localPosition = targetLocalPosition;
                // Only the equipment frame runs this first-get check, and it runs after placement.
                frame.CalculateWhetherShowFirstGet();
                return frame;
            }
            if (item.RewardType >= 2)
            {
                NonEquipmentOnlyIconFrame frame2 = new NonEquipmentOnlyIconFrame(new NonEquipmentOnlyIconFrame.OnClick(this.OnClickNonEquipmentButton), item.RewardType, 1f, item.IsFirstGet, 1);
                frame2.Root.parent = base.transform.Find("AwardTabManager/AwardBackground");
                frame2.Root.localPosition = targetLocalPosition;
                return frame2;
            }
            throw new MoleExceptions.InvalidStateException("Unknown type:" + item.RewardType);
        }

        /// <summary>
        /// Closes this panel and the map page, then opens the equipment detail page unless an
        /// object with that name already exists. The panel's own Destroy is deferred by Unity, so
        /// _tabName can still be read below.
        /// </summary>
        private void OnClickEquipmentButton(EquipmentMetaBase meta)
        {
            this.Destroy();
            if (GameObject.FindWithTag("MapPageManager") != null)
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            if (GameObject.Find("EquipmentDetailPageManager") == null)
            {
                int num;
                // The second Init argument depends on which event opened the panel: 0x3a for case
                // 0, 50 for case 1.
                switch (this._tabName)
                {
                    case 0:
                        num = 0x3a;
                        break;

                    case 1:
                        num = 50;
                        break;

                    default:
                        throw new MoleExceptions.InvalidStateException("Unknown scanior:" + this._tabName);
                }
                // The clone is renamed so the name check above finds it next time. It is then
                // looked up by tag, so the prefab must carry that tag.
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.GetFakeAssetBundle("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                MonoEquipmentDetailPageManager component = GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
                component.Init(meta, num);
            }
        }

        /// <summary>
        /// Works like OnClickEquipmentButton for non-equipment rewards, passing 12 or 7 as the
        /// second Init argument. It finds the new page by name instead of by tag.
        /// </summary>
        private void OnClickNonEquipmentButton(int rewardId)
        {
            this.Destroy();
            if (GameObject.FindWithTag("MapPageManager") != null)
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            if (GameObject.Find("NonEquipmentDetailPageManager") == null)
            {
                int num;
                switch (this._tabName)
                {
                    case 0:
                        num = 12;
                        break;

                    case 1:
                        num = 7;
                        break;

                    default:
                        throw new MoleExceptions.InvalidStateException("Unknown scanior:" + this._tabName);
                }
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.GetFakeAssetBundle("MenusV2/General/NonEquipmentDetailPageManager")).name = "NonEquipmentDetailPageManager";
                GameObject.Find("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(rewardId, num);
            }
        }

        /// <summary>
        /// Destroys the panel only when the callback reports isfirstTouch as false. A first touch
        /// does nothing.
        /// </summary>
        private void CloseWindow(bool isfirstTouch, TouchEventListener listener)
        {
            if (!isfirstTouch)
            {
                this.Destroy();
            }
        }

        /// <summary>
        /// Sets the carnival fields: helper on, no story, one award tab, and two bottom buttons.
        /// The second button opens the reward box and the third still closes the panel, as set in
        /// Awake.
        /// </summary>
        private void InitCarnivalParam()
        {
            this._titleNameTextId = 14400;
            this._hasHelper = true;
            this._helperTitleTextId = 14400;
            this._helperContentTextId = 14401;
            this._hasAdditionalStory = false;
            this._labelLeftTimeText = string.Empty;
            this._labelTitlePointText = LocalizationGeneralLogicData.GetLocalizationDescription(19979) + ":" + CarnivalGeneralLogic.GetCurPoint();
            this._labelRankText = string.Empty;
            // The left-time text fills the D%, H% and M% placeholders of a localized template with
            // the TimeSpan parts. For example, 2 days 5 hours 30 minutes to go gives 2, 5 and 30.
            // Hours and Minutes are remainders, not totals, and a target in the past gives
            // negative parts. While the event is closed, the span counts to the next opening and
            // uses a different template.
            if (CarnivalGeneralLogic.IsOpen())
            {
                TimeSpan span = (TimeSpan)(CarnivalGeneralLogic.GetCurrentEndTime() - DateTime.Now);
                this._labelLeftTimeText = LocalizationGeneralLogicData.GetLocalizationDescription(14355).Replace("D%", span.Days.ToString()).Replace("H%", span.Hours.ToString()).Replace("M%", span.Minutes.ToString());
            }
            else
            {
                TimeSpan span2 = (TimeSpan)(CarnivalGeneralLogic.GetNextOpenTime() - DateTime.Now);
                this._labelLeftTimeText = LocalizationGeneralLogicData.GetLocalizationDescription(19975).Replace("D%", span2.Days.ToString()).Replace("H%", span2.Hours.ToString()).Replace("M%", span2.Minutes.ToString());
            }
            // When the ranking check returns false, all three labels are replaced: the point label
            // gets another prefix, the rank text is emptied, and the time text becomes a fixed
            // string.
            if (!CarnivalGeneralLogic.IsCarnivalInRankLast())
            {
                this._labelTitlePointText = LocalizationGeneralLogicData.GetLocalizationDescription(14402) + ":" + CarnivalGeneralLogic.GetCurPoint();
                this._labelRankText = string.Empty;
                this._labelLeftTimeText = LocalizationGeneralLogicData.GetLocalizationDescription(19977);
            }
            this._totalAwardCount = 1;
            // Replaces the Awake default for the first tab name. The second title is never read
            // because there is only one tab.
            this._card1Title = 14305;
            this._reward1Callback = new Action(this.OnReward1ButtonClick);
            this._buttonNum = 2;
            this._buttonFunction2 = new Action(this.OnIHButtonClick);
        }

        /// <summary>
        /// First tab callback. It records tab 0 and shows the rewards of the carnival top record.
        /// </summary>
        private void OnReward1ButtonClick()
        {
            _currentTab = 0;
            RankRewardItem rankRewardItem = CarnivalGeneralLogic.GetTopRecord();
            this.LoadAwardsRank(rankRewardItem);
        }

        /// <summary>
        /// Creates the reward box page only if no object with that name exists, then inits
        /// whichever one is found and destroys the map page. This panel itself stays open.
        /// </summary>
        private void OnIHButtonClick()
        {
            if (GameObject.Find("GeneralRewardBoxPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.GetFakeAssetBundle("MenusV2/Map/GeneralRewardBoxPageManager")).name = "GeneralRewardBoxPageManager";
            }
            GameObject.Find("GeneralRewardBoxPageManager").GetComponent<MonoGeneralRewardBoxPageManager>().Init(0, 2);
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Deep sea shows two reward tabs, sets the reward and first two button callbacks, and
        /// keeps the three-button count from Awake.
        /// </summary>
        public void LoadDeepSeaParam()
        {
            this._titleNameTextId = 14315;
            this._hasHelper = true;
            this._helperTitleTextId = 14353;
            this._helperContentTextId = 14354;
            // The point and rank labels first get one pair of prefixes. If the end-in-page check
            // below returns false, they are rebuilt with another pair and the time text is
            // replaced.
            this._labelTitlePointText = LocalizationGeneralLogicData.GetLocalizationDescription(19978) + ":" + DeepSeaGeneralLogic.DeepSeaTitlePoint;
            this._labelRankText = LocalizationGeneralLogicData.GetLocalizationDescription(14350) + ":" + DeepSeaGeneralLogic.DeepSeaRank;
            this._labelLeftTimeText = string.Empty;
            // During the event, the same D%/H%/M% template counts down to DeepSeaEndTime. Outside
            // the event, a fixed string is shown.
            if (DeepSeaGeneralLogic.IsInDeepSeaTime())
            {
                TimeSpan span = (TimeSpan)(DeepSeaGeneralLogic.DeepSeaEndTime - DateTime.Now);
                this._labelLeftTimeText = LocalizationGeneralLogicData.GetLocalizationDescription(14355).Replace("D%", span.Days.ToString()).Replace("H%", span.Hours.ToString()).Replace("M%", span.Minutes.ToString());
            }
            else
            {
                this._labelLeftTimeText = LocalizationGeneralLogicData.GetLocalizationDescription(14356);
            }
            if (!DeepSeaGeneralLogic.IsDeepSeaEndInPageShow())
            {
                this._labelTitlePointText = LocalizationGeneralLogicData.GetLocalizationDescription(19976) + ":" + DeepSeaGeneralLogic.DeepSeaTitlePoint;
                this._labelRankText = LocalizationGeneralLogicData.GetLocalizationDescription(14357) + ":" + DeepSeaGeneralLogic.DeepSeaRank;
                this._labelLeftTimeText = LocalizationGeneralLogicData.GetLocalizationDescription(19977);
            }
            // Two tabs, each loading a different reward list. Button1 and Button2 open the menu
            // bar, and Button3 still closes the panel, as set in Awake.
            this._totalAwardCount = 2;
            this._reward1Callback = new Action(this.OnTabReward1Clicked);
            this._reward2Callback = new Action(this.OnTabReward2Clicked);
            this._buttonFunction1 = new Action(this.OnButtonReward1Clicked);
            this._buttonFunction2 = new Action(this.OnButtonReward2Clicked);
        }

        /// <summary>
        /// Opens the deep-sea menu bar on its first tab, creating and naming it only if absent,
        /// then removes the map page. This panel is not destroyed here.
        /// </summary>
        private void OnButtonReward1Clicked()
        {
            if (GameObject.Find("DeepSeaMenuBar") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.GetFakeAssetBundle("MenusV2/Map/DeepSea/DeepSeaMenuBar")).name = "DeepSeaMenuBar";
            }
            GameObject.Find("DeepSeaMenuBar").GetComponent<MonoDeepSeaMenuBar>().SwitchTab(0);
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Same as OnButtonReward1Clicked, but switches the menu bar to tab 1.
        /// </summary>
        private void OnButtonReward2Clicked()
        {
            if (GameObject.Find("DeepSeaMenuBar") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.GetFakeAssetBundle("MenusV2/Map/DeepSea/DeepSeaMenuBar")).name = "DeepSeaMenuBar";
            }
            GameObject.Find("DeepSeaMenuBar").GetComponent<MonoDeepSeaMenuBar>().SwitchTab(1);
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Stores tab 0 in the static field and shows the personal rank rewards.
        /// </summary>
        private void OnTabReward1Clicked()
        {
            _currentTab = 0;
            RankRewardItem rankRewardItem = DeepSeaGeneralLogic.GetPersonalRankRewardItem();
            this.LoadAwardsRank(rankRewardItem);
        }

        /// <summary>
        /// Stores tab 1 and shows the reward detail for the current score.
        /// </summary>
        private void OnTabReward2Clicked()
        {
            _currentTab = 1;
            RankRewardItem rankRewardItem = DeepSeaGeneralLogic.GetCurrScoreRewardDetail();
            this.LoadAwardsRank(rankRewardItem);
        }
    }
}
