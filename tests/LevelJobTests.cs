using System.Collections.Generic;
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class LevelJobTests
    {
        // Stage 1 entered from the map as the player enters it (LevelReplyTests.EnterStageOne): the begin
        // reply's stage is the played level, built from its stage data, and its waves come.
        [Fact]
        public void TheBeginReplysStageIsPlayedAndSpawnsItsWavesFromTheStageData()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot);
                List<BaseNPC> enemies = new List<BaseNPC>();
                level.arnm().AddNPCCreateCallback(enemies.Add);
                Assert.Equal("GameLevelScene", Application.loadedLevelName);
                Assert.Equal(1, LevelGeneralLogicV2.GetLevelID());
                // Data/Levels/Level001: the wave design of the stage, in scene 6 with music 2.
                BaseLevelDesign design = level.arng();
                Assert.IsType<LevelDesignV3B>(design);
                Assert.Equal(6, design.agbz());
                Assert.Equal(2, design.agca());
                // The player holds the pistol; both waves came (2 and 3 of the stage's normal type),
                // and the level has made every enemy it queued.
                Assert.IsType<PlayerWithPistol>(level.arnl().arrm().apnl());
                Assert.True(Boot.Until(() => enemies.Count == 5 && level.arnm().GetToCreateNPCCount() == 0), "enemies: " + enemies.Count);
                Assert.All(enemies, npc => Assert.IsType<NPC_01>(npc));
            }
        }

        // Three enemies asked for in one frame, as a wave asks: the first comes at once, the others are queued 0.1 s
        // apart. A slow frame (a third of a second) brings both queued ones due together; each still comes under
        // the id its caller was given, so a lookup by that id finds it.
        [Fact]
        public void EnemiesQueuedTogetherComeUnderTheIdsTheirCallerWasGiven()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot);
                Assert.True(Boot.Until(() => level.IsBattleStart()));
                NPCManager npcs = level.arnm();
                Vector3 at = level.arnl().arrm().GetPosition();
                int[] ids = new int[3];
                for (int i = 0; i < ids.Length; i++)
                    ids[i] = npcs.ahex(805306624, (int)at.x + 300, (int)at.z, true, null, null, 0);
                Program.Frame(0.35f);
                Assert.True(Boot.Until(() => npcs.GetToCreateNPCCount() == 0));
                Assert.All(ids, id => Assert.NotNull(npcs.ahex(id)));
                Assert.Empty(boot.Logged);
            }
        }
    }
}
