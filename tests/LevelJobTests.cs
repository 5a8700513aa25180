using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class LevelJobTests
    {
        [Fact]
        public void TheLevelSceneBuildsTheEnteredStageFromItsStageData()
        {
            StandIn.Reset();
            // What the game's start does: the local profile and the tables.
            GeneralLogicManagerV2.InitLocalCustomUser();
            GeneralLogicManagerV2.ReloadAllLogicManagerData();
            // What the equipment sync does: the player owns the table's pistol and holds it.
            EquipmentGeneralLogic.Add(EquipmentMetaBase.Create(1, 1, gid: 7));
            PlayerGeneralLogicV2.aaaz(new int[] { 0, 7, 0, 0, 0, 0, 0, 0 });
            // What the stage's begin reply hands in: stage 1, two waves.
            LevelGeneralLogicV2.InitInfo(1, 0, 0, 2, new byte[2], new short[2], new byte[2], 0, null, null, 0, 0, 0, 0, false, null, null, false);
            LevelGeneralLogicV2.InitPlayerAndPetInfo(500, 1, new int[8], new int[7], new int[7], null, null, 0, null);
            MonoBasicLevel.levelManager = null;
            StandIn.Placeholder("HUDCamera");
            GameObject level = new GameObject("BasicLevel");
            level.tag = "BasicLevel";
            level.AddComponent<MonoBasicLevel>();

            for (int i = 0; i < 90; i++) StandIn.Frame(1f / 30f);

            // Data/Levels/Level001: the wave design of the stage, in scene 6 with music 2.
            BaseLevelDesign design = MonoBasicLevel.levelManager.arng();
            Assert.IsType<LevelDesignV3B>(design);
            Assert.Equal(6, design.agbz());
            Assert.Equal(2, design.agca());
        }
    }
}
