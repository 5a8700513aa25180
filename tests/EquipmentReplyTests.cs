using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The bag as the server's replies give it: the bag sync (59) fills it and names its capacity; the
    // power-up (61) and evolve (62) replies change it, from the pages that send them (the sell's and the
    // break down's, tapped from their boxes, in EquipmentTapTests).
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
                // Two items in a box of 30: the box is not full.
                EquipmentGeneralLogic.CheckEquipmentBox();
                Assert.Null(GameObject.FindWithTag("EquipmentBoxFullDialog"));

                // A later sync of changed items replaces them, the others stay.
                boot.Server.Push(59, Boot.Body(w => Pack(w, 4, 40, 101, 5, 103, 1)));
                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 3));
                Assert.Equal(5, EquipmentGeneralLogic.GetEquipment(101).GetLevel());
                Assert.Equal(40, EquipmentGeneralLogic.GetEquipmentCap());
            }
        }

        // The equipment tab's bar, one of its box pages (power-up, evolve) and the tapped item's detail page.
        static MonoEquipmentDetailPageManager OpenDetail(System.Action<MonoEquipmentTopButtonManager> openBox, int uid)
        {
            GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().ChangeActiveTab(1);
            Boot.Frames(3);
            openBox(GameObject.Find("EquipmentTopBtnManager").GetComponent<MonoEquipmentTopButtonManager>());
            Boot.Frames(2);
            GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().ViewEquipmentByUIDCallBack(uid);
            Boot.Frames(2);
            return GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
        }

        // The detail page saved the bag in the local profile: later tests start from none.
        internal static void ForgetSavedBag()
        {
            EquipmentGeneralLogic.Clear();
            EquipmentGeneralLogic.Save();
        }

        [Fact]
        public void APowerUpSentFromThePowerUpPageChangesTheBagAndPlaysItsAnimation()
        {
            using (Boot boot = new Boot())
            {
                // The reply: pistol 101 powered up well (2), now level 3, pistol 102 used up.
                boot.Server.SetReply(61, Boot.Body(w =>
                {
                    w.WriteInt(101);
                    w.WriteByte(2);
                    w.WriteByte(4); w.WriteShort(30); w.WriteByte(1); Item(w, 1, 1, 101, 3);
                    w.WriteShort(1); w.WriteInt(102);
                }));
                FillBag(boot);
                // The power-up box, pistol 101's detail page and its power-up button open the page on it;
                // its empty material frame opens the material box, where pistol 102 is picked.
                OpenDetail(bar => bar.ChangeToPowerUpMenu(), 101).FuncCallBack();
                Boot.Frames(2);
                GameObject.Find("EquipmentPowerUpPageManager").GetComponent<MonoEquipmentPowerUpPageManager>().AddOnCallBack(0);
                Boot.Frames(2);
                MonoEquipmentBoxPageManager box = GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>();
                box.EquipmentFrameButtonCallBack(102);
                box.BackCallBack();
                Boot.Frames(2);
                GameObject.Find("EquipmentPowerUpPageManager").GetComponent<MonoEquipmentPowerUpPageManager>().PowerUpCallBack();

                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentPowerUpAniManager") != null));
                Assert.Null(EquipmentGeneralLogic.GetEquipment(102));
                Assert.Equal(3, EquipmentGeneralLogic.GetEquipment(101).GetLevel());
                // The animation goes on to the result page.
                Assert.True(Boot.Until(() => GameObject.Find("EquipmentPowerUpResultPageManager") != null));
                ForgetSavedBag();
            }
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
            OpenDetail(bar => bar.ChangeToEvoUpMenu(), 101).FuncCallBack();
            Boot.Frames(2);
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

        [Fact]
        public void AProtectionFromTheDetailPageLocksTheItemAsItsReplySays()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(313, Boot.Body(w => { w.WriteByte(1); w.WriteInt(101); }));
                FillBag(boot);
                // The box, pistol 101's detail page (its title names the pistol, the weapon table's name text)
                // and its protect button.
                MonoEquipmentDetailPageManager detail = OpenDetail(bar => bar.ChangeToBoxMenu(), 101);
                Assert.Equal("Text91101", GameObject.Find("EquipmentTitle(Clone)/NameText").GetComponent<TextMesh>().text);
                detail.FuncCallBack();
                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetEquipment(101).IsLock()));
                Assert.False(EquipmentGeneralLogic.GetEquipment(102).IsLock());
                Assert.NotNull(GameObject.Find("EquipmentBoxPageManager"));
                ForgetSavedBag();
            }
        }
    }
}
