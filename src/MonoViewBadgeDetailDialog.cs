/*
 * Shows a popup describing one badge level, then wires its buttons according to where it was
 * opened from. Init fills the labels, shows the next level's text when one exists, spawns a back
 * button, sets the icon and picks a button layout from scanior; Update then polls those buttons
 * each frame unless another dialog or a pending request is up. Upgrading spans several calls:
 * UpgradeCallBack asks for confirmation, UpgradeAssetDownLoadCallBack raises the upgrade flag in
 * RequestStatusManager, Update turns that flag into a completion dialog, and BadgeUpgradeDone
 * closes the popup and requests the badge list. Destroy hides the shared GeneralFG backdrop that
 * Init scaled up.
 */
using UnityEngine;
using System.Text.RegularExpressions;

namespace QuavaVan
{
    public class MonoViewBadgeDetailDialog : MonoBehaviour
    {
        /// <summary>
        /// Values for scanior in Init; each selects a button layout, and any other value makes Init
        /// throw only after the labels, icon and back button are already built.
        /// </summary>
        public const int FROM_BADGE_BOX = 1;
        public const int FROM_MY_COMMUNITY = 2;
        public const int FROM_CREATE_COMMUNITY = 3;
        public const int FROM_VIEW_BADGE = 4;

        private const int TID_LEVEL   = 10024;
        private const int TID_JOINED  = 10558;
        private const int TID_RQD     = 10559;
        private const int TID_SET     = 10560;
        private const int TID_BACK    = 10012;
        private const int TID_SUCCESS = 10470;
        private const int TID_FAIL    = 10574;
        private const int TID_LVUP    = 10586;
        private const int TID_DONE    = 10593;
        private const int TID_UPCOMPT = 10599;
        private const int TID_NEXTLV  = 10645;
        private const int TID_VIEW    = 10646;

        /// <summary>
        /// Holds the scanior passed to Init; read only by the layout switch.
        /// </summary>
        private int             fromWhere;
        /// <summary>
        /// Any of the four buttons may stay null depending on the layout; Update polls only the
        /// non-null ones, so a hidden button that was never constructed cannot fire.
        /// </summary>
        private GeneralLongFunctionButton  setButton;
        private BackButton              backButton;
        private GeneralShortFunctionButton     upgradeButton;
        private GeneralLongFunctionButton    viewButton;

        /// <summary>
        /// community is read by SetupSetButton, so it must be non-null for the FROM_BADGE_BOX and
        /// FROM_CREATE_COMMUNITY layouts; communityEdit is read by SetBadgeCallBack.
        /// </summary>
        private CommunityItem           community;
        private CommunityEditItem       communityEdit;
        private BadgeItem               badgeItem;  //this item contains the detail for this era badge


        public void Awake()
        {
        }

        public void Init(BadgeItem badgeItem, CommunityItem community, CommunityEditItem communityEdit, int scanior)
        {
            //scanior: which layout does this part stands for

            fromWhere = scanior;

            this.badgeItem = badgeItem;
            this.community = community;
            this.communityEdit = communityEdit;

            // GeneralFG is a backdrop found by name and shown here; Destroy hides it again, so
            // closing the popup any other way would leave it visible.
            GameObject blackBG = GameObject.Find("GeneralFG");
            blackBG.transform.localScale = CommonMenuUIData.REGULAR_ITEM_SCALE;

            CommonMenuUIData.SetLabel(transform.Find("LVText"), LocalizationGeneralLogicData.GetContentById(TID_LEVEL) +
                                                                badgeItem.GetLevel() + "/" + badgeItem.GetMaxLevel(),
                                                                CommonMenuUIData.L_POPUP_ITEM, true);
            CommonMenuUIData.SetLabel(transform.Find("NameText"), LocalizationGeneralLogicData.GetContentById(badgeItem.GetCname()),
                                                               CommonMenuUIData.L_POPUP_ITEM, true);

            // A second BadgeItem for level + 1 supplies the next level's text; at max level there
            // is no next level to build, so only the current text is shown.
            if (badgeItem.GetLevel() < badgeItem.GetMaxLevel())   //not the max level
            {
                //get next badge information
                BadgeItem nextBadgeItem = new BadgeItem(badgeItem.GetBadgeId(), badgeItem.GetLevel() + 1);
                string combinedText = LocalizationGeneralLogicData.GetContentById(TID_JOINED) + badgeItem.GetCntt() +
                                      "\n\n" + LocalizationGeneralLogicData.GetContentById(TID_NEXTLV) + nextBadgeItem.GetCntt();
                CommonMenuUIData.SetLabel(transform.Find("DescriptionText"), combinedText,
                                          CommonMenuUIData.L_POPUP_ITEM, true);
                // Oversized text is shrunk by line count. Example: two descriptions of three lines
                // each split into 3 + 1 blank + 3 = 7 pieces, which exceeds 6 and sets the scale
                // to 6.5; two-line descriptions give 5 pieces and keep the default scale.
                string[] lines = combinedText.Split(new char[] { '\n' });
                if (lines.Length > 6)
                {
                    transform.Find("DescriptionText").localScale = Vector3.one * 6.5f;
                }
            }
            else
            {
                //already the highest level
                CommonMenuUIData.SetLabel(transform.Find("DescriptionText"),
                                          LocalizationGeneralLogicData.GetContentById(TID_JOINED) + badgeItem.GetCntt(),
                                          CommonMenuUIData.L_POPUP_ITEM, true);
            }

            // The back button is a separate prefab instance rather than a child found by path, so
            // Destroy releases it; the small negative z keeps it in front of the popup.
            GameObject g = Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/General/BackButton")) as GameObject;
            backButton = new BackButton(g.transform, BackCallBack);
            TransformExtension.SetZ(g.transform, -0.01f);

            SetIcon(badgeItem.GetRalc());

            //由fromWhere判断，从badgebox的话左侧按键为升级，而换个角度从社群来的话就不存在升级一说，只有设置
            switch (fromWhere)
            {
                // From the badge box both setting and upgrading are offered.
                case FROM_BADGE_BOX:
                    {
                        SetupSetButton();
                        upgradeButton = new GeneralShortFunctionButton(
                            transform.Find("UpgradeButton"),
                            UpgradeCallBack);
                        CommonMenuUIData.SetLabel(transform.Find("UpgradeButton/ButtonText"),
                                                  LocalizationGeneralLogicData.GetContentById(TID_LVUP),
                                                  CommonMenuUIData.L_POPUP_ITEM, true);
                    }
                    break;
                // When creating a community only setting is offered; the upgrade button is hidden
                // by zero scale and the set button is moved to x = 0 to sit alone in the middle.
                case FROM_CREATE_COMMUNITY:
                    {
                        SetupSetButton();
                        upgradeButton = null;
                        transform.Find("UpgradeButton").localScale = Vector3.zero;
                        TransformExtension.SetX(transform.Find("SetBadgeButton"), 0f);
                    }
                    break;
                // From the player's community the set button's slot is reused as a view button
                // with its own label, while setButton stays null so only viewButton receives
                // input.
                case FROM_MY_COMMUNITY:
                    {
                        setButton = null;
                        upgradeButton = null;
                        transform.Find("UpgradeButton").localScale = Vector3.zero;
                        TransformExtension.SetX(transform.Find("SetBadgeButton"), 0f);
                        viewButton = new GeneralLongFunctionButton(
                            transform.Find("SetBadgeButton"), ViewBadgeCallBack);
                        CommonMenuUIData.SetLabel(transform.Find("SetBadgeButton/ButtonText"),
                                                  LocalizationGeneralLogicData.GetContentById(TID_VIEW),
                                                  CommonMenuUIData.L_POPUP_ITEM, true);
                    }
                    break;
                // Viewing only: both action buttons are hidden and only the back button stays
                // usable.
                case FROM_VIEW_BADGE:
                    {
                        setButton = null;
                        upgradeButton = null;
                        transform.Find("SetBadgeButton").localScale = Vector3.zero;
                        transform.Find("UpgradeButton").localScale = Vector3.zero;
                    }
                    break;
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }

        /// <summary>
        /// Builds the set button as active or disabled by comparing the community's level with the
        /// badge's required level. Example: community level 3 and required 5 gives a disabled
        /// button whose label is the TID_RQD text with every "#1" replaced by 5; level 5 or above
        /// gives an active button calling SetBadgeCallBack.
        /// </summary>
        public void SetupSetButton()
        {
            if (community.GetLv() >= badgeItem.GetReqd())    //the selected community is qualified
            {
                setButton = new GeneralLongFunctionButton(
                transform.Find("SetBadgeButton"),
                SetBadgeCallBack);
                CommonMenuUIData.SetLabel(transform.Find("SetBadgeButton/ButtonText"),
                                          TID_SET,
                                          CommonMenuUIData.L_POPUP_ITEM, true);

            }
            else
            {
                string tempString = LocalizationGeneralLogicData.GetContentById(TID_RQD);
                Regex regex = new Regex("#1");
                if (regex.IsMatch(tempString))
                    tempString = regex.Replace(tempString, string.Empty + badgeItem.GetReqd());
                // The disabled button is still constructed, with a null callback, so the field is
                // non-null and Update keeps polling it.
                setButton = new GeneralLongFunctionButton(
                transform.Find("SetBadgeButton"),
                null);
                CommonMenuUIData.SetLabel(transform.Find("SetBadgeButton/ButtonText"), tempString, CommonMenuUIData.L_POPUP_ITEM, true);
                setButton.Disable();

            }
        }


        /// <summary>
        /// Maps iconID to texture coordinates on the existing Icon mesh; the texture's pixel size
        /// is read first because GetUVFromIconID needs it to compute the UVs.
        /// </summary>
        public void SetIcon(int iconID)
        {


            int width = transform.Find("Icon").renderer.material.mainTexture.width;
            int height = transform.Find("Icon").renderer.material.mainTexture.height;

            transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv =
                CommunityGeneralLogicData.GetUVFromIconID(iconID, width, height);
        }


        /// <summary>
        /// Skips all input while any blocking dialog exists or a request is in flight, including
        /// the upgrade request, so buttons under a popup cannot be pressed through it.
        /// </summary>
        public void Update()
        {
            //don't have to trigger any button if it is showing some error message
            if (GameObject.FindWithTag("ConnectionDialog") != null
                || GameObject.FindWithTag("ErrorDialog") != null
                || GameObject.FindWithTag("ExceptionAlertDialog") != null
                || GameObject.FindWithTag("GeneralSingleButtonDialog") != null
                || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null
                || RequestStatusManager.GetSendOrReceiveDataChangeByBool() || RequestStatusManager.GetSendStatusByInt(RequestStatusManager.UPGRADE_BADGE_REQUEST_ID))
            {
                return;
            }


            // The upgrade flag raised through UpgradeAssetDownLoadCallBack becomes a completion
            // dialog whose button calls BadgeUpgradeDone; while that dialog exists the early
            // return above keeps this block from running again.
            if (RequestStatusManager.GetIsDataChangeByInt(RequestStatusManager.UPGRADE_BADGE_REQUEST_ID))
            {
                RequestStatusManager.SetIsDataChangeByInt(RequestStatusManager.UPGRADE_BADGE_REQUEST_ID);

                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    GameObject obj =
                        Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                    obj.GetComponent<MonoGeneralSingleButtonDialog>().Init(
                        LocalizationGeneralLogicData.GetContentById(TID_LVUP),
                        LocalizationGeneralLogicData.GetContentById(TID_DONE),
                        BadgeUpgradeDone);
                    obj.name = "GeneralSingleButtonDialog";
                    // A z of -2 puts the dialog in front of this popup and its back button.
                    TransformExtension.SetZ(obj.transform, -2f);
                }
            }
            else if (RequestStatusManager.GetReceiveStatusByInt(RequestStatusManager.UPGRADE_BADGE_REQUEST_ID))
            {
            }


            if (setButton != null)
            {
                setButton.HandleInput();
            }
            if (backButton != null)
            {
                backButton.HandleInput();
            }
            if (upgradeButton != null)
            {
                upgradeButton.HandleInput();
            }
            if (viewButton != null)
            {
                viewButton.HandleInput();
            }

        }

        /// <summary>
        /// Unity removes the GameObject only at the end of the frame, so callers such as
        /// SetBadgeCallBack and BadgeUpgradeDone can keep running code after calling this.
        /// </summary>
        public void Destroy()
        {
            if (backButton != null)
            {
                backButton.Release();
                backButton = null;
            }
            Destroy(gameObject);

            GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
        }




        /// <summary>
        /// Applies this badge to the community being edited. If it is already the applied badge, a
        /// single-button dialog is shown and the popup stays open; otherwise the popup closes, the
        /// badge ID is stored in communityEdit and an open badge box page, if any, refreshes its
        /// selection.
        /// </summary>
        public void SetBadgeCallBack()
        {
            if (communityEdit.GetApplyMID() == this.badgeItem.GetBadgeId())
            {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    Object obj =
                        Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/General/GeneralSingleButtonDialog"));
                    obj.name = "GeneralSingleButtonDialog";
                    // The new dialog is looked up by tag, so the tag must come from the prefab;
                    // setting the name does not set it.
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>()
                        .Init(TID_SUCCESS, TID_FAIL, null);
                }
                return;
            }

            // Destroy runs first, but the GameObject is removed only at end of frame, so the lines
            // below still execute.
            Destroy(); //destroy itself
            communityEdit.SetApplyMID(this.badgeItem.GetBadgeId());

            if (GameObject.FindWithTag("BadgeBoxPageManager"))
            {
                GameObject.FindWithTag("BadgeBoxPageManager").GetComponent<MonoBadgeBoxPageManager>().RefreshSelected();
            }
        }
        public void BackCallBack()
        {
            Destroy();
        }

        /// <summary>
        /// Asks for confirmation before upgrading; the prompt is the TID_UPCOMPT text with "#1"
        /// replaced by the badge's GetLvup value, and UpgradeAssetDownLoadCallBack is handed to the
        /// dialog as its callback. The null check stops a second confirmation from stacking.
        /// </summary>
        public void UpgradeCallBack()
        {
            if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
            {
                string tempString = LocalizationGeneralLogicData.GetContentById(TID_UPCOMPT);
                Regex regex = new Regex("#1");
                if (regex.IsMatch(tempString))
                    tempString = regex.Replace(tempString, string.Empty + badgeItem.GetLvup());

                GameObject obj =
                    Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/General/GeneralDoubleButtonDialog")) 
                            as GameObject;
                obj.GetComponent<MonoGeneralDoubleButtonDialog>().Init(
                    LocalizationGeneralLogicData.GetContentById(TID_LVUP),
                    tempString,
                    null,
                    null,
                    LocalizationGeneralLogicData.GetContentById(10006), //TEXT_Q
                    LocalizationGeneralLogicData.GetContentById(10012), //TEXT_QUIT
                    UpgradeAssetDownLoadCallBack);
                obj.name = "GeneralDoubleButtonDialog";
                TransformExtension.SetZ(obj.transform, -2f);
            }
        }

        /// <summary>
        /// Final step of the upgrade flow, reached from the completion dialog raised in Update:
        /// closes the popup, then sends a badge list request.
        /// </summary>
        public void BadgeUpgradeDone()
        {
            Destroy();

            //deal with networking stuff
            GetBadgeListWritePacket wPacket = new GetBadgeListWritePacket();
            MonoNetworkManagerV2.GetInstance().SendPack(wPacket);
        }
        /// <summary>
        /// Sends a badge list request and disables the view button so it cannot be pressed again;
        /// the popup itself stays open.
        /// </summary>
        public void ViewBadgeCallBack()
        {
            GetBadgeListWritePacket wPacket = new GetBadgeListWritePacket();
            bool result = MonoNetworkManagerV2.GetInstance().SendPack(wPacket);
            viewButton.Disable();
        }

        /// <summary>
        /// Marks the upgrade for this badge in RequestStatusManager; Update reads the status of
        /// UPGRADE_BADGE_REQUEST_ID to block input and to show the completion dialog.
        /// </summary>
        private void UpgradeAssetDownLoadCallBack()
        {
            RequestStatusManager.SetIsDataChangeForBadgeUpgrade(badgeItem.GetBadgeId());
        }
    }
}
