using QuavaVan;
using SimpleJSON;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The outside libraries' work that the jobs rest on: the labels that dialogs build their text
    // from, the tweens that fade their icons, and the JSON text that game-data tables are read from.
    [Collection("StandIn")]
    public class LibraryTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test.
        /// </summary>
        public LibraryTests() { StandIn.Reset(); }

        [Fact]
        public void MultiLineLabelBuildsOneLabelPerLine()
        {
            GameObject go = new GameObject("Content");
            UIMultiLineLabel text = go.AddComponent<UIMultiLineLabel>();
            text._fontSize = 20;
            text._spaceY = 4;
            text._depth = 3;
            text._color = Color.red;
            // Assigning text builds one child label per newline-separated line, each carrying the
            // size, depth and colour set above, with the third line named Label2.
            text.text = "first\nsecond\nthird";
            Assert.Equal(3, go.transform.childCount);
            UILabel last = go.transform.Find("Label2").GetComponent<UILabel>();
            Assert.Equal("third", last.text);
            Assert.Equal(20, last.fontSize);
            Assert.Equal(3, last.depth);
            Assert.Equal(Color.red, last.color);
            Assert.Equal(new Vector3(0f, -12f, 0f), last.transform.localPosition);
        }

        [Fact]
        public void MeshAlphaTweenFadesOutAndBack()
        {
            GameObject icon = new GameObject("Icon");
            MeshRenderer mesh = icon.AddComponent<MeshRenderer>();
            mesh.material.color = new Color(0.2f, 0.4f, 0.6f, 1f);
            TweenMeshAlpha fade = UITweener.Begin<TweenMeshAlpha>(icon, 0.5f);
            fade.from = 1f;
            fade.to = 0f;
            fade.delay = 0.2f;
            // At 0.4 s, 0.2 s has passed beyond the 0.2 s delay, a factor of 0.2 / 0.5 = 0.4, so
            // alpha has gone from 1 to 0.6.
            for (int i = 0; i < 4; i++) StandIn.Frame(0.1f);
            Assert.Equal(0.6f, mesh.material.color.a, 3);
            // By 0.8 s the run has ended: alpha reaches 0, the other colour channels are left as
            // they were, and the tweener turns itself off.
            for (int i = 0; i < 4; i++) StandIn.Frame(0.1f);
            Assert.Equal(0f, mesh.material.color.a);
            Assert.Equal(0.4f, mesh.material.color.g);
            Assert.False(fade.enabled);
            // Playing in reverse enables the tweener again and runs alpha back up to 1, after
            // which it turns off again.
            fade.PlayReverse();
            for (int i = 0; i < 6; i++) StandIn.Frame(0.1f);
            Assert.Equal(1f, mesh.material.color.a);
            Assert.False(fade.enabled);
        }

        [Fact]
        public void BossTableIsReadFromItsJsonText()
        {
            // The text holds a line comment, a number written as a string, and an exponent (3.4e3
            // = 3400), and the parser must accept all of them.
            string text = "{ \"NUM_NORMAL_LEVELS\": 1, // two bands\n" +
                "\"NORMAL_LEVEL_HARDLEVEL\": [5, \"15\"],\n" +
                "\"NORMAL_HP_MAX_VALUES\": [1200.5, 3.4e3],\n" +
                "\"NORMAL_BLADE_UP_ATTACK_VALUE\": [10, 20], \"NORMAL_BLADE_SWEEP_ATTACK_VALUE\": [1, 2],\n" +
                "\"NORMAL_BLADE_IMPACT_ATTACK_VALUE\": [-3, 4], \"NORMAL_BLADE_SWEEP_RADTIO_VALUE\": [0.5] }";
            JSONNode node = JSON.Parse(text);
            NPC_470_Data.LoadFromConf(node);
            // Against the bounds [5, "15"], level 5 reads the first HP entry and level 6 reads the
            // second.
            Assert.Equal(1200.5f, NPC_470_Data.GetHPMaxValue(5));
            Assert.Equal(3400f, NPC_470_Data.GetHPMaxValue(6));
            Assert.Equal(-3f, NPC_470_Data.GetSkillImpactAOEAttackValue(1));
            // A missing entry reads as 0, and a missing key stands for null.
            Assert.Equal(0f, NPC_470_Data.GetSweepRadioValue(99));
            Assert.True(node["NO_SUCH_KEY"] == null);
            // ToString writes compact JSON and keeps the quoted "15" as a string.
            Assert.Equal("[5,\"15\"]", node["NORMAL_LEVEL_HARDLEVEL"].ToString());
        }
    }
}
