using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The second half of the pages that were written as empty shells, each opened from the program's
    // start as its opener opens it, showing what its logic holds and doing its action against the game
    // server's stand-in.
    [Collection("StandIn")]
    public class ShellPageTests
    {
        internal static string TextOf(Transform t)
        {
            return t.GetComponent<TextMesh>().text;
        }

        // The player data sync (57) with these hard coins; the other values stay.
        internal static void SetHardCoins(Boot boot, int hardCoins)
        {
            int softCoins = PlayerGeneralLogicV2.GetCoins();
            boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(hardCoins); w.WriteInt(softCoins); w.WriteInt(0); }));
            Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetHardCoin() == hardCoins));
        }

        // The bag sync (59) of an empty bag, saved, as the tests after these find it (a team change sent
        // saves the bag with the profile, which the next start loads).
        static void EmptyBag(Boot boot)
        {
            boot.Server.Push(59, Boot.Body(w => { w.WriteByte(1); w.WriteShort(30); w.WriteByte(0); }));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 0));
            EquipmentGeneralLogic.Save();
        }

        [Fact]
        public void TheExpandPackPageBuysMoreBoxSpaceWithEnoughCrystals()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                PageJobTests.FillBag(boot);
                SetHardCoins(boot, 5);
                // The reply (74): the new capacity and the crystals left.
                boot.Server.SetReply(74, Boot.Body(w => { w.WriteShort(40); w.WriteInt(90); }));
                PageJobTests.TapTopButton(1, "ExpandPack");
                Transform page = GameObject.FindWithTag("ExpandPackPageManager").transform;
                Assert.Equal("2 / 30", TextOf(page.Find("CapacityText")));
                Assert.Equal("" + PriceData.GetExpandPackCost(), TextOf(page.Find("PriceText")));
                // Too few crystals: the dialog warns and its OK sends nothing.
                Boot.Tap(page.Find("ExpandButton").gameObject);
                GameObject dialog = GameObject.Find("ExpandPackDialog");
                Boot.Frames(30); // the dialog scales in
                Assert.Equal(Vector3.one, dialog.transform.Find("WarningText").localScale);
                Boot.Tap(dialog.transform.Find("OkButton").gameObject);
                Boot.Frames(3);
                Assert.DoesNotContain(74, boot.Server.Received);
                Boot.Tap(dialog.transform.Find("CancelButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("ExpandPackDialog") == null));

                SetHardCoins(boot, 100);
                Boot.Frames(10);
                Boot.Tap(page.Find("ExpandButton").gameObject);
                dialog = GameObject.Find("ExpandPackDialog");
                Boot.Frames(30);
                Boot.Tap(dialog.transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => TextOf(page.Find("CapacityText")) == "2 / 40"));
                Assert.Equal(90, PlayerGeneralLogicV2.GetHardCoin());
                SetHardCoins(boot, 0);
                EmptyBag(boot);
            }
        }

        // The bag sync (59) of the whole bag: a pistol (uid 101) and two roles, 4001 and 4002 (uids 201, 202).
        static void FillBagWithRoles(Boot boot)
        {
            boot.Server.Push(59, Boot.Body(w =>
            {
                w.WriteByte(1);
                w.WriteShort(30);
                w.WriteByte(3);
                foreach (int[] item in new[] { new[] { 1, 101 }, new[] { 4001, 201 }, new[] { 4002, 202 } })
                {
                    w.WriteByte((byte)EquipmentMetaBase.GetTypeById(item[0]));
                    w.WriteInt(item[0]);
                    w.WriteInt(item[1]);
                    w.WriteShort(1);
                    w.WriteInt(0);
                    w.WriteByte(0);
                    w.WriteByte(0);
                    w.WriteByte(0);
                }
            }));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 3));
            boot.Server.Push(141, Team(201));
            Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aabn() == 201));
        }

        // The team sync (141): suit 0 holds the pistol and is led by the role of this uid.
        static byte[] Team(int roleUid)
        {
            return Boot.Body(w =>
            {
                w.WriteByte(0);
                w.WriteByte(1);
                w.WriteByte(0);
                w.WriteByte(8);
                foreach (int uid in new[] { 0, 101, 0, 0, 0, 0, 0, roleUid })
                    w.WriteInt(uid);
            });
        }

        [Fact]
        public void TheRoleBoxListsTheRolesAndTheOneTappedLeadsTheTeamSent()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                FillBagWithRoles(boot);
                // The team editor's role button opens the role box.
                PageJobTests.TapTopButton(1, "EditTeam");
                Assert.True(Boot.Until(() => GameObject.Find("RoleButton(Clone)") != null));
                Boot.Frames(20);
                Boot.Tap(GameObject.Find("RoleButton(Clone)"));
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.FindWithTag("RoleBoxPageManager")) != null));
                Boot.Frames(5);
                // Two frames, the role leading the team marked; a tap on the other makes it lead.
                Transform[] frames = box.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("EquipmentFrame")).ToArray();
                Assert.Equal(2, frames.Length);
                Assert.Equal(1, frames.Count(f => f.Find("SelectedSprite").localScale == Vector3.one));
                Boot.Tap(frames.Single(f => f.Find("SelectedSprite").localScale != Vector3.one).gameObject);
                Assert.Equal(202, PlayerGeneralLogicV2.aabn());
                Assert.Equal(2, PlayerGeneralLogicV2.aabo());
                Assert.True(Boot.Until(() => GameObject.FindWithTag("RoleBoxPageManager") == null && GameObject.Find("EquipmentEditTeamPageManager") != null));
                // The team editor's back sends the changed team, which the server confirms.
                boot.Server.SetReply(141, Team(202));
                Boot.Frames(20);
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(141)));
                EmptyBag(boot);
            }
        }

        [Fact]
        public void TheRoleDrawnAtTheMachineShowsItsDetail()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                PageJobTests.FillBag(boot);
                // The draw at the low machine (tier 1) gives role 4002.
                boot.Server.SetReply(63, PageJobTests.LowMachineDraw);
                PageJobTests.TapTab(2);
                Boot.Tap(GameObject.FindWithTag("MachinePageManager").transform.Find("LowMachine").gameObject);
                GameObject dialog = GameObject.Find("LowMachineDialog");
                Boot.Frames(30);
                Boot.Tap(dialog.transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EggMachineAniPageManager") != null));
                Boot.Frames(10);
                // The machine page is gone while the egg page stands, so the arrow's tap opens the show page alone.
                Assert.Null(GameObject.FindWithTag("MachinePageManager"));
                Boot.Tap(GameObject.Find("EggMachine(Clone)").transform.Find("All/Arrow").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentShowAniPageManager") != null));
                // A touch ends the item's show, and the role's detail page opens.
                Boot.Tap(GameObject.Find("MainMenuTab"));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("RoleDetailPageManager") != null));
                Transform page = GameObject.FindWithTag("RoleDetailPageManager").transform;
                Assert.Equal("Text91113", TextOf(page.Find("NameText")));
                Assert.Equal("Text91114", TextOf(page.Find("DescriptionText")));
                Assert.Equal("+100", TextOf(page.Find("HPText")));
                Assert.Equal("+5%", TextOf(page.Find("ExpText")));
                // Its back shows the machine page again, with no draw dialog open.
                Boot.Tap(page.Find("BackButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("RoleDetailPageManager") == null && GameObject.FindWithTag("MachinePageManager") != null));
                Boot.Frames(10);
                Assert.Null(GameObject.FindWithTag("MachineDialog"));
                EmptyBag(boot);
            }
        }

        [Fact]
        public void TheInfiniteMapsFriendRankBoxListsTheFriendsAndThePlayerByLevel()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                // Two friends at level 10 and the player at 30.
                boot.Server.Push(40, Boot.Body(w => { w.WriteShort(2); SocialReplyTests.Friend(w, 1001, "Ann"); SocialReplyTests.Friend(w, 1002, "Bob"); }));
                boot.Server.Push(57, Boot.Body(w => { w.WriteInt(99); w.WriteShort(30); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); }));
                Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 2 && PlayerGeneralLogicV2.GetPlayerLevel() == 30));
                // The special map, paged with its arrows to the infinite stage's map (105), past the PvP map, which
                // asks for its log (none), and the world boss's map, which asks for the boss (closed) and explains it.
                boot.Server.SetReply(171, Boot.Body(w => w.WriteShort(0)));
                boot.Server.SetReply(182, SpecialModeTests.BossSync(0, 0));
                SpecialModeTests.OpenSpecialMap(0x6c);
                SpecialModeTests.CloseBossHint();
                Boot.Tap(GameObject.Find("RightArrowButton"));
                Assert.True(Boot.Until(() => MapGeneralLogicV2.GetMainWorldMapID() == 0x69));
                // A first visit explains the infinite stage (saved as seen); its OK shows the ranks.
                Boot.Frames(30);
                if (GameObject.Find("InfiniteLevelHintDialog") != null)
                    Boot.Tap(GameObject.Find("InfiniteLevelHintDialog").transform.Find("OkButton").gameObject);
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.Find("FriendRankBox")) != null));
                Transform[] rows = box.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("FriendRankFrame")).ToArray();
                Assert.Equal(3, rows.Length);
                Assert.Equal(new[] { "1", "2", "2" }, rows.Select(r => TextOf(r.Find("RankText"))));
                Assert.Equal(new[] { "Ann", "Bob" }, rows.Skip(1).Select(r => TextOf(r.Find("NameText"))).OrderBy(n => n));
            }
        }

        // The achievement sync (91): achievements 1 and 2, their statuses and progress.
        static byte[] Achievements(byte status1, byte status2)
        {
            return Boot.Body(w => { w.WriteShort(2); w.WriteShort(1); w.WriteByte(status1); w.WriteInt(10); w.WriteShort(2); w.WriteByte(status2); w.WriteInt(3); });
        }

        [Fact]
        public void TheAchievementPageListsTheAchievementsAndTakesAWaitingAward()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // Achievement 1 is done and its award waits (1), achievement 2 under way (0).
                boot.Server.Push(91, Achievements(1, 0));
                Assert.True(Boot.Until(() => AchievementGeneralLogic.GetUnclaimedCount() == 1));
                // The map's task button opens the task and achievement bar; its achievement tab the page.
                Boot.Tap(GameObject.Find("TaskButton"));
                Assert.True(Boot.Until(() => GameObject.Find("TaskAchiBoxPageMenuBar") != null));
                Boot.Tap(GameObject.Find("TaskAchiBoxPageMenuBar").transform.Find("AchievementButton").gameObject);
                GameObject page = GameObject.FindWithTag("AchievementBoxPageManager");
                Transform[] rows = page.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("AchievementFrame")).OrderByDescending(t => t.position.y).ToArray();
                Assert.Equal(new[] { "Text91121", "Text91122" }, rows.Select(r => TextOf(r.Find("TitleText"))));
                Assert.Equal(new[] { "10/10", "3/5" }, rows.Select(r => TextOf(r.Find("ProgressText"))));
                Assert.Equal(Vector3.zero, rows[1].Find("GetButton").localScale);
                Assert.Equal("1 / 2", TextOf(page.transform.Find("CountText")));
                // The waiting award is taken; the sync that follows marks it taken.
                boot.Server.SetReply(302, Boot.Body(w => w.WriteShort(1)));
                Boot.Tap(rows[0].Find("GetButton").gameObject);
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(302)));
                boot.Server.Push(91, Achievements(2, 0));
                Assert.True(Boot.Until(() => TextOf(page.transform.Find("CountText")) == "0 / 2"));
            }
        }

        [Fact]
        public void ThePurchaseLevelBoxListsTheOfferedLevelsAndGoesBackToThePurchaseMap()
        {
            using (Boot boot = new Boot())
            {
                // The purchase level page, which the box's back opens, asks for the purchased level: none.
                boot.Server.SetReply(268, SelectLevelTests.Stage(0, 0, 0));
                PageJobTests.ToMainMenu(boot);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The purchase list (270): two levels, each its id, entry point, crystal and coin prices, VIP level.
                boot.Server.Push(270, Boot.Body(w =>
                {
                    w.WriteShort(2);
                    foreach (int id in new[] { 31, 32 })
                    {
                        w.WriteInt(id); w.WriteInt(1); w.WriteInt(id + 10); w.WriteInt(id * 100); w.WriteInt(0);
                    }
                }));
                Assert.True(Boot.Until(() => LevelPurchaseGeneralLogic.GetCanBePurchasedLevels() != null));
                // The purchase button of the special map's first page (101).
                SpecialModeTests.OpenSpecialMap(0x65);
                Boot.Tap(GameObject.Find("PurchaseButton"));
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.Find("PurchaseLevelBoxPageManager")) != null));
                Transform[] rows = box.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("PurchaseLevelFrame")).OrderByDescending(t => t.position.y).ToArray();
                Assert.Equal(new[] { "31", "32" }, rows.Select(r => TextOf(r.Find("LevelText"))));
                Assert.Equal(new[] { "41", "42" }, rows.Select(r => TextOf(r.Find("HardCoinText"))));
                // Its back returns to the map on its purchase level page.
                Boot.Tap(box.transform.Find("BackButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null && GameObject.Find("PurchaseLevelBoxPageManager") == null));
                Assert.True(MapGeneralLogicV2.aqll());
                // The normal map again (the select-level page's back), as the tests after this one find it.
                Boot.Tap(SelectLevelTests.OpenSelectLevel().transform.Find("BackButton(Clone)").gameObject);
                Assert.True(Boot.Until(() => !MapGeneralLogicV2.aqll() && GameObject.Find("SwitchMapButton") != null));
            }
        }

        [Fact]
        public void ARewardLinesItemThatIsNoEquipmentShowsItsDetailAndItsBackReturnsToTheRewardBox()
        {
            using (Boot boot = new Boot())
            {
                // The run-run-run reward lines (222): two lines, each of one item of type 2 (no equipment).
                boot.Server.SetReply(222, Boot.Body(w => { w.WriteByte((byte)RankInfoType.RunRunRun); w.WriteShort(1); w.WriteInt(1); w.WriteShort(2); SpecialModeTests.RewardLine(w, 3, 500, 1, 3, 2); SpecialModeTests.RewardLine(w, 4, 1000, 1, 3, 2); }));
                PageJobTests.ToMainMenu(boot);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                int end = (int)System.DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                boot.Server.Push(225, Boot.Body(w => { w.WriteByte(0); w.WriteByte(1); w.WriteInt(end); w.WriteInt(700); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); }));
                Assert.True(Boot.Until(() => { try { return AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.RunRunRun); } catch (System.Collections.Generic.KeyNotFoundException) { return false; } }));
                // The run-run-run map's status panel's award button opens the reward box.
                GameObject panel = SpecialModeTests.OpenTheRunRunRunPanel();
                Boot.Tap(panel.transform.Find("ShowAwardButton").gameObject);
                Assert.True(Boot.Until(() => ShopAndPetReplyTests.Named("RewardFrame(Clone)").Length == 2));
                GameObject[] icons = ShopAndPetReplyTests.Named("NonEquipmentOnlyIconFrame(Clone)");
                Boot.Tap(icons.OrderByDescending(i => i.transform.position.y).First());
                GameObject page = null;
                Assert.True(Boot.Until(() => (page = GameObject.Find("NonEquipmentDetailPageManager")) != null));
                // The page shows the item's icon of its type.
                Transform icon = page.transform.Find("NonEquipmentOnlyIconFrame(Clone)");
                Assert.Equal(Vector3.one, icon.Find("Icon/Type2").localScale);
                Boot.Frames(10);
                Boot.Tap(page.transform.Find("BackButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("RunRunRunRewardBoxPageManager") != null && GameObject.Find("NonEquipmentDetailPageManager") == null));
            }
        }
    }
}
