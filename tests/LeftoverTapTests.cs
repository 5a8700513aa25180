using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // Taps where each stands, from the program's start, on the buttons that blank art put on one point and
    // their prefab files now place apart: the friend box's sort panel, the faction choose dialog and the
    // save-me dialog's buy buttons, the single-button dialog's OK and the account page's back; and the VIP
    // page's arrows, clear of the tab column; each tap does its own button's job alone.
    [Collection("StandIn")]
    public class LeftoverTapTests
    {
        // A friend as the friend list sync (40) gives him: id, stage, last active time, name, level, emblem, favourite, score, no gear.
        static void Friend(WriteStream w, int id, string name, int lastActive, int level)
        {
            w.WriteInt(id); w.WriteInt(0); w.WriteInt(lastActive); PageJobTests.Text(w, name); w.WriteInt(level); w.WriteInt(0); w.WriteByte(0); w.WriteInt(0); w.WriteByte(0);
        }

        // The friend box's names, in its order (rows top down, each left to right).
        static string[] Names()
        {
            return ShopAndPetReplyTests.Named("FriendFrameButton(Clone)").OrderByDescending(f => f.transform.position.y).ThenBy(f => f.transform.position.x)
                .Select(f => f.transform.Find("NameText").GetComponent<TextMesh>().text).ToArray();
        }

        // The friend box's sort button opens its short sort panel once; the tapped type alone sorts the box (level: the
        // higher first; time: the latest active first) and closes the panel.
        [Fact]
        public void TheFriendBoxsSortTypeAloneSortsTheBox()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); Friend(w, 1001, "Ann", 200, 5); Friend(w, 1002, "Bob", 100, 20); }));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 2));
                PageJobTests.TapTopButton(3, "FriendBox");
                Assert.Equal(new[] { "Ann", "Bob" }, Names());
                foreach ((string type, string first) in new[] { ("SortType4", "Bob"), ("SortType2", "Ann") })
                {
                    Boot.Tap(GameObject.Find("SortButton/ButtonUp"));
                    Assert.Single(GameObject.FindGameObjectsWithTag("SortPanel"));
                    Boot.Tap(GameObject.FindWithTag("SortPanel").transform.Find(type + "/ButtonUp").gameObject);
                    Boot.Frames(10); // a button takes no second tap within 0.3 s
                    Assert.Null(GameObject.FindWithTag("SortPanel"));
                    Assert.Equal(first, Names()[0]);
                    Assert.Null(GameObject.FindWithTag("ViewFriendDetailDialog"));
                }
            }
        }
        // The faction map asks a player of no side, while the sign-up is open, to choose one: a tap on White alone marks
        // it; the level behind the dimmed map takes no tap; Join asks to confirm the side chosen, whose OK sends the
        // sign-up (231), and its reply gives the player that side, all without an error.
        [Fact]
        public void TheFactionChooseDialogsSideAndJoinSignUpForTheSideChosen()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(232, Boot.Body(w => w.WriteByte((byte)FactionID.FACTION_ID_WHITE)));
                PageJobTests.ToMainMenu(boot);
                try
                {
                    boot.Server.Push(230, Boot.Body(w => { w.WriteByte(0); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); }));
                    boot.Server.Push(229, MainMenuTests.FactionSync(1));
                    Assert.True(Boot.Until(() => FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_SIGNUP_STARTED));
                    SpecialModeTests.OpenModeMap("FactionBattleEntry");
                    Transform dialog = GameObject.FindWithTag("FactionChooseDialog").transform;
                    Boot.Tap(dialog.Find("WhiteButton").gameObject);
                    Boot.Frames(2);
                    Assert.Equal(Vector3.one, dialog.Find("WhiteButton/SelectedMark").localScale);
                    Assert.Equal(Vector3.zero, dialog.Find("BlackButton/SelectedMark").localScale);
                    Boot.Tap(GameObject.FindWithTag("MapLevelButton"));
                    Boot.Frames(10);
                    Assert.Null(GameObject.FindWithTag("LevelDetailPageManager"));

                    Boot.Tap(dialog.Find("JoinButton/ButtonUp").gameObject);
                    GameObject confirm = null;
                    Assert.True(Boot.Until(() => (confirm = GameObject.FindWithTag("GeneralDoubleButtonDialog")) != null));
                    Assert.Contains(LocalizationGeneralLogicData.GetLocString(FactionBattleGeneralLogicData.sFactionNameLocalDic[FactionID.FACTION_ID_WHITE]),
                        confirm.transform.Find("DespText").GetComponent<TextMesh>().text);
                    Boot.Frames(30); // the dialog scales in
                    Boot.Tap(confirm.transform.Find("LeftButton").gameObject);
                    Assert.True(Boot.Until(() => FactionBattleGeneralLogic.GetSignedUpFactionID() == FactionID.FACTION_ID_WHITE));
                    Boot.Frames(10);
                    Assert.Single(boot.Server.Received, type => type == 231);
                    Assert.Null(GameObject.FindWithTag("FactionChooseDialog"));
                    Assert.Null(GameObject.Find("SelectLevelSroller(Clone)"));
                    Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
                }
                finally
                {
                    // Later tests see no faction battle running.
                    boot.Server.Push(229, MainMenuTests.FactionSync(0));
                    Boot.Until(() => FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_INVALID);
                }
            }
        }

        // Felled in stage one without the 60 crystals of a revive, the save-me dialog's 330 buy alone opens the level's
        // buy dialog for the next tier (5, not the 60's; the level not ended by the buy Cancel); the buy dialog's Cancel
        // buys nothing and the level offers the save-me dialog again.
        [Fact]
        public void TheSaveMeDialogsNextTierBuyOpensItsPurchaseWhoseCancelBuysNothing()
        {
            using (Boot boot = new Boot())
            {
                // No crystals, whatever an earlier test left in the player's data.
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot, atMenu: () => ShellPageTests.SetHardCoins(boot, 0));
                GameObject saveMe = LevelReplyTests.FallToTheEnemies(level).gameObject;
                Boot.Tap(saveMe.transform.Find("Buy300HCButton/ButtonUp").gameObject);
                GameObject buy = null;
                Assert.True(Boot.Until(() => (buy = GameObject.Find("LevelBuyHCDialog(Clone)")) != null && buy.GetComponent<MonoBuyHCDialog>().IsActive()));
                Assert.EndsWith(BankGeneralLogicData.aprl()[5], buy.transform.Find("DespText").GetComponent<TextMesh>().text);
                Assert.False(level.aros());
                Boot.Tap(buy.transform.Find("CancelButton/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("SaveMeDialog") != null && GameObject.FindWithTag("SaveMeDialog") != saveMe));
                Assert.False(LevelGeneralLogicV2.aqka());
                Assert.Null(BankGeneralLogicV2.GetIapReceipt());
                Assert.DoesNotContain(71, boot.Server.Received);
            }
        }

        // The machine tab's low machine opens its draw dialog: its Cancel closes it and draws nothing; its OK draws (63).
        [Fact]
        public void TheMachineDialogsCancelDrawsNothingAndItsOkDraws()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(63, PageJobTests.LowMachineDraw);
                PageJobTests.ToMainMenu(boot);
                PageJobTests.FillBag(boot);
                PageJobTests.TapTab(2);
                foreach (string button in new[] { "CancelButton", "OkButton" })
                {
                    Boot.Tap(GameObject.FindWithTag("MachinePageManager").transform.Find("LowMachine").gameObject);
                    GameObject dialog = GameObject.Find("LowMachineDialog");
                    Boot.Frames(30); // the dialog scales in
                    Boot.Tap(dialog.transform.Find(button + "/DialogButtonUp").gameObject);
                    Boot.Frames(10);
                    Assert.Equal(button == "OkButton", boot.Server.Received.Contains(63));
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("MachineDialog") == null || button == "OkButton"));
                }
            }
        }

        // Each of the machine page's four tiers, tapped where it stands (the low one in the middle, the others by their
        // OK buttons), opens its own draw dialog alone; the others' Cancel draws nothing, the mid tier's OK draws (63).
        [Fact]
        public void EachMachineTierOpensItsOwnDrawDialog()
        {
            using (Boot boot = new Boot())
            {
                // The server's draw at the mid tier: done, one item.
                boot.Server.SetReply(63, Boot.Body(w => { w.WriteByte(2); w.WriteByte(0); w.WriteShort(1); w.WriteInt(4002); w.WriteShort(1); }));
                PageJobTests.ToMainMenu(boot);
                PageJobTests.FillBag(boot);
                PageJobTests.TapTab(2);
                Transform page = GameObject.FindWithTag("MachinePageManager").transform;
                string[] tiers = { "LowMachine", "HighMachine", "VipMachine", "MidMachine" };
                int[] types = { 1, 3, 4, 2 };
                for (int i = 0; i < tiers.Length; i++)
                {
                    Boot.Tap(i == 0 ? page.Find(tiers[i]).gameObject : page.Find(tiers[i] + "/OkButton").gameObject);
                    GameObject dialog = Object.FindObjectsOfType<MonoMachineDialog>().Single().gameObject;
                    Assert.Equal(tiers[i] + "Dialog", dialog.name);
                    Assert.Equal(Vector3.one, dialog.transform.Find("Type" + types[i]).localScale);
                    Boot.Frames(30); // the dialog scales in
                    Boot.Tap(dialog.transform.Find((types[i] == 2 ? "OkButton" : "CancelButton") + "/DialogButtonUp").gameObject);
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("MachineDialog") == null));
                    Assert.Equal(types[i] == 2, Boot.Until(() => boot.Server.Received.Contains(63), types[i] == 2 ? 10 : 0.5));
                }
                Assert.Empty(boot.Logged);
            }
        }

        // A mode's status panel's rank button opens the mode's rank bar: each of its tabs, tapped where it stands, opens
        // its own page alone.
        [Theory]
        [InlineData("FactionBattleEntry", "FactionBattleStatusPanel(Clone)", "FactionBattleMenuBar",
            "Button1:FactionBattleRankBoxPageManager,Button2:FactionBattleRankRewardBoxPageManager,Button3:FactionBattleScoreRewardBoxPageManager,Button4:FactionBattleWinnerRewardBoxPageManager")]
        [InlineData("InsideWorldEntry", "InsideWorldStatusPanel(Clone)", "InsideWorldMenuBar",
            "Button2:InsideWorldRankRewardBoxPageManager,Button3:InsideWorldScoreRewardBoxPageManager,Button1:InsideWorldRankBoxPageManager")]
        [InlineData("DeepSeaEntry", "DeepSeaStatusPanel(Clone)", "DeepSeaMenuBar",
            "Button2:DeepSeaRankRewardBoxPageManager,Button3:DeepSeaRewardBoxPageManager,Button1:DeepSeaRankBoxPageManager")]
        public void EachTabOfAModesRankBarOpensItsOwnPage(string entry, string panelName, string bar, string tabs)
        {
            using (Boot boot = new Boot())
            {
                // The pages' asks answered: the rank lists, empty (inside world 192, faction 251 with the player's own row, deep sea 261),
                // and the rewards (222: in each of the four groups a rank line, a rank band line and a points line; a reward tab
                // that finds its lines empty asks again).
                boot.Server.SetReply(192, Boot.Body(w => { w.WriteShort(1); w.WriteShort(0); w.WriteByte(1); w.WriteInt(2); w.WriteShort(0); }));
                boot.Server.SetReply(251, Boot.Body(w =>
                {
                    w.WriteByte(1); w.WriteInt(99); w.WriteShort(1); w.WriteByte(0); w.WriteInt(0); w.WriteInt(1); w.WriteInt(0); // the player's own row
                    w.WriteShort(0); w.WriteShort(0); w.WriteShort(0); PageJobTests.Text(w, ""); PageJobTests.Text(w, "Me");
                    w.WriteByte(0); w.WriteByte(0);
                }));
                boot.Server.SetReply(261, Boot.Body(w => { w.WriteInt(1); w.WriteShort(0); }));
                boot.Server.SetReply(222, Boot.Body(w =>
                {
                    w.WriteByte((byte)RankInfoType.REWARD_INFO); w.WriteShort(4);
                    for (int group = 1; group <= 4; group++)
                    {
                        w.WriteInt(group); w.WriteShort(3);
                        SpecialModeTests.RewardLine(w, 1, 0, 1, 1); SpecialModeTests.RewardLine(w, 2, 0, 2, 2); SpecialModeTests.RewardLine(w, 3, 500, 1, 3);
                    }
                }));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                if (entry == "DeepSeaEntry") // the deep sea open until tomorrow
                    boot.Server.Push(257, Boot.Body(w => { w.WriteByte(1); w.WriteInt((int)System.DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds()); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); w.WriteShort(0); w.WriteShort(0); }));
                if (entry == "FactionBattleEntry") // the faction battle's sign-up, the player on the white side
                {
                    boot.Server.Push(230, Boot.Body(w => { w.WriteByte(1); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); }));
                    boot.Server.Push(229, MainMenuTests.FactionSync(1));
                }
                try
                {
                    Boot.Frames(20);
                    SpecialModeTests.OpenModeMap(entry);
                    Boot.Tap(SpecialModeTests.OpenStatusPanel(panelName).transform.Find("ShowRankButton").gameObject);
                    Assert.True(Boot.Until(() => GameObject.Find(bar) != null));
                    string[] pages = tabs.Split(',').Select(t => t.Split(':')[1]).ToArray();
                    foreach (string[] tab in tabs.Split(',').Select(t => t.Split(':')))
                    {
                        Boot.Frames(10);
                        Assert.True(Boot.Until(() => !RequestStatusManager.Waiting() && GameObject.FindWithTag("ConnectionDialog") == null)); // the page's ask answered
                        Boot.Tap(GameObject.Find(bar).transform.Find(tab[0]).gameObject);
                        Assert.True(Boot.Until(() => pages.All(page => (GameObject.Find(page) != null) == (page == tab[1])), 5),
                            string.Join(",", pages.Where(page => GameObject.Find(page) != null)) + " after a tap on " + tab[0]);
                    }
                }
                finally
                {
                    boot.Server.Push(229, MainMenuTests.FactionSync(0));
                    Boot.Until(() => FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_INVALID);
                }
            }
        }

        // The VIP page of a new player opens on level 1: its right arrow, 66 in from the 960-wide page's edge, alone turns
        // to level 2, the last (its arrow hidden, the left one shown), and its left arrow back; no tab is opened.
        [Fact]
        public void TheVipPagesArrowsTurnItsLevelsAlone()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                PageJobTests.TapTopButton(4, "VIP");
                Assert.True(Boot.Until(() => GameObject.Find("VIPInfoBar") != null));
                Transform left = GameObject.Find("LeftArrow").transform, right = GameObject.Find("RightArrow").transform;
                foreach ((Transform arrow, Transform shown) in new[] { (right, left), (left, right) })
                {
                    Boot.Frames(20); // the last page has slid in
                    Boot.Tap(arrow.gameObject);
                    Assert.True(Boot.Until(() => arrow.localScale == Vector3.zero && shown.localScale == Vector3.one, 5));
                    Assert.NotNull(GameObject.Find("VIPDetailPageManager"));
                    Assert.Null(GameObject.Find("FriendTopBtnManager"));
                }
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        // The edit team page's pet slot, with no pet (the bag and team that the server left empty), tells so: the notice's
        // OK, tapped where it stands, closes it and leaves the team page, opening no slot's box.
        [Fact]
        public void ThePetSlotsNoticeOkReturnsToTheTeamPage()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(59, MainMenuPagesTests.Bag());
                boot.Server.Push(69, Boot.Body(w => { for (int slot = 0; slot < 8; slot++) w.WriteInt(0); }));
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetWeaponPosUIDs().All(uid => uid == 0) && EquipmentGeneralLogic.GetTotalNum() == 0));
                PageJobTests.TapTopButton(1, "EditTeam");
                Assert.True(Boot.Until(() => GameObject.Find("EquipmentEditTeamPageManager") != null));
                Boot.Frames(20);
                Boot.Tap(GameObject.Find("EditTeamFrameGroup(Clone)").transform.Find("PetFrame").gameObject);
                GameObject notice = null;
                Assert.True(Boot.Until(() => (notice = GameObject.FindWithTag("GeneralSingleButtonDialog")) != null));
                Boot.Frames(30); // the dialog scales in
                Boot.Tap(notice.transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("GeneralSingleButtonDialog") == null));
                Boot.Frames(10);
                Assert.NotNull(GameObject.Find("EquipmentEditTeamPageManager"));
                Assert.Null(GameObject.Find("EquipmentBoxPageManager"));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        // A tap on the title screen, where the host's frames would play the player: down, then up, a frame each.
        static void TapOnTheTitle(GameObject target)
        {
            foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
            {
                Program.Touch(target.transform.position, phase);
                StandIn.Frame(1f / 30f);
            }
        }

        static bool UntilOnTheTitle(System.Func<bool> done)
        {
            for (System.DateTime end = System.DateTime.UtcNow.AddSeconds(10); !done() && System.DateTime.UtcNow < end; System.Threading.Thread.Sleep(5))
                StandIn.Frame(1f / 30f);
            return done();
        }

        // The account page that the title screen's change of server opens: once its bind dialog is cancelled, its back,
        // tapped where it stands, closes it and opens no change-server dialog (the title's server button stands above it).
        [Fact]
        public void TheAccountPagesBackOnTheTitleClosesItAlone()
        {
            int chosen = ServerGeneralLogic.getCurrentServerID();
            using (Boot boot = new Boot())
            {
                StartJobTests.FirstStart();
                ServerGeneralLogic.SetCurrentServer(1);
                try
                {
                    boot.Start();
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("ServerBoxPageManager") != null));
                    TapOnTheTitle(UnityEngine.Object.FindObjectsOfType<Transform>().First(t => t.name == "ServerFrameButton(Clone)"
                        && t.Find("NameText").GetComponent<TextMesh>().text == "Server 2").Find("ChooseButton").gameObject);
                    GameObject dialog = GameObject.FindWithTag("BindAccountDialog");
                    StandIn.Frame(1f / 30f);
                    TapOnTheTitle(dialog.transform.Find("CancelButton/DialogButtonUp").gameObject);
                    Assert.True(UntilOnTheTitle(() => GameObject.FindWithTag("BindAccountDialog") == null));
                    StandIn.Frame(1f / 30f);
                    TapOnTheTitle(GameObject.Find("AccountPageManager/BackButton"));
                    Assert.True(UntilOnTheTitle(() => GameObject.Find("AccountPageManager") == null));
                    Assert.Null(GameObject.Find("ChangeServerDialog"));
                    Assert.Equal(2, ServerGeneralLogic.getCurrentServerID());
                    Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
                }
                finally
                {
                    ServerGeneralLogic.SetCurrentServer(chosen);
                }
            }
        }
    }
}
