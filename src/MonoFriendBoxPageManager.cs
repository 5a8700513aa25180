/*
 * Runs a scrolling, two-column page of friend and community-member frames in one of seven modes,
 * chosen by the int passed to Init. Each mode decides which friends or members are listed and what
 * tapping one opens. Awake builds the scroller, the two frame lists and the back button. Init then
 * fills the scroller through a mode-specific builder that places each frame via AddToScroller, and
 * finally restores the scroll position saved for that mode in static fields. Update passes input
 * on only while no blocking dialog or sort panel is open. Frame, back and sort callbacks either
 * tear the page down with Destroy and open the next screen, or rebuild it in place with Refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using QuavaVan;

namespace QuavaVan
{
    public class MonoFriendBoxPageManager : MonoBehaviour
    {
        /// <summary>
        /// Localization text IDs: FRIEND_TEXT_ID goes through LocalizationGeneralLogicData.GetText
        /// for the friend-count label, and the four SORT_ IDs are handed to
        /// CommonMenuUIData.SetText for the sort panel entries.
        /// </summary>
        public const int FRIEND_TEXT_ID = 10084;
        public const int SORT_DEFAULT_TEXT_ID = 10147;
        public const int SORT_TIME_TEXT_ID = 10148;
        public const int SORT_POWER_TEXT_ID = 10033;
        public const int SORT_LEVEL_TEXT_ID = 10777;
        /// <summary>
        /// Mode values accepted by Init and switched on by FriendFrameButtonCallBack, BackCallBack,
        /// LastScrollerPos and UpdateScroller; any other value makes those switches throw
        /// InvalidStateException.
        /// </summary>
        public const int DIRECTLY_VIEW_BOX = 1;
		public const int SEND_MSG_BOX = 2;
		public const int CHOOSE_FIGHT_FRIEND_BOX = 3;
        public const int PVP_FRIEND_VIEW_BOX = 4;
        public const int PVP_COMMUNITY_VIEW_BOX = 5;
        public const int CHOOSE_FIGHT_COMMUNITY_BOX = 6;
        public const int CHOOSE_FIGHT_WORLDBOSS = 7; 
        /// <summary>
        /// Current mode, set only by Init; Refresh reuses it to rebuild the same page.
        /// </summary>
        private int mMode;
        #region Item Position
        /// <summary>
        /// Grid layout for AddToScroller: frames fill rows of two, columns 410 apart starting at
        /// -170, rows 135 apart starting at 0.
        /// </summary>
        private const int NUM_PER_ROW = 2;
        private const int HORIZONTAL_OFFSET = 410;
        private const int VERTICAL_OFFSET = 135;
        private const int START_HORIZONTAL_POS = -170;
        private const int START_VERTICAL_POS = 0;
        #endregion

        #region Show Restrict Position
        /// <summary>
        /// Awake subtracts these from half the virtual screen height to get the scroller's second
        /// constructor argument; all three values are 230, so every resolution type gets the same
        /// result.
        /// </summary>
        public const int TOP_RESTRICT = 230;
        public const int TOP_RESTRICT_IPAD = 230;
        public const int TOP_RESTRICT_IPHONE_5 = 230;
        public const float MOVE_RATIO = 1.0F;
        #endregion

        #region Item Center Position
        /// <summary>
        /// Awake subtracts one of these from half the virtual screen height as the scroller's
        /// fourth constructor argument, picking it by resolution type; BTN_BOTTOM_RESTRICT is added
        /// to negative half height for the fifth argument.
        /// </summary>
        private const int BTN_CENTER_POSITION_START = 140;
        private const int MEM_CENTER_POSITION_START = 148;
        private const int MEM_CENTER_POSITION_START_DECADE = 140;
        private const int BOX_BOTTOM_RESTRICT = 20;
        private const int BTN_BOTTOM_RESTRICT = 20;
        private const int MEM_BOTTOM_RESTRICT = 20;
        #endregion

        /// <summary>
        /// Last scroll position per mode. These are static, so they outlive a destroyed page, and
        /// reopening a page in the same mode scrolls back to where the user left it; 0 means there
        /// is nothing to restore.
        /// </summary>
        static float sFriendLastScrollerPos = 0f;
        static float sMessageLastScrollerPos = 0f;
        static float sFightLastScrollerPos = 0f;
        static float sPVPFriendLastScrollerPos = 0f;
        static float sPVPFightLastScrollerPos = 0f;
        static float sCommunityLastScrollerPos = 0f;
        static float sChooseWorldBossScrollerPos = 0f;
        /// <summary>
        /// Static cache of friend items already shown in the member detail dialog;
        /// FriendMemberFrameButtonCallBack checks it before the friend list or the network, and
        /// only ClearCachedMemberFriends empties it.
        /// </summary>
        static List<FriendItemV2> sFriendDetailFriendList = new List<FriendItemV2>();

        /// <summary>
        /// Built once in Awake and never replaced; Refresh only clears it, so its scroll callbacks
        /// stay wired to this instance.
        /// </summary>
        VerticalScrollerBase mScroller;
        /// <summary>
        /// Both frame lists feed one shared grid, since AddToScroller counts the entries of both
        /// lists together to find the next cell.
        /// </summary>
        List<FriendFrame> mFriendFrameList;
        List<FriendMemberFrame> mFriendMemberFrameList;
        /// <summary>
        /// Created in Awake for every mode; its click runs BackCallBack.
        /// </summary>
        BackButton mBackButton;
        /// <summary>
        /// Set only by InitSortButton, so it stays null in modes 2, 4, 5 and 6; Update and Destroy
        /// check for null before using it.
        /// </summary>
        SortButton mSortButton;

        #region Level Data For WorldBoss
        /// <summary>
        /// Level context supplied by SetLevel and passed on unchanged to the detail dialogs and to
        /// the level detail page that BackCallBack reopens.
        /// </summary>
        LevelMetaDataV2 mLevelMetaDataV2;
        int mMode2;
        private bool mUseStaminaSaved;
        private byte mHardLevel;
        #endregion

        #region MonoBehaviour Handling
        public void Awake()
        {
            // Resolution types 2 and 3 and all others differ only in the top constant and the
            // fourth argument. For example, with a virtual height of 640 and type 2, the arguments
            // are 320-230=90, then 320-148=172, then -320+20=-300.
            if (GlobalVars.GetDynamicResolutionType() == 2)
            {
                mScroller = new VerticalScrollerBase(this.transform,
                                                     GlobalVars.GetVirtualScreenHeight() / 2 - TOP_RESTRICT,
                                                     -GlobalVars.GetVirtualScreenWidth() / 2, GlobalVars.GetVirtualScreenWidth() / 2,
                                                     GlobalVars.GetVirtualScreenHeight() / 2 - MEM_CENTER_POSITION_START,
                                                     -GlobalVars.GetVirtualScreenHeight() / 2 + BTN_BOTTOM_RESTRICT,
                                                     MOVE_RATIO, OnScrollingStart, OnScrollingEnd);
            }
            else if(GlobalVars.GetDynamicResolutionType() == 3)
            {  
				mScroller = new VerticalScrollerBase(this.transform,
				                                     GlobalVars.GetVirtualScreenHeight() / 2 - TOP_RESTRICT_IPHONE_5,
				                                     -GlobalVars.GetVirtualScreenWidth() / 2, GlobalVars.GetVirtualScreenWidth() / 2, 
				                                     GlobalVars.GetVirtualScreenHeight() / 2 - MEM_CENTER_POSITION_START_DECADE,
				                                     -GlobalVars.GetVirtualScreenHeight() / 2 + BTN_BOTTOM_RESTRICT,
				                                     MOVE_RATIO, OnScrollingStart, OnScrollingEnd);
            }
            else
            {
				mScroller = new VerticalScrollerBase(this.transform,
				                                     GlobalVars.GetVirtualScreenHeight() / 2 - TOP_RESTRICT,
				                                     -GlobalVars.GetVirtualScreenWidth() / 2, GlobalVars.GetVirtualScreenWidth() / 2, 
				                                     GlobalVars.GetVirtualScreenHeight() / 2 - BTN_CENTER_POSITION_START,
				                                     -GlobalVars.GetVirtualScreenHeight() / 2 + BTN_BOTTOM_RESTRICT,
				                                     MOVE_RATIO, OnScrollingStart, OnScrollingEnd);
            }

            // The lists must exist before Init runs, because every builder adds to them through
            // AddToScroller.
            mFriendFrameList = new List<FriendFrame>();
            mFriendMemberFrameList = new List<FriendMemberFrame>();

            // The back button prefab is instantiated as a separate root object rather than under
            // this page, so Destroy must UnInit it explicitly.
            GameObject btnBack = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/BackButton"));
            mBackButton = new BackButton(btnBack.transform, BackCallBack);
        }
        /// <summary>
        /// Builds the page for the given mode, then calls UpdateScroller so the saved position is
        /// applied after all frames are in place. Modes 3 and 7 share one builder and differ only
        /// in what later callbacks open.
        /// </summary>
        public void Init(int scanior)
        {
            mMode = scanior;
            switch(mMode)
            {
                case 1: // DIRECTLY_VIEW_BOX
                    InitSortButton();
                    InitViewBox();
                    break;
                case 2: // SEND_MSG_BOX
                    InitSendMsgBox();
                    break;
                case 3: // CHOOSE_FIGHT_FRIEND_BOX
                case 7: // CHOOSE_FIGHT_WORLDBOSS
                    InitSortButton();
                    InitChooseFightBox();
                    break;
                case 4:
                    InitPvpFriendViewBox();
                    break;
                case 5:
                    InitPvpCommunityViewBox();
                    break;
                case 6:
                    InitChooseFightCommunityBox();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            // Comes last so that ScrollTo runs against the full set of frames; scrolling before
            // the builders run would act on an empty scroller.
            UpdateScroller();
        }
        /// <summary>
        /// Rebuilds the page in the same mode, used after a sort change. The position is saved
        /// first, while the old frames still fill the scroller; then every frame is released, both
        /// lists and the scroller are emptied, and Init rebuilds everything and scrolls back.
        /// </summary>
        public void Refresh()
        {
            LastScrollerPos();
            for(int i = 0; i < mFriendFrameList.Count; i++)
            {
                mFriendFrameList[i].UnInit();
            }
            for (int i = 0; i < mFriendMemberFrameList.Count; i++)
            {
                mFriendMemberFrameList[i].UnInit();
            }
            mFriendFrameList.Clear();
            mFriendMemberFrameList.Clear();
            mScroller.Clear();
            Init(mMode);
        }
        /// <summary>
        /// Lists every friend from FriendGeneralLogicV2.GetFriendList in the order that call
        /// returns them, with no filtering.
        /// </summary>
        void InitSendMsgBox()
        {
            List<FriendItemV2> friendItemList = FriendGeneralLogicV2.GetFriendList();
            for (int i = 0; i < friendItemList.Count; i++)
            {
                // The scroller is looked up by the decimal string of the public player ID, so a
                // friend appearing twice in the list yields a single frame.
                if (mScroller.Contains(string.Empty + friendItemList[i].GetPublicPlayerID()))
                    continue;
                FriendFrame friendFrame = new FriendFrame(FriendFrameButtonCallBack, friendItemList[i].GetPublicPlayerID());
                friendFrame.SetFriendName(friendItemList[i].GetPlayerName());
                friendFrame.SetFriendHead(friendItemList[i].GetHeadSpriteID());
                AddToScroller(friendFrame);
            }
        }
        /// <summary>
        /// Builds the same frames as InitSendMsgBox, then shows a count label such as "&lt;text&gt;
        /// 12 / 50" for 12 friends out of a maximum of 50.
        /// </summary>
        void InitViewBox()
        {
            List<FriendItemV2> friendItemList = FriendGeneralLogicV2.GetFriendList();
            for (int i = 0; i < friendItemList.Count; i++)
            {
                if (mScroller.Contains(string.Empty + friendItemList[i].GetPublicPlayerID()))
					continue;
                FriendFrame friendFrame = new FriendFrame(FriendFrameButtonCallBack, friendItemList[i].GetPublicPlayerID());
                friendFrame.SetFriendName(friendItemList[i].GetPlayerName());
                friendFrame.SetFriendHead(friendItemList[i].GetHeadSpriteID());
                AddToScroller(friendFrame);
            }
            // The label object is found by name and created only when it is missing, so Refresh
            // reuses the existing label instead of stacking a copy; Destroy removes it by the same
            // name.
            GameObject textObjOfList = GameObject.Find("FriendListContent");
            if (textObjOfList == null)
            {
                textObjOfList = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/FriendListContent"));
                textObjOfList.name = "FriendListContent";
                // Placed at half width, minus half height, depth 150, which puts it in the lower
                // right corner of the virtual screen.
                textObjOfList.transform.position = new Vector3(GlobalVars.GetVirtualScreenWidth()/2,-GlobalVars.GetVirtualScreenHeight()/2,150);
            }
            CommonMenuUIData.SetText(textObjOfList.transform.Find("DespText"),
                LocalizationGeneralLogicData.GetText(FRIEND_TEXT_ID) + " " + friendItemList.Count + " / " + FriendGeneralLogicV2.GetFriendMaxCount(),
                CommonMenuUIData.COLOR_TEXT_DARK,
                true);     
        }
        /// <summary>
        /// Builds the fight-helper list in this order: a pending invite friend, then up to three
        /// players from the power-sorted list who are neither friends nor community members, then
        /// friends and community members inactive for more than 3600 server-time units. Because of
        /// the ID check, a player already placed earlier is never added again.
        /// </summary>
        void InitChooseFightBox()
        {
            FriendFrame friendFrame = null;
            // Process invite
            if (FriendGeneralLogicV2.HasInvite())
            {
                FriendItemV2 inviteFriend = FriendGeneralLogicV2.GetInviteFriend();
                if (inviteFriend != null)
                {
                    if (!mScroller.Contains(string.Empty + inviteFriend.GetPublicPlayerID()))
                    {
                        InitScrollerFrameFromFriendBase(inviteFriend, false);
                    }
                }
            }

            // Counts only frames actually added, so skipped or removed entries do not use up the
            // limit of three.
            int realFriendCount = 0;
            List<FriendItemV2> friendNapList = FriendGeneralLogicV2.GetFriendListForSortByFP();
            for (int i = 0; i < friendNapList.Count; ++i)
            {
                if (realFriendCount >= 3)
                    break;                              
                // Players already in the friend list or the community are taken out of the list in
                // place, and i is stepped back so the entry that shifts into index i is examined
                // next. For example, with [A (friend), B, C], A is removed at i=0, B moves to
                // index 0, and the loop resumes at 0 with B.
                if (FriendGeneralLogicV2.GetFriendItemByPlayerId(friendNapList[i].GetPublicPlayerID()) != null ||
                    CommunityGeneralLogic.GetMemberItemWithPublicMemberID(friendNapList[i].GetPublicPlayerID()) != null)
                {
                    friendNapList.RemoveAt(i);
                    i--;
                    continue;
                }
                if (mScroller.Contains(string.Empty + friendNapList[i].GetPublicPlayerID()))
                    continue;
                friendFrame = new FriendFrame(FriendFrameButtonCallBack, friendNapList[i].GetPublicPlayerID());
                friendFrame.SetFriendName(friendNapList[i].GetPlayerName());
                friendFrame.SetFriendHead(friendNapList[i].GetHeadSpriteID());
                // False is passed here and for the general friends below; only the PvP friend
                // builder passes true.
                friendFrame.ShowAsRightest(false);
                AddToScroller(friendFrame);
                // Depth 0 keeps frames behind the buttons and the page root, which the end of this
                // method moves to depth 100 and 100.5.
                friendFrame.GetGameObject().transform.localPosition = new Vector3(friendFrame.GetGameObject().transform.localPosition.x,
                    friendFrame.GetGameObject().transform.localPosition.y,
                    0.0f);
                realFriendCount++;
            }
            // Process General Friends
            List<FriendItemV2> friendItemList = FriendGeneralLogicV2.GetFriendList();

            for (int i = 0; i < friendItemList.Count; i++)
            {
                // Only friends whose last active time is more than 3600 behind server time, and
                // who are not marked favorite, are listed. For example, if server time is 10000, a
                // friend last active at 6000 qualifies and one last active at 7000 does not.
                if (GlobalVars.GetServerTime() - friendItemList[i].GetLastActiveTime() > 3600)
                {
                    if (!friendItemList[i].IsFavoriteFriend())
                    {   
                        if (mScroller.Contains(string.Empty + friendItemList[i].GetPublicPlayerID()))
                            continue;
                        friendFrame = new FriendFrame(FriendFrameButtonCallBack, friendItemList[i].GetPublicPlayerID());
                        friendFrame.SetFriendName(friendItemList[i].GetPlayerName());
                        friendFrame.SetFriendHead(friendItemList[i].GetHeadSpriteID());
                        friendFrame.ShowAsRightest(false);
                        AddToScroller(friendFrame);
                        friendFrame.GetGameObject().transform.localPosition = new Vector3(friendFrame.GetGameObject().transform.localPosition.x,
                            friendFrame.GetGameObject().transform.localPosition.y,
                            0.0f);                        
                    }
                }                
            }


            // Process Commiunty Member
            List<MemberItem> communityMemberList = CommunityGeneralLogic.GetMemberList(0);
            for (int i = 0; i < communityMemberList.Count; ++i)
            {
                if (GlobalVars.GetServerTime() - communityMemberList[i].GetLastActiveTime() > 3600)
                {
                    // Skips the player's own entry in the member list.
                    if (!communityMemberList[i].GetPublicMemberID().Equals(PlayerGeneralLogicV2.GetOwnId()))
                    {
                        if (!mScroller.Contains(string.Empty + communityMemberList[i].GetPublicMemberID()))
                        {
                            FriendMemberFrame memberFrame = new FriendMemberFrame(FriendMemberFrameButtonCallBack, communityMemberList[i], mMode);
                            memberFrame.SetMemberLevel(communityMemberList[i].GetMemberLevel());
                            memberFrame.SetMemberOwningAllianceSprite(communityMemberList[i].GetAllianceOwnerBadge());
                            AddToScroller(memberFrame);
                            memberFrame.GetGameObject().transform.localPosition = new Vector3(memberFrame.GetGameObject().transform.localPosition.x,
                                memberFrame.GetGameObject().transform.localPosition.y,
                                0.0f);
                        }
                    }
                }
            }
            // If there is no pending invite and nothing at all was added, the invite friend is
            // still shown when GetInviteFriend returns one, so the list does not stay empty.
            if (!FriendGeneralLogicV2.HasInvite())
            {
                if (mFriendFrameList.Count == 0)
                {
                    if (mFriendMemberFrameList.Count == 0)
                    {
                        FriendItemV2 inviteFriend = FriendGeneralLogicV2.GetInviteFriend();
                        if (inviteFriend != null)
                        {
                            if (!mScroller.Contains(string.Empty + inviteFriend.GetPublicPlayerID()))
                            {
                                InitScrollerFrameFromFriendBase(inviteFriend, false);
                            }                                
                        }
                    }
                }
            }

            // Raises the back and sort buttons to depth 100 and the page root to 100.5, while the
            // frames stay at local depth 0. This depends on mSortButton having been set by
            // InitSortButton, which Init calls before this method for modes 3 and 7.
            mBackButton.GetGameObject().transform.localPosition = new Vector3(mBackButton.GetGameObject().transform.localPosition.x,
                mBackButton.GetGameObject().transform.localPosition.y,
                100);
            mSortButton.GetGameObject().transform.localPosition = new Vector3(mSortButton.GetGameObject().transform.localPosition.x,
                mSortButton.GetGameObject().transform.localPosition.y,
                100);          
            this.transform.localPosition = new Vector3(this.transform.localPosition.x,
				this.transform.localPosition.y,
                100.5f);
        }
        /// <summary>
        /// Lists an invite friend first when HasPvpInvite is true, then every non-favorite friend.
        /// Each entry must have a GetPlayerFP of at least 30, and every frame here is drawn with
        /// ShowAsRightest(true).
        /// </summary>
        void InitPvpFriendViewBox()
        {
            FriendItemV2 inviteFriend;
            if (FriendGeneralLogicV2.HasPvpInvite())
            {  
                inviteFriend = FriendGeneralLogicV2.GetInviteFriend();
                if (inviteFriend != null)
                {
                    if (!mScroller.Contains(string.Empty + inviteFriend.GetPublicPlayerID()))
                    {
                        // The same minimum of 30 applies to the invite friend, so an invite with
                        // lower FP is not shown.
                        if (inviteFriend.GetPlayerFP() >= 30)
                        {
                            InitScrollerFrameFromFriendBase(inviteFriend, true);
                        }
                    }
                }
            }
            
            List<FriendItemV2> friendItemList = FriendGeneralLogicV2.GetFriendList();

            for (int i = 0; i < friendItemList.Count; i++)
            {
                if (!friendItemList[i].IsFavoriteFriend())
                {
                    if ( friendItemList[i].GetPlayerFP() >= 30) 
                    {
                        if (mScroller.Contains(string.Empty + friendItemList[i].GetPublicPlayerID()))
                            continue;
                        InitScrollerFrameFromFriendBase(friendItemList[i], true);
                    }
                }
            }

            // This mirrors the fallback in InitChooseFightBox: with no PvP invite and no friend
            // frame added, the invite friend is still tried, subject to the same ID and FP checks.
            if (!FriendGeneralLogicV2.HasPvpInvite())
            {
                if (mFriendFrameList.Count == 0)
                {
                    inviteFriend = FriendGeneralLogicV2.GetInviteFriend();
                    if (inviteFriend != null)
                    {
                        if (!mScroller.Contains(string.Empty + inviteFriend.GetPublicPlayerID()))
                        {
                            if (inviteFriend.GetPlayerFP() >= 30)
                            {
                                InitScrollerFrameFromFriendBase(inviteFriend, true);
                            }
                        }
                    }
                }
            }
 
            // Only the back button is raised, because Init does not create a sort button for this
            // mode.
            mBackButton.GetGameObject().transform.localPosition = new Vector3(mBackButton.GetGameObject().transform.localPosition.x,
                mBackButton.GetGameObject().transform.localPosition.y,
                100);
            this.transform.localPosition = new Vector3(this.transform.localPosition.x,
                this.transform.localPosition.y,
                100.5f);
        }
        /// <summary>
        /// Lists every community member other than the player whose GetMemberFP is at least 30.
        /// Each frame receives AddText1 before it is placed in the scroller.
        /// </summary>
        void InitPvpCommunityViewBox()
        {
            // The list comes from CommunityGeneralLogic.GetMemberList(0), the same call the other
            // community builders use.
            List<MemberItem> communityMemberList = CommunityGeneralLogic.GetMemberList(0);

            for (int i = 0; i < communityMemberList.Count; i++)
            {
                if (communityMemberList[i].GetMemberFP() >= 30)
                {
                    if (!communityMemberList[i].GetPublicMemberID().Equals(PlayerGeneralLogicV2.GetOwnId()))
                    {
                        FriendMemberFrame memberFrame = new FriendMemberFrame(FriendMemberFrameButtonCallBack, communityMemberList[i], mMode);
                        memberFrame.SetMemberLevel(communityMemberList[i].GetMemberLevel());
                        memberFrame.SetMemberOwningAllianceSprite(communityMemberList[i].GetAllianceOwnerBadge());
                        memberFrame.GetGameObject().transform.localPosition = new Vector3(memberFrame.GetGameObject().transform.localPosition.x,
                            memberFrame.GetGameObject().transform.localPosition.y,
                            0.0f);
                        memberFrame.AddText1();
                        AddToScroller(memberFrame);
                    }
                }
            }
            mBackButton.GetGameObject().transform.localPosition = new Vector3(mBackButton.GetGameObject().transform.localPosition.x,
                mBackButton.GetGameObject().transform.localPosition.y,
				100);
			this.transform.localPosition = new Vector3(this.transform.localPosition.x,
				this.transform.localPosition.y,
                100.5f);          
        }

        /// <summary>
        /// Picks community members, other than the player, whose last add-to-waiting-list time is
        /// more than 3600 behind server time. When none qualify, it resets those times to 0 and
        /// lists members anyway, so the page does not come up empty while the community has
        /// members.
        /// </summary>
        void InitChooseFightCommunityBox()
        {
            List<MemberItem> communityMemberList = CommunityGeneralLogic.GetMemberList(0);
            List<MemberItem> napMemberList = new List<MemberItem>();
            for (int i = 0; i < communityMemberList.Count; i++)
            {
                if (communityMemberList[i].GetPublicMemberID() != PlayerGeneralLogicV2.GetOwnId())
                {
                    if (GlobalVars.GetServerTime() - communityMemberList[i].GetLastAddToWatingListTime() > 3600)
                    {
                        napMemberList.Add(communityMemberList[i]);                 
                    }                  
                }
            }
            // With exactly one member, that member's time is reset and it is listed without the
            // own-ID check. Otherwise every member's time is reset and all but the player are
            // listed. For example, with three members including the player, all added recently,
            // all three are reset and two are listed. An empty community falls into the loop and
            // adds nothing.
            if (napMemberList.Count == 0)
            {
                if (communityMemberList.Count == 1)
                {
                    communityMemberList[0].SetLastAddToWatingListTime(0);
                    napMemberList.Add(communityMemberList[0]);
                }
                else
                {                
                    for (int j = 0; j < communityMemberList.Count; j++)
                    {                      
                        communityMemberList[j].SetLastAddToWatingListTime(0);
                        if (communityMemberList[j].GetPublicMemberID() != PlayerGeneralLogicV2.GetOwnId())
                        {
                            napMemberList.Add(communityMemberList[j]);                       
                        }
                    }
                }
            }
            // No ID lookup in the scroller is done here, because napMemberList is built fresh from
            // the community list above.
            for (int j = 0; j < napMemberList.Count; j++)
            {             
                FriendMemberFrame memberFrame = new FriendMemberFrame(FriendMemberFrameButtonCallBack, napMemberList[j], mMode);
                memberFrame.SetMemberLevel(napMemberList[j].GetMemberLevel());
                memberFrame.SetMemberOwningAllianceSprite(napMemberList[j].GetAllianceOwnerBadge());
                memberFrame.GetGameObject().transform.localPosition = new Vector3(memberFrame.GetGameObject().transform.localPosition.x,
                    memberFrame.GetGameObject().transform.localPosition.y,
                    0.0f);
                AddToScroller(memberFrame);
            }		
			mBackButton.GetGameObject().transform.localPosition = new Vector3(mBackButton.GetGameObject().transform.localPosition.x,
				mBackButton.GetGameObject().transform.localPosition.y,
				100);
			this.transform.localPosition = new Vector3(this.transform.localPosition.x,
				this.transform.localPosition.y,
                100.5f);    
        }
        /// <summary>
        /// Builds one friend frame at depth 0, with isInvite choosing the ShowAsRightest style. A
        /// null item is ignored, so callers can pass GetInviteFriend's result directly.
        /// </summary>
        void InitScrollerFrameFromFriendBase(FriendItemV2 friendItem, bool isInvite)
        {
            if (friendItem == null)
                return;
            FriendFrame friendFrame = new FriendFrame(FriendFrameButtonCallBack, friendItem.GetPublicPlayerID());
            friendFrame.SetFriendName(friendItem.GetPlayerName());
            friendFrame.SetFriendHead(friendItem.GetHeadSpriteID());
            friendFrame.ShowAsRightest(isInvite);
            AddToScroller(friendFrame);
            friendFrame.GetGameObject().transform.localPosition = new Vector3(friendFrame.GetGameObject().transform.localPosition.x,
                friendFrame.GetGameObject().transform.localPosition.y,
                0.0f);           
        }
        /// <summary>
        /// Gives the frame the next free grid cell. The cell index is the combined count of both
        /// lists minus one, so x = index % 2 and y = index / 2. For example, the fifth frame has
        /// index 4, x=0, y=2, and lands at (-170, 270, 0); the second frame has index 1, x=1, y=0,
        /// and lands at (240, 0, 0).
        /// </summary>
        void AddToScroller(FriendFrame friendFrame)
        {
            mFriendFrameList.Add(friendFrame);
            int x = (mFriendFrameList.Count + mFriendMemberFrameList.Count - 1) % NUM_PER_ROW;
            int y = (mFriendFrameList.Count + mFriendMemberFrameList.Count - 1) / NUM_PER_ROW;
            Vector3 pos = new Vector3(START_HORIZONTAL_POS + x * HORIZONTAL_OFFSET, START_VERTICAL_POS + y * VERTICAL_OFFSET, 0.0f);
            mScroller.AddFrame(friendFrame, pos);
        }
        /// <summary>
        /// Same cell calculation as the FriendFrame overload, so friend and member frames
        /// interleave in a single grid in the order they were added.
        /// </summary>
        void AddToScroller(FriendMemberFrame memberFrame)
        {
            mFriendMemberFrameList.Add(memberFrame);
            int x = (mFriendFrameList.Count + mFriendMemberFrameList.Count - 1) % NUM_PER_ROW;
            int y = (mFriendFrameList.Count + mFriendMemberFrameList.Count - 1) / NUM_PER_ROW;
            Vector3 pos = new Vector3(START_HORIZONTAL_POS + x * HORIZONTAL_OFFSET, START_VERTICAL_POS + y * VERTICAL_OFFSET, 0.0f);
            mScroller.AddFrame(memberFrame, pos);
        }
        /// <summary>
        /// Creates the sort button only when no object named SortButton exists. When one is found,
        /// mSortButton keeps its previous value, so a Refresh reuses the same button object.
        /// </summary>
        void InitSortButton()
        {
            GameObject callObj = GameObject.Find("SortButton");
            if (callObj == null)
            {
                callObj = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/SortButton"));
                callObj.name = "SortButton";
                mSortButton = new SortButton(callObj.transform, SortCallBack);
            }
        }
        public void Start(){}
        /// <summary>
        /// Runs once per frame. It returns early whenever a higher-priority element is handling
        /// input: a blocking dialog, a clicked sort button, an open sort panel, or a click on the
        /// scroller.
        /// </summary>
        public void Update()
        {
            #region PopUp
            // When any of these dialogs is open, the page ignores input entirely, so taps meant
            // for the dialog do not reach the page.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("QuitConfirmDialog") != null ||
                GameObject.FindWithTag("ViewFriendDetailDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null)
                return;
            #endregion
            #region BackButton
            mBackButton.Update();
            #endregion
            #region SortButton
            if (mSortButton != null)
                mSortButton.Update();            
            // A click on the sort button uses up this frame, so the same tap cannot also select a
            // frame underneath.
            if (mSortButton != null && mSortButton.IsClicked())
                return;
            #endregion
            #region Sort Panel
            if (GameObject.FindWithTag("SortPanel") != null)
                return;
            #endregion
            #region Scroller
            if (mScroller == null)
                return;
            mScroller.Update();
            if (mScroller.IsClicked())
                return;
            // Frames are updated only while the scroller reports itself enabled, so frame clicks
            // are not handled in the other state.
            if (mScroller.IsScrollerEnabled())
            {        
                for (int i = 0; i < mFriendFrameList.Count; i++)
                {
                    mFriendFrameList[i].Update();
                }
                for (int i = 0; i < mFriendMemberFrameList.Count; i++)
                {
                    mFriendMemberFrameList[i].Update();
                }
            }
            #endregion
            
        }
        /// <summary>
        /// Passed to the scroller as its scrolling-start callback in Awake; tells every frame of
        /// both kinds that scrolling has started.
        /// </summary>
        public void OnScrollingStart()
        {
            for(int i = 0; i < mFriendFrameList.Count;i++)
            {
                mFriendFrameList[i].OnScrollingStart();
            }
            for (int i = 0; i < mFriendMemberFrameList.Count; i++)
            {
                mFriendMemberFrameList[i].OnScrollingStart();
            }
        }
        /// <summary>
        /// Passed to the scroller as its scrolling-end callback in Awake; the counterpart of
        /// OnScrollingStart for every frame.
        /// </summary>
        public void OnScrollingEnd()
        {
            for (int i = 0; i < mFriendFrameList.Count; i++)
            { 
                mFriendFrameList[i].OnScrollingEnd();
            }
            for (int i = 0; i < mFriendMemberFrameList.Count; i++)
            {
                mFriendMemberFrameList[i].OnScrollingEnd();
            }
        }

        /// <summary>
        /// Draws the scroller's editor gizmos, once the scroller exists.
        /// </summary>
        public void OnDrawGizmos()
        {
            if (mScroller != null)
                mScroller.DrawGizmos();
        }
        /// <summary>
        /// Tears the page down and saves the mode's scroll position first, so a later page in the
        /// same mode can restore it. Unity's Object.Destroy takes effect at the end of the frame,
        /// so callers that run code after this call can still read fields such as mMode and
        /// mLevelMetaDataV2.
        /// </summary>
        public void Destroy()
        {
            LastScrollerPos();
            for (int i = 0; i < mFriendFrameList.Count; i++)
            {
                mFriendFrameList[i].UnInit();   
            }
            for (int i = 0; i < mFriendMemberFrameList.Count; i++)
            {
                mFriendMemberFrameList[i].UnInit();
            }
            if (mSortButton != null)
                mSortButton.UnInit();
            mBackButton.UnInit();
            // The cast picks UnityEngine.Object.Destroy, which removes the page's GameObject,
            // instead of this class's parameterless Destroy.
            Destroy((Object)this.gameObject);
            if (GameObject.Find("FriendListContent"))
            {
                Destroy((Object)GameObject.Find("FriendListContent"));
            }
            // An open sort panel is closed through its own Destroy, so it does not outlive the
            // page that opened it.
            if (GameObject.FindWithTag("SortPanel"))
            {
                GameObject.FindWithTag("SortPanel").GetComponent<MonoSortPanel>().Destroy();
            }          
        }
        #endregion

        /// <summary>
        /// Looks up the member as a friend item, first in the static detail cache and then in the
        /// friend list. When neither holds the ID, it sends a GetPlayerMetaWritePacket for that ID
        /// and opens nothing in this call.
        /// </summary>
        public void FriendMemberFrameButtonCallBack(int memberID)
        {
            FriendItemV2 friendItem = null;
            for (int i = 0; i < sFriendDetailFriendList.Count; i++)
            {
                if (memberID == sFriendDetailFriendList[i].GetPublicPlayerID())
                {
                    friendItem = sFriendDetailFriendList[i];
                    break;
                }
            }
            if (friendItem == null)
                friendItem = FriendGeneralLogicV2.GetFriendItemByPlayerId(memberID);
            if (friendItem != null)
                ShowFriendMemberDetail(friendItem);
            else
            {
                GetPlayerMetaWritePacket pack = new GetPlayerMetaWritePacket(memberID);
                bool b = MonoNetworkManagerV2.GetInstance().SendPack(pack);
            }
        }
        /// <summary>
        /// Opens the level-detail dialog for a member. The item is added to the static cache first,
        /// so a later tap on the same ID finds it there without a network request.
        /// </summary>
        public void ShowFriendMemberDetail(FriendItemV2 friendBase)
        {
            int mode;
            // In mode 5 the dialog is given CHOOSE_FIGHT_WORLDBOSS; in every other mode it is
            // given CHOOSE_FIGHT_FRIEND_BOX.
            switch (mMode)
            {
                case PVP_COMMUNITY_VIEW_BOX:
                    mode = CHOOSE_FIGHT_WORLDBOSS;
                    break;
                default:
                    mode = CHOOSE_FIGHT_FRIEND_BOX;
                    break;
            }

            if (sFriendDetailFriendList.Contains(friendBase) == false)
                sFriendDetailFriendList.Add(friendBase);
            // Acts only when no detail dialog is open, so repeated taps do not destroy the page
            // twice or stack dialogs.
            if (GameObject.FindWithTag("ViewFriendDetailDialog") == null)
            {
                Destroy();
                GameObject constructPrefab = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/ViewFriendDetailDialogForLevel"));
                constructPrefab.name = "ViewFriendDetailDialog";
                // The new dialog is found by tag right after it is instantiated; this relies on
                // the prefab carrying the ViewFriendDetailDialog tag, since setting the name does
                // not change the tag.
                GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Init(0, friendBase, mode);
                GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().SetLevel(mLevelMetaDataV2, mMode2, mUseStaminaSaved, mHardLevel);         
            }
        }
        /// <summary>
        /// Decides what a tap on a friend frame opens, based on the current mode. Mode 1 opens a
        /// detail dialog on top of the page and keeps the page. Every other mode destroys the page
        /// before opening the next screen; in mode 2 this happens only when the friend exists and
        /// no message page is open.
        /// </summary>
        public void FriendFrameButtonCallBack(int friendID)
        {
            switch(mMode)
            {
                case DIRECTLY_VIEW_BOX:
                    GameObject constructPrefab = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/ViewFriendDetailDialog"));
                    constructPrefab.name = "ViewFriendDetailDialog";
                    GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Init(friendID, null, 1);
                    break;
                case SEND_MSG_BOX:
                    // The nickname for the message page comes from this lookup. The null check
                    // stops the page from being torn down for an ID that is not in the friend
                    // list.
                    FriendItemV2 friendFrameB = FriendGeneralLogicV2.GetFriendItemByPlayerId(friendID);
                    if (GameObject.Find("MessageDetailPageManager") == null && friendFrameB != null)
                    {
                        Destroy();
                        GameObject constructPrefabB = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/MessageDetailPageManager"));
                        constructPrefabB.name = "MessageDetailPageManager";
                        GameObject.Find("MessageDetailPageManager").GetComponent<MonoMessageDetailPageManager>().Init(4, 0, friendID, friendFrameB.GetPlayerNickName(), string.Empty);
                    }
                    break;
                case CHOOSE_FIGHT_FRIEND_BOX:
                case CHOOSE_FIGHT_COMMUNITY_BOX:
                case CHOOSE_FIGHT_WORLDBOSS:
                    Destroy();
                    GameObject constructPrefabForLD = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/ViewFriendDetailDialogForLevel"));
                    constructPrefabForLD.name = "ViewFriendDetailDialog";


                    // Looks in the friend list first, then in the wider player data; the result
                    // may still be null and is passed to the dialog as it is.
                    FriendItemV2 friendItemForLD = FriendGeneralLogicV2.GetFriendItemByPlayerId(friendID);
                    if (friendItemForLD == null)
                        friendItemForLD = FriendGeneralLogicV2.GetPlayerItemWithPlayerId(friendID);
                    // Modes 3, 6 and 7 all open the dialog with CHOOSE_FIGHT_FRIEND_BOX and then
                    // hand it the level context stored by SetLevel.
                    GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Init(0, friendItemForLD, CHOOSE_FIGHT_FRIEND_BOX);
                    GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().SetLevel(mLevelMetaDataV2, mMode2, mUseStaminaSaved, mHardLevel); 
                    break;
                case PVP_FRIEND_VIEW_BOX:
                    Destroy();
                    GameObject constructPrefabForPVP = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/ViewFriendDetailDialogForLevel"));
                    constructPrefabForPVP.name = "ViewFriendDetailDialog";

                    FriendItemV2 friendItemForPVP = FriendGeneralLogicV2.GetFriendItemByPlayerId(friendID);
                    if (friendItemForPVP == null)
                        friendItemForPVP = FriendGeneralLogicV2.GetPlayerItemWithPlayerId(friendID);
                    // The PvP friend page opens the dialog with CHOOSE_FIGHT_COMMUNITY_BOX and
                    // does not call SetLevel, so no level context is passed on.
                    GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Init(0, friendItemForPVP, CHOOSE_FIGHT_COMMUNITY_BOX);        

                    break;
                case PVP_COMMUNITY_VIEW_BOX:
                    Destroy();
                    GameObject constructPrefabForPVPCom = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/ViewFriendDetailDialogForLevel"));
                    constructPrefabForPVPCom.name = "ViewFriendDetailDialog";

                    FriendItemV2 friendItemForPVPCom = FriendGeneralLogicV2.GetFriendItemByPlayerId(friendID);
                    if (friendItemForPVPCom == null)
                        friendItemForPVPCom = FriendGeneralLogicV2.GetPlayerItemWithPlayerId(friendID);     

                    // The PvP community page opens the dialog with CHOOSE_FIGHT_WORLDBOSS, which
                    // matches the mapping in ShowFriendMemberDetail.
                    GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Init(0, friendItemForPVPCom, CHOOSE_FIGHT_WORLDBOSS);        

                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }
        /// <summary>
        /// Destroys the page and reopens the screen the current mode came from. Modes 1 and 2
        /// return to the friend top menu, modes 3 and 6 to a level detail page, mode 7 to the world
        /// boss page, and modes 4 and 5 only hide GeneralFG. Modes 3, 6 and 7 read mLevelMetaDataV2
        /// without a null check, so SetLevel must have been called first.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            switch (mMode)
            {
                case DIRECTLY_VIEW_BOX:
                case SEND_MSG_BOX:
                    // Each target screen is created only when no object of that name already
                    // exists, so repeated back presses do not duplicate it.
                    if (GameObject.Find("FriendTopBtnManager") == null)
                    {
                        GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/FriendTopBtnManager")).name = "FriendTopBtnManager";
                    }
                    break;
                case CHOOSE_FIGHT_FRIEND_BOX:
                case CHOOSE_FIGHT_COMMUNITY_BOX:
                    if (GameObject.Find("LevelDetailPageManager") == null)
                    {
                        // The prefab is picked by the first matching test: a map ID below 100,
                        // then scene 400, then scenes 721 to 723, then the default. For example,
                        // map ID 50 always gets the ForMode prefab, and map ID 150 on scene 722
                        // gets the DeepSea prefab. Every choice is renamed LevelDetailPageManager,
                        // so the later lookup and the existence check work for all of them.
                        if (mLevelMetaDataV2.GetMapID() < 100)
                        {
                            Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/LevelDetailPageManagerForMode")).name = "LevelDetailPageManager";
                        }
                        else if (mLevelMetaDataV2.GetMapSceneID() == 400)
                        {
                            Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/InSideWorld/InsideWorldLevelDetailManager")).name = "LevelDetailPageManager";
                        }
                        else if (mLevelMetaDataV2.GetMapSceneID() == 721
                            || mLevelMetaDataV2.GetMapSceneID() == 722
                            || mLevelMetaDataV2.GetMapSceneID() == 723)
                        {
                            Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/DeepSea/LevelDetailPageManagerForDeepSea")).name = "LevelDetailPageManager";
                        }
                        else
                        {
                            Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/LevelDetailPageManager")).name = "LevelDetailPageManager";
                        }                      
                      
                        // Each map check is tried in order and the first match gives the mode
                        // type (map modes 1-8 follow eModeType). Elite levels on scene 401 use the WABA mode.
                        int type;
                        if (MapGeneralLogicV2.aqln())
                        {
                            type = (int)ModeMetaData.eModeType.WABA_MODE;
                        }
                        else if (MapGeneralLogicV2.aqlb())
                        {
                            if (mLevelMetaDataV2.GetMapSceneID() == 401)
                            {
                                type = (int)ModeMetaData.eModeType.WABA_MODE;
                            }
                            else
                            {
                                type = (int)ModeMetaData.eModeType.ELITE_MODE;
                            }
                        }
                        else if (MapGeneralLogicV2.aqld())
                        {
                            type = (int)ModeMetaData.eModeType.T_PIT_MODE;
                        }
                        else if (MapGeneralLogicV2.aqlg())
                        {
                            type = (int)ModeMetaData.eModeType.GOLD_MODE;
                        }
                        else if (MapGeneralLogicV2.aqlh())
                        {
                            type = (int)ModeMetaData.eModeType.LAB_MODE;
                        }
                        else if (MapGeneralLogicV2.aqlp())
                        {
                            type = (int)ModeMetaData.eModeType.DLC_MODE;
                        }
                        else if (MapGeneralLogicV2.aqlj())
                        {
                            type = (int)ModeMetaData.eModeType.ES_MODE;
                        }
                        else if (MapGeneralLogicV2.aqll())
                        {
                            type = (int)ModeMetaData.eModeType.FNLAND_MODE;
                        }
                        else
                        {
                            type = (int)ModeMetaData.eModeType.NORMAL_MODE;
                        }
                        // Found by tag rather than by the name set above, so each prefab variant
                        // must carry the LevelDetailPageManager tag.
                        GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().Init(type, mLevelMetaDataV2, mMode2, mUseStaminaSaved, mHardLevel);
                    }
                    break;
                case PVP_FRIEND_VIEW_BOX:
                case PVP_COMMUNITY_VIEW_BOX:
                    // Scaling GeneralFG to zero hides it. This assumes an object with that name
                    // exists, because the result of Find is used without a null check.
                    GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                    break;
                case CHOOSE_FIGHT_WORLDBOSS:
                    if (GameObject.Find("WorldBossLevelDetailManager") == null)
                    {
                        // The world boss page is initialized with the level data alone, without
                        // the mode, stamina or hard-level values.
                        Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/WorldBoss/WorldBossLevelDetailManager")).name = "WorldBossLevelDetailManager";
                        GameObject.Find("WorldBossLevelDetailManager").GetComponent<MonoWorldBossLevelDetailManager>().InitForWorldBossLevelDetail(mLevelMetaDataV2);
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }
        /// <summary>
        /// Toggles the sort panel: it opens one when none is tagged SortPanel and otherwise closes
        /// the open one. In the new panel, the entry matching FriendGeneralLogicV2.sSortMode (1 to
        /// 4) is drawn in the normal color and the rest in the dark color.
        /// </summary>
        public void SortCallBack()
        {
            if (GameObject.FindWithTag("SortPanel") == null)
            {
                GameObject callObj = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/ShortSortPanel"));
                callObj.name = "SortPanel";
                CommonMenuUIData.SetText(callObj.transform.Find("SortType1"),
                    SORT_DEFAULT_TEXT_ID,
                    FriendGeneralLogicV2.sSortMode == 1 ? CommonMenuUIData.COLOR_TEXT_NORMAL : CommonMenuUIData.COLOR_TEXT_DARK,
                    true);

                CommonMenuUIData.SetText(callObj.transform.Find("SortType2"),
                    SORT_TIME_TEXT_ID,
                    FriendGeneralLogicV2.sSortMode == 2 ? CommonMenuUIData.COLOR_TEXT_NORMAL : CommonMenuUIData.COLOR_TEXT_DARK,
                    true);

                CommonMenuUIData.SetText(callObj.transform.Find("SortType3"),
                    SORT_POWER_TEXT_ID,
                    FriendGeneralLogicV2.sSortMode == 3 ? CommonMenuUIData.COLOR_TEXT_NORMAL : CommonMenuUIData.COLOR_TEXT_DARK,
                    true);

                CommonMenuUIData.SetText(callObj.transform.Find("SortType4"),
                    SORT_LEVEL_TEXT_ID,
                    FriendGeneralLogicV2.sSortMode == 4 ? CommonMenuUIData.COLOR_TEXT_NORMAL : CommonMenuUIData.COLOR_TEXT_DARK,
                    true);

                // Each entry is tied to the callback with the same number. SortTypeN must
                // therefore line up with sort mode N, or the highlight and the chosen mode will
                // disagree.
                callObj.GetComponent<MonoSortPanel>().AddSortPanelButton(callObj.transform.Find("SortType1"), SortButton1CallBack);
                callObj.GetComponent<MonoSortPanel>().AddSortPanelButton(callObj.transform.Find("SortType2"), SortButton2CallBack);
                callObj.GetComponent<MonoSortPanel>().AddSortPanelButton(callObj.transform.Find("SortType3"), SortButton3CallBack);
                callObj.GetComponent<MonoSortPanel>().AddSortPanelButton(callObj.transform.Find("SortType4"), SortButton4CallBack);
                
            }
            else
            {
                GameObject.FindWithTag("SortPanel").GetComponent<MonoSortPanel>().Destroy();
            }
        }
        /// <summary>
        /// Sets sort mode 1 and rebuilds the page. Refresh keeps the current scroll position, and
        /// the builders read the friend lists again, which picks up the new mode.
        /// </summary>
        public void SortButton1CallBack()
        {
            FriendGeneralLogicV2.SetSortMode(1);
            Refresh();
        }
        /// <summary>
        /// Sets sort mode 2, then rebuilds the page the same way as SortButton1CallBack.
        /// </summary>
        public void SortButton2CallBack()
        {
            FriendGeneralLogicV2.SetSortMode(2);
            Refresh();
        }
        /// <summary>
        /// Sets sort mode 3, then rebuilds the page the same way as SortButton1CallBack.
        /// </summary>
        public void SortButton3CallBack()
        {
            FriendGeneralLogicV2.SetSortMode(3);
            Refresh();
        }
        /// <summary>
        /// Sets sort mode 4, then rebuilds the page the same way as SortButton1CallBack.
        /// </summary>
        public void SortButton4CallBack()
        {
            FriendGeneralLogicV2.SetSortMode(4);
            Refresh();
        }

        /// <summary>
        /// Saves the scroller's current position into the static slot for the current mode. Refresh
        /// and Destroy call it before they release the frames.
        /// </summary>
        private void LastScrollerPos()
        {
            switch (mMode)
            {
                case 1:
                    sFriendLastScrollerPos = mScroller.GetCurrentPosition();
                    break;
                case 2:
                    sMessageLastScrollerPos = mScroller.GetCurrentPosition();
                    break;
                case 3:
                    sFightLastScrollerPos = mScroller.GetCurrentPosition();
                    break;
                case 4:
                    sPVPFriendLastScrollerPos = mScroller.GetCurrentPosition();
                    break;
                case 5:
                    sPVPFightLastScrollerPos = mScroller.GetCurrentPosition();
                    break;
                case 6:
                    sCommunityLastScrollerPos = mScroller.GetCurrentPosition();
                    break;
                case 7:
                    sChooseWorldBossScrollerPos = mScroller.GetCurrentPosition();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Applies the saved position for the current mode and stores ScrollTo's return value back
        /// into the slot. A slot holding exactly 0 is skipped, so a page opened for the first time
        /// starts at the scroller's default position.
        /// </summary>
        private void UpdateScroller()
        {
            switch (mMode)
            {
                case 1:
                    if (sFriendLastScrollerPos != 0f)
                        sFriendLastScrollerPos = mScroller.ScrollTo(sFriendLastScrollerPos);
                    break;
                case 2:
                    if (sMessageLastScrollerPos != 0f)
                        sMessageLastScrollerPos = mScroller.ScrollTo(sMessageLastScrollerPos);
                    break;
                case 3:
                    if (sFightLastScrollerPos != 0f)
                        sFightLastScrollerPos = mScroller.ScrollTo(sFightLastScrollerPos);
                    break;
                case 4:
                    if (sPVPFriendLastScrollerPos != 0f)
                        sPVPFriendLastScrollerPos = mScroller.ScrollTo(sPVPFriendLastScrollerPos);
                    break;
                case 5:
                    if (sPVPFightLastScrollerPos != 0f)
                        sPVPFightLastScrollerPos = mScroller.ScrollTo(sPVPFightLastScrollerPos);
                    break;
                case 6:
                    if (sCommunityLastScrollerPos != 0f)
                        sCommunityLastScrollerPos = mScroller.ScrollTo(sCommunityLastScrollerPos);
                    break;
                case 7:
                    if (sChooseWorldBossScrollerPos != 0f)
                        sChooseWorldBossScrollerPos = mScroller.ScrollTo(sChooseWorldBossScrollerPos);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Clears only the mode-3 slot, so the next fight-helper page in mode 3 opens at the
        /// default position; world boss mode 7 keeps its own slot.
        /// </summary>
        public static void ResetFightCurScrollerPos()
        {
            sFightLastScrollerPos = 0f;
        }

        /// <summary>
        /// Empties the static cache, so FriendMemberFrameButtonCallBack has to look up or request
        /// member data again.
        /// </summary>
        public static void ClearCachedMemberFriends()
        {
            sFriendDetailFriendList.Clear();
        }

        /// <summary>
        /// Stores the level context that the detail dialogs and BackCallBack pass on. For modes 3,
        /// 6 and 7 it must run before BackCallBack, which dereferences the level without a null
        /// check.
        /// </summary>
        public void SetLevel(LevelMetaDataV2 level, int mode, bool useStaminaSaved, byte hardLevel)
        {
            mLevelMetaDataV2 = level;
            mMode2 = mode;
            mUseStaminaSaved = useStaminaSaved;
            mHardLevel = hardLevel;
        }

    }
}
