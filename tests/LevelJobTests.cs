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

        [Fact]
        public void ThePistolKillsTheWavesThatWalkUpAndReachingTheGoalWinsTheLevel()
        {
            EnterStageOne();
            LevelManagerV2 level = MonoBasicLevel.levelManager;
            List<BaseNPC> enemies = new List<BaseNPC>();
            level.arnm().AddNPCCreateCallback(enemies.Add);
            StandIn.Frame(1f / 30f);
            BasicPlayer player = level.arnl().arrm();
            // The debugger's invincibility (UIDebugger's //INVINCIBLE): the enemies' strikes are ignored.
            player.ucm(true);
            BaseArea goal = null;
            // The enemies walk up to the player; while one stands at it, the fire button (its centre
            // on the 1136x640 screen) is tapped, one frame down and one up.
            for (int f = 0; f < 1500 && goal == null; f++)
            {
                if (level.arnm().GetLivingNPC().Exists(npc => !npc.IsDead() && Vector3.Distance(npc.GetPosition(), player.GetPosition()) < 20f))
                    Input.SetTouch(new Touch { fingerId = 1, position = new Vector2(956, 83), phase = f % 2 == 0 ? TouchPhase.Began : TouchPhase.Ended });
                StandIn.Frame(1f / 30f);
                goal = level.arnq().GetListArea().Find(area => area is BaseDestination);
            }
            // Every enemy of both waves was shot dead, and with the waves cleared the design set the goal.
            Assert.Equal(5, enemies.Count);
            Assert.All(enemies, npc => Assert.True(npc.IsDead()));
            Assert.NotNull(goal);

            // The player reaches the goal once it has risen (its walk speed is not in the build):
            // the level finishes won and shows its win dialog.
            Vector3 at = goal.GetPosition();
            for (int i = 0; i < 60 && !level.aros(); i++)
            {
                player.ucn(at.x, at.z);
                StandIn.Frame(1f / 30f);
            }
            Assert.True(level.aros());
            Assert.NotNull(GameObject.Find("WinDialog(Clone)"));
        }
    }
}
