/*
 * Shows a deep-sea status panel with rank, score and time-left labels, two award tabs, and buttons
 * that lead to the rank or award pages of the deep-sea menu bar. Awake wraps the buttons, fills
 * the labels from DeepSeaGeneralLogic and builds the tabs, whose callbacks replace up to three
 * reward icons. Start binds the far-clipping and map depth changes, and Destroy unbinds them
 * whenever the panel closes. Update drives every button, tab, icon and the outside-touch listener,
 * except while a blocking dialog, chat window or helper dialog exists. The chosen award tab lives
 * in a static field, so a reopened panel shows it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoDeepSeaStatusPanel : MonoBehaviour
    {
        // Fields
        private const int s_deepSeaTextId = 0x2746;
        /// <summary>
        /// Localization text ids. Except the first, each is also written as a literal in Awake,
        /// InitTabs or HelperButtonCallBack, so changing a constant alone does not change the text
        /// shown.
        /// </summary>
        private const int s_currRankTextId = 0x4e0a;
        private const int s_currScoreTextId = 0x380e;
        private const int s_lastRankTextId = 0x4e08;
        private const int s_lastScoreTextId = 0x3815;
        private const int s_closedLeftTimeTextId = 0x4e09;
        private const int s_titleTextId = 0x37eb;
        private const int s_openLeftTimeTextId = 0x3813;
        private const int s_waitLeftTimeTextId = 0x4e07;
        private const int s_rankAwardTabTextId = 0x2a37;
        private const int s_scoreAwardTabTextId = 0x380f;
        private const int s_showRankButtonTextId = 0x28df;
        private const int s_showAwardButtonTextId = 0x4dea;
        private const int s_cancelButtonTextId = 0x271c;
        private const int s_helperDialogTitleTextId = 0x3811;
        private const int s_helperDialogContentTextId = 0x3812;
        private const int s_rankAwardTabIndex = 0;
        private const int s_layer = 1;
        private GeneralFunctionButtonBase m_HelperButton;
        private GeneralFunctionButtonBase m_ShowRankButton;
        private GeneralFunctionButtonBase m_ShowAwardButton;
        private GeneralFunctionButtonBase m_StatusCancelButton;
        private TabManagerBase m_TabManager;
        /// <summary>
        /// Icons of the current award tab, placed left, centre and right; each stays null when the
        /// reward list has no item for its slot.
        /// </summary>
        private SimpleRectButtonBase s_AwardIcon1;
        private SimpleRectButtonBase s_AwardIcon2;
        private SimpleRectButtonBase s_AwardIcon3;
        /// <summary>
        /// Receives touches through OnOutSide, which closes the panel.
        /// </summary>
        private TouchEventListener s_outSideListener;
        /// <summary>
        /// Static, so it outlives the panel. The tab callbacks write 0 or 1 into it, and InitTabs
        /// reads it to restore the last tab.
        /// </summary>
        private static int s_selectedAwardTab;

        // Methods
        public void Awake()
        {
            this.m_HelperButton = new GeneralFunctionButtonBase(base.transform.Find("HelperButton"), new Action(this.HelperButtonCallBack), 70, 70);
            this.m_ShowRankButton = new GeneralFunctionButtonBase(base.transform.Find("ShowRankButton"), new Action(this.ShowRankButtonCallBack), 0x80, 40);
            this.m_ShowAwardButton = new GeneralFunctionButtonBase(base.transform.Find("ShowAwardButton"), new Action(this.ShowAwardButtonCallBack), 0x80, 40);
            CommonMenuUIData.SetTextById(base.transform.Find("ShowRankButton/ButtonText"), 0x28df, CommonMenuUIData.GrayColor, true, new object[0]);
            CommonMenuUIData.SetTextById(base.transform.Find("ShowAwardButton/ButtonText"), 0x4dea, CommonMenuUIData.GrayColor, true, new object[0]);
            CommonMenuUIData.SetTextById(base.transform.Find("CancelButton/ButtonText"), 0x271c, CommonMenuUIData.GrayColor, true, new object[0]);
            this.m_StatusCancelButton = new GeneralFunctionButtonBase(base.transform.Find("CancelButton"), new Action(this.Destroy), 0x80, 40);
            // The listener is built on the panel's own transform with a 430 by 430 size, no first
            // callback and OnOutSide as the second.
            this.s_outSideListener = new TouchEventListener(base.transform, 430, 430, null, new TouchEventListener.OnTouchCallBack(this.OnOutSide));
            // These rank and score lines assume the player is in the deep sea; the check further
            // down replaces them otherwise.
            string str = LocalizationGeneralLogicData.GetTextById(0x4e0a) + ":" + DeepSeaGeneralLogic.GetCurrDeepSeaRank();
            string str2 = LocalizationGeneralLogicData.GetTextById(0x380e) + ":" + DeepSeaGeneralLogic.GetCurrDeepSeaScore();
            string str3 = string.Empty;
            // The D%, H% and M% placeholders are filled with the remaining days, hours and
            // minutes. For example, 1 day, 3 hours and 20 minutes left gives "1", "3" and "20".
            if (DeepSeaGeneralLogic.IsDuringOpenTime())
            {
                TimeSpan span = DeepSeaGeneralLogic.GetDeepSeaCloseDateTime() - DateTime.Now;
                str3 = LocalizationGeneralLogicData.GetTextById(0x3813).Replace("D%", span.Days.ToString()).Replace("H%", span.Hours.ToString()).Replace("M%", span.Minutes.ToString());
            }
            else
            {
                TimeSpan span2 = DeepSeaGeneralLogic.GetWaitForNextTime() - DateTime.Now;
                str3 = LocalizationGeneralLogicData.GetTextById(0x4e07).Replace("D%", span2.Days.ToString()).Replace("H%", span2.Hours.ToString()).Replace("M%", span2.Minutes.ToString());
            }
            // Outside the deep sea, this overrides all three strings built above. The left-time
            // label then shows a fixed text without a countdown, whichever time branch ran.
            if (!DeepSeaGeneralLogic.IsInDeepSea())
            {
                str = LocalizationGeneralLogicData.GetTextById(0x4e08) + ":" + DeepSeaGeneralLogic.GetCurrDeepSeaRank();
                str2 = LocalizationGeneralLogicData.GetTextById(0x3815) + ":" + DeepSeaGeneralLogic.GetCurrDeepSeaScore();
                str3 = LocalizationGeneralLogicData.GetTextById(0x4e09);
            }
            CommonMenuUIData.SetTextById(base.transform.Find("TitleLabel"), 0x37eb, CommonMenuUIData.DarkPinkColor, true, new object[0]);
            CommonMenuUIData.SetTextById(base.transform.Find("RankLabel"), str, CommonMenuUIData.LightGreenColor, true);
            CommonMenuUIData.SetTextById(base.transform.Find("ScoreLabel"), str2, CommonMenuUIData.LightGreenColor, true);
            CommonMenuUIData.SetTextById(base.transform.Find("LeftTimeLabel"), str3, CommonMenuUIData.LightGreenColor, true);
            // Tabs are set up last; switching to the stored tab runs its callback at once, which
            // creates the reward icons.
            this.InitTabs();
        }

        /// <summary>
        /// Object.Destroy removes the object only at the end of the frame. The unbinding undoes the
        /// two bindings made in Start, so every path that closes the panel goes through here.
        /// </summary>
        public void Destroy()
        {
            UnityEngine.Object.Destroy(base.gameObject);
            GeneralUIHelper.UnbindFarClippingBorderChange();
            GeneralUIHelper.UnBindMapDepthChange();
        }

        public void HelperButtonCallBack()
        {
            // The dialog is added as a new child each time; its title and content come from the
            // two helper text ids.
            GameObject obj2 = NGUIToolsEX.AddChild_NGUI("MenusV2/Map/HelperDialog");
            obj2.GetComponent<MonoHelperDialog>().SetTitleAndContent(0x3811, 0x3812);
        }

        private void InitTabs()
        {
            // Index 0 is the rank award tab and index 1 the score award tab. Each callback records
            // its index in s_selectedAwardTab.
            int pCount = 2;
            this.m_TabManager = new TabManagerBase(pCount);
            SingleTabBase[] tabArray = new SingleTabBase[pCount];
            Transform pParent = base.transform.Find("AwardTabManager");
            tabArray[0] = new AwardTab(new Action(this.ShowRankAward), pParent.Find("RankAwardTab/TabUp"), pParent.Find("RankAwardTab/TabDown"), 0, this.m_TabManager);
            tabArray[1] = new AwardTab(new Action(this.ShowScoreAward), pParent.Find("ScoreAwardTab/TabUp"), pParent.Find("ScoreAwardTab/TabDown"), 1, this.m_TabManager);
            CommonMenuUIData.SetTextById(pParent.Find("RankAwardTab/Name"), 0x2a37, CommonMenuUIData.LightGreenColor, true, new object[0]);
            CommonMenuUIData.SetTextById(pParent.Find("ScoreAwardTab/Name"), 0x380f, CommonMenuUIData.LightGreenColor, true, new object[0]);
            this.m_TabManager.SwitchTab(tabArray);
            // The array is handed to the manager first, then the stored index is selected, so a
            // panel opened earlier returns to the same tab.
            this.m_TabManager.SwitchTab(s_selectedAwardTab);
        }

        /// <summary>
        /// Builds one reward icon under AwardBackground at the given local position and returns it
        /// so Update can drive it and a tab switch can destroy it.
        /// </summary>
        private SimpleRectButtonBase InstantiateRewardItem(RewardItem rewardItem, Vector3 localPostion)
        {
            // Reward type 1 is equipment: it gets a 0.85-scaled frame that opens the equipment
            // detail page, and only this frame gets OnEquipping.
            if (rewardItem.GetRewardType() == 1)
            {
                EquipmentOnlyIconFrame frame = new EquipmentOnlyIconFrame(new EquipmentOnlyIconFrame.OnEquipment(this.OpenEquipmentDetail), rewardItem.GetRewardEquipmentId(), rewardItem.GetQuality(), rewardItem.GetItemType(), rewardItem.GetRewardAmount(), 0.85f, 1);
                frame.GetTransform().parent = base.transform.Find("AwardTabManager/AwardBackground");
                frame.GetTransform().localPosition = localPostion;
                frame.OnEquipping();
                return frame;
            }
            // Types 2 and above share the non-equipment frame, which receives the type itself; a
            // type of 0 or below throws.
            if (rewardItem.GetRewardType() >= 2)
            {
                NonEquipmentOnlyIconFrame frame2 = new NonEquipmentOnlyIconFrame(new NonEquipmentOnlyIconFrame.OnClick(this.OpenNonEquipmentDetail), rewardItem.GetRewardType(), 1f, rewardItem.GetRewardAmount(), 1);
                frame2.GetTransform().parent = base.transform.Find("AwardTabManager/AwardBackground");
                frame2.GetTransform().localPosition = localPostion;
                return frame2;
            }
            throw new MoleExceptions.InvalidStateException("Unknown type:" + rewardItem.GetRewardType());
        }

        private void OnOutSide(bool isClickUp, TouchEventListener listener)
        {
            // Only a call with isClickUp false closes the panel.
            if (!isClickUp)
            {
                this.Destroy();
            }
        }

        /// <summary>
        /// Closes this panel and the map page, then opens the equipment detail page unless one
        /// named EquipmentDetailPageManager already exists.
        /// </summary>
        private void OpenEquipmentDetail(EquipmentMetaBase em)
        {
            this.Destroy();
            if (GameObject.FindWithTag("MapPageManager") != null)
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            if (GameObject.Find("EquipmentDetailPageManager") == null)
            {
                // The instance is renamed so the name check above finds it later; the component is
                // then looked up by tag.
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                MonoEquipmentDetailPageManager component = GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
                component.Init(em, 50);
            }
        }

        /// <summary>
        /// Same sequence as OpenEquipmentDetail, but for non-equipment rewards, keyed by reward
        /// type and looked up by name.
        /// </summary>
        private void OpenNonEquipmentDetail(int rewardItemType)
        {
            this.Destroy();
            if (GameObject.FindWithTag("MapPageManager") != null)
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            if (GameObject.Find("NonEquipmentDetailPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/General/NonEquipmentDetailPageManager")).name = "NonEquipmentDetailPageManager";
                GameObject.Find("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(rewardItemType, 7);
            }
        }

        /// <summary>
        /// Reuses an existing DeepSeaMenuBar or creates one, renaming it so the Find below
        /// succeeds. It then switches the bar to tab 1 and closes the map page.
        /// </summary>
        private void ShowAwardButtonCallBack()
        {
            if (GameObject.Find("DeepSeaMenuBar") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/Map/DeepSea/DeepSeaMenuBar")).name = "DeepSeaMenuBar";
            }
            GameObject.Find("DeepSeaMenuBar").GetComponent<MonoDeepSeaMenuBar>().SwitchTab(1);
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Destroys the previous icons and nulls the fields before building new ones, so Update
        /// never drives a destroyed icon. Items after the third are not shown.
        /// </summary>
        private void ShowRankAward()
        {
            s_selectedAwardTab = 0;
            if (this.s_AwardIcon1 != null)
            {
                this.s_AwardIcon1.Destroy();
            }
            this.s_AwardIcon1 = null;
            if (this.s_AwardIcon2 != null)
            {
                this.s_AwardIcon2.Destroy();
            }
            this.s_AwardIcon2 = null;
            if (this.s_AwardIcon3 != null)
            {
                this.s_AwardIcon3.Destroy();
            }
            this.s_AwardIcon3 = null;
            RankRewardItem item = DeepSeaGeneralLogic.GetCurrRankRewardDetail();
            // A null detail, null list or empty list leaves the award area empty.
            if (item != null)
            {
                List<RewardItem> list = item.GetRewardItems();
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        // Slots sit at x = -130, 0 and 130; with two items, only the left and
                        // centre icons appear.
                        this.s_AwardIcon1 = this.InstantiateRewardItem(list[0], new Vector3(-130f, -5f, -0.5f));
                    }
                    if (list.Count > 1)
                    {
                        this.s_AwardIcon2 = this.InstantiateRewardItem(list[1], new Vector3(0f, -5f, -0.5f));
                    }
                    if (list.Count > 2)
                    {
                        this.s_AwardIcon3 = this.InstantiateRewardItem(list[2], new Vector3(130f, -5f, -0.5f));
                    }
                }
            }
        }

        /// <summary>
        /// Same as ShowAwardButtonCallBack, but switches the menu bar to tab 0.
        /// </summary>
        private void ShowRankButtonCallBack()
        {
            if (GameObject.Find("DeepSeaMenuBar") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadUIPrefabByAssetPath("MenusV2/Map/DeepSea/DeepSeaMenuBar")).name = "DeepSeaMenuBar";
            }
            GameObject.Find("DeepSeaMenuBar").GetComponent<MonoDeepSeaMenuBar>().SwitchTab(0);
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
        }

        /// <summary>
        /// Mirrors ShowRankAward, but uses the score reward detail and stores index 1.
        /// </summary>
        private void ShowScoreAward()
        {
            s_selectedAwardTab = 1;
            if (this.s_AwardIcon1 != null)
            {
                this.s_AwardIcon1.Destroy();
            }
            this.s_AwardIcon1 = null;
            if (this.s_AwardIcon2 != null)
            {
                this.s_AwardIcon2.Destroy();
            }
            this.s_AwardIcon2 = null;
            if (this.s_AwardIcon3 != null)
            {
                this.s_AwardIcon3.Destroy();
            }
            this.s_AwardIcon3 = null;
            RankRewardItem item = DeepSeaGeneralLogic.GetCurrScoreRewardDetail();
            if (item != null)
            {
                List<RewardItem> list = item.GetRewardItems();
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        this.s_AwardIcon1 = this.InstantiateRewardItem(list[0], new Vector3(-130f, -5f, -0.5f));
                    }
                    if (list.Count > 1)
                    {
                        this.s_AwardIcon2 = this.InstantiateRewardItem(list[1], new Vector3(0f, -5f, -0.5f));
                    }
                    if (list.Count > 2)
                    {
                        this.s_AwardIcon3 = this.InstantiateRewardItem(list[2], new Vector3(130f, -5f, -0.5f));
                    }
                }
            }
        }

        public void Start()
        {
            // Paired with the unbind calls in Destroy.
            GeneralUIHelper.BindFarClippingBorderChange(99f);
            GeneralUIHelper.BindMapDepthChange(new Vector3(1.2f, 1.2f, 1.2f));
        }

        public void Update()
        {
            // No input is processed while any of these six dialog tags is present.
            if (((GameObject.FindWithTag("ConnectionDialog") == null) && (GameObject.FindWithTag("ErrorDialog") == null)) && (((GameObject.FindWithTag("ExceptionAlertDialog") == null) && (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)) && ((GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) && (GameObject.FindWithTag("StoryDialog") == null))))
            {
                // A chat window or world helper dialog also blocks input.
                if ((GameObject.FindWithTag("ChatWindow") != null) || (GameObject.FindWithTag("InsideWorldHelperDialog") != null))
                {
                    return;
                }
                if (this.m_HelperButton != null)
                {
                    this.m_HelperButton.Update();
                }
                if (this.m_ShowRankButton != null)
                {
                    this.m_ShowRankButton.Update();
                }
                if (this.m_ShowAwardButton != null)
                {
                    this.m_ShowAwardButton.Update();
                }
                if (this.m_StatusCancelButton != null)
                {
                    this.m_StatusCancelButton.Update();
                }
                if (this.m_TabManager != null)
                {
                    this.m_TabManager.Update();
                }
                if (this.s_AwardIcon1 != null)
                {
                    this.s_AwardIcon1.Update();
                }
                if (this.s_AwardIcon2 != null)
                {
                    this.s_AwardIcon2.Update();
                }
                if (this.s_AwardIcon3 != null)
                {
                    this.s_AwardIcon3.Update();
                }
                // The outside listener is updated after the buttons, tabs and icons.
                if (this.s_outSideListener != null)
                {
                    this.s_outSideListener.UpdateNGUIButton();
                }
            }
        }
    }
}
