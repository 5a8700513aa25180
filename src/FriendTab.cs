/*
 * Drives the friend tab. A throttled update shows an attention badge built from two totals.
 * Opening the tab spawns a top-button manager and closing it destroys that manager, while
 * switching away destroys each friend, community, badge and general dialog page still in the
 * scene. Requests plus recommendations form one total, and new friend messages plus community
 * member messages form the other. The badge shows the message total in blue whenever it is
 * positive, falling back to the other total in red.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class FriendTab : SingleTabBase
    {
        private const float REFRESH_INTERVAL = 0.5f;
        /// <summary>
        /// Countdown to the next badge refresh; it is zero at construction, so the first update
        /// refreshes immediately.
        /// </summary>
        private float _timeLeftToRefresh;

        public FriendTab(Transform parent, Transform view, int tabId, int normalImageIndex, int selectedImageIndex, TabManagerBase manager) : base(parent, view, tabId, normalImageIndex, selectedImageIndex, manager, 0f, 0f)
        {
        }

        /// <summary>
        /// Subtracts each call's frame time and recomputes the badge only once the countdown
        /// reaches zero or below, then rearms it for half a second.
        /// </summary>
        public override void UpdateLogic()
        {
            base.UpdateLogic();
            this._timeLeftToRefresh -= Time.deltaTime;
            if (this._timeLeftToRefresh <= 0f)
            {
                this._timeLeftToRefresh = 0.5f;
                // Requests plus recommendations; this total feeds the red badge.
                int num = FriendGeneralLogicV2.NotificationCountOfRequests() + FriendGeneralLogicV2.NotificationCountOfRecommandations();
                // New messages from friends plus from community members; this total feeds the blue
                // badge.
                int num2 = FriendGeneralLogicV2.NotificationCountOfNewMessageFromFriend() + CommunityGeneralLogic.NewMessageCountFromMember();
                // With both totals zero the badge is hidden by zero scale.
                if ((num == 0) && (num2 == 0))
                {
                    base.m_offTab.parent.Find("AttentionMark").transform.localScale = Vector3.zero;
                }
                else if (num2 > 0)
                {
                    // Messages take priority: with num2 = 2 and num = 5 the blue background is
                    // shown and the text reads "2". The red total is not shown until no messages
                    // remain.
                    base.m_offTab.parent.Find("AttentionMark").transform.localScale = Vector3.one;
                    base.m_offTab.parent.Find("AttentionMark/AttentionBGBlue").localScale = Vector3.one;
                    base.m_offTab.parent.Find("AttentionMark/AttentionBG").localScale = Vector3.zero;
                    // As in the red branch, totals of 10 or more show "N".
                    CommonMenuUIData.ResetTransformByText(base.m_offTab.parent.Find("AttentionMark/AttentionText"), (num2 >= 10) ? "N" : (string.Empty + num2), CommonMenuUIData.BlueAttentionTextColor, false);
                }
                else
                {
                    // Reached only when num2 is 0 and num is positive, e.g. num = 3 shows the red
                    // background with "3". Both backgrounds are set on each refresh because the
                    // previous refresh may have left the other one visible.
                    base.m_offTab.parent.Find("AttentionMark").transform.localScale = Vector3.one;
                    base.m_offTab.parent.Find("AttentionMark/AttentionBGBlue").localScale = Vector3.zero;
                    base.m_offTab.parent.Find("AttentionMark/AttentionBG").localScale = Vector3.one;
                    CommonMenuUIData.ResetTransformByText(base.m_offTab.parent.Find("AttentionMark/AttentionText"), (num >= 10) ? "N" : (string.Empty + num), CommonMenuUIData.RedAttentionTextColor, false);
                }
            }
        }

        /// <summary>
        /// Clears any WebViewNotice object and creates FriendTopBtnManager only when no active
        /// object has that name; the name is reassigned after Instantiate so the Find calls here
        /// and in OnCloseFunc can match it.
        /// </summary>
        protected override void OnOpenFunc()
        {
            if (GameObject.FindWithTag("WebViewNotice"))
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("WebViewNotice"));
            }
            if (GameObject.Find("FriendTopBtnManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendTopBtnManager")).name = "FriendTopBtnManager";
            }
        }

        protected override void OnCloseFunc()
        {
            if (GameObject.Find("FriendTopBtnManager"))
            {
                GameObject.Find("FriendTopBtnManager").GetComponent<MonoFriendTopButtonManager>().Destroy();
            }
        }

        /// <summary>
        /// Each lookup, by tag or by name, destroys one active instance through that component's
        /// own Destroy and skips anything absent. No step follows the last block, so the order of
        /// these blocks only decides which objects are torn down first.
        /// </summary>
        protected override void OnSwitchFunc()
        {
            if (GameObject.FindWithTag("FriendBoxPageManager"))
            {
                GameObject.FindWithTag("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("ViewFriendDetailDialog"))
            {
                GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Destroy();
            }
            if (GameObject.FindWithTag("FriendDetailPageManager"))
            {
                GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().Destroy();
            }
            if (GameObject.Find("FriendSearchPageManager"))
            {
                GameObject.Find("FriendSearchPageManager").GetComponent<MonoFriendSearchPageManager>().Destroy();
            }
            if (GameObject.Find("NotificationBoxPageManager"))
            {
                GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Destroy();
            }
            if (GameObject.Find("MessageDetailPageManager"))
            {
                GameObject.Find("MessageDetailPageManager").GetComponent<MonoMessageDetailPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("JoinCommunityBoxPageManager"))
            {
                GameObject.FindWithTag("JoinCommunityBoxPageManager").GetComponent<MonoJoinCommunityBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("SearchCommunityPageManager"))
            {
                GameObject.FindWithTag("SearchCommunityPageManager").GetComponent<MonoSearchCommunityPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("ViewCommunityDetailDialog"))
            {
                GameObject.FindWithTag("ViewCommunityDetailDialog").GetComponent<MonoViewCommunityDetailDialog>().Destroy();
            }
            if (GameObject.FindWithTag("MyCommunityPageManager"))
            {
                GameObject.FindWithTag("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("SetupCommunityPageManger"))
            {
                GameObject.FindWithTag("SetupCommunityPageManger").GetComponent<MonoSetupCommunityPageManger>().Destroy();
            }
            if (GameObject.FindWithTag("ViewMemberDetailDialog"))
            {
                GameObject.FindWithTag("ViewMemberDetailDialog").GetComponent<MonoViewMemberDetailDialog>().Destroy();
            }
            if (GameObject.FindWithTag("CommunityRankBoxPageMenuBar"))
            {
                GameObject.FindWithTag("CommunityRankBoxPageMenuBar").GetComponent<MonoCommunityRankBoxPageMenuBar>().Destroy();
            }
            if (GameObject.FindWithTag("GeneralSingleButtonDialog"))
            {
                GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoDialogBase>().Destroy();
            }
            if (GameObject.FindWithTag("GeneralDoubleButtonDialog"))
            {
                GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoDialogBase>().Destroy();
            }
            if (GameObject.Find("InviteCodePageManager"))
            {
                GameObject.Find("InviteCodePageManager").GetComponent<MonoInviteCodePageManager>().Destroy();
            }
            if (GameObject.FindWithTag("BadgeBoxPageManager"))
            {
                GameObject.FindWithTag("BadgeBoxPageManager").GetComponent<MonoBadgeBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("ViewBadgeDetailDialog"))
            {
                GameObject.FindWithTag("ViewBadgeDetailDialog").GetComponent<MonoViewBadgeDetailDialog>().Destroy();
            }
            if (GameObject.FindWithTag("StaminaRetriveDialog"))
            {
                GameObject.FindWithTag("StaminaRetriveDialog").GetComponent<MonoStaminaRetriveDialog>().Destroy();
            }
        }
    }
}
