using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace QuavaVan.Tests
{
    // The social and reward replies from the program's start against the server stand-in: friends,
    // notifications, mail, chat, communities, badges, emblems, tasks and the daily bonus.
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

        // Opens a page the way its callers open it: its prefab, named after it.
        static T Open<T>(string path) where T : Component
        {
            GameObject page = (GameObject)Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(path));
            page.name = path.Substring(path.LastIndexOf('/') + 1);
            return page.GetComponent<T>();
        }

        static bool Received(Boot boot, int type, int times = 1)
        {
            return Boot.Until(() => boot.Server.Received.Count(t => t == type) >= times, 3) && boot.Server.Received.Count(t => t == type) == times;
        }

        [Fact]
        public void TheFriendBoxListsTheSyncedFriendsAndADeletedFriendLeavesIt()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); Friend(w, 1001, "Ann"); Friend(w, 1002, "Bob"); }));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 2));

                MonoFriendBoxPageManager box = Open<MonoFriendBoxPageManager>("MenusV2/Friend/FriendBoxPageManager");
                box.Init(MonoFriendBoxPageManager.DIRECTLY_VIEW_BOX);
                Boot.Frames(2);
                Transform count = GameObject.Find("FriendListContent").transform.Find("DespText");
                Assert.Contains(" 2 / ", count.GetComponent<TextMesh>().text);

                boot.Server.SetReply(46, Boot.Body(w => w.WriteInt(1001)));
                // A tap on Ann's frame opens her detail dialog; its delete asks, and the answer's OK deletes her.
                box.FriendFrameButtonCallBack(1001);
                MonoViewFriendDetailDialog detail = GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>();
                detail.Button2CallBack();
                Assert.NotNull(GameObject.FindWithTag("GeneralDoubleButtonDialog"));
                detail.DelFriendRequest();
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 1));
                Assert.Equal(1002, FriendGeneralLogicV2.GetFriendList()[0].GetFriendId());
                Assert.Contains(" 1 / ", count.GetComponent<TextMesh>().text);
            }
        }

        [Fact]
        public void AcceptingAFriendRequestAnswersItOnceAndClearsItsDot()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                // Two notifications: a friend request from 2001, a server message.
                boot.Server.Push(36, Boot.Body(w =>
                {
                    w.WriteShort(2);
                    w.WriteInt(501); w.WriteByte(NotificationTypeEnum.FRIEND_REQUEST); w.WriteInt(2001); w.WriteInt(0); Text(w, "Cid"); w.WriteInt(0);
                    w.WriteInt(502); w.WriteByte(NotificationTypeEnum.SERVER_MSG_RESULT); w.WriteInt(0); w.WriteInt(0); Text(w, "news"); w.WriteInt(0);
                }));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.NotificationCountOfRequests() == 1));
                Open<MonoNotificationBoxPageManager>("MenusV2/Friend/NotificationBoxPageManager").Init();
                Boot.Frames(15);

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
        public void AMailToAFriendIsSent()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); Friend(w, 1001, "Ann"); Friend(w, 1002, "Bob"); }));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 2));
                boot.Server.SetReply(68, Boot.Body(w => w.WriteByte(0)));

                // The friend box to write to: a tap on Bob opens the mail page to him.
                Open<MonoFriendBoxPageManager>("MenusV2/Friend/FriendBoxPageManager").Init(MonoFriendBoxPageManager.SEND_MSG_BOX);
                GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().FriendFrameButtonCallBack(1002);
                MonoMessageDetailPageManager mail = GameObject.Find("MessageDetailPageManager").GetComponent<MonoMessageDetailPageManager>();
                mail.SendCallBack();
                Boot.Frames(3);
                Assert.DoesNotContain(67, boot.Server.Received);

                // What the player types (the immediate GUI's text area keeps it), then Send.
                typeof(MonoMessageDetailPageManager).GetField("_content", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(mail, "hello Bob");
                mail.SendCallBack();
                Assert.True(Received(boot, 67));
                Assert.NotNull(GameObject.Find("FriendBoxPageManager"));
            }
        }

        [Fact]
        public void AFriendsMessageOpensWithReplyWhoseComposerSendsTheMail()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); Friend(w, 1001, "Ann"); Friend(w, 1002, "Bob"); }));
                // Ann's message: its id, type, sender, index, text, time.
                boot.Server.Push(36, Boot.Body(w => { w.WriteShort(1); w.WriteInt(601); w.WriteByte(NotificationTypeEnum.SERVER_MSG_RESULT); w.WriteInt(1001); w.WriteInt(0); Text(w, "hi"); w.WriteInt(0); }));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.NotificationCountOfNewMessageFromFriend() == 1 && FriendGeneralLogicV2.GetFriendList().Count == 2));
                PageJobTests.TapTab(3);
                Boot.Tap(GameObject.FindWithTag("FriendTopButtonScroller").transform.Find("Notification/ButtonUp").gameObject);
                Boot.Frames(15);

                Boot.Tap(GameObject.Find("MessageFrameButton(Clone)").transform.Find("RightButton").gameObject);
                Transform mail = GameObject.Find("MessageDetailPageManager").transform;
                Assert.Equal("Ann", mail.Find("NameText").GetComponent<TextMesh>().text);
                Assert.Equal("Text10102", mail.Find("Button2/ButtonText").GetComponent<TextMesh>().text);
                Boot.Frames(10);
                Boot.Tap(mail.Find("Button2").gameObject);
                Assert.Equal("Text10120Ann", mail.Find("NameText").GetComponent<TextMesh>().text);
                // What the player types (the immediate GUI's text area keeps it), then Send.
                typeof(MonoMessageDetailPageManager).GetField("_content", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(mail.GetComponent<MonoMessageDetailPageManager>(), "hello Ann");
                Boot.Frames(10);
                Boot.Tap(mail.Find("Button3").gameObject);
                Assert.True(Received(boot, 67));
                Assert.NotNull(GameObject.Find("NotificationBoxPageManager"));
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

        static GameObject[] Named(string name)
        {
            return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == name).ToArray();
        }

        [Fact]
        public void TheJoinBoxListsTwoSuggestedCommunitiesAndJoiningOneSetsMyCommunity()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.SetReply(126, Boot.Body(w => { w.WriteShort(2); Community(w, 71, "Alpha"); Community(w, 72, "Beta"); }));
                Open<MonoJoinCommunityBoxPageManager>("MenusV2/Community/JoinCommunityBoxPageManager").Init();
                Assert.True(Boot.Until(() => Named("CommunityFrame(Clone)").Length == 2));
                Assert.False(CommunityGeneralLogic.IsInCommunity());

                Boot.Tap(Named("CommunityFrame(Clone)").First(f => f.transform.Find("NameText").GetComponent<TextMesh>().text == "Alpha"));
                MonoViewCommunityDetailDialog detail = GameObject.FindWithTag("ViewCommunityDetailDialog").GetComponent<MonoViewCommunityDetailDialog>();
                boot.Server.SetReply(109, Boot.Body(w => { w.WriteByte(0); Community(w, 71, "Alpha"); }));
                Assert.True(Boot.Until(() => !CommunityGeneralLogic.IsJoinDirectRefuse()));
                detail.JoinCallBack();
                Assert.True(Boot.Until(() => CommunityGeneralLogic.IsInCommunity()));
                Assert.Equal(71, CommunityGeneralLogic.GetCommunityId());
                Assert.NotNull(GameObject.FindWithTag("MyCommunityPageManager"));
            }
        }

        [Fact]
        public void BadgesUpgradeAndResetAsTheRepliesSay()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.SetReply(147, Boot.Body(w => { w.WriteShort(2); w.WriteInt(1); w.WriteInt(1); w.WriteInt(2); w.WriteInt(3); }));
                MonoNetworkManagerV2.GetInstance().SendPack(new GetBadgeListWritePacket());
                Assert.True(Boot.Until(() => CommunityGeneralLogic.GetBadgeBox().Count == 2));

                // A refused upgrade (1) leaves the badge, and the request reads failed, so the badge dialog shows no done.
                boot.Server.SetReply(143, Boot.Body(w => { w.WriteByte(1); w.WriteInt(1); w.WriteInt(1); }));
                RequestStatusManager.SetIsDataChangeForBadgeUpgrade(1);
                Assert.True(Boot.Until(() => !RequestStatusManager.IsRequesting(16)));
                Assert.False(RequestStatusManager.GetIsDataChangeByInt(16));
                Assert.Equal(1, RequestStatusManager.GetRequestErrorCode(16));
                Assert.Equal(1, CommunityGeneralLogic.GetBadgeBox().Find(b => b.GetBadgeMetaID() == 1).GetBadgeLevel());

                boot.Server.SetReply(143, Boot.Body(w => { w.WriteByte(0); w.WriteInt(1); w.WriteInt(2); }));
                RequestStatusManager.SetIsDataChangeForBadgeUpgrade(1);
                Assert.True(Boot.Until(() => CommunityGeneralLogic.GetBadgeBox().Exists(b => b.GetBadgeMetaID() == 1 && b.GetBadgeLevel() == 2)));
                Assert.True(RequestStatusManager.GetIsDataChangeByInt(16));

                boot.Server.SetReply(145, Boot.Body(w => { w.WriteByte(0); w.WriteShort(2); w.WriteInt(1); w.WriteInt(1); w.WriteInt(2); w.WriteInt(1); }));
                MonoNetworkManagerV2.GetInstance().SendPack(new ResetBadgeWritePacket());
                Assert.True(Boot.Until(() => CommunityGeneralLogic.GetBadgeBox().TrueForAll(b => b.GetBadgeLevel() == 1)));
            }
        }

        [Fact]
        public void AnEmblemIsEquippedAsTheReplySays()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                boot.Server.Push(205, Boot.Body(w => { w.WriteShort(2); w.WriteInt(3); w.WriteInt(4); }));
                Assert.True(Boot.Until(() => EmblemGeneralLogic.GetEmblemBox().Count == 2));
                boot.Server.SetReply(208, Boot.Body(w => { w.WriteByte(0); w.WriteInt(4); }));
                EmblemGeneralLogic.SaveEmblemTemplateForCurPlayer(4, 0);
                Assert.True(Boot.Until(() => EmblemGeneralLogic.GetCurEmblemId() == 4));
            }
        }

        [Fact]
        public void TheTaskBoxListsTwoTasksAndADoneTasksAwardIsTaken()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Frames(3);
                // Task 11 is under way (1), task 12 done (2).
                boot.Server.Push(150, Boot.Body(w => { w.WriteShort(2); w.WriteInt(11); w.WriteInt(0); w.WriteInt(1); w.WriteByte(1); w.WriteInt(12); w.WriteInt(0); w.WriteInt(1); w.WriteByte(2); }));
                Assert.True(Boot.Until(() => TaskGeneralLogic.GetTaskList().Count == 2));
                Open<MonoTaskBoxPageManager>("MenusV2/Other/TaskBoxPageManager").Init();
                Boot.Frames(15);
                GameObject[] frames = Named("TaskFrame(Clone)");
                Assert.Equal(2, frames.Length);

                boot.Server.SetReply(303, Boot.Body(w => w.WriteShort(12)));
                Boot.Tap(frames.First(f => f.transform.position.y == frames.Min(g => g.transform.position.y)));
                Boot.Tap(frames.First(f => f.transform.position.y == frames.Max(g => g.transform.position.y)));
                Assert.True(Received(boot, 303));
                Assert.True(Boot.Until(() => TaskGeneralLogic.GetTaskList().Find(t => t.GetId() == 12).GetStatus() == 3));
                // The task box drops the taken task (its frame shrinks away).
                Assert.True(Boot.Until(() => Named("TaskFrame(Clone)").Count(f => f.transform.localScale != Vector3.zero) == 1));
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
                Boot.Frames(3);
                dialog.GetBonusCallBack();
                Assert.True(Received(boot, 305));
                Assert.True(Boot.Until(() => dialog.IsGetBonusAniPlaying() || dialog.IsGetBonusAniFinished()));
            }
        }
    }
}
