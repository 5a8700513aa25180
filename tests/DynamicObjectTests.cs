using System.Collections.Generic;
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class DynamicObjectTests
    {
        [Fact]
        public void AnNPCExplosionIsPlacedSteppedSplashesAndIsDroppedAfterItsDuration()
        {
            StandIn.Reset();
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
            // The level runs (state 1, which steps the dynamic objects) after its 2 s start.
            for (int i = 0; i < 70; i++) StandIn.Frame(1f / 30f);

            // What an enemy's blast does: an explosion at a point of the floor, splashing after
            // 0.1 s and gone after 0.3 s (its search for targets comes later).
            DynamicObjectManager objects = MonoBasicLevel.levelManager.GetDynamicObjectManager();
            List<Vector3> splashes = new List<Vector3>();
            BaseExplosionForNPC blast = objects.DC_Create_ExplosionForNPC(new Vector3(200f, 0f, 400f), null, new List<int> { 1 },
                10f, 10f, 100f, 0f, 0f, 10f, 0.3f, 0.1f, AttackData.AttackType.None, splashes.Add);
            Vector3 at = new Vector3(200f, 400f * LevelConstants.SCALE_Y, 400f);
            Assert.Equal(at, blast.GetPosition());
            Assert.Contains(blast, objects.arlg());

            for (int i = 0; i < 30; i++) StandIn.Frame(1f / 30f);
            Assert.Equal(new[] { at }, splashes);
            Assert.DoesNotContain(blast, objects.arlg());
        }
    }
}
