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

        static string Text(GameObject page, string path)
        {
            return page.transform.Find(path).GetComponent<TextMesh>().text;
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
    }
}
