using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The bag as the server's replies give it: the bag sync (59) fills it and names its capacity; the
    // evolve reply (62) changes it, from the page that sends it (the sell's and the break down's, tapped
    // from their boxes, in EquipmentTapTests; the power-up's in EquipmentVipJobTests).
    public class EquipmentReplyTests
    {
        // One item of a bag sync, as SyncPackDataPacket reads it: its type, item id, uid, level,
        // then no master, favourite, lock or special properties.
        internal static void Item(WriteStream w, int type, int mid, int uid, int level)
        {
            w.WriteByte((byte)type);
            w.WriteInt(mid);
            w.WriteInt(uid);
            w.WriteShort((short)level);
            w.WriteInt(0);
            w.WriteByte(0);
            w.WriteByte(0);
            w.WriteByte(0);
        }

        // The bag sync's body: the kind (1 the whole bag, 4 changed items), the capacity, two pistols.
        static void Pack(WriteStream w, int kind, int capacity, int uid1, int level1, int uid2, int level2)
        {
            w.WriteByte((byte)kind);
            w.WriteShort((short)capacity);
            w.WriteByte(2);
            Item(w, 1, 1, uid1, level1);
            Item(w, 1, 1, uid2, level2);
        }

        static void FillBag(Boot boot)
        {
            boot.ToMainMenu();
            Boot.Frames(3);
            boot.Server.Push(59, Boot.Body(w => Pack(w, 1, 30, 101, 1, 102, 1)));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 2));
        }

        [Fact]
        public void TheBagSyncFillsTheBagAndSetsItsCapacity()
        {
            using (Boot boot = new Boot())
            {
                FillBag(boot);
                Assert.NotNull(EquipmentGeneralLogic.GetEquipment(101));
                Assert.Equal(1, EquipmentGeneralLogic.GetEquipment(102).GetId());
                Assert.Equal(30, EquipmentGeneralLogic.GetEquipmentCap());

                // A later sync of changed items replaces them, the others stay.
                boot.Server.Push(59, Boot.Body(w => Pack(w, 4, 40, 101, 5, 103, 1)));
                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 3));
                Assert.Equal(5, EquipmentGeneralLogic.GetEquipment(101).GetLevel());
                Assert.Equal(40, EquipmentGeneralLogic.GetEquipmentCap());
            }
        }

        // The detail page saved the bag in the local profile: later tests start from none.
        internal static void ForgetSavedBag()
        {
            EquipmentGeneralLogic.Clear();
            EquipmentGeneralLogic.Save();
        }

        // The bag: pistol 101, which evolves with the materials 3001 and 3002 (EvolveData), and the given materials.
        static MonoEquipmentEvoUpPageManager OpenEvolvePage(Boot boot, params int[] materials)
        {
            boot.ToMainMenu();
            Boot.Frames(3);
            boot.Server.Push(59, Boot.Body(w =>
            {
                w.WriteByte(1); w.WriteShort(30); w.WriteByte((byte)(1 + materials.Length));
                Item(w, 1, 1, 101, 1);
                for (int i = 0; i < materials.Length; i++) Item(w, 4, materials[i], 201 + i, 1);
            }));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 1 + materials.Length));
            // The evolve box, the pistol's detail page and its evolve button open the evolve page.
            PageJobTests.TapTopButton(1, "Evo");
            Boot.Tap(TapLayoutTests.ItemFrames().Single().gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("FunctionButton") != null));
            // The detail page's title names the pistol (the weapon table's name text).
            Assert.Equal("Text91101", GameObject.Find("EquipmentTitle(Clone)/NameText").GetComponent<TextMesh>().text);
            Boot.Tap(GameObject.Find("FunctionButton").transform.Find("ButtonUp").gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("EquipmentEvoUpPageManager") != null));
            return GameObject.Find("EquipmentEvoUpPageManager").GetComponent<MonoEquipmentEvoUpPageManager>();
        }

        [Fact]
        public void AnEvolveFromTheEvolveBoxChangesTheBagAsItsReplySays()
        {
            using (Boot boot = new Boot())
            {
                // The reply: pistol 101 evolved into weapon 2 (uid 104); it and the materials 201, 202 used up.
                boot.Server.SetReply(62, Boot.Body(w =>
                {
                    w.WriteByte(4); w.WriteShort(30); w.WriteByte(1); Item(w, 1, 2, 104, 1);
                    w.WriteShort(3); w.WriteInt(101); w.WriteInt(201); w.WriteInt(202);
                }));
                OpenEvolvePage(boot, 3001, 3002);
                // Both materials found in the bag: a tap on the evolve button sends them with the pistol.
                Boot.Tap(GameObject.Find("EvoUpButton").transform.Find("ButtonUp").gameObject);

                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 1));
                Assert.Equal(2, EquipmentGeneralLogic.GetEquipment(104).GetId());
                Assert.Null(EquipmentGeneralLogic.GetEquipment(201));
                Assert.Contains(62, boot.Server.Received);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentEvoUpAniManager") != null));
                ForgetSavedBag();
            }
        }

        [Fact]
        public void AnEvolveMissingAMaterialWarnsAndSendsNothing()
        {
            using (Boot boot = new Boot())
            {
                MonoEquipmentEvoUpPageManager page = OpenEvolvePage(boot, 3001);
                // Material 3002 is not in the bag: the page warns, and its evolve button sends nothing.
                Assert.Equal("Text10152", page.transform.Find("GeneralWarningText").GetComponent<TextMesh>().text);
                Boot.Tap(GameObject.Find("EvoUpButton").transform.Find("ButtonUp").gameObject);
                Boot.Frames(10);
                Assert.DoesNotContain(62, boot.Server.Received);
                Assert.NotNull(GameObject.Find("EquipmentEvoUpPageManager"));
                ForgetSavedBag();
            }
        }

        // The equipped items' sync (69: costume, weapons 1 to 3, passives, role) first names both pistols, then only a
        // weapon the bag does not hold (999): the suit takes the bag's pistol instead of going without a weapon.
        [Fact]
        public void AnEquippedWeaponTheBagDoesNotHoldGivesWayToTheBagsPistol()
        {
            using (Boot boot = new Boot())
            {
                FillBag(boot);
                try
                {
                    foreach (int[] weapons in new[] { new[] { 101, 102 }, new[] { 999, 0 } })
                    {
                        boot.Server.Push(69, Boot.Body(w => { w.WriteInt(0); w.WriteInt(weapons[0]); w.WriteInt(weapons[1]); for (int i = 0; i < 5; i++) w.WriteInt(0); }));
                        Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aqpd()[2] == weapons[1]));
                    }
                    Assert.Contains(PlayerGeneralLogicV2.aqpd()[1], new[] { 101, 102 });
                    Assert.Empty(boot.Logged);
                }
                finally
                {
                    ForgetSavedBag();
                }
            }
        }
    }
}
