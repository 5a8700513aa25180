using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // Taps where each stands, from the program's start, on the buttons that blank art put on one point and
    // their prefab files now place apart: the friend box's sort panel, the faction choose dialog and the
    // save-me dialog's buy buttons; each tap does its own button's job alone.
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
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot);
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
    }
}
