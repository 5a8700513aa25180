using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The equipment and VIP jobs from the program's start: the bag synced (59) with pistols 101, 102 and the
    // materials 201, 202 (kinds 3001, 3002), the player's coins from the player data (57), the VIP state
    // from the VIP sync (157).
    [Collection("StandIn")]
    public class EquipmentVipJobTests
    {
        static void Start(Boot boot, int coins)
        {
            boot.ToMainMenu();
            Boot.Frames(3);
            Coins(boot, coins);
            boot.Server.Push(59, Boot.Body(w =>
            {
                w.WriteByte(1); w.WriteShort(30); w.WriteByte(4);
                EquipmentReplyTests.Item(w, 1, 1, 101, 1); EquipmentReplyTests.Item(w, 1, 1, 102, 1);
                EquipmentReplyTests.Item(w, 4, 3001, 201, 1); EquipmentReplyTests.Item(w, 4, 3002, 202, 1);
            }));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 4 && PlayerGeneralLogicV2.GetCoins() == coins));
        }

        // The player data (57): level 1, 10 stamina, no crystals, the given coins.
        static void Coins(Boot boot, int coins)
        {
            boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(0); w.WriteInt(coins); w.WriteInt(0); }));
        }

        // The equipment bar's button of the given name, tapped.
        static void TapBar(string button)
        {
            Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab1/TabUp").gameObject);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentTopButtonScroller") != null));
            Boot.Frames(5);
            Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find(button + "/ButtonUp").gameObject);
            Boot.Frames(5);
        }

        // The frames that show an item (not an empty slot), top down, then left to right.
        static GameObject[] Items() => Object.FindObjectsOfType<Transform>()
            .Where(t => t.name == "EmptySprite" && t.localScale == Vector3.zero).Select(t => t.parent.gameObject)
            .OrderByDescending(g => g.transform.position.y).ThenBy(g => g.transform.position.x).ToArray();

        // A tap on the button of the given name once it has come in.
        internal static void TapNamed(string name)
        {
            GameObject found = null;
            Assert.True(Boot.Until(() => (found = GameObject.Find(name)) != null), name);
            Boot.Frames(20);
            Boot.Tap(found.transform.Find("ButtonUp").gameObject);
            Boot.Frames(5);
        }

        // The power-up page's button sends nothing while greyed (no material, then too few coins for
        // the material picked); with coins enough it sends the power-up (61), whose reply sets the level.
        [Fact]
        public void ThePowerUpButtonSendsOnlyWithAMaterialAndCoinsEnough()
        {
            using Boot boot = new Boot();
            boot.Server.SetReply(61, Boot.Body(w =>
            {
                w.WriteInt(101); w.WriteByte(1);
                w.WriteByte(4); w.WriteShort(30); w.WriteByte(1); EquipmentReplyTests.Item(w, 1, 1, 101, 2);
                w.WriteShort(1); w.WriteInt(201);
            }));
            Start(boot, 0);
            try
            {
                // The first material frame opens the material box, where material 201 (the first) may
                // be picked; the box's back rebuilds the page.
                void MaterialBox(bool pick)
                {
                    Boot.Tap(Object.FindObjectsOfType<Transform>().Where(t => t.name == "EquipmentFrame(Clone)").OrderBy(t => t.position.x).First().gameObject);
                    Assert.True(Boot.Until(() => GameObject.Find("EquipmentBoxPageManager") != null));
                    Boot.Frames(5);
                    if (pick) Boot.Tap(Items()[0]);
                    TapNamed("BackButton(Clone)");
                }
                // The power-up box, pistol 101 (the first) and its detail page's power-up button.
                TapBar("Power-Up");
                Boot.Tap(Items()[0]);
                TapNamed("FunctionButton");
                // No material, then too few coins (0): the greyed button sends nothing.
                TapNamed("PowerUpButton(Clone)");
                MaterialBox(true);
                TapNamed("PowerUpButton(Clone)");
                Boot.Frames(10);
                Assert.DoesNotContain(61, boot.Server.Received);
                Coins(boot, 100000);
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetCoins() == 100000));
                MaterialBox(false);
                TapNamed("PowerUpButton(Clone)");
                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetEquipment(101).GetLevel() == 2));
                Assert.Null(EquipmentGeneralLogic.GetEquipment(201));
            }
            finally
            {
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // The edit team page's slot of the given name, tapped: it opens the slot's box.
        internal static void TapSlot(string slot)
        {
            Assert.True(Boot.Until(() => GameObject.Find("EquipmentEditTeamPageManager") != null));
            Boot.Frames(20);
            Boot.Tap(GameObject.Find("EditTeamFrameGroup(Clone)").transform.Find(slot).gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("EquipmentBoxPageManager") != null), slot);
            Boot.Frames(5);
        }

        // A new team (pistol 101 in its first slot, as the team's check puts the first weapon there):
        // the edit team page's empty second slot takes pistol 102, picked in the slot's box and equipped
        // by its detail page's button, as the team's power cap allows; the filled first slot opens its box
        // too, whose back returns; the page's back sends the team (141).
        [Fact]
        public void TheEditTeamPageEquipsTwoWeaponsAndSendsTheTeam()
        {
            using Boot boot = new Boot();
            boot.Server.SetReply(141, Boot.Body(w => { w.WriteByte(0); w.WriteByte(0); }));
            Start(boot, 0);
            boot.Server.Push(69, Boot.Body(w => { for (int i = 0; i < 8; i++) w.WriteInt(0); }));
            try
            {
                // The team synced empty; the team's check may put the first weapon in at once (a team an earlier
                // test's level left in the profile's other suits makes it check against the bag already sorted).
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aqpd()[1] is 0 or 101 && PlayerGeneralLogicV2.aqpd().Skip(2).All(uid => uid == 0)));
                TapBar("EditTeam");
                Assert.Equal(new[] { 101, 0, 0 }, PlayerGeneralLogicV2.GetWeaponPosUIDs());
                TapSlot("WeaponFrame2");
                Boot.Tap(Items()[1]);
                TapNamed("FunctionButton");
                Assert.Equal(new[] { 101, 102, 0 }, PlayerGeneralLogicV2.GetWeaponPosUIDs());
                TapSlot("WeaponFrame1");
                TapNamed("BackButton(Clone)");
                Assert.True(Boot.Until(() => GameObject.Find("EquipmentEditTeamPageManager") != null));
                TapNamed("BackButton(Clone)");
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(141)));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
            finally
            {
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // The VIP sync (157): VIP level 1 (100 bought), and the award flags of levels 1 (as given; 2 taken) and 2.
        static byte[] Vip(byte level1) => Boot.Body(w =>
        {
            w.WriteByte(1); w.WriteInt(100); w.WriteShort(0); w.WriteShort(0); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0);
            w.WriteByte(2); w.WriteByte(level1); w.WriteByte(0);
        });

        // The text of the VIP page's award button.
        static string Award() => GameObject.Find("ReceiveButton").transform.Find("ButtonText").GetComponent<TextMesh>().text;

        // The VIP page, opened by the other bar's VIP button, and its info bar.
        static GameObject OpenVip()
        {
            Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab4/TabUp").gameObject);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("OtherTopButtonScroller") != null));
            Boot.Frames(5);
            Boot.Tap(GameObject.FindWithTag("OtherTopButtonScroller").transform.Find("VIP/ButtonUp").gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("VIPDetailPageManager") != null && GameObject.Find("VIPInfoBar") != null));
            Boot.Frames(5);
            return GameObject.Find("VIPInfoBar");
        }

        // The VIP page, opened by the other bar's VIP button, shows the player's VIP level (1, from the
        // VIP sync) on its bar; level 1's award row takes the award (314), whose reply shows it. The
        // server's sync then marks it taken: once the show ends, the award's detail page opens, whose back
        // returns to the VIP page, where the award reads taken and takes no tap.
        [Fact]
        public void TheVipPageShowsThePlayersLevelAndTakesAReachedAwardOnce()
        {
            using Boot boot = new Boot();
            boot.Server.SetReply(314, Boot.Body(w => { w.WriteByte(0); w.WriteByte(1); }));
            boot.ToMainMenu();
            boot.Server.Push(157, Vip(0));
            Assert.True(Boot.Until(() => VIPGeneralLogic.VIPLevel() == 1));
            Assert.Equal("VIP1", OpenVip().transform.Find("VIPLevelText").GetComponent<TextMesh>().text);
            Assert.Equal("Text10197", Award());
            TapNamed("ReceiveButton");
            Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentShowAniPageManager") != null));
            Assert.Contains(314, boot.Server.Received);
            boot.Server.Push(157, Vip(2));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentDetailPageManager") != null, 60));
            TapNamed("BackButton(Clone)");
            Assert.True(Boot.Until(() => GameObject.Find("ReceiveButton") != null));
            Assert.Equal("Text10344", Award());
            TapNamed("ReceiveButton");
            Assert.Single(boot.Server.Received, 314);
        }

        // The VIP page opens on level 1, its left arrow hidden; the right arrow turns to level 2, where the
        // left arrow shows again and still points left (its button mirrored by a negative z scale).
        [Fact]
        public void TheVipPagesLeftArrowStillPointsLeftWhenItShowsAgain()
        {
            using Boot boot = new Boot();
            boot.ToMainMenu();
            OpenVip();
            Transform page = GameObject.Find("VIPDetailPageManager").transform;
            Assert.Equal(Vector3.zero, page.Find("LeftArrow").localScale);
            Boot.Tap(page.Find("RightArrow/Button/ButtonUp").gameObject);
            Assert.True(Boot.Until(() => page.Find("LeftArrow").localScale == Vector3.one));
            Assert.True(page.Find("LeftArrow/Button").localScale.z < 0f);
            Assert.Empty(boot.Logged);
        }
    }
}
