using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace QuavaVan.Tests
{
    // The social and reward replies from the program's start against the server stand-in, each screen
    // reached by taps: notifications, mail, chat, a community's badges and the daily bonus.
    [Collection("StandIn")]
    public class SocialReplyTests
    {
        static void Text(WriteStream w, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            VAR_DATA_STRING data = new VAR_DATA_STRING();
            data.SetData(bytes, (short)bytes.Length);
            w.WriteString(data);
        }

        // One player as the friend list sends it: id, stage, last active, nickname, level, emblem,
        // favourite, score, no equipment slots.
        internal static void Friend(WriteStream w, int id, string name)
        {
            w.WriteInt(id); w.WriteInt(0); w.WriteInt(0); Text(w, name); w.WriteInt(10); w.WriteInt(0); w.WriteByte(0); w.WriteInt(0); w.WriteByte(0);
        }

        // The notification list (36): each notification's id, type, sender, index, text and time.
        static byte[] Notifications(params (int id, byte type, int sender, string text)[] items)
        {
            return Boot.Body(w =>
            {
                w.WriteShort((short)items.Length);
                foreach (var (id, type, sender, text) in items)
                {
                    w.WriteInt(id); w.WriteByte(type); w.WriteInt(sender); w.WriteInt(0); Text(w, text); w.WriteInt(0);
                }
            });
        }

        // The friend tab's notification box; its rows, and the row whose name reads so.
        static GameObject[] Rows()
        {
            return ShopAndPetReplyTests.Named("MessageFrameButton(Clone)");
        }

        static GameObject Row(string name)
        {
            return Rows().Single(r => r.transform.Find("NameText").GetComponent<TextMesh>().text == name);
        }

        static void ToNotificationBox()
        {
            PageJobTests.TapTab(3);
            Boot.Tap(GameObject.FindWithTag("FriendTopButtonScroller").transform.Find("Notification/ButtonUp").gameObject);
            Boot.Frames(15);
        }

        // The server's reply to a mail sent (68): done.
        static readonly byte[] MailSent = Boot.Body(w => w.WriteByte(0));

        static bool Received(Boot boot, int type, int times = 1)
        {
            return Boot.Until(() => boot.Server.Received.Count(t => t == type) >= times, 3) && boot.Server.Received.Count(t => t == type) == times;
        }

        [Fact]
        public void AcceptingAFriendRequestAnswersItOnceAndClearsItsDot()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                // Two notifications: a friend request from 2001, a server message.
                boot.Server.Push(36, Notifications((501, NotificationTypeEnum.FRIEND_REQUEST, 2001, "Cid"), (502, NotificationTypeEnum.SERVER_MSG_RESULT, 0, "news")));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.NotificationCountOfRequests() == 1));
                ToNotificationBox();

                // The answer's reply (38): 2001's request accepted.
                boot.Server.SetReply(38, Boot.Body(w => { w.WriteInt(2001); w.WriteByte(1); }));
                GameObject request = GameObject.Find("MessageFrameButton(Clone)");
                Boot.Tap(request.transform.Find("LeftButton").gameObject);
                Boot.Frames(10);
                Assert.Equal(1, boot.Server.Received.Count(t => t == 37));
                Assert.DoesNotContain(41, boot.Server.Received);
                Assert.Equal(0, FriendGeneralLogicV2.NotificationCountOfRequests());
                Assert.Equal(1, FriendGeneralLogicV2.NotificationCountOfNewMessageFromFriend());
            }
        }

        [Fact]
        public void AFriendsMessageOpensWithReplyWhoseComposerSendsTheMail()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(68, MailSent);
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); Friend(w, 1001, "Ann"); Friend(w, 1002, "Bob"); }));
                // Ann's message: its id, type, sender, index, text, time.
                boot.Server.Push(36, Notifications((601, NotificationTypeEnum.SERVER_MSG_RESULT, 1001, "hi")));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.NotificationCountOfNewMessageFromFriend() == 1 && FriendGeneralLogicV2.GetFriendList().Count == 2));
                ToNotificationBox();

                Boot.Tap(GameObject.Find("MessageFrameButton(Clone)").transform.Find("RightButton").gameObject);
                Transform mail = GameObject.Find("MessageDetailPageManager").transform;
                Assert.Equal("Ann", mail.Find("NameText").GetComponent<TextMesh>().text);
                Assert.Equal("Text10102", mail.Find("Button2/ButtonText").GetComponent<TextMesh>().text);
                Boot.Frames(10);
                Boot.Tap(mail.Find("Button2").gameObject);
                Assert.Equal("Text10120Ann", mail.Find("NameText").GetComponent<TextMesh>().text);
                // An empty mail is not sent: the composer stays.
                Boot.Frames(10);
                Boot.Tap(mail.Find("Button3").gameObject);
                Boot.Frames(3);
                Assert.DoesNotContain(67, boot.Server.Received);
                Assert.NotNull(GameObject.Find("MessageDetailPageManager"));
                // The player taps the text area (the page's middle) and types; the count left follows. Then Send.
                Boot.Tap(mail.gameObject);
                Input.SetInputString("hello Ann");
                Boot.Frames(1);
                Assert.Equal("Text10121 191", mail.Find("NumberText").GetComponent<TextMesh>().text);
                Boot.Frames(10);
                Boot.Tap(mail.Find("Button3").gameObject);
                Assert.True(Received(boot, 67));
                Assert.NotNull(GameObject.Find("NotificationBoxPageManager"));
            }
        }

        [Fact]
        public void AMessagesDeleteRemovesItFromTheBox()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); Friend(w, 1001, "Ann"); Friend(w, 1002, "Bob"); }));
                boot.Server.Push(36, Notifications((601, NotificationTypeEnum.SERVER_MSG_RESULT, 1001, "hi"), (602, NotificationTypeEnum.SERVER_MSG_RESULT, 1002, "yo")));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.NotificationCountOfNewMessageFromFriend() == 2 && FriendGeneralLogicV2.GetFriendList().Count == 2));
                ToNotificationBox();
                Assert.Equal(2, Rows().Length);

                Boot.Tap(Row("Ann").transform.Find("RightButton").gameObject);
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("MessageDetailPageManager").transform.Find("Button1").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("MessageDetailPageManager") == null && GameObject.Find("NotificationBoxPageManager") != null));
                Boot.Frames(3);
                Assert.Equal("Bob", Rows().Single().transform.Find("NameText").GetComponent<TextMesh>().text);
                Assert.Equal(602, FriendGeneralLogicV2.aqeg().Single().getContentId());
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        // Two friend requests: the one accepted, then the one refused, each leaves the box when its answer's
        // reply (38) comes, and neither is answered twice.
        [Fact]
        public void AnAnsweredFriendRequestLeavesTheBoxOnItsReply()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.Push(36, Notifications((501, NotificationTypeEnum.FRIEND_REQUEST, 2001, "Cid"), (502, NotificationTypeEnum.FRIEND_REQUEST, 2002, "Dan")));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.NotificationCountOfRequests() == 2));
                ToNotificationBox();
                Assert.Equal(2, Rows().Length);

                foreach (var (name, sender, answer, button) in new[] { ("Cid", 2001, 1, "LeftButton"), ("Dan", 2002, 2, "RightButton") })
                {
                    boot.Server.SetReply(38, Boot.Body(w => { w.WriteInt(sender); w.WriteByte((byte)answer); }));
                    Boot.Frames(10);
                    Boot.Tap(Row(name).transform.Find(button).gameObject);
                    Assert.True(Boot.Until(() => FriendGeneralLogicV2.aqeg().Count == 2 - answer && Rows().Length == 2 - answer));
                    Boot.Frames(10);
                    Assert.Equal(answer, boot.Server.Received.Count(t => t == 37));
                }
                Assert.Null(GameObject.FindWithTag("GeneralSingleButtonDialog"));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        // The friend top bar's send-mail button opens the friend box, whose friend opens the composer to that
        // friend; its mail is sent (67) and the box comes back, whose back returns to the bar.
        [Fact]
        public void TheFriendBarsSendMailBoxSendsAMailToTheTappedFriend()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(68, MailSent);
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); Friend(w, 1001, "Ann"); Friend(w, 1002, "Bob"); }));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 2));
                PageJobTests.TapTopButton(3, "SendMail");
                Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") != null));
                Assert.Null(GameObject.FindWithTag("FriendTopButtonScroller"));
                GameObject[] friends = ShopAndPetReplyTests.Named("FriendFrameButton(Clone)");
                Assert.Equal(2, friends.Length);

                Boot.Frames(10);
                Boot.Tap(friends.Single(f => f.transform.Find("NameText").GetComponent<TextMesh>().text == "Bob"));
                Assert.True(Boot.Until(() => GameObject.Find("MessageDetailPageManager") != null));
                Transform mail = GameObject.Find("MessageDetailPageManager").transform;
                Assert.Equal("Text10186Bob", mail.Find("NameText").GetComponent<TextMesh>().text);
                Assert.Null(GameObject.Find("FriendBoxPageManager"));
                Boot.Tap(mail.gameObject);
                Input.SetInputString("hello Bob");
                Boot.Frames(10);
                Boot.Tap(mail.Find("Button3").gameObject);
                Assert.True(Received(boot, 67));
                Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") != null));
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") == null && GameObject.FindWithTag("FriendTopButtonScroller") != null));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        [Fact]
        public void AChatMessageIsSentFromTheChatWindowAndShown()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                // The map's chat button, at the screen's left edge, opens the chat window.
                Boot.Tap(GameObject.FindWithTag("ChatButton").transform.Find("ButtonUp").gameObject);
                GameObject window = GameObject.FindWithTag("ChatWindow");
                Assert.NotNull(window);

                // The server says back what the player said (the sayer's id, the message).
                boot.Server.SetReply(84, Boot.Body(w => { w.WriteInt(PlayerGeneralLogicV2.GetTempYID()); Text(w, "hello all"); }));
                Boot.Tap(window.transform.Find("InputButton").gameObject);
                PageJobTests.Type(window.GetComponent<MonoChatWindow>(), "hello all");
                Boot.Frames(14);
                Boot.Tap(window.transform.Find("SendButton").gameObject);
                Assert.True(Received(boot, 83));
                Assert.True(Boot.Until(() => window.transform.Find("MessageText").GetComponent<TextMesh>().text.Contains("hello all")));
            }
        }

        // A community as the community replies send it: id, name, declaration, level, badge, currency,
        // name changes, experience, contribution, daily bonus count, three contributions, no members.
        internal static void Community(WriteStream w, int id, string name, int badge = 0)
        {
            w.WriteInt(id); Text(w, name); Text(w, "hi");
            for (int i = 0; i < 10; i++) w.WriteInt(i == 0 ? 1 : i == 1 ? badge : 0);
            w.WriteShort(0);
        }

        // A tap on a button of the dialog tagged so, once it scaled in.
        static void TapIn(string dialog, string button)
        {
            GameObject found = null;
            Assert.True(Boot.Until(() => (found = GameObject.FindWithTag(dialog)) != null), dialog);
            Boot.Frames(30);
            Boot.Tap(found.transform.Find(button).gameObject);
        }

        // My community's set-up page, its badge button: the badge box of the replied two badges (1 at level 1,
        // 2 at level 3). Badge 1's upgrade, asked and confirmed, refused (1) leaves it and shows no done; granted,
        // it is at level 2 and the done shows. The box's reset, confirmed, resets the badges as the reply says.
        [Fact]
        public void ABadgeUpgradesAndTheBadgesResetAsTheRepliesSay()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(147, Boot.Body(w => { w.WriteShort(2); w.WriteInt(1); w.WriteInt(1); w.WriteInt(2); w.WriteInt(3); }));
                boot.Server.SetReply(143, Boot.Body(w => { w.WriteByte(1); w.WriteInt(1); w.WriteInt(1); }));
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(112, Boot.Body(w => Community(w, 9, "Guild9", 2)));
                Assert.True(Boot.Until(() => CommunityGeneralLogic.IsInCommunity()));
                PageJobTests.TapTab(3);
                Boot.Tap(GameObject.FindWithTag("FriendTopButtonScroller").transform.Find("Community/ButtonUp").gameObject);
                TapIn("MyCommunityPageManager", "SetupButton");
                TapIn("SetupCommunityPageManger", "BadgeButton");
                Assert.True(Boot.Until(() => GameObject.FindWithTag("BadgeBoxPageManager") != null));
                GameObject badge = Object.FindObjectsOfType<Transform>().Where(t => t.name == "BadgeFrame(Clone)").OrderBy(t => t.position.x).First().gameObject;

                foreach (int refused in new[] { 1, 0 })
                {
                    Boot.Frames(30);
                    Boot.Tap(badge);
                    TapIn("ViewBadgeDetailDialog", "UpgradeButton");
                    TapIn("GeneralDoubleButtonDialog", "LeftButton");
                    Assert.True(Boot.Until(() => boot.Server.Received.Count(t => t == 142) == 2 - refused && !RequestStatusManager.IsRequesting(RequestStatusManager.UPGRADE_BADGE_REQUEST_ID) && GameObject.FindWithTag("GeneralDoubleButtonDialog") == null));
                    Boot.Frames(3);
                    Assert.Equal(2 - refused, CommunityGeneralLogic.GetBadgeBox().Find(b => b.GetBadgeMetaID() == 1).GetBadgeLevel());
                    Assert.Equal(refused == 0, GameObject.FindWithTag("GeneralSingleButtonDialog") != null);
                    if (refused == 1)
                    {
                        Assert.Equal(1, RequestStatusManager.GetRequestErrorCode(RequestStatusManager.UPGRADE_BADGE_REQUEST_ID));
                        boot.Server.SetReply(143, Boot.Body(w => { w.WriteByte(0); w.WriteInt(1); w.WriteInt(2); }));
                        Boot.Tap(GameObject.Find("BackButton(Clone)"));
                    }
                }
                // The done's OK asks for the list again; the box's reset, confirmed, resets them.
                boot.Server.SetReply(147, Boot.Body(w => { w.WriteShort(2); w.WriteInt(1); w.WriteInt(2); w.WriteInt(2); w.WriteInt(3); }));
                boot.Server.SetReply(145, Boot.Body(w => { w.WriteByte(0); w.WriteShort(2); w.WriteInt(1); w.WriteInt(1); w.WriteInt(2); w.WriteInt(1); }));
                TapIn("GeneralSingleButtonDialog", "OkButton");
                Assert.True(Boot.Until(() => boot.Server.Received.Count(t => t == 146) == 2 && GameObject.FindWithTag("ViewBadgeDetailDialog") == null));
                Boot.Frames(30);
                Boot.Tap(GameObject.Find("SmallButton(Clone)"));
                TapIn("GeneralDoubleButtonDialog", "LeftButton");
                Assert.True(Boot.Until(() => CommunityGeneralLogic.GetBadgeBox().TrueForAll(b => b.GetBadgeLevel() == 1)));
                // Later tests find the player in no community.
                boot.Server.Push(112, Boot.Body(w => w.WriteInt(0)));
                Assert.True(Boot.Until(() => !CommunityGeneralLogic.IsInCommunity()));
            }
        }

        [Fact]
        public void TheDailyBonusIsTaken()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                // The serial login sync names the day; the main menu shows that day's bonus, whose button takes it.
                boot.Server.Push(209, Boot.Body(w => w.WriteInt(3)));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("DailyBonusDialog") != null));
                MonoDailyBonusDialog dialog = GameObject.FindWithTag("DailyBonusDialog").GetComponent<MonoDailyBonusDialog>();
                Assert.Equal(2, DailyBonusGeneralLogic.apys());
                Boot.Frames(30); // the dialog scales in
                Boot.Tap(dialog.transform.Find("GetButton").gameObject);
                Assert.True(Received(boot, 305));
                Assert.True(Boot.Until(() => dialog.IsGetBonusAniPlaying() || dialog.IsGetBonusAniFinished()));
            }
        }
    }
}
