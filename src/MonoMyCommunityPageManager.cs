/*
 * Builds the player's community page inside one vertical scroller: a detail frame for the current
 * community, followed by a two-column grid of member frames. A member-count label is kept at scene
 * level, outside this object. Awake creates the three buttons, Init and Refresh fill the scroller
 * from CommunityGeneralLogic.GetCurrentCommunity, and Update routes input while no listed dialog
 * exists. The scroll offset goes to a static field before each rebuild or teardown and is applied
 * again after setup. Most handlers call Destroy before opening another page or map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The player's own group page: a detail frame at the top, a two-column member grid below it, a
    /// member count label, and buttons for back, the group stage and the group's settings.
    /// </summary>
    public class MonoMyCommunityPageManager : MonoBehaviour
    {
        public const int MEMBER_TEXT_ID = 10479;
        public const int JUMP_TO_COMMUNITY_STAGE_BUTTON_TEXT_ID = 10757;
        private const int MEMBER_COLUMN = 2;
        private const int MEMBER_FRAME_X_INTERVAL = 410;
        private const int MEMBER_FRAME_Y_INTERVAL = 0x87;
        private const int MANAGEMENT_TEXT_X_OFFSET = 0x19;
        private const int MANAGEMENT_TEXT_Y_OFFSET = 0x5f;
        private const int INITIAL_POSITION_X = -170;
        private const int INITIAL_POSITION_Y = 280;
        public const int TOP_RESTRICT = 230;
        public const int TOP_RESTRICT_IPAD = 230;
        public const int TOP_RESTRICT_IPHONE_5 = 230;
        public const float MOVE_RATIO = 1f;
        private const int TOP_OFFSET = 140;
        private const int TOP_OFFSET_IPAD = 0x94;
        private const int TOP_OFFSET_IPHONE_5 = 140;
        private const int BOTTOM_OFFSET = 20;
        private const int BOTTOM_OFFSET_IPAD = 20;
        private const int BOTTOM_OFFSET_IPHONE_5 = 20;
        private VerticalScrollerBase menuScroller;
        private CommunityDetailFrame communityDetailFrame;
        private List<MemberFrame> memberFrameList;
        private BackButton backButton;
        private GeneralFunctionButtonBase jumpToCommunityStageButton;
        private GeneralShortFunctionButton setupButton;
        /// <summary>
        /// Shared by all instances and kept after Destroy. A value of 0 means no restore is
        /// attempted.
        /// </summary>
        private static float _CURRENT_POSITION_ = 0f;

        public void Awake()
        {
            if (GlobalVars.GetScreenResolution() == 2)
            {
                // Only the fourth argument changes with resolution: height/2 - 148 for resolution
                // 2, height/2 - 140 otherwise.
                this.menuScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 148, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            else if (GlobalVars.GetScreenResolution() == 3)
            {
                this.menuScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 140, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            else
            {
                this.menuScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 140, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            this.communityDetailFrame = null;
            this.memberFrameList = new List<MemberFrame>();
            GameObject buttonObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/BackButton")) as GameObject;
            this.backButton = new BackButton(buttonObject.transform, new Action(this.BackCallBack));
            GameObject obj3 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/CommunityStageButton")) as GameObject;
            CommonMenuUIData.SetFontString(obj3.transform.Find("ButtonText"), JUMP_TO_COMMUNITY_STAGE_BUTTON_TEXT_ID, CommonMenuUIData.LabelEventButtonStyle, true, new object[0]);
            // The stage button is placed relative to the back button, 2 to the right and 74 below,
            // so it must come after the back button exists.
            obj3.transform.position = this.backButton.GetButtonTrans().position + new Vector3(2f, -74f, 0f);
            this.jumpToCommunityStageButton = new GeneralFunctionButtonBase(obj3.transform, new Action(this.JumpToCommunityStage), 100, 60);
            // The page prefab must have a child named SetupButton.
            this.setupButton = new GeneralShortFunctionButton(base.transform.Find("SetupButton"), new Action(this.SetupCommunityCallBack));
        }

        public void Init()
        {
            // Init and Refresh share SetupCommunityDetail. Refresh also clears what is already in
            // the scroller.
            this.SetupCommunityDetail();
        }

        public void SetupCommunityDetail()
        {
            int j;
            CommunityItem currentCommunity = CommunityGeneralLogic.GetCurrentCommunity();
            // With no current community nothing is added, not even the member-count label.
            if (currentCommunity == null)
            {
                return;
            }
            this.communityDetailFrame = new CommunityDetailFrame(currentCommunity);
            this.AddCommunityDetailFrame(this.communityDetailFrame);
            List<MemberItem> memberMedalItemList = currentCommunity.GetMemberMedalItemList();
            // Members are keyed by user id as a string, so a user already in the scroller, or
            // listed twice, gets only one frame.
            for (j = 0; j < memberMedalItemList.Count; j++)
            {
                if (this.menuScroller.FindScrollFrameById("" + memberMedalItemList[j].GetUserId()))
                {
                    continue;
                }
                // Unlike on the ranking page, each frame gets a new delegate bound to this
                // instance.
                MemberFrame memberFrame = new MemberFrame(new OnClickMemberFrame(this.MemberFrameButtonCallBack), memberMedalItemList[j]);
                memberFrame.SetFont(memberMedalItemList[j].GetPlayerNickname());
                memberFrame.SetLevel(memberMedalItemList[j].GetPlayerLevel());
                this.AddMemberFrame(memberFrame);
            }
            // The label is reused by name if present, so a Refresh only rewrites its text. On
            // first use the friend-list content prefab is loaded, named MemberListContent and
            // placed at (width/2, -height/2, 150).
            GameObject obj2 = GameObject.Find("MemberListContent");
            if (obj2 == null)
            {
                obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Friend/FriendListContent")) as GameObject;
                obj2.name = "MemberListContent";
                obj2.transform.position = new Vector3((float) (GlobalVars.GetScreenWidth() / 2), (float) (-GlobalVars.GetScreenHeight() / 2), 150f);
            }
            Transform trans = obj2.transform.Find("DespText");
            // For example, 12 members with a limit of 30 gives the MEMBER_TEXT_ID text followed by
            // " 12 / 30".
            string text = LocalizationGeneralLogicData.GetTextContentByID(MEMBER_TEXT_ID) + " " + currentCommunity.GetCommunityMemberCount() + " / " + currentCommunity.GetCommunityMemberCountLimit();
            CommonMenuUIData.SetFontString(trans, text, CommonMenuUIData.LabelMainMenuBlueAlignmentRightStyle, true);
            this.ShowCurrentPositionData();
        }

        public void Refresh()
        {
            this.SaveCurrentPositionData();
            if (this.communityDetailFrame != null)
            {
                this.communityDetailFrame.Dispose();
            }
            // Every frame is disposed and the scroller cleared before SetupCommunityDetail runs,
            // so its id check starts from an empty scroller.
            for (int i = 0; i < this.memberFrameList.Count; i++)
            {
                this.memberFrameList[i].Dispose();
            }
            this.memberFrameList.Clear();
            this.menuScroller.Clear();
            this.SetupCommunityDetail();
        }

        public void Start()
        {
        }

        public void Update()
        {
            // Besides the shared dialogs, this page also pauses while a member detail, friend
            // detail or badge detail view is open.
            if (((GameObject.FindWithTag("ConnectionDialog") == null) && (GameObject.FindWithTag("ErrorDialog") == null)) && (((GameObject.FindWithTag("ExceptionAlertDialog") == null) && (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)) && (((GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) && (GameObject.FindWithTag("ViewMemberDetailDialog") == null)) && ((GameObject.FindWithTag("FriendDetailPageManager") == null) && (GameObject.FindWithTag("ViewBadgeDetailDialog") == null)))))
            {
                this.backButton.TouchDetection();
                this.jumpToCommunityStageButton.TouchDetection();
                this.setupButton.Update();
                if (this.menuScroller != null)
                {
                    this.menuScroller.OnUpdate();
                    // A pull-down blocks both touches and member updates. Touches reach frames
                    // only on a click.
                    if (!this.menuScroller.IsPullDownIn())
                    {
                        if (this.menuScroller.PointerWasClicked())
                        {
                            if (this.communityDetailFrame != null)
                            {
                                this.communityDetailFrame.TouchDetection();
                            }
                            for (int i = 0; i < this.memberFrameList.Count; i++)
                            {
                                this.memberFrameList[i].TouchDetection();
                            }
                        }
                        // Member frames receive OnUpdate on every frame that is not a pull-down,
                        // whether or not anything was clicked.
                        for (int j = 0; j < this.memberFrameList.Count; j++)
                        {
                            this.memberFrameList[j].OnUpdate();
                        }
                    }
                }
            }
        }

        public void OnDrawGizmos()
        {
            if (this.menuScroller != null)
            {
                this.menuScroller.DrawRectangle();
            }
        }

        public void Destroy()
        {
            this.SaveCurrentPositionData();
            if (this.communityDetailFrame != null)
            {
                this.communityDetailFrame.Dispose();
            }
            for (int i = 0; i < this.memberFrameList.Count; i++)
            {
                this.memberFrameList[i].Dispose();
            }
            // The three buttons were created as separate objects in Awake, so each is removed
            // through its own wrapper.
            this.backButton.DestroyBackButton();
            this.jumpToCommunityStageButton.Destroy();
            this.setupButton.Destroy();
            UnityEngine.Object.Destroy(base.gameObject);
            // Object.Destroy takes effect at the end of the frame, so this code still runs. The
            // label lives outside this object and is removed by name.
            if (GameObject.Find("MemberListContent"))
            {
                UnityEngine.Object.Destroy(GameObject.Find("MemberListContent"));
            }
        }

        private void AddCommunityDetailFrame(CommunityDetailFrame communityDetailFrame)
        {
            this.communityDetailFrame = communityDetailFrame;
            // The detail frame sits at (25, 95), above the member grid, which starts at y = 280.
            Vector3 framePosition = new Vector3(25f, 95f, 0f);
            this.menuScroller.AddFrame(communityDetailFrame, framePosition);
        }

        private void AddMemberFrame(MemberFrame memberFrame)
        {
            this.memberFrameList.Add(memberFrame);
            // Two columns 410 apart starting at x = -170, with rows 135 apart starting at y = 280.
            // The 1st member goes to (-170, 280), the 2nd to (240, 280) and the 3rd to (-170,
            // 415).
            int num = (this.memberFrameList.Count - 1) % 2;
            int num2 = (this.memberFrameList.Count - 1) / 2;
            Vector3 framePosition = new Vector3((float) (-170 + (num * 410)), (float) (280 + (num2 * 0x87)), 0f);
            this.menuScroller.AddFrame(memberFrame, framePosition);
        }

        /// <summary>
        /// Opens the set-up page on the player's community, in this page's place.
        /// </summary>
        public void SetupCommunityCallBack()
        {
            CommunityItem currentCommunity = CommunityGeneralLogic.GetCurrentCommunity();
            // With no current community the page stays open and nothing happens.
            if (currentCommunity == null)
            {
                return;
            }
            this.Destroy();
            UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/SetupCommunityPageManger")).name = "SetupCommunityPageManger";
            // The set-up page is opened in SETUP_COMMUNITY mode with the current community, and is
            // found by tag after being named.
            GameObject.FindWithTag("SetupCommunityPageManger").GetComponent<MonoSetupCommunityPageManger>().Init(MonoSetupCommunityPageManger.SETUP_COMMUNITY, currentCommunity, null);
        }

        public void MemberFrameButtonCallBack(MemberItem memberItem)
        {
            // Clicks on the player's own frame are ignored. The assignment in the condition
            // evaluates to the non-null name, so a dialog opens only when none with its tag
            // exists.
            if (memberItem.GetUserId() != PlayerGeneralLogicV2.GetPlayerId())
            {
                if ((GameObject.FindWithTag("ViewMemberDetailDialog") == null) && (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/ViewMemberDetailDialog")).name = "ViewMemberDetailDialog") != null)
                {
                    GameObject.FindWithTag("ViewMemberDetailDialog").GetComponent<MonoViewMemberDetailDialog>().Init(memberItem);
                }
            }
        }

        public void BackCallBack()
        {
            this.Destroy();
            // The friend top menu is created only when none exists, so an existing one is not
            // duplicated.
            if (GameObject.Find("FriendTopBtnManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Friend/FriendTopBtnManager")).name = "FriendTopBtnManager";
            }
        }

        public void JumpToCommunityStage()
        {
            this.Destroy();
            // The last map is recorded before the current map id becomes 0x6b. The tab changes to
            // 0 only if a MainMenuTab object exists.
            MapGeneralLogicV2.SetLastMapIdBeforeEntering();
            MapGeneralLogicV2.UpdateCurrentMapId(0x6b);
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().ChangeActiveTab(0);
            }
        }

        private void SaveCurrentPositionData()
        {
            _CURRENT_POSITION_ = this.menuScroller.GetCurrentPos();
        }

        private void ShowCurrentPositionData()
        {
            if (_CURRENT_POSITION_ != 0f)
            {
                _CURRENT_POSITION_ = this.menuScroller.MoveDirectlyTo(_CURRENT_POSITION_);
            }
        }

        public void ViewBadgeList()
        {
            CommunityItem currentCommunity = CommunityGeneralLogic.GetCurrentCommunity();
            if (currentCommunity == null)
            {
                return;
            }
            // Destroys the page found by the MyCommunityPageManager tag, which may be this one,
            // before opening the badge page. The badge page is made only if none exists, then
            // given 10, the current community and null.
            if (GameObject.FindWithTag("MyCommunityPageManager"))
            {
                GameObject.FindWithTag("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().Destroy();
            }
            if ((GameObject.FindWithTag("BadgeBoxPageManager") == null) && (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/BadgeBoxPageManager")).name = "BadgeBoxPageManager") != null)
            {
                GameObject.FindWithTag("BadgeBoxPageManager").GetComponent<MonoBadgeBoxPageManager>().Init(10, currentCommunity, null);
            }
        }
    }
}
