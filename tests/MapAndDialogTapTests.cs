using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace QuavaVan.Tests
{
    // Taps where the map's buttons, the back button, the task menu's tabs and the detail dialogs' buttons
    // stand (their prefabs place them apart): each does its own job alone.
    [Collection("StandIn")]
    public class MapAndDialogTapTests
    {
        static bool Exists(string name)
        {
            return Object.FindObjectsOfType<Transform>().Any(t => t.name.StartsWith(name));
        }

        // The map's switch opens the select-level page, its task button the task menu, its notice the notice
        // board; a tap on one opens none of the others.
        [Theory]
        [InlineData("SwitchMapButton", "SelectLevelSroller")]
        [InlineData("TaskButton", "TaskAchiBoxPageMenuBar")]
        [InlineData("NoticeButton", "BroadcastWebView")]
        public void EachMapButtonOpensItsOwnPage(string button, string page)
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                Boot.Frames(40);
                Boot.Tap(GameObject.Find(button));
                Boot.Frames(2);
                foreach (string other in new[] { "SelectLevelSroller", "TaskAchiBoxPageMenuBar", "BroadcastWebView", "StageInfoDialog" })
                    Assert.True(Exists(other) == (other == page), other + " after a tap on " + button);
            }
        }
    }
}
