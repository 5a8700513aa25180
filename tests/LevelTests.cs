/*
 * Checks level-side pieces on their own: that seeding LDRandom with abav replays the same abaw
 * draws, that a MachineState script yields its commands in order and then null, that a kill-count
 * trigger is reached only on its last decrease, that EntityClassifier.Is matches by kind, category
 * or a list of categories, and that stage-data IDs parse from hex or decimal text.
 */
using System.Collections.Generic;
using QuavaVan;
using Xunit;

namespace QuavaVan.Tests
{
    public class LevelTests
    {
        [Fact]
        public void OneSeedReplaysTheSameStageDraws()
        {
            // Reseeding with 4379 before each run is what lets the second run repeat the first one
            // draw for draw.
            LDRandom.abav(4379);
            List<int> first = new List<int>();
            for (int i = 0; i < 50; i++)
            {
                first.Add(LDRandom.abaw(3, 9));
            }
            LDRandom.abav(4379);
            for (int i = 0; i < 50; i++)
            {
                int draw = LDRandom.abaw(3, 9);
                Assert.Equal(first[i], draw);
                // The test pins abaw(3, 9) to 3 through 8, so the upper bound itself is never
                // drawn.
                Assert.InRange(draw, 3, 8);
            }
            // Guards against a generator that returns one constant value, which would also pass
            // the replay check above.
            Assert.True(first.Exists(d => d != first[0]));
        }

        [Fact]
        public void TheScriptHandsOutItsCommandsInOrderThenRunsOut()
        {
            MachineState script = new MachineState(new List<string> { "ti", "wt5", "wnl0" });

            Assert.Equal("ti", script.GetCurrentCommand());
            Assert.Equal("wt5", script.GetCurrentCommand());
            Assert.Equal("wnl0", script.GetCurrentCommand());
            Assert.Null(script.GetCurrentCommand());
        }

        [Fact]
        public void AKillCountTriggerIsReachedOnItsLastKillOnly()
        {
            // Built with a count of 2, so only the second DecreaseCount can reach it.
            NpcDieCountTrigger trigger = new NpcDieCountTrigger(2, null);

            trigger.DecreaseCount();
            Assert.False(trigger.IsReached());
            trigger.DecreaseCount();
            Assert.True(trigger.IsReached());
        }

        [Fact]
        public void AStaticObjectIsItsOwnKindAndOfItsCategoryOnly()
        {
            Assert.True(EntityClassifier.Is(EntityClassifier.equipment_gold, EntityClassifier.Category.EQUIPMENT));
            Assert.False(EntityClassifier.Is(EntityClassifier.money_01, EntityClassifier.Category.EQUIPMENT));
            Assert.True(EntityClassifier.Is(EntityClassifier.run_coin01, EntityClassifier.run_coin01));
            Assert.False(EntityClassifier.Is(EntityClassifier.money_02, EntityClassifier.money_01));
            Assert.True(EntityClassifier.Is(EntityClassifier.special_boss01, new int[] { EntityClassifier.Category.EQUIPMENT, EntityClassifier.Category.BOSS }));
        }

        [Fact]
        public void StageDataIdsReadInHexOrDecimal()
        {
            Assert.Equal(0x10410100, LDUtils.StringToObjectIDUtil("0x10410100"));
            // 0x10410100 is 268435456 + 4260096 = 272695552, so the hex and decimal strings name
            // the same ID.
            Assert.Equal(272695552, LDUtils.StringToObjectIDUtil("272695552"));
            // An empty string reads as 0 rather than failing.
            Assert.Equal(0, LDUtils.StringToObjectIDUtil(""));
        }
    }
}
