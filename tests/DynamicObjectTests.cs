using System;
using System.Collections.Generic;
using System.Linq;
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class DynamicObjectTests
    {
        // Stage 1 entered from the map as the player enters it (LevelReplyTests.EnterStageOne), the player left
        // to the enemies: the hits it takes past its threshold send out a firefly, a dynamic object, at its
        // place, which the level steps and drops once its life (10 s) is out.
        [Fact]
        public void TheFireflyTheHitsSendOutStandsAtThePlayerAndIsDroppedAfterItsLife()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot);
                BasicPlayer player = level.arnl().arrm();
                DynamicObjectManager objects = level.GetDynamicObjectManager();
                FireFly fly = null;
                Assert.True(Boot.Until(() => (fly = objects.arlg().OfType<FireFly>().FirstOrDefault()) != null, 60));
                Assert.Equal(player.GetPosition().x, fly.GetPosition().x, 1f);
                Assert.Equal(player.GetPosition().z, fly.GetPosition().z, 1f);

                Boot.Frames(270);
                Assert.Contains(fly, objects.arlg());
                Boot.Frames(40);
                Assert.DoesNotContain(fly, objects.arlg());
            }
        }

        // Stage 1 entered from the map, the battle begun: a wide fire zone (10 damage, lit for 5 s, 200 wide) laid over
        // the player burns him each half second it is lit, and so does the world boss's fire zone (10 damage) that the
        // world boss level lays where he stands, once the first is gone.
        [Fact]
        public void TheFireZonesBurnThePlayerStandingInThem()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot);
                BasicPlayer player = level.arnl().arrm();
                DynamicObjectManager objects = level.GetDynamicObjectManager();
                Assert.True(Boot.Until(() => level.IsBattleStart()));
                float hp = player.xper.GetCurrent();
                Vector3 at = player.GetPosition();
                WideFireArea wide = objects.Add(new WideFireArea(AssetBundleManager.abl().apbh("DynamicObject/ArrowFireArea") as GameObject, (int)at.x - 100, (int)at.z, 10f, 5f, 1f, 200f));
                Boot.Frames(20);
                Assert.Equal(hp - 20f, player.xper.GetCurrent());
                wide.RemoveMe();
                Boot.Frames(1);
                objects.agvv(10, (at.x - 250f - level.aroj()) / (level.arol() - level.aroj()));
                Boot.Frames(20);
                Assert.Equal(hp - 40f, player.xper.GetCurrent());
                Assert.Empty(boot.Logged);
            }
        }

        // Stage 1 entered from the map, the battle begun: a bullet that the first enemy lobs (as NPC_300 fires it, 30
        // attack) from 200 right of the player onto his place explodes there, hurts him and is dropped; then a stone of
        // the fox's (0.5 s to break it) laid 300 right of him, left unbroken, explodes when its time is out and hurts
        // him too (its attack is 1).
        [Fact]
        public void AnEnemysBulletAndStoneExplodeAndHurtThePlayer()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot);
                BasicPlayer player = level.arnl().arrm();
                List<BaseNPC> enemies = new List<BaseNPC>();
                level.arnm().AddNPCCreateCallback(enemies.Add);
                Assert.True(Boot.Until(() => level.IsBattleStart() && enemies.Count > 0));
                float hp = player.xper.GetCurrent();
                Vector3 at = player.GetPosition();
                NPC300Bullet bullet = level.GetDynamicObjectManager().arlq(at.x + 200f, 50f, at.z, 45f, (int)at.x, (int)at.z, 30f, 0f, enemies[0], false);
                Boot.Frames(30);
                Assert.Equal(hp - 30f, player.xper.GetCurrent());
                Assert.DoesNotContain(bullet, level.GetDynamicObjectManager().arlg());
                NPC370Stone stone = level.GetDynamicObjectManager().CreateDynamicFX<NPC370Stone>(enemies[0], at.x + 300f, at.z, 0.5f, 50f, 100f, 0f, 0f, 0.2f);
                stone.SetState(NPC370Stone.StateActive);
                Boot.Frames(30);
                Assert.Equal(NPC370Stone.StateBroken, stone.GetState());
                Assert.Equal(hp - 31f, player.xper.GetCurrent());
                Assert.Empty(boot.Logged);
            }
        }
    }
}
