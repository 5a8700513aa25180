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
        internal static void TapTab(int tab)
        {
            Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab" + tab + "/TabUp").gameObject);
            Boot.Frames(2);
        }

        // Taps the main menu's tab (1 equipment, 3 friend, 4 other), then the button of that name on its bar.
        internal static void TapTopButton(int tab, string button)
        {
            TapTab(tab);
            GameObject bar = null;
            Assert.True(Boot.Until(() => (bar = GameObject.FindWithTag(new[] { "", "Equipment", "", "Friend", "Other" }[tab] + "TopButtonScroller")) != null));
            Boot.Frames(5);
            Boot.Tap(bar.transform.Find(button + "/ButtonUp").gameObject);
            Boot.Frames(3);
        }

        internal static void ToMainMenu(Boot boot)
        {
            boot.ToMainMenu();
            Boot.Frames(3);
        }

        // The bag sync (59) of the whole bag: its capacity and two pistols (uids 101, 102).
        internal static void FillBag(Boot boot, int capacity = 30)
        {
            boot.Server.Push(59, Boot.Body(w =>
            {
                w.WriteByte(1);
                w.WriteShort((short)capacity);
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

        // The touch keyboard that a page opened: the player types the text and closes it.
        internal static void Type(MonoBehaviour page, string text)
        {
            const System.Reflection.BindingFlags Own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            KeyboardTyping typing = (KeyboardTyping)page.GetType().GetField("_typing", Own).GetValue(page);
            TouchScreenKeyboard keyboard = (TouchScreenKeyboard)typeof(KeyboardTyping).GetField("_keyboard", Own).GetValue(typing);
            keyboard.text = text;
            keyboard.done = true;
            Boot.Frames(1);
        }

        internal static void Text(WriteStream w, string text)
        {
            VAR_DATA_STRING data = new VAR_DATA_STRING();
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
            data.SetData(bytes, (short)bytes.Length);
            w.WriteString(data);
        }

        // The server's draw at the low machine (tier 1): done, role 4002.
        internal static readonly byte[] LowMachineDraw = Boot.Body(w => { w.WriteByte(1); w.WriteByte(0); w.WriteShort(1); w.WriteInt(4002); w.WriteShort(1); });

        [Fact]
        public void TheMachinePageOpensATiersDrawDialogAndItsOkDraws()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(63, LowMachineDraw);
                ToMainMenu(boot);
                FillBag(boot);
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
        public void TheCommunitySearchListsTheCommunitiesFoundForTheIdTyped()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                // The search reply (111, mode 0): two communities, each its id, name, declaration, ten
                // numbers (level, members, most members ...) and no members listed.
                boot.Server.SetReply(111, Boot.Body(w =>
                {
                    w.WriteByte(0);
                    w.WriteShort(2);
                    foreach (int id in new[] { 7, 8 })
                    {
                        w.WriteInt(id);
                        Text(w, "Guild" + id);
                        Text(w, "hi");
                        for (int i = 0; i < 10; i++) w.WriteInt(i + 1);
                        w.WriteShort(0);
                    }
                }));
                TapTopButton(3, "SearchCommunity");
                Boot.Frames(7);
                GameObject page = GameObject.Find("SearchCommunityPageManager");
                MonoSearchCommunityPageManager search = page.GetComponent<MonoSearchCommunityPageManager>();
                // What is not an id is not asked for.
                Boot.Tap(page.transform.Find("InputButton").gameObject);
                Type(search, "abc");
                Boot.Frames(10);
                Boot.Tap(page.transform.Find("SearchButton").gameObject);
                Boot.Frames(3);
                Assert.DoesNotContain(110, boot.Server.Received);

                Boot.Tap(page.transform.Find("InputButton").gameObject);
                Type(search, "7");
                Boot.Frames(10);
                Boot.Tap(page.transform.Find("SearchButton").gameObject);
                Assert.True(Boot.Until(() => Object.FindObjectsOfType<Transform>().Count(t => t.name == "NameText" && t.GetComponent<TextMesh>().text.StartsWith("Guild")) == 2));
                Assert.Contains(110, boot.Server.Received);
            }
        }

        [Fact]
        public void TheFriendSearchFindsThePlayerOfTheIdTypedWhoseRefusedAddShowsItsRefusal()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                // The player's data (42): id, stage, last active time, name, level, emblem, favourite, score, no equipment.
                boot.Server.SetReply(42, Boot.Body(w =>
                {
                    w.WriteInt(42);
                    w.WriteInt(1);
                    w.WriteInt(0);
                    Text(w, "Rival");
                    w.WriteInt(5);
                    w.WriteInt(1);
                    w.WriteByte(0);
                    w.WriteInt(100);
                    w.WriteByte(0);
                }));
                TapTopButton(3, "FriendSearch");
                Boot.Frames(7);
                GameObject page = GameObject.Find("FriendSearchPageManager");
                MonoFriendSearchPageManager search = page.GetComponent<MonoFriendSearchPageManager>();
                // The player's own id is not searched for.
                Boot.Tap(page.transform.Find("InputButton").gameObject);
                Type(search, "" + PlayerGeneralLogicV2.GetPlayerId());
                Boot.Frames(10);
                Boot.Tap(page.transform.Find("SearchButton").gameObject);
                Boot.Frames(3);
                Assert.DoesNotContain(41, boot.Server.Received);

                Boot.Tap(page.transform.Find("InputButton").gameObject);
                Type(search, "42");
                Boot.Frames(10);
                Boot.Tap(page.transform.Find("SearchButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewFriendDetailDialog") != null));
                GameObject dialog = GameObject.FindWithTag("ViewFriendDetailDialog");
                Boot.Frames(30); // the dialog scales in
                boot.Server.SetReply(34, new byte[] { 3 }); // refused, with the reply's result 3
                Boot.Tap(dialog.transform.Find("Button1").gameObject);
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(33)));
                // The add alone: the search page stays (its view button, which closes the page, stands apart).
                Assert.NotNull(GameObject.Find("FriendSearchPageManager"));
                // The add result dialog tells that refusal, not the text of a sent request (10116).
                Assert.True(Boot.Until(() => GameObject.Find("AddFriendRstDialog") != null));
                Assert.Equal("Text10162", GameObject.Find("AddFriendRstDialog/DespText").GetComponent<TextMesh>().text);
            }
        }

        // With the bag at its capacity (two pistols in two places), a tap on the low machine shows the box-full
        // notice, not the draw dialog.
        [Fact]
        public void TheMachineOfABagAtItsCapacityShowsTheBoxFullNotice()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                FillBag(boot, 2);
                TapTab(2);
                Boot.Tap(GameObject.FindWithTag("MachinePageManager").transform.Find("LowMachine").gameObject);
                Boot.Frames(3);
                Assert.Null(GameObject.FindWithTag("MachineDialog"));
                Assert.NotNull(GameObject.FindWithTag("EquipmentBoxFullDialog"));
                Assert.Empty(boot.Logged);
            }
        }
    }
}
