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
        public MainMenuTests() { StandIn.Reset(); }

        static void Frames(int n) { for (int i = 0; i < n; i++) StandIn.Frame(1f / 30f); }

        // A tap (down, then up) on the point of the screen where a menu object stands (the menus' x is
        // stretched to the screen's width, as the buttons' touch areas are).
        static void Tap(Transform target)
        {
            Vector3 p = target.position;
            Vector2 at = new Vector2((p.x / GlobalVars.GetRealWidth() * GlobalVars.GetBgWidthToScreenWidthScale() + 0.5f) * Screen.width, (p.y / GlobalVars.GetRealHeight() + 0.5f) * Screen.height);
            Input.SetTouch(new Touch { position = at, phase = TouchPhase.Began });
            StandIn.Frame(1f / 30f);
            Input.SetTouch(new Touch { position = at, phase = TouchPhase.Ended });
            StandIn.Frame(1f / 30f);
        }

        static GameObject StartMainMenu()
        {
            GeneralLogicManagerV2.InitLocalCustomUser();
            GeneralLogicManagerV2.ReloadAllLogicManagerData();
            Assert.True(Program.Start("MonoMainMenuTab"));
            Frames(3);
            return GameObject.FindWithTag("MainMenuTab");
        }

        [Fact]
        public void TheMainMenuOpensOnTheMapAndEachTabOpensItsPageOrBar()
        {
            GameObject bar = StartMainMenu();
            Assert.NotNull(GameObject.FindWithTag("MapPageManager"));

            string[] opened = { "MapPageManager", "EquipmentTopBtnManager", "MachinePageManager", "FriendTopBtnManager", "OtherTopBtnManager" };
            foreach (int tab in new[] { 1, 2, 3, 4, 0 })
            {
                Tap(bar.transform.Find("Tab" + tab + "/TabUp"));
                Frames(2);
                for (int i = 0; i < opened.Length; i++)
                    Assert.True((GameObject.Find(opened[i]) != null) == (i == tab), opened[i] + " after a tap on tab " + tab);
            }
        }

        // Each top button of a bar opens its page in place of the bar, and the page's back brings the bar back.
        [Theory]
        [InlineData(3, "FriendTopButtonScroller", "FriendBox:FriendBoxPageManager,InviteCode:InviteCodePageManager,Community:JoinCommunityBoxPageManager,Notification:NotificationBoxPageManager")]
        [InlineData(4, "OtherTopButtonScroller", "Emblem:EmblemBoxPageManager,VIP:VIPDetailPageManager,StoreItemBox:StoreItemBoxPageManager,Handbook:EquipmentBoxPageManager")]
        [InlineData(1, "EquipmentTopButtonScroller", "Box:EquipmentBoxPageManager,ExpandPack:ExpandPackPageManager")]
        public void EachTopButtonOpensItsPageWhoseBackRestoresTheBar(int tab, string scroller, string buttons)
        {
            GameObject bar = StartMainMenu();
            Tap(bar.transform.Find("Tab" + tab + "/TabUp"));
            Frames(2);
            foreach (string pair in buttons.Split(','))
            {
                string[] parts = pair.Split(':');
                GameObject buttonBar = GameObject.FindWithTag(scroller);
                Assert.NotNull(buttonBar);
                Tap(buttonBar.transform.Find(parts[0] + "/ButtonUp"));
                Frames(2);
                Assert.True(GameObject.FindWithTag(scroller) == null, parts[0] + " takes the bar down");
                GameObject page = GameObject.Find(parts[1]);
                Assert.NotNull(page);
                Component script = page.GetComponent("Mono" + parts[1]);
                script.GetType().GetMethod("BackCallBack").Invoke(script, null);
                Frames(2);
                Assert.True(GameObject.Find(parts[1]) == null, parts[1] + " after its back");
            }
            Assert.NotNull(GameObject.FindWithTag(scroller));
        }
    }
}
