/*
 * Ensures a friend top button scroller exists in Awake and fills it with seven buttons in Start,
 * the order in which they are added. Every switch starts with Destroy, which removes both the
 * scroller and this bar, then makes the target page by its name only if no object of that name
 * exists. Init runs only on a page made here, so a page already present keeps its earlier setup.
 * The friend box serves two buttons with different modes; the search pages get no Init call.
 */
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The friend tab's top button bar, built as the equipment bar builds its own: a scroller with
    /// one top button a page. Each button tears down this bar before opening its page, whose back
    /// restores the bar; the tab and the map close it.
    /// </summary>
    public class MonoFriendTopButtonManager : MonoBehaviour
    {
        /// <summary>
        /// Label text ids for the buttons; three are taken from the pages they open, so changing
        /// those constants changes these labels too.
        /// </summary>
        public const int FRIEND_BOX_TEXT_ID = MonoFriendBoxPageManager.FRIEND_TEXT_ID;
        public const int FRIEND_SEARCH_TEXT_ID = 10085;
        public const int NOTIFICATION_TEXT_ID = 10086;
        public const int INVITE_CODE_TEXT_ID = MonoInviteCodePageManager.INVITED_TITLE_TEXT_ID;
        public const int COMMUNITY_TEXT_ID = 10750;
        public const int SEARCH_COMMUNITY_TEXT_ID = 10751;
        public const int SEND_MAIL_TEXT_ID = MonoMessageDetailPageManager.SEND_TEXT_ID;

        public void Awake()
        {
            // The scroller is found by tag but the new one is only given a name, so the prefab
            // must carry the FriendTopButtonScroller tag for Start and Destroy to find it. Awake
            // runs before Start, so the scroller exists by the time Start looks for it.
            if (GameObject.FindWithTag("FriendTopButtonScroller") == null)
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/General/FriendTopBtnScroller")).name = "FriendTopBtnScroller";
        }

        public void Start()
        {
            if (GameObject.FindWithTag("FriendTopButtonScroller") != null)
            {
                // If no tagged scroller is found, Start adds nothing and the bar shows no buttons.
                MonoTopButtonScroller scroller = GameObject.FindWithTag("FriendTopButtonScroller").GetComponent<MonoTopButtonScroller>();
                scroller.AddTopButton(new TopButton(ChangeToFriendBoxMenu, "MenusV2/Friend/TopIcons/FriendBox", FRIEND_BOX_TEXT_ID, "FriendBox", 0));
                scroller.AddTopButton(new TopButton(ChangeToFriendSearchMenu, "MenusV2/Friend/TopIcons/FriendSearch", FRIEND_SEARCH_TEXT_ID, "FriendSearch", 0));
                scroller.AddTopButton(new TopButton(ChangeToNotificationMenu, "MenusV2/Friend/TopIcons/Notification", NOTIFICATION_TEXT_ID, "Notification", 0));
                scroller.AddTopButton(new TopButton(ChangeToInviteCodeMenu, "MenusV2/Friend/TopIcons/InviteCode", INVITE_CODE_TEXT_ID, "InviteCode", 0));
                scroller.AddTopButton(new TopButton(ChangeToCommunityMenu, "MenusV2/Friend/TopIcons/Community", COMMUNITY_TEXT_ID, "Community", 0));
                scroller.AddTopButton(new TopButton(ChangeToSearchCommunityMenu, "MenusV2/Friend/TopIcons/SearchCommunity", SEARCH_COMMUNITY_TEXT_ID, "SearchCommunity", 0));
                scroller.AddTopButton(new TopButton(ChangeToSendMailMenu, "MenusV2/Friend/TopIcons/SendMail", SEND_MAIL_TEXT_ID, "SendMail", 0));
            }
        }

        /// <summary>
        /// Opens the friend box in its plain viewing mode.
        /// </summary>
        public void ChangeToFriendBoxMenu()
        {
            ChangeToFriendBox(MonoFriendBoxPageManager.DIRECTLY_VIEW_BOX);
        }

        /// <summary>
        /// The friend box to send mail: a tap on a friend opens the composer to that friend, and the
        /// box's back restores this bar.
        /// </summary>
        public void ChangeToSendMailMenu()
        {
            ChangeToFriendBox(MonoFriendBoxPageManager.SEND_MSG_BOX);
        }

        /// <summary>
        /// Shared by the box and send mail buttons; only a newly made box receives boxMode, so one
        /// already open keeps the mode it was given before.
        /// </summary>
        private void ChangeToFriendBox(int boxMode)
        {
            Destroy();
            if (GameObject.Find("FriendBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Friend/FriendBoxPageManager")).name = "FriendBoxPageManager";
                GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(boxMode);
            }
        }

        /// <summary>
        /// The search page gets no Init here; it builds its buttons in its own Awake.
        /// </summary>
        public void ChangeToFriendSearchMenu()
        {
            Destroy();
            if (GameObject.Find("FriendSearchPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Friend/FriendSearchPageManager")).name = "FriendSearchPageManager";
            }
        }

        public void ChangeToNotificationMenu()
        {
            Destroy();
            if (GameObject.Find("NotificationBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Friend/NotificationBoxPageManager")).name = "NotificationBoxPageManager";
                GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Init();
            }
        }

        public void ChangeToInviteCodeMenu()
        {
            Destroy();
            if (GameObject.Find("InviteCodePageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Friend/InviteCodePageManager")).name = "InviteCodePageManager";
                // The page's source value is passed as a plain 0 here.
                GameObject.Find("InviteCodePageManager").GetComponent<MonoInviteCodePageManager>().Init(0);
            }
        }

        /// <summary>
        /// A player in a community sees it; one in none, the communities to join.
        /// </summary>
        public void ChangeToCommunityMenu()
        {
            Destroy();
            // Membership is read at tap time, so joining or leaving a community changes which page
            // the same button opens next.
            if (CommunityGeneralLogic.IsInCommunity())
            {
                if (GameObject.Find("MyCommunityPageManager") == null)
                {
                    GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Community/MyCommunityPageManager")).name = "MyCommunityPageManager";
                    GameObject.Find("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().Init();
                }
            }
            else if (GameObject.Find("JoinCommunityBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Community/JoinCommunityBoxPageManager")).name = "JoinCommunityBoxPageManager";
                GameObject.Find("JoinCommunityBoxPageManager").GetComponent<MonoJoinCommunityBoxPageManager>().Init();
            }
        }

        public void ChangeToSearchCommunityMenu()
        {
            Destroy();
            if (GameObject.Find("SearchCommunityPageManager") == null)
            {
                // Like the friend search page, this one is made without an Init call.
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Community/SearchCommunityPageManager")).name = "SearchCommunityPageManager";
            }
        }

        /// <summary>
        /// The scroller is a separate object, not a child of this bar, so it is removed on its own;
        /// with no scroller found, only this object is destroyed.
        /// </summary>
        public void Destroy()
        {
            if (GameObject.FindWithTag("FriendTopButtonScroller") != null)
                GameObject.Destroy(GameObject.FindWithTag("FriendTopButtonScroller"));
            GameObject.Destroy(gameObject);
        }
    }
}
