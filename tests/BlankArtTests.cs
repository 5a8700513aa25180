using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // What only a prefab knows, shipped as <path>.prefab beside the blank art, as the screens that
    // need it open from the main menu: the scripts a prefab carries, its tag, its meshes, its
    // component fields and arrays, its sprite lists.
    [Collection("StandIn")]
    public class BlankArtTests
    {
        public BlankArtTests() { StandIn.Reset(); }

        static void Frames(int n) { for (int i = 0; i < n; i++) StandIn.Frame(1f / 30f); }

        static MonoMainMenuTab StartMainMenu()
        {
            GeneralLogicManagerV2.InitLocalCustomUser();
            GeneralLogicManagerV2.ReloadAllLogicManagerData();
            Assert.True(Program.Start("MonoMainMenuTab"));
            Frames(3);
            return GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>();
        }

        // The equipment tab's bar wakes as its prefab carries it, finds its scroller by the scroller
        // prefab's tag and builds its top buttons, each setting the UVs of its blank quads.
        [Fact]
        public void TheEquipmentTabBuildsItsTopButtons()
        {
            StartMainMenu().ChangeActiveTab(1);
            Frames(3);
            foreach (string button in new[] { "EditTeam", "Power-Up", "Evo", "Sell", "Box", "ExpandPack", "PetBox" })
                Assert.Equal(GameObject.FindWithTag("EquipmentTopButtonScroller").transform, GameObject.Find(button).transform.parent);
            Assert.Equal(new Vector2(0.00390625f, 0.5078125f), GameObject.Find("EditTeam").transform.Find("ButtonUp").GetComponent<MeshFilter>().mesh.uv[0]);
        }

        // The inside world's status panel, loaded by the map as its callers load it, wakes as its
        // prefab carries it; its helper dialog fills the labels its prefab sets, and its world line
        // choice lists the buttons its prefab holds: choosing another line asks to confirm.
        [Fact]
        public void TheInsideWorldPanelOpensItsHelperAndItsWorldLineChoice()
        {
            StartMainMenu();
            GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().LoadInsideWorldStatusPanel();
            Frames(3);
            MonoInsideWorldStatusPanel panel = GameObject.Find("InsideWorldStatusPanel(Clone)").GetComponent<MonoInsideWorldStatusPanel>();
            panel.HelperButtonCallBack();
            Assert.NotNull(GameObject.FindWithTag("HelperDialog").GetComponent<MonoHelperDialog>()._labelTitle.text);

            panel.StartChangeWorldLine();
            Frames(3);
            GameObject line2 = GameObject.Find("SelectWorldLineManager").GetComponent<MonoSelectWorldLineManager>()._buttonSelectWorldLineList[1];
            UIEventListener.Get(line2).onClick(line2);
            Frames(3);
            Assert.NotNull(GameObject.Find("SelectWorldLineAlertDialog"));
        }
    }
}
