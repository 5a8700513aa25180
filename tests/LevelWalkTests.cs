using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class LevelWalkTests
    {
        // As LevelJobTests: the game's start, the equipment sync and the stage's begin reply, then
        // the level scene's object (stage 1, the player holding the table's pistol).
        private static BasicPlayer EnterStageOne()
        {
            StandIn.Reset();
            Random.seed = 3;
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
            StandIn.Frame(1f / 30f);
            return MonoBasicLevel.levelManager.arnl().arrm();
        }

        [Fact]
        public void ThePlayerWalksInAndTheHeldMoveStickWalksAndTurnsIt()
        {
            BasicPlayer player = EnterStageOne();
            Vector3 spawn = player.GetPosition();
            // The level's opening walks the player in from its spawn point, then hands it the stick.
            for (int i = 0; i < 90; i++) StandIn.Frame(1f / 30f);
            Vector3 start = player.GetPosition();
            Assert.True(start.x > spawn.x + 500f, "walked in: " + spawn + " -> " + start);

            // The stick held left (the controller's key axes, as the editor's keys hold it) for half a second.
            Input.SetAxis("Horizontal", -1f);
            for (int i = 0; i < 15; i++) StandIn.Frame(1f / 30f);
            Vector3 left = player.GetPosition();
            Assert.True(left.x < start.x - 100f, "walked left: " + start + " -> " + left);
            Assert.Equal(start.z, left.z, 3);
            Assert.Equal(0f, player.apnw().localEulerAngles.y, 2);

            // Held right, it walks back past where it stood and turns right; let go, it stands.
            Input.SetAxis("Horizontal", 1f);
            for (int i = 0; i < 30; i++) StandIn.Frame(1f / 30f);
            Vector3 right = player.GetPosition();
            Assert.True(right.x > start.x + 100f, "walked right: " + left + " -> " + right);
            Assert.Equal(180f, player.apnw().localEulerAngles.y, 2);
            Input.SetAxis("Horizontal", 0f);
            StandIn.Frame(1f / 30f);
            Vector3 still = player.GetPosition();
            StandIn.Frame(1f / 30f);
            Assert.Equal(still, player.GetPosition());
        }
    }
}
