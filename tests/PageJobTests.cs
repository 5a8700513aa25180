using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The pages that were written as empty shells, each opened from the program's start as its opener
    // opens it, showing what its logic holds and doing its action against the game server's stand-in.
    [Collection("StandIn")]
    public class PageJobTests
    {
        // Taps the main menu's tab (0 map, 1 equipment, 2 machine, 3 friend, 4 other).
        static void TapTab(int tab)
        {
            Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab" + tab + "/TabUp").gameObject);
            Boot.Frames(2);
        }

        static void ToMainMenu(Boot boot)
        {
            boot.ToMainMenu();
            Boot.Frames(3);
        }

        // The bag sync (59) of the whole bag: its capacity and two pistols (uids 101, 102).
        static void FillBag(Boot boot)
        {
            boot.Server.Push(59, Boot.Body(w =>
            {
                w.WriteByte(1);
                w.WriteShort(30);
                w.WriteByte(2);
                foreach (int uid in new[] { 101, 102 })
                {
                    w.WriteByte(1);
                    w.WriteInt(1);
                    w.WriteInt(uid);
                    w.WriteShort(1);
                    w.WriteInt(0);
                    w.WriteByte(0);
                    w.WriteByte(0);
                    w.WriteByte(0);
                }
            }));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 2));
        }

        // The box's frames that show an item (an empty slot shows its empty sprite).
        static int ItemFrames()
        {
            return Object.FindObjectsOfType<Transform>().Count(t => t.name == "EmptySprite" && t.localScale == Vector3.zero);
        }

        [Fact]
        public void TheMachinePageOpensATiersDrawDialogAndItsOkDraws()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                TapTab(2);
                GameObject page = GameObject.FindWithTag("MachinePageManager");
                // The low machine stands in the middle: a tap on it opens its draw dialog, whose OK draws.
                Boot.Tap(page.transform.Find("LowMachine").gameObject);
                GameObject dialog = GameObject.Find("LowMachineDialog");
                Assert.NotNull(dialog);
                Assert.Null(GameObject.Find("VipMachineDialog"));
                Assert.Equal(Vector3.zero, dialog.transform.Find("Type4").localScale);
                Boot.Frames(30); // the dialog scales in
                Boot.Tap(dialog.transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(63)));
            }
        }

        [Fact]
        public void TheEquipmentBoxFiltersItsItemsByTheFilterTabTapped()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                FillBag(boot);
                TapTab(1);
                // The bar's box button, as a tap on it calls it.
                GameObject.Find("EquipmentTopBtnManager").GetComponent<MonoEquipmentTopButtonManager>().ChangeToBoxMenu();
                Boot.Frames(2);
                Assert.Equal(2, ItemFrames());
                // The bar's tabs (all, weapons, costumes, skills) stand side by side, as its art lays them.
                Transform bar = GameObject.Find("EquipFilterTabManager(Clone)").transform;
                for (int i = 1; i <= 4; i++)
                    bar.Find("Filter" + i).localPosition = new Vector3(i * 120 - 600, 0, 0);
                Boot.Tap(bar.Find("Filter3/TabUp").gameObject);
                Assert.Equal(0, ItemFrames());
                Boot.Tap(bar.Find("Filter2/TabUp").gameObject);
                Assert.Equal(2, ItemFrames());
            }
        }
    }
}
