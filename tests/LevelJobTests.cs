using System.Collections.Generic;
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class LevelJobTests
    {
        // What the game's start, the equipment sync and the stage's begin reply hand in, then the
        // level scene's object: stage 1 (two waves), the player holding the table's pistol, the hero beside.
        private static void EnterStageOne()
        {
            StandIn.Reset();
            Random.seed = 3; // the waves' spawn places: all five come within the level's range
            GeneralLogicManagerV2.InitLocalCustomUser();
            GeneralLogicManagerV2.ReloadAllLogicManagerData();
            EquipmentGeneralLogic.Add(EquipmentMetaBase.Create(1, 1, gid: 7));
            PlayerGeneralLogicV2.aaaz(new int[] { 0, 7, 0, 0, 0, 0, 0, 0 });
            LevelGeneralLogicV2.InitInfo(1, 0, 0, 2, new byte[2], new short[2], new byte[2], 0, null, null, 0, 0, 0, 0, false, null, null, false);
            LevelGeneralLogicV2.InitPlayerAndPetInfo(1, 1, new int[8], new int[7], new int[7], null, null, 0, null);
            MonoBasicLevel.levelManager = null;
            StandIn.Placeholder("HUDCamera");
            GameObject level = new GameObject("BasicLevel");
            level.tag = "BasicLevel";
            level.AddComponent<MonoBasicLevel>();
        }

        [Fact]
        public void TheEnteredStageMakesThePlayerAndSpawnsItsWavesFromTheStageData()
        {
            EnterStageOne();
            List<BaseNPC> enemies = new List<BaseNPC>();
            MonoBasicLevel.levelManager.arnm().AddNPCCreateCallback(enemies.Add);
            for (int i = 0; i < 240; i++) StandIn.Frame(1f / 30f);

            // Data/Levels/Level001: the wave design of the stage, in scene 6 with music 2.
            BaseLevelDesign design = MonoBasicLevel.levelManager.arng();
            Assert.IsType<LevelDesignV3B>(design);
            Assert.Equal(6, design.agbz());
            Assert.Equal(2, design.agca());
            // The player holds the pistol; both waves came (2 and 3 of the stage's normal type),
            // and the level has made every enemy it queued.
            BasicPlayer player = MonoBasicLevel.levelManager.arnl().arrm();
            Assert.NotNull(player);
            Assert.IsType<PlayerWithPistol>(player.apnl());
            Assert.Equal(5, enemies.Count);
            Assert.All(enemies, npc => Assert.IsType<NPC_01>(npc));
            Assert.Equal(0, MonoBasicLevel.levelManager.arnm().GetToCreateNPCCount());
        }
    }
}
