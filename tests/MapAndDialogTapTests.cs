using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace QuavaVan.Tests
{
    // Taps where the map's buttons, the back button, the task menu's tabs and the detail dialogs' buttons
    // stand (their prefabs place them apart): each does its own job alone.
    [Collection("StandIn")]
    public class MapAndDialogTapTests
    {
        static bool Exists(string name)
        {
            return Object.FindObjectsOfType<Transform>().Any(t => t.name.StartsWith(name));
        }

        // The join box's two suggested communities (the list is kept once had, so every test gives the same).
        internal static readonly byte[] Suggested = Boot.Body(w => { w.WriteShort(2); SocialReplyTests.Community(w, 71, "Alpha"); SocialReplyTests.Community(w, 72, "Beta"); });

        // The friend tab, then a button of its top bar.
        static void TapFriendBar(string button)
        {
            PageJobTests.TapTab(3);
            Boot.Tap(GameObject.FindWithTag("FriendTopButtonScroller").transform.Find(button + "/ButtonUp").gameObject);
            Boot.Frames(3);
        }

        // The map's switch opens the select-level page, its task button the task menu, its notice the notice
        // board, its stage info the stage info's pages; a tap on one opens none of the others.
        [Theory]
        [InlineData("SwitchMapButton", "SelectLevelSroller")]
        [InlineData("TaskButton", "TaskAchiBoxPageMenuBar")]
        [InlineData("NoticeButton", "BroadcastWebView")]
        [InlineData("ButtonStageInfo", "StageInfoDialog")]
        public void EachMapButtonOpensItsOwnPage(string button, string page)
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                Boot.Frames(40);
                Boot.Tap(GameObject.Find(button));
                Boot.Frames(2);
                foreach (string other in new[] { "SelectLevelSroller", "TaskAchiBoxPageMenuBar", "BroadcastWebView", "StageInfoDialog" })
                    Assert.True(Exists(other) == (other == page), other + " after a tap on " + button);
            }
        }

        // The task menu's three tabs each open their own page in place of the others. Taps on the task rows (the
        // first at the page's centre) take the done task's award and leave the menu; the menu's back button, in
        // its corner, closes it and brings the map back.
        [Fact]
        public void TheTaskMenusTabsOpenTheirOwnPagesAndOnlyItsBackClosesIt()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                // Task 11 is under way (1), task 12 done (2).
                boot.Server.Push(150, Boot.Body(w => { w.WriteShort(2); w.WriteInt(11); w.WriteInt(0); w.WriteInt(1); w.WriteByte(1); w.WriteInt(12); w.WriteInt(0); w.WriteInt(1); w.WriteByte(2); }));
                Assert.True(Boot.Until(() => TaskGeneralLogic.GetTaskList().Count == 2 && GameObject.FindWithTag("MapPageManager") != null));
                Boot.Frames(40);
                Boot.Tap(GameObject.Find("TaskButton"));
                Transform bar = GameObject.Find("TaskAchiBoxPageMenuBar").transform;
                string[] pages = { "TaskBoxPageManager", "AchievementBoxPageManager", "PetExplorerBoxPageManager" };
                foreach (var (tab, page) in new[] { ("AchievementButton", 1), ("PetExplorerButton", 2), ("TaskButton", 0) })
                {
                    Boot.Tap(bar.Find(tab).gameObject);
                    Boot.Frames(2);
                    for (int i = 0; i < pages.Length; i++)
                        Assert.True((GameObject.Find(pages[i]) != null) == (i == page), pages[i] + " after a tap on " + tab);
                }

                boot.Server.SetReply(303, Boot.Body(w => w.WriteShort(12)));
                Boot.Frames(15);
                GameObject[] rows = ShopAndPetReplyTests.Named("TaskFrame(Clone)");
                Assert.Equal(2, rows.Length);
                foreach (GameObject row in rows.OrderByDescending(r => r.transform.position.y))
                    Boot.Tap(row);
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(303)));
                Boot.Frames(30);
                Assert.NotNull(GameObject.Find("TaskAchiBoxPageMenuBar"));
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                Assert.True(Boot.Until(() => GameObject.Find("TaskAchiBoxPageMenuBar") == null && GameObject.Find("TaskBoxPageManager") == null && GameObject.Find("TaskButton") != null));
            }
        }

        // Two tasks under way, the task box open: the task sync that finishes one (2) shows its pop-up, and a tap
        // on its row takes its award (303) at once, whose reply takes the row away; a tap on the other takes nothing.
        [Fact]
        public void ATaskFinishedWhileItsBoxIsOpenIsClaimedAtOnceAndPopsUp()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                // Task 11 (named by text 10084), task 12 (text 10093); each its status.
                byte[] Tasks(byte first) => Boot.Body(w => { w.WriteShort(2); w.WriteInt(11); w.WriteInt(10084); w.WriteInt(1); w.WriteByte(first); w.WriteInt(12); w.WriteInt(10093); w.WriteInt(1); w.WriteByte(1); });
                boot.Server.Push(150, Tasks(1));
                Assert.True(Boot.Until(() => TaskGeneralLogic.GetTaskList().Count == 2 && GameObject.FindWithTag("MapPageManager") != null));
                Boot.Frames(40);
                Boot.Tap(GameObject.Find("TaskButton"));
                Assert.True(Boot.Until(() => ShopAndPetReplyTests.Named("TaskFrame(Clone)").Length == 2));
                Assert.Null(GameObject.FindWithTag("TaskPop"));

                boot.Server.Push(150, Tasks(2));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("TaskPop") != null));
                Assert.Equal("Text10084", GameObject.FindWithTag("TaskPop").transform.Find("TitleText").GetComponent<TextMesh>().text);
                boot.Server.SetReply(303, Boot.Body(w => w.WriteShort(11)));
                GameObject Row(string title) => ShopAndPetReplyTests.Named("TaskFrame(Clone)").Single(r => r.transform.Find("TitleText").GetComponent<TextMesh>().text == title);
                Boot.Tap(Row("Text10084"));
                // The taken task's row goes (scaled away).
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(303) && Row("Text10084").transform.localScale == Vector3.zero));
                Boot.Frames(10);
                Boot.Tap(Row("Text10093"));
                Boot.Frames(10);
                Assert.Equal(1, boot.Server.Received.Count(t => t == 303));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        // The friend box from its top button: a tap on a friend's frame opens the friend's detail dialog and
        // leaves the box (the back button stands in its corner); the dialog's back closes it alone, its delete
        // asks, whose OK deletes the friend, and the box stays; the box's back closes it.
        [Fact]
        public void TheFriendBoxsFriendOpensItsDialogWhoseButtonsActAloneAndTheBackClosesTheBox()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); SocialReplyTests.Friend(w, 1001, "Ann"); SocialReplyTests.Friend(w, 1002, "Bob"); }));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 2));
                TapFriendBar("FriendBox");
                Assert.Equal(2, ShopAndPetReplyTests.Named("FriendFrameButton(Clone)").Length);
                GameObject ann = ShopAndPetReplyTests.Named("FriendFrameButton(Clone)").Single(f => f.transform.Find("NameText").GetComponent<TextMesh>().text == "Ann");

                Boot.Tap(ann);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewFriendDetailDialog") != null));
                Assert.NotNull(GameObject.Find("FriendBoxPageManager"));
                Boot.Frames(30); // the dialog scales in
                Boot.Tap(GameObject.FindWithTag("ViewFriendDetailDialog").transform.Find("Button3").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewFriendDetailDialog") == null));
                Assert.Null(GameObject.FindWithTag("GeneralDoubleButtonDialog"));
                Assert.Null(GameObject.Find("FriendDetailPageManager"));

                boot.Server.SetReply(46, Boot.Body(w => w.WriteInt(1001)));
                Boot.Frames(30);
                Boot.Tap(ann);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewFriendDetailDialog") != null));
                Boot.Frames(30);
                Boot.Tap(GameObject.FindWithTag("ViewFriendDetailDialog").transform.Find("Button2").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("GeneralDoubleButtonDialog") != null));
                Assert.NotNull(GameObject.Find("FriendBoxPageManager"));
                Assert.Null(GameObject.Find("FriendDetailPageManager"));
                Boot.Frames(30);
                Boot.Tap(GameObject.FindWithTag("GeneralDoubleButtonDialog").transform.Find("LeftButton").gameObject);
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 1));
                Boot.Frames(30);
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") == null && GameObject.FindWithTag("FriendTopButtonScroller") != null));
            }
        }

        // The join box's community opens its detail dialog: its back closes it and sends no join; its join sends
        // the join, whose reply makes the player a member.
        [Fact]
        public void TheCommunityDetailDialogsBackAndJoinActAlone()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(126, Suggested);
                boot.Server.SetReply(109, Boot.Body(w => { w.WriteByte(0); SocialReplyTests.Community(w, 71, "Alpha"); }));
                PageJobTests.ToMainMenu(boot);
                TapFriendBar("Community");
                Assert.True(Boot.Until(() => ShopAndPetReplyTests.Named("CommunityFrame(Clone)").Length == 2 && !CommunityGeneralLogic.IsJoinDirectRefuse()));
                GameObject alpha = ShopAndPetReplyTests.Named("CommunityFrame(Clone)").Single(f => f.transform.Find("NameText").GetComponent<TextMesh>().text == "Alpha");
                foreach (string button in new[] { "BackButton", "JoinButton" })
                {
                    Boot.Frames(30);
                    Boot.Tap(alpha);
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewCommunityDetailDialog") != null));
                    Boot.Frames(30);
                    Boot.Tap(GameObject.FindWithTag("ViewCommunityDetailDialog").transform.Find(button).gameObject);
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewCommunityDetailDialog") == null));
                    Assert.True(Boot.Until(() => boot.Server.Received.Contains(108), button == "JoinButton" ? 30 : 2) == (button == "JoinButton"), button);
                }
                Assert.True(Boot.Until(() => CommunityGeneralLogic.IsInCommunity() && CommunityGeneralLogic.GetCommunityId() == 71));
                // Later tests find the player in no community.
                boot.Server.Push(112, Boot.Body(w => w.WriteInt(0)));
                Assert.True(Boot.Until(() => !CommunityGeneralLogic.IsInCommunity()));
            }
        }

        // The badge box of the player's community (its page's set-up, the set-up page's badge button): a badge's
        // detail dialog's upgrade only asks (its cancel closes the ask), its back only closes it, and its set sets
        // the badge.
        [Fact]
        public void TheBadgeDetailDialogsUpgradeBackAndSetActAlone()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(147, Boot.Body(w => { w.WriteShort(2); w.WriteInt(1); w.WriteInt(1); w.WriteInt(2); w.WriteInt(1); }));
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(112, Boot.Body(w => SocialReplyTests.Community(w, 9, "Guild9")));
                Assert.True(Boot.Until(() => CommunityGeneralLogic.IsInCommunity()));
                TapFriendBar("Community");
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MyCommunityPageManager") != null));
                Boot.Tap(GameObject.FindWithTag("MyCommunityPageManager").transform.Find("SetupButton").gameObject);
                Boot.Tap(GameObject.FindWithTag("SetupCommunityPageManger").transform.Find("BadgeButton").gameObject);
                Assert.True(Boot.Until(() => ShopAndPetReplyTests.Named("BadgeFrame(Clone)").Length == 2));
                GameObject badge = ShopAndPetReplyTests.Named("BadgeFrame(Clone)").OrderBy(f => f.transform.position.x).First();
                foreach (string button in new[] { "UpgradeButton", "BackButton(Clone)", "SetBadgeButton" })
                {
                    Boot.Frames(30);
                    if (GameObject.FindWithTag("ViewBadgeDetailDialog") == null)
                        Boot.Tap(badge);
                    GameObject dialog = null;
                    Assert.True(Boot.Until(() => (dialog = GameObject.FindWithTag("ViewBadgeDetailDialog")) != null));
                    Boot.Frames(30);
                    Boot.Tap(button == "BackButton(Clone)" ? GameObject.Find(button) : dialog.transform.Find(button).gameObject);
                    Boot.Frames(3);
                    Assert.True((GameObject.FindWithTag("ViewBadgeDetailDialog") != null) == (button == "UpgradeButton"), button);
                    Assert.True((GameObject.FindWithTag("GeneralDoubleButtonDialog") != null) == (button == "UpgradeButton"), button);
                    Assert.Equal(button == "SetBadgeButton" ? Vector3.one : Vector3.zero, badge.transform.Find("SelectedMark").localScale);
                    if (button == "UpgradeButton")
                    {
                        Boot.Frames(30);
                        Boot.Tap(GameObject.FindWithTag("GeneralDoubleButtonDialog").transform.Find("RightButton").gameObject);
                    }
                }
                // Later tests find the player in no community.
                boot.Server.Push(112, Boot.Body(w => w.WriteInt(0)));
                Assert.True(Boot.Until(() => !CommunityGeneralLogic.IsInCommunity()));
            }
        }
    }
}
