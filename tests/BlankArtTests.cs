using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // What only a prefab knows, shipped as <path>.prefab beside the blank art, as the screens that
    // need it open after login: the scripts a prefab carries, its tag, its meshes, its component
    // fields and arrays, its sprite lists.
    [Collection("StandIn")]
    public class BlankArtTests
    {
        // The equipment tab's bar wakes as its prefab carries it, finds its scroller by the scroller
        // prefab's tag and builds its top buttons, each setting the UVs of its blank quads.
        [Fact]
        public void TheEquipmentTabBuildsItsTopButtons()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab1/TabUp").gameObject);
                Boot.Frames(3);
                foreach (string button in new[] { "EditTeam", "Power-Up", "Evo", "Sell", "Box", "ExpandPack", "PetBox" })
                    Assert.Equal(GameObject.FindWithTag("EquipmentTopButtonScroller").transform, GameObject.Find(button).transform.parent);
                Assert.Equal(new Vector2(0.00390625f, 0.5078125f), GameObject.Find("EditTeam").transform.Find("ButtonUp").GetComponent<MeshFilter>().mesh.uv[0]);
            }
        }

        // The inside world's sync (187): season 1, open or closed, world line 1, no levels, items or rewards.
        internal static byte[] InsideWorld(bool open) => Boot.Body(w =>
        {
            w.WriteShort(1); w.WriteByte((byte)(open ? 1 : 0)); w.WriteByte(0); w.WriteInt(0); w.WriteInt(0); w.WriteInt(5);
            w.WriteByte(1); w.WriteByte(0); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); w.WriteShort(0);
        });

        // The inside world's map (open) shows its status panel, whose helper button opens the helper dialog,
        // which fills the labels its prefab sets, and whose world line button asks to confirm: cancelled, the
        // panel stays; confirmed, the world line choice opens, which lists the buttons its prefab holds,
        // the current line's labelled as current: choosing another line asks to confirm.
        [Fact]
        public void TheInsideWorldPanelOpensItsHelperAndItsWorldLineChoice()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                boot.Server.Push(187, InsideWorld(true));
                Assert.True(Boot.Until(() => InsideWorldGeneralLogic.IsUnlock()));
                SpecialModeTests.OpenModeMap("InsideWorldEntry");
                GameObject panel = SpecialModeTests.OpenStatusPanel("InsideWorldStatusPanel(Clone)");
                Boot.Tap(panel.transform.Find("HelperButton").gameObject);
                Assert.NotNull(GameObject.FindWithTag("HelperDialog").GetComponent<MonoHelperDialog>()._labelTitle.text);

                // The confirm dialog's cancel (right) leaves the line; its OK (left) opens the choice.
                foreach (string button in new[] { "RightButton", "LeftButton" })
                {
                    Boot.Frames(10);
                    Boot.Tap(panel.transform.Find("ChangeWorldLineButton").gameObject);
                    Assert.True(Boot.Until(() => GameObject.Find("ChangeWorldLineAlertDialog") != null));
                    Boot.Frames(30);
                    Boot.Tap(GameObject.Find("ChangeWorldLineAlertDialog").transform.Find(button).gameObject);
                    Assert.True(Boot.Until(() => GameObject.Find("ChangeWorldLineAlertDialog") == null));
                    Assert.Equal(button == "LeftButton", Boot.Until(() => GameObject.Find("SelectWorldLineManager") != null, button == "LeftButton" ? 30 : 1));
                }
                Boot.Frames(3);
                // Line 1, the current one, is labelled as the current world line.
                Assert.Equal(LocalizationGeneralLogicData.GetContentById(10866), GameObject.Find("SelectWorldLineManager").GetComponent<MonoSelectWorldLineManager>()._buttonSelectWorldLineList[0].transform.Find("WorldLineLabel").GetComponent<UILabel>().text);
                Boot.Tap(GameObject.Find("SelectWorldLineManager").GetComponent<MonoSelectWorldLineManager>()._buttonSelectWorldLineList[1]);
                Assert.NotNull(GameObject.Find("SelectWorldLineAlertDialog"));
                // Later tests find the inside world closed.
                boot.Server.Push(187, InsideWorld(false));
                Assert.True(Boot.Until(() => !InsideWorldGeneralLogic.IsUnlock()));
            }
        }

        // The market, opened by the equipment bar's store button, shows on its normal tab's second
        // tap the coin sprite (the fifth) that its coin icon's sprite list holds.
        [Fact]
        public void TheMarketShowsTheCoinSpriteItsIconLists()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(220, Boot.Body(w => { w.WriteByte((byte)StoreType.OUTSOURCE); w.WriteShort(0); })); // the market's goods: none
                boot.ToMainMenu();
                PageJobTests.TapTopButton(1, "Store");
                Assert.True(Boot.Until(() => GameObject.Find("MarketPageManager") != null));
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("EquipFilterTabManager(Clone)").transform.Find("Filter1/TabUp").gameObject);
                Boot.Frames(3);
                Assert.Equal("Coin4", GameObject.Find("CoinDashboard(Clone)").transform.Find("CoinIcon").GetComponent<SpriteRenderer>().sprite.name);
            }
        }

        // An achievement that the server's second sync finds done pops up: the pop wakes as its
        // prefab carries its script, moves in, stays and leaves.
        [Fact]
        public void AnAchievementDoneShowsItsPopWhichLeaves()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                boot.Server.Push(91, Boot.Body(w => { w.WriteShort(1); w.WriteShort(1); w.WriteByte(0); w.WriteInt(0); }));
                Boot.Frames(10);
                boot.Server.Push(91, Boot.Body(w => { w.WriteShort(1); w.WriteShort(1); w.WriteByte(1); w.WriteInt(10); }));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("AchievementPop") != null));
                Boot.Frames(2);
                Assert.True(MonoAchievementPop.IsAnimation());
                Assert.True(Boot.Until(() => GameObject.FindWithTag("AchievementPop") == null, 30));
                Assert.False(MonoAchievementPop.IsAnimation());
            }
        }
    }
}
