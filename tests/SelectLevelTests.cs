using System;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The map's select-level page, opened by the map's switch button: an entry a mode's map, open as
    // the server's syncs give the mode, and a back to the normal map.
    [Collection("StandIn")]
    public class SelectLevelTests
    {
        // The map's switch button opens the select-level page in place of the map.
        internal static GameObject OpenSelectLevel()
        {
            Assert.True(Boot.Until(() => GameObject.Find("SwitchMapButton") != null));
            Boot.Frames(40);
            Boot.Tap(GameObject.Find("SwitchMapButton"));
            GameObject page = null;
            Assert.True(Boot.Until(() => (page = GameObject.Find("SelectLevelSroller(Clone)")) != null && GameObject.Find("SwitchMapButton") == null));
            Boot.Frames(2);
            return page;
        }

        static int End() { return (int)DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds(); }

        // Each mode's entry, its sync of the mode's state, closed (0) or open (1), as the server pushes it (none: always open), and the first map id of its maps.
        public static TheoryData<string, int, Func<byte, byte[]>, int> Modes()
        {
            return new TheoryData<string, int, Func<byte, byte[]>, int>
            {
                { "SpecialMapEntry", 0, null, 101 },
                { "PurchaseLevelEntry", 0, null, 700 },
                { "InsideWorldEntry", 187, open => Boot.Body(w => { w.WriteShort(1); w.WriteByte(open); w.WriteByte(0); w.WriteInt(End()); w.WriteInt(0); w.WriteInt(0); w.WriteByte(1); w.WriteByte(0); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); w.WriteShort(0); }), 200 },
                { "RunRunRunEntry", 225, open => Boot.Body(w => { w.WriteByte(0); w.WriteByte(open); w.WriteInt(End()); w.WriteInt(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); }), 300 },
                { "HauntedHouseEntry", 225, open => Boot.Body(w => { w.WriteByte(1); w.WriteByte(open); w.WriteInt(End()); w.WriteInt(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); }), 400 },
                // The faction battle's sign-up (1); the player's faction sync (230) gives no side.
                { "FactionBattleEntry", 229, open => Boot.Body(w => { w.WriteByte(open); for (int i = 0; i < 52; i++) w.WriteByte(0); }), 500 },
                { "DeepSeaEntry", 257, open => Boot.Body(w => { w.WriteByte(open); w.WriteInt(End()); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); w.WriteShort(0); w.WriteShort(0); }), 600 },
                { "CarnivalEntry", 288, open => Boot.Body(w => { w.WriteByte(open); w.WriteInt(End()); w.WriteInt(0); w.WriteByte(1); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); }), 650 },
            };
        }

        // The page shows the mode's entry closed or open, beside the special map's and purchase page's, always open;
        // the entry tapped where it stands opens the mode's map, in the given range of map ids.
        static void OpenMap(string entry, bool closed, int mapId)
        {
            GameObject page = OpenSelectLevel();
            foreach (string open in new[] { "SpecialMapEntry", "PurchaseLevelEntry" })
                Assert.Equal(Vector3.zero, page.transform.Find(open + "/ClosedMark").localScale);
            Assert.Equal(closed ? Vector3.one : Vector3.zero, page.transform.Find(entry + "/ClosedMark").localScale);
            Boot.Tap(page.transform.Find(entry).gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("SelectLevelSroller(Clone)") == null && GameObject.Find("MapView") != null));
            Assert.InRange(MapGeneralLogicV2.GetCurMapID(), mapId, mapId + 49);
        }

        // The purchased level's stage (268): its battle (a level), spawn point 0, the times left and the step of all steps.
        internal static byte[] Stage(int battle, int timesLeft, int step) { return Boot.Body(w => { w.WriteInt(battle); w.WriteInt(0); w.WriteInt(timesLeft); w.WriteInt(step); w.WriteInt(5); }); }

        // The purchase entry opens the purchase level page, which asks for the purchased level (267) and shows the
        // reply: a level with no time left (no purchase active) shows the unpurchased icon, one with times left its
        // level's button; its purchase button counts the steps and opens the purchase level box.
        [Fact]
        public void ThePurchaseEntrysPageShowsTheServersPurchasedLevelAndItsButtonOpensThePurchaseBox()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(268, Stage(701, 0, 2));
                boot.ToMainMenu();
                Boot.Tap(OpenSelectLevel().transform.Find("PurchaseLevelEntry").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("unpurchasedLevelIcon") != null));
                GameObject button = GameObject.Find("PurchaseButton");
                Assert.Equal("Text15101", ShellPageTests.TextOf(button.transform.Find("ButtonText")));
                Assert.Equal("Text151112/5", ShellPageTests.TextOf(button.transform.Find("AdditionalText")));
                // A stage of the bought level, pushed, refreshes the open page.
                boot.Server.Push(268, Stage(701, 3, 3));
                Assert.True(Boot.Until(() => GameObject.Find("unpurchasedLevelIcon") == null));
                Assert.Equal("Text15102", ShellPageTests.TextOf(button.transform.Find("ButtonText")));
                Assert.Equal("Text151113/5", ShellPageTests.TextOf(button.transform.Find("AdditionalText")));
                Assert.Single(GameObject.Find("MapView").GetComponentsInChildren<Transform>(), t => t.name == "MapLevelButton(Clone)");
                Boot.Tap(button);
                Assert.True(Boot.Until(() => GameObject.Find("PurchaseLevelBoxPageManager") != null && GameObject.FindWithTag("MapPageManager") == null));
            }
        }

        [Theory]
        [MemberData(nameof(Modes))]
        public void EachModesEntryOpensItsMapShowingTheModeClosedOrOpenAndThePagesBackReturnsToTheNormalMap(string entry, int sync, Func<byte, byte[]> state, int mapId)
        {
            using (Boot boot = new Boot())
            {
                // The purchase level page asks for the purchased level (268): none.
                boot.Server.SetReply(268, Stage(0, 0, 0));
                boot.ToMainMenu();
                if (entry == "FactionBattleEntry")
                    boot.Server.Push(230, Boot.Body(w => { w.WriteByte(0); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); }));
                if (sync != 0)
                {
                    // The mode closed: its entry shows its closed mark and opens its map, which shows the mode closed
                    // (its foreground and title, for the modes whose map reads their state); the map's switch and the
                    // page's back return to the normal map.
                    boot.Server.Push(sync, state(0));
                    Boot.Frames(20);
                    OpenMap(entry, true, mapId);
                    if (sync != 257 && sync != 288)
                        Assert.Equal(Vector3.one * 10f, GameObject.FindWithTag("MapPageManager").transform.Find("StageTitleText").localScale);
                    Boot.Tap(OpenSelectLevel().transform.Find("BackButton(Clone)").gameObject);
                    Assert.True(Boot.Until(() => GameObject.Find("SelectLevelSroller(Clone)") == null && GameObject.Find("SwitchMapButton") != null));
                    Assert.InRange(MapGeneralLogicV2.GetCurMapID(), 1, 100);
                    boot.Server.Push(sync, state(1));
                    Boot.Frames(20);
                }
                OpenMap(entry, false, mapId);
                // The faction map asks a player of no side to choose one.
                Assert.Equal(entry == "FactionBattleEntry", GameObject.FindWithTag("FactionChooseDialog") != null);
            }
        }
    }
}
