/*
 * Shows one of four ranking lists in a single vertical scroller, chosen by rankType: 0, 1 and 2
 * fill it with a column of community rank frames from CommunityGeneralLogic lists, and 3 fills it
 * with a two-column grid of member frames. ShowRankType switches the type and either builds from
 * cached data or sends a request packet. Refresh rebuilds only when the type it is given is still
 * the one shown. Both save the outgoing view's scroll offset first and then empty every frame
 * through ClearContent. Offsets are kept in static fields, so they outlast this object and are
 * applied again by whichever instance next shows the same type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoCommunityRankBoxPageManager : MonoBehaviour
    {
        /// <summary>
        /// 135 units between frames, the same step AddCommunityRankFrame, AddMemberFrame and the
        /// local-rank offset write out as 0x87.
        /// </summary>
        private const int FRAME_Y_INTERVAL = 0x87;
        private const int FRAME_BORDER = 0;
        private const int BORDER_THICKNESS = 0;
        public const int TOP_RESTRICT = 0x122;
        public const int TOP_RESTRICT_IPAD = 0x122;
        public const int TOP_RESTRICT_IPHONE_5 = 0x122;
        public const float MOVE_RATIO = 1f;
        private const int TOP_OFFSET = 0xc8;
        private const int TOP_OFFSET_IPAD = 0xd0;
        private const int TOP_OFFSET_IPHONE_5 = 200;
        private const int BOTTOM_OFFSET = 20;
        private const int BOTTOM_OFFSET_IPAD = 20;
        private const int BOTTOM_OFFSET_IPHONE_5 = 20;
        private const int LOCAL_RANK_FRAME_INTERVAL = 135;
        private const int LOCAL_RANK_POSITION_OFFSET = 30;
        private const int MEMBER_COLUMN = 2;
        private const int MEMBER_FRAME_X_INTERVAL = 410;
        private const int MEMBER_FRAME_Y_INTERVAL = 135;
        private const int INITIAL_POSITION_X = -204;
        private const int INITIAL_POSITION_Y = 0;
        public const int FINISH_NUM_TEXT_ID = 10771;
        private VerticalScrollerBase menuScroller;
        private List<CommunityRankFrame> menuScrollFrameList;
        private List<MemberFrame> memberFrameList;
        /// <summary>
        /// Saved scroll offset for type 0. It is static, so it survives Destroy and is read by the
        /// next instance.
        /// </summary>
        private static float _CURRENT_POSITION_;
        /// <summary>
        /// Offset for type 1. It is never taken from the scroller on save; SetupCommunityRankList
        /// recomputes it each time from where the player's own community sits in the local list.
        /// </summary>
        private static float _CURRENT_POSITION_LOCAL_;
        /// <summary>
        /// Offset for type 3. Type 2 has no stored offset, so that list opens wherever the scroller
        /// starts.
        /// </summary>
        private static float _CURRENT_POSITION_PROGRESS_ = 0f;
        /// <summary>
        /// Member-click delegate, created on first use and then shared by every instance. It
        /// targets a static method, so it holds no reference to any page.
        /// </summary>
        private static OnClickMemberFrame onClickMemberFrameCallBack;
        /// <summary>
        /// Which list is shown: 0, 1 and 2 are community rankings and 3 is member progress. It is 0
        /// until ShowRankType sets it.
        /// </summary>
        private int rankType;

        public void Awake()
        {
            if (GlobalVars.GetScreenResolution() == 2)
            {
                // Scroller bounds come from half the screen width and height. The branches differ
                // only in the fourth argument: height/2 - 208 for resolution 2, height/2 - 200
                // otherwise.
                this.menuScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 290, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 208, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            else if (GlobalVars.GetScreenResolution() == 3)
            {
                this.menuScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 290, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 200, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            else
            {
                this.menuScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 290, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 200, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            this.menuScrollFrameList = new List<CommunityRankFrame>();
            this.memberFrameList = new List<MemberFrame>();
        }

        public void ShowRankType(int newRankType)
        {
            // The save runs before rankType changes, so the offset is stored under the outgoing
            // type, not the new one.
            this.SaveCurrentPositionData();
            this.rankType = newRankType;
            this.ClearContent();
            if (this.rankType == 0)
            {
                // With cached data the list is built at once. Otherwise a request packet is sent
                // and nothing is built here, so the page stays empty until a later Refresh for
                // this type.
                if (CommunityGeneralLogic.CheckExistedCommunityRankList())
                {
                    this.SetupCommunityRankList();
                }
                else
                {
                    GetCommunityRankListWritePacket pack = new GetCommunityRankListWritePacket(0);
                    bool flag = MonoNetworkManagerV2.GetInstance().SendPack(pack);
                }
            }
            else if (this.rankType == 1)
            {
                if (CommunityGeneralLogic.CheckExistedCommunityLocalRankList())
                {
                    this.SetupCommunityRankList();
                }
                else
                {
                    GetCommunityRankListWritePacket packet2 = new GetCommunityRankListWritePacket(1);
                    bool flag2 = MonoNetworkManagerV2.GetInstance().SendPack(packet2);
                }
            }
            else if (this.rankType == 2)
            {
                if (CommunityGeneralLogic.CheckExistedCommunityLevelFinishRankList())
                {
                    this.SetupCommunityRankList();
                    // Only type 2 adds the finish-count label. ClearContent removes it again, so
                    // it disappears as soon as another type is shown.
                    this.ShowFinishNum();
                }
                else
                {
                    GetCommunityLevelFinishRankListWritePacket packet3 = new GetCommunityLevelFinishRankListWritePacket();
                    MonoNetworkManagerV2.GetInstance().SendPack(packet3);
                }
            }
            else if (this.rankType == 3)
            {
                // Type 3 never checks a cache. It always sends a search for the player's own
                // community, and the member grid is built only through Refresh.
                SearchCommunityWritePacket packet4 = new SearchCommunityWritePacket(CommunityGeneralLogic.GetCommunityId(), 1);
                bool flag3 = MonoNetworkManagerV2.GetInstance().SendPack(packet4);
            }
        }

        public void Refresh(int rankType)
        {
            // A refresh for a type other than the one on screen is ignored, leaving the current
            // list untouched.
            if (this.rankType != rankType)
            {
                return;
            }
            this.SaveCurrentPositionData();
            this.ClearContent();
            if (this.rankType == 0)
            {
                this.SetupCommunityRankList();
            }
            else if (this.rankType == 1)
            {
                this.SetupCommunityRankList();
            }
            else if (this.rankType == 2)
            {
                this.SetupCommunityRankList();
                this.ShowFinishNum();
            }
            else if (this.rankType == 3)
            {
                this.SetupMemberProgressRank();
            }
        }

        public void SetupCommunityRankList()
        {
            int num2;
            // The list starts empty, so any other rankType, 3 included, runs an empty loop and
            // only applies the scroll offset.
            List<CommunityItem> list = new List<CommunityItem>();
            if (this.rankType == 0)
            {
                list = CommunityGeneralLogic.GetCommunityList();
                if (list == null)
                {
                    return;
                }
            }
            else if (this.rankType == 1)
            {
                list = CommunityGeneralLogic.GetLocalCommunityList();
                if (list == null)
                {
                    return;
                }
                int i;
                // Finds the index of the player's own community. If it is absent, i ends equal to
                // list.Count.
                for (i = 0; i < list.Count; i++)
                {
                    if (list[i].GetCommunityId() == CommunityGeneralLogic.GetCommunityId())
                    {
                        break;
                    }
                }
                // Clamps the index to the range 1 to Count-2, then scrolls so one row sits above
                // the player's row where possible. With 10 entries, index 0 gives 1 and offset 30,
                // index 4 gives 3*135+30 = 435, and index 9 gives 8 and offset 975. A missing
                // community is treated like the last entry.
                if (i < 1)
                {
                    num2 = 1;
                }
                else if (i > (list.Count - 2))
                {
                    num2 = list.Count - 2;
                }
                else
                {
                    num2 = i;
                }
                _CURRENT_POSITION_LOCAL_ = ((num2 - 1) * 0x87) + 0x1e;
            }
            else if (this.rankType == 2)
            {
                list = CommunityGeneralLogic.GetLevelFinishCommunityList();
                if (list == null)
                {
                    return;
                }
            }
            // num2 is reused here as the loop index. Frames are keyed by the community id as a
            // string, so an id already in the scroller is skipped and a list naming one id twice
            // gets only one frame.
            for (num2 = 0; num2 < list.Count; num2++)
            {
                if (this.menuScroller.FindScrollFrameById("" + list[num2].GetCommunityId()))
                {
                    continue;
                }
                this.AddCommunityRankFrame(new CommunityRankFrame(list[num2], this.rankType));
            }
            this.ShowCurrentPositionData();
        }

        public void SetupMemberProgressRank()
        {
            if (this.rankType != 3)
            {
                return;
            }
            // Reads member list 1 from CommunityGeneralLogic. Frames are keyed by user id, the
            // same way rank frames are keyed.
            List<MemberItem> memberList = CommunityGeneralLogic.GetMemberList(1);
            for (int i = 0; i < memberList.Count; i++)
            {
                if (this.menuScroller.FindScrollFrameById("" + memberList[i].GetUserId()))
                {
                    continue;
                }
                if (onClickMemberFrameCallBack == null)
                {
                    onClickMemberFrameCallBack = new OnClickMemberFrame(MonoCommunityRankBoxPageManager.OnMemberFrameButtonCallBack);
                }
                MemberFrame frame = new MemberFrame(onClickMemberFrameCallBack, memberList[i]);
                frame.SetFont(memberList[i].GetPlayerNickname());
                frame.SetLevel(memberList[i].GetPlayerLevel());
                // Unlike the member frames on the own-community page, these are switched to their
                // progress form.
                frame.SetCommunityProgressFrame();
                this.AddMemberFrame(frame);
            }
            this.ShowCurrentPositionData();
        }

        private void AddMemberFrame(MemberFrame memberFrame)
        {
            this.memberFrameList.Add(memberFrame);
            // Two columns, 410 apart starting at x = -204, with a new row every 135. The 1st frame
            // goes to (-204, 0), the 2nd to (206, 0) and the 3rd to (-204, 135).
            int num = (this.memberFrameList.Count - 1) % 2;
            int num2 = (this.memberFrameList.Count - 1) / 2;
            Vector3 framePosition = new Vector3((float) (-204 + (num * 410)), (float) (0 + (num2 * 0x87)), 0f);
            this.menuScroller.AddFrame(memberFrame, framePosition);
        }

        public void Start()
        {
        }

        public void Update()
        {
            // While any of these dialogs exists, the scroller neither moves nor passes on touches.
            if (((GameObject.FindWithTag("ConnectionDialog") == null) && (GameObject.FindWithTag("ErrorDialog") == null)) && (((GameObject.FindWithTag("ExceptionAlertDialog") == null) && (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)) && (((GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) && (GameObject.FindWithTag("ViewCommunityDetailDialog") == null)))))
            {
                if (this.menuScroller != null)
                {
                    this.menuScroller.OnUpdate();
                    // Touches reach frames only on a click that is not a pull-down. Both lists are
                    // walked, but each type fills only one of them.
                    if (!this.menuScroller.IsPullDownIn() && this.menuScroller.PointerWasClicked())
                    {
                        for (int i = 0; i < this.menuScrollFrameList.Count; i++)
                        {
                            this.menuScrollFrameList[i].TouchDetection();
                        }
                        for (int j = 0; j < this.memberFrameList.Count; j++)
                        {
                            this.memberFrameList[j].TouchDetection();
                        }
                    }
                }
            }
            else
            {
                return;
            }
        }

        public void OnDrawGizmos()
        {
            if (this.menuScroller != null)
            {
                this.menuScroller.DrawRectangle();
            }
        }

        /// <summary>
        /// Callers use this rather than destroying the object directly. A plain destroy would skip
        /// saving the offset and finalizing the frames.
        /// </summary>
        public void Destroy()
        {
            this.SaveCurrentPositionData();
            this.ClearContent();
            UnityEngine.Object.Destroy(base.gameObject);
        }

        public void ClearContent()
        {
            int index = 0;
            while (index < this.menuScrollFrameList.Count)
            {
                this.menuScrollFrameList[index].FinalizeProperty();
                index++;
            }
            this.menuScrollFrameList.Clear();
            for (int i = 0; i < this.memberFrameList.Count; i++)
            {
                this.memberFrameList[i].Dispose();
            }
            this.memberFrameList.Clear();
            this.menuScroller.Clear();
            // ShowFinishNum creates the finish-count label at scene level and finds it by name, so
            // it is removed here rather than with this object.
            if (GameObject.Find("FinishCommunityNumContent"))
            {
                GameObject finishNumContent = GameObject.Find("FinishCommunityNumContent");
                // Deactivating hides it at once, because Object.Destroy takes effect only at the
                // end of the frame.
                finishNumContent.SetActive(false);
                UnityEngine.Object.Destroy(finishNumContent);
            }
        }

        public void AddCommunityRankFrame(CommunityRankFrame communityRankFrame)
        {
            this.menuScrollFrameList.Add(communityRankFrame);
            int num = this.menuScrollFrameList.Count - 1;
            // Rank frames stack in one column, so the nth frame added (counting from 0) sits at y
            // = n * 135; the third sits at 270.
            Vector3 framePosition = new Vector3(0f, (float) (num * 0x87), 0f);
            this.menuScroller.AddFrame(communityRankFrame, framePosition);
        }

        private void SaveCurrentPositionData()
        {
            // Only types 0 and 3 store the position. Type 1 is recomputed on each setup and type 2
            // is never kept.
            float currentPos = this.menuScroller.GetCurrentPos();
            if (this.rankType == 0)
            {
                _CURRENT_POSITION_ = currentPos;
            }
            else if (this.rankType == 3)
            {
                _CURRENT_POSITION_PROGRESS_ = currentPos;
            }
        }

        private void ShowCurrentPositionData()
        {
            if (this.rankType == 0)
            {
                // MoveDirectlyTo returns the position the scroller actually reached. That value is
                // stored back, so the next save or restore starts from it.
                _CURRENT_POSITION_ = this.menuScroller.MoveDirectlyTo(_CURRENT_POSITION_);
            }
            else if (this.rankType == 1)
            {
                _CURRENT_POSITION_LOCAL_ = this.menuScroller.MoveDirectlyTo(_CURRENT_POSITION_LOCAL_);
            }
            else if (this.rankType == 3)
            {
                _CURRENT_POSITION_PROGRESS_ = this.menuScroller.MoveDirectlyTo(_CURRENT_POSITION_PROGRESS_);
            }
        }

        private void ShowFinishNum()
        {
            // Reuses the label if it exists. Otherwise it loads the label and places it at
            // (width/2, -height/2, 150). Its text is the FINISH_NUM_TEXT_ID text, a space, then
            // the total finish count.
            GameObject obj2 = GameObject.Find("FinishCommunityNumContent");
            if (obj2 == null)
            {
                obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/FinishCommunityNumContent")) as GameObject;
                obj2.name = "FinishCommunityNumContent";
                obj2.transform.position = new Vector3((float) (GlobalVars.GetScreenWidth() / 2), (float) (-GlobalVars.GetScreenHeight() / 2), 150f);
            }
            Transform trans = obj2.transform.Find("DespText");
            string text = LocalizationGeneralLogicData.GetTextContentByID(FINISH_NUM_TEXT_ID) + " " + CommunityGeneralLogic.GetCommunityTotalFinishNum();
            CommonMenuUIData.SetFontString(trans, text, CommonMenuUIData.LabelMainMenuBlueAlignmentRightStyle, true);
        }

        private static void OnMemberFrameButtonCallBack(MemberItem memberItem)
        {
            // Clicks on the player's own frame do nothing. The assignment inside the condition
            // names the new dialog and evaluates to that non-null name, so a dialog opens only
            // when none with its tag exists. It is then found by tag, which relies on the prefab
            // carrying that tag.
            if (memberItem.GetUserId() != PlayerGeneralLogicV2.GetPlayerId())
            {
                if ((GameObject.FindWithTag("ViewMemberDetailDialog") == null) && (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/ViewMemberDetailDialog")).name = "ViewMemberDetailDialog") != null)
                {
                    GameObject.FindWithTag("ViewMemberDetailDialog").GetComponent<MonoViewMemberDetailDialog>().Init(memberItem);
                }
            }
        }
    }
}
