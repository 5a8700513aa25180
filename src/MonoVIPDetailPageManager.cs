/*
 * Runs the VIP detail screen, which shows one page per VIP level, each with a bonus scroller for
 * that level; arrow buttons or horizontal swipes switch between pages. Awake builds the arrows and
 * back button and adds IDs to the shared SKIP_AWARDS list. Init must then set the scanior and
 * starting page and create the Porter and Gesture; Start builds the info bar and first scroller
 * later, and Update uses the Porter without a null check. A page switch slides the old scroller
 * out and a new one in through the Porter. Update skips the whole frame while a system dialog is
 * up or a request is busy. Leaving returns to another menu or, after an award is shown or opened,
 * to an equipment or role detail page.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace QuavaVan
{
    public class MonoVIPDetailPageManager : MonoBehaviour
    {
        /// <summary>
        /// Width of one page in world units; the 1000f shifts in the arrow callbacks use the same
        /// value.
        /// </summary>
        private const int PageWidth = 1000;
        private const float PageAniTime = 0.5f;
        private const int NotOpenVIPLevelNextLevel = 10659;
        /// <summary>
        /// Localization key IDs: the first is the award dialog's title, the second its body, in
        /// which #1 is replaced in ChangeToAwardDetailPage.
        /// </summary>
        private const int VIPGetAwardSuccessInfo = 10470;
        private const int CurrentVIPGetAwardInfo = 10743;
        private GameObject m_pageManager;
        private BackButton m_backButton;
        /// <summary>
        /// Level of the page on screen. It stays between 1 and VIPGeneralLogicData.MAX_VIP_LEVEL
        /// because RefreshArrow hides the arrow that would leave that range and the swipe callbacks
        /// check both ends.
        /// </summary>
        private int m_PageFrame;
        /// <summary>
        /// Set by Init and passed on to the info bar, the store page and the detail pages; the
        /// values 5 and 6 pick the other back target in BackCallBack.
        /// </summary>
        private int m_scanior;
        private GameObject m_VIPInfoBar;
        private VIPArrowButton m_leftArrow;
        private VIPArrowButton m_rightArrow;
        private Porter m_porter;
        private Gesture m_gesture;
        /// <summary>
        /// Set by ShowGetAward; Update then waits until the award animation page is gone before it
        /// opens the detail page.
        /// </summary>
        private bool m_showGetAward;
        /// <summary>
        /// Award ID looked up for the VIP level in ShowGetAward and read again in Update once the
        /// animation has closed.
        /// </summary>
        private int m_awardID;
        /// <summary>
        /// Shared by every instance and by VIPBonusFrame, which asks for confirmation before
        /// claiming any award ID listed here; this class only adds to it.
        /// </summary>
        public static List<int> SKIP_AWARDS = new List<int>();

        public void Awake()
        {
            // left arrow.
            GameObject go = Instantiate(AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/VIP/VIPArrowButton")) as GameObject;
            // Both arrows sit 66 units inside the frame edges. For example, with a FRAME_WIDTH of
            // 960 the integer half is 480, so the left arrow is at x = -414 and the right one at
            // 414.
            go.transform.SetLocalX((float)(-GlobalVars.FRAME_WIDTH / 2 + 66));
            go.transform.SetLocalZ(-70f);
            go.transform.parent = transform;
            // This name matters: VIPArrowButton.OnGo keeps the Z scale for RightArrow and forces
            // it negative for any other name, which mirrors this arrow.
            go.name = "LeftArrow";
            this.m_leftArrow = new VIPArrowButton(LeftButtonCallBack, go.transform);
            this.m_leftArrow.BecomeVisible();

            // right arrow.
            go = Instantiate(AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/VIP/VIPArrowButton")) as GameObject;
            go.transform.SetLocalX((float)(GlobalVars.FRAME_WIDTH / 2 - 66));
            go.transform.SetLocalZ(-70f);
            go.transform.parent = transform;
            go.name = "RightArrow";
            this.m_rightArrow = new VIPArrowButton(RightButtonCallBack, go.transform);
            this.m_rightArrow.BecomeVisible();

            GameObject go2 = Instantiate(AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/General/BackButton")) as GameObject;
            this.m_backButton = new BackButton(go2.transform, BackCallBack);

            // An ID is added only when QueryEquipment returns something for it.
            if (EquipmentGeneralLogic.QueryEquipment(4002) != null)
            {
                SKIP_AWARDS.Add(4002);
            }
            if (EquipmentGeneralLogic.QueryEquipment(4003) != null)
            {
                SKIP_AWARDS.Add(4003);
            }
        }

        public void Init(int scanior)
        {
            m_scanior = scanior;
            // A VIP level of 0 opens on page 1, so the page number never starts at 0.
            this.m_PageFrame = VIPGeneralLogic.VIPLevel() != 0 ? VIPGeneralLogic.VIPLevel() : 1;
            this.RefreshArrow();
            this.m_porter = new Porter();
            this.m_gesture = new Gesture();
            this.m_gesture.AddSlideHorizontalListener(200f, ShowNextVIPLevelSwitchCallBack, ShowPreviousVIPLevelSwitchCallBack, null);
        }

        public void Init(int scanior, int selectedLevel)
        {
            // Running the one-argument Init first creates the Porter and Gesture. The page is then
            // replaced by selectedLevel, and the arrows are refreshed again for that page.
            this.Init(scanior);
            this.m_PageFrame = selectedLevel;
            this.RefreshArrow();
        }

        /// <summary>
        /// CreateScroller reads m_PageFrame, so Init has to run before Start for the scroller to be
        /// built for the right page.
        /// </summary>
        public void Start()
        {
            this.m_VIPInfoBar = (Instantiate(AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/VIP/VIPInfoBar")) as GameObject);
            this.m_VIPInfoBar.name = "VIPInfoBar";
            this.m_VIPInfoBar.GetComponent<MonoVIPInfoBar>().Init(this.m_scanior, false);
            this.CreateScroller();
        }

        public void CreateScroller()
        {
            // Each call creates a new scroller and overwrites m_pageManager, so this field no
            // longer points at the previous scroller.
            this.m_pageManager = (Instantiate(AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/VIP/VIPBonusScroller")) as GameObject);
            this.m_pageManager.GetComponent<MonoVIPBonusScroller>().Init(this.m_PageFrame);
        }

        public void DetailCallback()
        {
        }

        private void ShowNextVIPLevelSwitchCallBack(bool dialogResult)
        {
            // The swipe is ignored when the dialog result is false or when it would go past the
            // last page; the arrow callbacks themselves do not check the range.
            if (!dialogResult || this.m_PageFrame == VIPGeneralLogicData.MAX_VIP_LEVEL)
            {
                return;
            }
            this.RightButtonCallBack();
        }

        private void ShowPreviousVIPLevelSwitchCallBack(bool dialogResult)
        {
            if (!dialogResult || this.m_PageFrame == 1)
            {
                return;
            }
            this.LeftButtonCallBack();
        }

        public void LeftButtonCallBack()
        {
            // Nothing happens while a slide is still running, so page changes cannot start in the
            // middle of an animation.
            if (this.m_porter.IsMoving())
            {
                return;
            }
            // Worked case with scrollers created at x = 0: the old scroller slides from 0 to 1000.
            // The new one is built, shifted to -1000 and slides to 0. The lower level therefore
            // comes in from the left over 0.5 seconds.
            this.m_PageFrame--;
            this.RefreshArrow();
            this.m_porter.Move(this.m_pageManager, PageAniTime, this.m_pageManager.transform.position + new Vector3(1000f, 0f, 0f), 1);
            this.CreateScroller();
            this.m_pageManager.transform.position = this.m_pageManager.transform.position - new Vector3(1000f, 0f, 0f);
            this.m_porter.Move(this.m_pageManager, PageAniTime, this.m_pageManager.transform.position + new Vector3(1000f, 0f, 0f), 0);
        }

        public void RightButtonCallBack()
        {
            if (this.m_porter.IsMoving())
            {
                return;
            }
            // Mirror of LeftButtonCallBack: the old scroller slides 1000 to the left, and the new
            // one starts 1000 to the right and slides in. The higher level comes in from the
            // right.
            this.m_PageFrame++;
            this.RefreshArrow();
            this.m_porter.Move(this.m_pageManager, PageAniTime, this.m_pageManager.transform.position - new Vector3(1000f, 0f, 0f), 1);
            this.CreateScroller();
            this.m_pageManager.transform.position = this.m_pageManager.transform.position + new Vector3(1000f, 0f, 0f);
            this.m_porter.Move(this.m_pageManager, PageAniTime, this.m_pageManager.transform.position - new Vector3(1000f, 0f, 0f), 0);
        }

        /// <summary>
        /// Both arrows are shown except at the ends: page 1 hides the left arrow, and MAX_VIP_LEVEL
        /// hides the right one.
        /// </summary>
        private void RefreshArrow()
        {
            if (this.m_PageFrame == 1)
            {
                this.m_leftArrow.BecomeHidden();
            }
            else
            {
                this.m_leftArrow.BecomeVisible();
            }
            if (this.m_PageFrame == VIPGeneralLogicData.MAX_VIP_LEVEL)
            {
                this.m_rightArrow.BecomeHidden();
            }
            else
            {
                this.m_rightArrow.BecomeVisible();
            }
        }

        public void BackCallBack()
        {
            // Unity removes the GameObject only at the end of the frame, so m_scanior can still be
            // read below.
            this.Destroy();
            // For scanior 5 or 6, OtherTopBtnManager is created unless an object tagged
            // MachinePageManager exists. For any other value, a store page is created only if none
            // exists, and it is initialised with the same scanior.
            if (this.m_scanior == 5 || this.m_scanior == 6)
            {
                if ((UnityEngine.Object)GameObject.FindWithTag("MachinePageManager") == (UnityEngine.Object)null)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/Other/OtherTopBtnManager")) as GameObject;
                    gameObject.name = "OtherTopBtnManager";
                }
            }
            else if ((UnityEngine.Object)GameObject.Find("StoreItemBoxPageManager") == (UnityEngine.Object)null)
            {
                GameObject gameObject = UnityEngine.Object.Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/Other/StoreItemBoxPageManager")) as GameObject;
                gameObject.name = "StoreItemBoxPageManager";
                GameObject.Find("StoreItemBoxPageManager").GetComponent<MonoStoreItemBoxPageManager>().Init(this.m_scanior);
            }
        }
        public void Update()
        {
            // While any of these dialogs exists or a request is busy, the whole frame is skipped:
            // the slide animation pauses and no gesture or button input is read.
            if ((UnityEngine.Object)GameObject.FindWithTag("ConnectionDialog") != (UnityEngine.Object)null || (UnityEngine.Object)GameObject.FindWithTag("ErrorDialog") != (UnityEngine.Object)null || (UnityEngine.Object)GameObject.FindWithTag("ExceptionAlertDialog") != (UnityEngine.Object)null || (UnityEngine.Object)GameObject.FindWithTag("GeneralSingleButtonDialog") != (UnityEngine.Object)null || (UnityEngine.Object)GameObject.FindWithTag("GeneralDoubleButtonDialog") != (UnityEngine.Object)null || RequestStatusManager.IsBusy())
            {
                return;
            }
            this.m_porter.Recalculate();
            if (this.m_showGetAward)
            {
                // Once the award animation page is gone, this screen closes and the award opens in
                // a detail page instead.
                if ((UnityEngine.Object)GameObject.FindWithTag("EquipmentShowAniPageManager") == (UnityEngine.Object)null)
                {
                    this.Destroy();
                    if ((bool)GameObject.Find("GeneralFG"))
                    {
                        // GeneralFG is hidden by scaling it to zero, but only if it exists.
                        GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                    }
                    // The award is built with a count of 1; ChangeToAwardDetailPage uses the chip
                    // count table instead.
                    EquipmentMetaBase equipmentMetaBase = EquipmentMetaBase.Create(this.m_awardID, 1, 0, null, null, 0, 0, null, 0, 0, 0);
                    if (equipmentMetaBase != null)
                    {
                        // Good type 5 opens the role detail page with the equipment ID minus 4000
                        // and the argument 6. Any other type opens the equipment detail page with
                        // 24. Each page is created only if none exists, and both receive this
                        // scanior and page.
                        if (equipmentMetaBase.GetGoodType() == 5)
                        {
                            if ((UnityEngine.Object)GameObject.FindWithTag("RoleDetailPageManager") == (UnityEngine.Object)null)
                            {
                                GameObject gameObject = UnityEngine.Object.Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/Equipment/RoleDetailPageManager")) as GameObject;
                                gameObject.name = "RoleDetailPageManager";
                                GameObject.FindWithTag("RoleDetailPageManager").GetComponent<MonoRoleDetailPageManager>().Init(equipmentMetaBase.EquipID() - 4000, 6);
                                GameObject.FindWithTag("RoleDetailPageManager").GetComponent<MonoRoleDetailPageManager>().SetStoreScanior(this.m_scanior, this.m_PageFrame);
                            }
                        }
                        else
                        {
                            if ((UnityEngine.Object)GameObject.Find("EquipmentDetailPageManager") == (UnityEngine.Object)null)
                            {
                                GameObject gameObject = UnityEngine.Object.Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject;
                                gameObject.name = "EquipmentDetailPageManager";
                                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentMetaBase, 24);
                                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().SetStoreScanior(this.m_scanior, this.m_PageFrame);
                            }
                        }
                    }
                }
            }
            if (this.m_gesture != null)
            {
                this.m_gesture.CheckUpdate();
            }
            // The arrows are updated only when no slide is running, so they cannot be tapped
            // mid-animation; the back button is updated in either case.
            if (!this.m_porter.IsMoving())
            {
                if (this.m_leftArrow != null)
                {
                    this.m_leftArrow.RecalculateIfNeeded();
                }
                if (this.m_rightArrow != null)
                {
                    this.m_rightArrow.RecalculateIfNeeded();
                }
            }
            if (this.m_backButton != null)
            {
                this.m_backButton.RecalculateIfNeeded();
            }
        }

        public void Destroy()
        {
            // Each part is checked before it is torn down, so the method also works when some of
            // them were never built.
            if (this.m_backButton != null)
            {
                this.m_backButton.Destroy();
            }
            if (this.m_VIPInfoBar)
            {
                this.m_VIPInfoBar.GetComponent<MonoVIPInfoBar>().Destroy();
            }
            if (this.m_pageManager != null)
            {
                this.m_pageManager.GetComponent<MonoVIPBonusScroller>().Destroy();
            }
            if (this.m_porter != null)
            {
                this.m_porter.Destroy();
            }
            UnityEngine.Object.Destroy((UnityEngine.Object)base.gameObject);
        }

        public void OnDrawGizmos()
        {
            // Passes the editor's gizmo drawing on to the current scroller.
            if (this.m_pageManager != null)
            {
                this.m_pageManager.GetComponent<MonoVIPBonusScroller>().GizmosCore();
            }
        }

        public void ShowGetAward(int vipLevel)
        {
            // The table is indexed directly by level, so vipLevel must be a valid index of
            // VIPGiftAwardID.
            this.m_awardID = VIPGeneralLogicData.VIPGiftAwardID[vipLevel];
            // An ID of zero or below, or an ID listed in SKIP_AWARDS, shows no animation, and
            // m_showGetAward is left unchanged.
            if (this.m_awardID <= 0)
            {
                return;
            }
            if (MonoVIPDetailPageManager.SKIP_AWARDS.Contains(this.m_awardID))
            {
                return;
            }
            GameObject gameObject = UnityEngine.Object.Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/Equipment/EquipmentShowAniPageManager")) as GameObject;
            gameObject.name = "EquipmentShowAniPageManager";
            GameObject.FindWithTag("EquipmentShowAniPageManager").GetComponent<MonoEquipmentShowAniPageManager>().Init(this.m_awardID, 3);
            // From this point Update watches for the animation page to go away.
            this.m_showGetAward = true;
        }

        public void ChangeToAwardDetailPage(int vipLevel)
        {
            int id = VIPGeneralLogicData.VIPGiftAwardID[vipLevel];
            // Both tables are read with the same level, so each must have an entry for it.
            int count = VIPGeneralLogicData.VIPGiftChipCount[vipLevel];

            // Only an ID of exactly 0 stops here; other values go on to EquipmentMetaBase.Create.
            if (id == 0)
            {
                return;
            }
            EquipmentMetaBase equipmentMetaBase = EquipmentMetaBase.Create(id, count, 0, null, null, 0, 0, null, 0, 0, 0);
            if (equipmentMetaBase != null)
            {
                // Good type 5 keeps this screen open and shows a one-button dialog, and only when
                // no such dialog is already up. Any other type replaces this screen with the
                // equipment detail page.
                if (equipmentMetaBase.GetGoodType() == 5)
                {
                    if ((UnityEngine.Object)GameObject.FindWithTag("GeneralSingleButtonDialog") == (UnityEngine.Object)null)
                    {
                        string content = LocalizationGeneralLogicData.GetStringByKeyID(CurrentVIPGetAwardInfo);
                        string replacement = string.Empty;
                        // Only IDs 4002 and 4003 get a localized text for #1; any other ID
                        // replaces it with an empty string.
                        if (id == 4002)
                        {
                            replacement = LocalizationGeneralLogicData.GetStringByKeyID(10744);
                        }
                        else if (id == 4003)
                        {
                            replacement = LocalizationGeneralLogicData.GetStringByKeyID(10745);
                        }
                        // The pattern contains no special characters, so it matches the literal
                        // text #1, and Replace changes every occurrence of it.
                        var oRegex = new System.Text.RegularExpressions.Regex("#1");
                        if (oRegex.IsMatch(content))
                        {
                            content = oRegex.Replace(content, replacement);
                        }

                        GameObject gameObject = Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                        gameObject.GetComponent<MonoGeneralSingleButtonDialog>().Init(LocalizationGeneralLogicData.GetStringByKeyID(VIPGetAwardSuccessInfo), content, null);
                    }
                }
                else
                {
                    this.Destroy();
                    if ((UnityEngine.Object)GameObject.Find("EquipmentDetailPageManager") == (UnityEngine.Object)null)
                    {
                        GameObject gameObject = UnityEngine.Object.Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject;
                        gameObject.name = "EquipmentDetailPageManager";
                        // Good type 9 also passes the table's chip count to the detail page and
                        // sets the item's number from GetEquipmentNum; both happen before Init is
                        // called.
                        if (equipmentMetaBase.GetGoodType() == 9)
                        {
                            GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().SetDisplayPetChipNum(count);
                            equipmentMetaBase.SetNum(equipmentMetaBase.GetEquipmentNum());
                        }
                        GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentMetaBase, 24);
                        GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().SetStoreScanior(this.m_scanior, this.m_PageFrame);
                    }
                }
            }
        }
    }
}
