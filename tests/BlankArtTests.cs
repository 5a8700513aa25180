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

        // The inside world's status panel, loaded by the map as its callers load it, opens its helper
        // dialog, which fills the labels its prefab sets, and its world line choice, which lists the
        // buttons its prefab holds: choosing another line asks to confirm.
        [Fact]
        public void TheInsideWorldPanelOpensItsHelperAndItsWorldLineChoice()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().LoadInsideWorldStatusPanel();
                Boot.Frames(3);
                MonoInsideWorldStatusPanel panel = GameObject.Find("InsideWorldStatusPanel(Clone)").GetComponent<MonoInsideWorldStatusPanel>();
                panel.HelperButtonCallBack();
                Assert.NotNull(GameObject.FindWithTag("HelperDialog").GetComponent<MonoHelperDialog>()._labelTitle.text);

                panel.StartChangeWorldLine();
                Boot.Frames(3);
                GameObject line2 = GameObject.Find("SelectWorldLineManager").GetComponent<MonoSelectWorldLineManager>()._buttonSelectWorldLineList[1];
                UIEventListener.Get(line2).onClick(line2);
                Boot.Frames(3);
                Assert.NotNull(GameObject.Find("SelectWorldLineAlertDialog"));
            }
        }

        // The market, opened by the equipment bar's store button, shows on its normal tab's second
        // tap the coin sprite (the fifth) that its coin icon's sprite list holds.
        [Fact]
        public void TheMarketShowsTheCoinSpriteItsIconLists()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab1/TabUp").gameObject);
                Boot.Frames(3);
                GameObject.Find("EquipmentTopBtnManager").GetComponent<MonoEquipmentTopButtonManager>().ChangeToStore();
                Boot.Frames(10);
                GameObject.Find("MarketPageManager").GetComponent<MonoMarketPageManager>().NormalMarketCallBack();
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
