/*
 * Builds a scrolling column of suggested communities and runs the page's two buttons. Init either
 * shows cached suggestions at once or sends a request packet. SetupCommunityList builds frames
 * from CommunityGeneralLogic's recommended list, and Refresh disposes the old frames before
 * calling it. The scroll offset is saved to a static field on Refresh and Destroy, and
 * ShowCurrentPositionData applies it after each build, so it carries across instances. Both button
 * handlers call Destroy before opening the next page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Page of suggested groups to join, with a back button that returns to the friend top menu and a
    /// create button that opens the set-up page on a community to make.
    /// </summary>
    public class MonoJoinCommunityBoxPageManager : MonoBehaviour
    {
        private const int FRAME_Y_INTERVAL = 0x87;
        private const int FRAME_BORDER = 0;
        private const int BORDER_THICKNESS = 0;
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
        private const int NO_COMMUNITY_MOTO = 10478;
        private VerticalScrollerBase menuScroller;
        private List<CommunityFrame> communityFrameList;
        private BackButton backButton;
        private GeneralShortFunctionButton createButton;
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
            this.communityFrameList = new List<CommunityFrame>();
            // The back button is instantiated separately in Awake, which is why Destroy removes it
            // through its wrapper.
            GameObject buttonObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/BackButton")) as GameObject;
            this.backButton = new BackButton(buttonObject.transform, new Action(this.BackCallBack));
            // The page prefab must have a child named CreateButton.
            this.createButton = new GeneralShortFunctionButton(base.transform.Find("CreateButton"), new Action(this.CreateCommunityCallBack));
        }

        public void Init()
        {
            if (CommunityGeneralLogic.CheckExistedCommunitySuggest())
            {
                this.SetupCommunityList();
            }
            else
            {
                // Without cached suggestions nothing is built here. Frames appear only when
                // SetupCommunityList or Refresh runs later.
                CommunitySuggestWritePacket packet = new CommunitySuggestWritePacket();
                MonoNetworkManagerV2.GetInstance().SendPack(packet);
            }
        }

        public void Refresh()
        {
            this.SaveCurrentPositionData();
            // Frames are disposed and the scroller is cleared before rebuilding, so the id check
            // in SetupCommunityList starts from an empty scroller and does not skip every
            // community already shown.
            for (int i = 0; i < this.communityFrameList.Count; i++)
            {
                this.communityFrameList[i].Dispose();
            }
            this.communityFrameList.Clear();
            this.menuScroller.Clear();
            this.SetupCommunityList();
        }

        public void SetupCommunityList()
        {
            List<CommunityItem> recommendedCommunityList = CommunityGeneralLogic.GetRecommendedCommunityList();
            // A null list returns before the empty-list text is handled, so that text keeps
            // whatever scale it already had.
            if (recommendedCommunityList == null)
            {
                return;
            }
            for (int i = 0; i < recommendedCommunityList.Count; i++)
            {
                if (this.menuScroller.FindScrollFrameById("" + recommendedCommunityList[i].GetCommunityId()))
                {
                    continue;
                }
                this.AddCommunityFrame(new CommunityFrame(recommendedCommunityList[i]));
            }
            // An empty list shows the NO_COMMUNITY_MOTO text by scaling its label to 8. Any other
            // count scales the label to zero, which hides it.
            if (recommendedCommunityList.Count == 0)
            {
                CommonMenuUIData.SetFontString(base.transform.Find("NoJoinCommunityText"), NO_COMMUNITY_MOTO, CommonMenuUIData.LabelMainMenuBlueAlignmentRightStyle, true, new object[0]);
                base.transform.Find("NoJoinCommunityText").localScale = (Vector3.one * 8f);
            }
            else
            {
                base.transform.Find("NoJoinCommunityText").localScale = Vector3.zero;
            }
            this.ShowCurrentPositionData();
        }

        public void Start()
        {
        }

        public void Update()
        {
            // Button input, scrolling and frame touches all stop while any of these dialogs
            // exists.
            if (((GameObject.FindWithTag("ConnectionDialog") == null) && (GameObject.FindWithTag("ErrorDialog") == null)) && (((GameObject.FindWithTag("ExceptionAlertDialog") == null) && (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)) && (((GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) && (GameObject.FindWithTag("ViewCommunityDetailDialog") == null)))))
            {
                this.backButton.TouchDetection();
                this.createButton.Update();
                if (this.menuScroller != null)
                {
                    this.menuScroller.OnUpdate();
                    if (!this.menuScroller.IsPullDownIn() && this.menuScroller.PointerWasClicked())
                    {
                        for (int i = 0; i < this.communityFrameList.Count; i++)
                        {
                            this.communityFrameList[i].TouchDetection();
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
            // Unlike Refresh, this does not clear the scroller. It disposes the frames and the two
            // buttons, then destroys the whole object.
            this.SaveCurrentPositionData();
            for (int i = 0; i < this.communityFrameList.Count; i++)
            {
                this.communityFrameList[i].Dispose();
            }
            this.backButton.DestroyBackButton();
            this.createButton.Destroy();
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// Opens the set-up page on a community to make, in this page's place.
        /// </summary>
        public void CreateCommunityCallBack()
        {
            // Destroy runs first, so the offset is saved and this page removed before the next
            // page is made. The new page is found by tag after being named, so its prefab must
            // carry that tag.
            this.Destroy();
            UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/SetupCommunityPageManger")).name = "SetupCommunityPageManger";
            GameObject.FindWithTag("SetupCommunityPageManger").GetComponent<MonoSetupCommunityPageManger>().Init(MonoSetupCommunityPageManger.CREATE_COMMUNITY, null, null);
        }

        public void AddCommunityFrame(CommunityFrame communityFrame)
        {
            this.communityFrameList.Add(communityFrame);
            int num = this.communityFrameList.Count - 1;
            // The nth frame added (counting from 0) sits at y = n * 135, so the third sits at 270.
            Vector3 framePosition = new Vector3(0f, (float) (num * 0x87), 0f);
            this.menuScroller.AddFrame(communityFrame, framePosition);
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

        private void SaveCurrentPositionData()
        {
            _CURRENT_POSITION_ = this.menuScroller.GetCurrentPos();
        }

        private void ShowCurrentPositionData()
        {
            // A saved 0 skips the move, leaving the scroller where it started. Otherwise the
            // position the scroller reports back is stored.
            if (_CURRENT_POSITION_ != 0f)
            {
                _CURRENT_POSITION_ = this.menuScroller.MoveDirectlyTo(_CURRENT_POSITION_);
            }
        }
    }
}
