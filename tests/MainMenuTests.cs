using System;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The main menu as its scene starts it: its tab bar opens on the map, and a tap on a tab opens
    // that tab's page or top button bar.
    [Collection("StandIn")]
    public class MainMenuTests
    {
        // From the program's start: login against the server stand-in, then the MainMenu scene.
        static GameObject StartMainMenu(Boot boot)
        {
            boot.ToMainMenu();
            Assert.True(Boot.Until(() => GameObject.FindWithTag("MainMenuTab") != null && GameObject.FindWithTag("MapPageManager") != null));
            return GameObject.FindWithTag("MainMenuTab");
        }

        [Fact]
        public void TheMainMenuOpensOnTheMapAndEachTabOpensItsPageOrBar()
        {
            using Boot boot = new Boot();
            GameObject bar = StartMainMenu(boot);
            Assert.NotNull(GameObject.FindWithTag("MapPageManager"));

            string[] opened = { "MapPageManager", "EquipmentTopBtnManager", "MachinePageManager", "FriendTopBtnManager", "OtherTopBtnManager" };
            foreach (int tab in new[] { 1, 2, 3, 4, 0 })
            {
                Boot.Tap(bar.transform.Find("Tab" + tab + "/TabUp").gameObject);
                Boot.Frames(2);
                for (int i = 0; i < opened.Length; i++)
                    Assert.True((GameObject.Find(opened[i]) != null) == (i == tab), opened[i] + " after a tap on tab " + tab);
            }
        }

        // Each top button of a bar opens its page in place of the bar, and the page's back brings the bar back.
        [Theory]
        [InlineData(3, "FriendTopButtonScroller", "FriendBox:FriendBoxPageManager,Community:JoinCommunityBoxPageManager,Notification:NotificationBoxPageManager")]
        [InlineData(4, "OtherTopButtonScroller", "Emblem:EmblemBoxPageManager,VIP:VIPDetailPageManager,StoreItemBox:StoreItemBoxPageManager,Handbook:EquipmentBoxPageManager")]
        [InlineData(1, "EquipmentTopButtonScroller", "Box:EquipmentBoxPageManager,ExpandPack:ExpandPackPageManager")]
        public void EachTopButtonOpensItsPageWhoseBackRestoresTheBar(int tab, string scroller, string buttons)
        {
            using Boot boot = new Boot();
            // The pages' asks answered, or the client waits on and its connecting notice, which comes at its next check
            // (every two seconds of wall time), holds the page's back: the store's product list (none), the join box's
            // suggested communities (as every test gives them) and the handbook (none).
            boot.Server.SetReply(76, Boot.Body(w => w.WriteShort(0)));
            boot.Server.SetReply(126, MapAndDialogTapTests.Suggested);
            boot.Server.SetReply(102, Boot.Body(w => w.WriteShort(0)));
            GameObject bar = StartMainMenu(boot);
            boot.Server.Push(112, Boot.Body(w => w.WriteInt(0))); // in no community, so the join box opens
            Assert.True(Boot.Until(() => !CommunityGeneralLogic.IsInCommunity()));
            Boot.Tap(bar.transform.Find("Tab" + tab + "/TabUp").gameObject);
            Boot.Frames(2);
            foreach (string pair in buttons.Split(','))
            {
                string[] parts = pair.Split(':');
                GameObject buttonBar = GameObject.FindWithTag(scroller);
                Assert.NotNull(buttonBar);
                // Its label is its text from the text table (an id the table lacks gives an empty label).
                Assert.StartsWith("Text", buttonBar.transform.Find(parts[0] + "/NameText").GetComponent<TextMesh>().text);
                Boot.Tap(buttonBar.transform.Find(parts[0] + "/ButtonUp").gameObject);
                Boot.Frames(2);
                Assert.True(GameObject.FindWithTag(scroller) == null, parts[0] + " takes the bar down");
                GameObject page = GameObject.Find(parts[1]);
                Assert.NotNull(page);
                // The page's back button (the shared one, or its own); an empty notification box offers instead
                // a dialog, whose OK goes back.
                Boot.Frames(30);
                Boot.Tap(GameObject.FindWithTag("GeneralSingleButtonDialog")?.transform.Find("OkButton").gameObject ?? GameObject.Find("BackButton(Clone)") ?? page.transform.Find("BackButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find(parts[1]) == null), parts[1] + " after its back");
                Boot.Frames(10);
            }
            Assert.NotNull(GameObject.FindWithTag(scroller));
        }

        // The server's serial login sync (209) names the day's bonus; the menu shows it on its calendar.
        [Fact]
        public void TheSerialLoginSyncOpensTheDailyBonusDialogOnTheMenu()
        {
            using Boot boot = new Boot();
            StartMainMenu(boot);
            Assert.Null(GameObject.FindWithTag("DailyBonusDialog"));
            boot.Server.Push(209, Boot.Body(w => w.WriteInt(2)));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("DailyBonusDialog") != null));
            Boot.Frames(3);
            Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            Assert.Equal(1, DailyBonusGeneralLogic.apys());
        }

        // A bag sync that adds items (a level's drops, a draw) checks the box: the full-box notice shows once the
        // weapons reach its capacity, and not before.
        [Fact]
        public void ItemsAddedToTheBagUpToItsCapacityShowTheBoxFullDialog()
        {
            using Boot boot = new Boot();
            StartMainMenu(boot);
            static byte[] Pack(int kind, int capacity, int uid) => Boot.Body(w =>
            {
                w.WriteByte((byte)kind); w.WriteShort((short)capacity); w.WriteByte(1);
                w.WriteByte(1); w.WriteInt(1); w.WriteInt(uid); w.WriteShort(1); w.WriteInt(0); w.WriteByte(0); w.WriteByte(0); w.WriteByte(0);
            });
            boot.Server.Push(59, Pack(1, 2, 101));
            boot.Server.Push(59, Pack(2, 3, 102));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 2));
            Boot.Frames(2);
            Assert.Null(GameObject.FindWithTag("EquipmentBoxFullDialog"));
            boot.Server.Push(59, Pack(2, 3, 103));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentBoxFullDialog") != null));
            Assert.NotNull(GameObject.FindWithTag("EquipmentBoxFullDialog").GetComponent<MonoEquipmentBoxFullDialog>());
        }

        // The faction sync (229): the battle's status, times, scores and level counts, then no winner.
        internal static byte[] FactionSync(int status) => Boot.Body(w =>
        {
            w.WriteByte((byte)status); w.WriteShort(0); w.WriteInt(0); w.WriteInt(0);
            w.WriteInt(0); w.WriteLong(0); w.WriteInt(0); w.WriteLong(0); w.WriteByte(0); w.WriteInt(0);
            for (int i = 0; i < 6; i++) w.WriteShort(0);
            w.WriteByte(0);
        });

        // While the faction battle's sign-up is open, the faction map (its entry on the select-level page; then
        // back from the faction's menu bar, which its status panel's rank button opens) asks a player of no side
        // to choose one; a player who has a side is not asked.
        [Fact]
        public void TheFactionMapDuringSignUpOpensTheFactionChooseDialogForAPlayerOfNoSide()
        {
            using Boot boot = new Boot();
            // The rank box's list (251), readable (the player's own row, no rows of either side), or the client waits on.
            boot.Server.SetReply(251, Boot.Body(w => { w.WriteByte(0); SpecialModeTests.FactionRow(w, 99, 0, 0, "Me"); w.WriteByte(0); w.WriteByte(0); }));
            StartMainMenu(boot);
            try
            {
                foreach (int side in new[] { 1, 0 })
                {
                    boot.Server.Push(230, Boot.Body(w => { w.WriteByte((byte)side); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); }));
                    boot.Server.Push(229, FactionSync(1));
                    Assert.True(Boot.Until(() => FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_SIGNUP_STARTED && (int)FactionBattleGeneralLogic.GetSignedUpFactionID() == side));
                    if (side == 1)
                        SpecialModeTests.OpenModeMap("FactionBattleEntry");
                    GameObject panel = SpecialModeTests.OpenStatusPanel("FactionBattleStatusPanel(Clone)");
                    Boot.Tap(panel.transform.Find("ShowRankButton").gameObject);
                    Assert.True(Boot.Until(() => GameObject.Find("FactionBattleMenuBar") != null));
                    Boot.Frames(10);
                    Boot.Tap(GameObject.Find("BackButton(Clone)"));
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null && GameObject.Find("FactionBattleMenuBar") == null));
                    Boot.Frames(3);
                    Assert.True((GameObject.FindWithTag("FactionChooseDialog") != null) == (side == 0), "choose dialog for side " + side);
                    Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
                }
            }
            finally
            {
                // Later tests see no faction battle running.
                boot.Server.Push(229, FactionSync(0));
                Boot.Until(() => FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_INVALID);
            }
        }

        // A level that costs more stamina than the player has: the level detail's fight button opens the
        // stamina charge page, whose buy sends the charge (75); its reply sets the stamina and crystals.
        [Fact]
        public void TheFightButtonShortOfStaminaOpensTheChargePageWhoseBuyChargesStamina()
        {
            using Boot boot = new Boot();
            boot.Server.SetReply(75, Boot.Body(w => { w.WriteShort(31); w.WriteInt(10); }));
            StartMainMenu(boot);
            // The server's player data: level 1, no stamina, 20 crystals, 90 coins.
            boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(0); w.WriteInt(0); w.WriteInt(20); w.WriteInt(90); w.WriteInt(0); }));
            Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aabc() == 0 && PlayerGeneralLogicV2.GetHardCoin() == 20));
            Boot.Frames(10); // the map takes a tap once it ran its steps after a level, one a frame
            Boot.Tap(GameObject.FindGameObjectsWithTag("MapLevelButton")[0]);
            GameObject detail = null;
            Assert.True(Boot.Until(() => (detail = GameObject.FindWithTag("LevelDetailPageManager")) != null));
            Assert.True(Boot.Until(() => !RequestStatusManager.Waiting()));
            Boot.Tap(detail.transform.Find("FightButton").gameObject);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("ChargeStaminaPageManager") != null && GameObject.Find("ChargeStaminaDialog") != null
                && GameObject.Find("ChargeStaminaDialog").GetComponent<MonoGeneralDoubleButtonDialog>().IsActive()));
            Assert.Null(GameObject.Find("FriendBoxPageManager"));
            GameObject dialog = GameObject.Find("ChargeStaminaDialog");
            // The buy (its text 10070) is the dialog's left button, the cancel its right.
            Boot.Tap(dialog.transform.Find("LeftButton").gameObject);
            Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aabc() == 31 && PlayerGeneralLogicV2.GetHardCoin() == 10));
            Assert.Contains(75, boot.Server.Received);
            Assert.True(Boot.Until(() => detail.transform.Find("StaminaText").GetComponent<TextMesh>().text == "31"));
            Assert.Null(GameObject.FindWithTag("ChargeStaminaPageManager"));
        }

        // The serial login sync (209) also counts the sign-in calendar's days: once the day's bonus is taken and
        // its dialog closed, the calendar shows the table's days with the synced ones taken, today and tomorrow's
        // dates, and its confirm closes it for good.
        [Fact]
        public void TheSerialLoginSyncOpensTheSignInCalendarOnceTheDailyBonusIsClosed()
        {
            using Boot boot = new Boot();
            StartMainMenu(boot);
            boot.Server.Push(209, Boot.Body(w => w.WriteInt(2)));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("DailyBonusDialog") != null));
            Assert.Null(GameObject.FindWithTag("DailySignInDialog"));
            Boot.Frames(30);
            Boot.Tap(GameObject.FindWithTag("DailyBonusDialog").transform.Find("GetButton").gameObject);
            GameObject dialog = null;
            Assert.True(Boot.Until(() => (dialog = GameObject.FindWithTag("DailySignInDialog")) != null && dialog.GetComponent<MonoDailySignInDialog>().IsActive()));
            Boot.Frames(2);
            Transform[] days = Array.FindAll(dialog.GetComponentsInChildren<Transform>(), t => t.name.StartsWith("DailySignInItemView"));
            Assert.Equal(7, days.Length);
            Assert.Equal(2, Array.FindAll(days, t => t.Find("GettedMark").localScale != Vector3.one).Length);
            DateTime tomorrow = DateTime.Now.AddDays(1);
            Assert.EndsWith(" " + tomorrow.Month + " " + tomorrow.Day, dialog.transform.Find("TimeText").GetComponent<TextMesh>().text);
            Boot.Tap(dialog.transform.Find("ConfirmButton").gameObject);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("DailySignInDialog") == null));
            Boot.Frames(3);
            Assert.Null(GameObject.FindWithTag("DailySignInDialog"));
            Assert.False(DailySignInGeneralLogic.apyy());
        }
    }
}
