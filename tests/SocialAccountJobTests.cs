using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The map's stage info and notice buttons, the community's badge box and the account page, each
    // opened from the program's start where the player taps it.
    [Collection("StandIn")]
    public class SocialAccountJobTests
    {
        /// <summary>
        /// Waits for the stage info button, not just the menu, so the map page is built before its
        /// manager is looked up by tag.
        /// </summary>
        static GameObject ToMap(Boot boot)
        {
            PageJobTests.ToMainMenu(boot);
            Assert.True(Boot.Until(() => GameObject.Find("ButtonStageInfo") != null));
            Boot.Frames(3);
            return GameObject.FindWithTag("MapPageManager");
        }

        /// <summary>
        /// Counts scene Transforms by the clone name of a badge row; FindObjectsOfType skips
        /// inactive objects, so hidden rows are not counted.
        /// </summary>
        static int BadgeFrames()
        {
            return Object.FindObjectsOfType<Transform>().Count(t => t.name == "BadgeFrame(Clone)");
        }

        [Fact]
        public void TheMapsStageInfoButtonOpensTheStageInfoPages()
        {
            using (Boot boot = new Boot())
            {
                ToMap(boot);
                Boot.Tap(GameObject.Find("ButtonStageInfo"));
                Assert.True(Boot.Until(() => GameObject.Find("StageInfoDialog") != null));
                // The first of chapter 1's two pages, with its way to the next.
                MonoStageInfoDialog dialog = GameObject.Find("StageInfoDialog").GetComponent<MonoStageInfoDialog>();
                // A first page shows only the way forward: next active, previous hidden.
                Assert.True(dialog._buttonNextPage.activeSelf);
                Assert.False(dialog._buttonPrevPage.activeSelf);
            }
        }

        [Fact]
        public void TheMapsNoticeButtonOpensTheNoticePageAtAnAddressOfOneQuery()
        {
            using (Boot boot = new Boot())
            {
                ToMap(boot);
                Boot.Tap(GameObject.Find("NoticeButton"));
                Assert.True(Boot.Until(() => GameObject.Find("BroadcastWebView") != null));
                string url = GameObject.Find("BroadcastWebView").GetComponent<MonoWebViewNotice>().Url;
                // Exactly one '?' in the address means the query string was appended once, not
                // doubled.
                Assert.Contains("/broadcastTop/List?from=map&sid=", url);
                Assert.Single(url.Where(c => c == '?'));
            }
        }

        // The badge box asks for the community's badges (146) and lists the reply's two, when opened to
        // change the badge (the set-up page's badge button) and to view them (the community badge's view).
        [Fact]
        public void TheBadgeBoxListsTheRepliedBadgesToChangeAndToView()
        {
            using (Boot boot = new Boot())
            {
                // Registered before the menu is reached, so the reply is already in place whenever
                // the badge box asks.
                boot.Server.SetReply(147, Boot.Body(w => { w.WriteShort(2); w.WriteInt(1); w.WriteInt(1); w.WriteInt(2); w.WriteInt(3); }));
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(112, Boot.Body(w => SocialReplyTests.Community(w, 9, "Guild9", 2))); // its badge 2
                Assert.True(Boot.Until(() => CommunityGeneralLogic.IsInCommunity()));
                PageJobTests.TapTab(3);
                Boot.Tap(GameObject.FindWithTag("FriendTopButtonScroller").transform.Find("Community/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MyCommunityPageManager") != null));

                Boot.Tap(GameObject.FindWithTag("MyCommunityPageManager").transform.Find("SetupButton").gameObject);
                Boot.Tap(GameObject.FindWithTag("SetupCommunityPageManger").transform.Find("BadgeButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("BadgeBoxPageManager") != null));
                Assert.Equal(1, boot.Server.Received.Count(t => t == 146));
                Assert.Equal(2, BadgeFrames());
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));

                // Back to the set-up page, back to the community's page, whose head opens its badge.
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                // Zero badge rows confirms the box was actually closed, not just hidden behind the
                // community page.
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MyCommunityPageManager") != null && BadgeFrames() == 0));
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("CommunityDetailFrame(Clone)"));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewBadgeDetailDialog") != null));
                Boot.Frames(10);
                Boot.Tap(GameObject.FindWithTag("ViewBadgeDetailDialog").transform.Find("SetBadgeButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("BadgeBoxPageManager") != null));
                Assert.Equal(2, boot.Server.Received.Count(t => t == 146));
                Assert.Equal(2, BadgeFrames());
                // Opening the box from the view dialog closes that dialog.
                Assert.Null(GameObject.FindWithTag("ViewBadgeDetailDialog"));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        [Fact]
        public void TheAccountPagesBackReturnsToTheOtherBar()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                PageJobTests.TapTab(4);
                Boot.Tap(GameObject.FindWithTag("OtherTopButtonScroller").transform.Find("Account/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("AccountPageManager") != null));
                Assert.Null(GameObject.FindWithTag("OtherTopButtonScroller"));
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("AccountPageManager/BackButton"));
                Assert.True(Boot.Until(() => GameObject.Find("AccountPageManager") == null && GameObject.FindWithTag("OtherTopButtonScroller") != null));
            }
        }
    }
}
