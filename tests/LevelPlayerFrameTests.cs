using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The player's frame in stage 1 (BasicPlayer.Tick, which the level's player manager runs): the pistol's ammo,
    // the items the killed enemies drop and the player picks up, and the level's lane. Stage 1 entered from the map
    // as the player enters it (LevelReplyTests.EnterStageOne).
    public class LevelPlayerFrameTests
    {
        const int Ammo = 270598400, Money = 270860544;

        // The level's fire button (its centre on the 1136x640 screen) tapped, one frame down and one up, the given frames.
        static void Fire(int frames)
        {
            for (int f = 0; f < frames; f++)
            {
                Input.SetTouch(new Touch { fingerId = 1, position = new Vector2(956, 83), phase = f % 2 == 0 ? TouchPhase.Began : TouchPhase.Ended });
                Boot.Frames(1);
            }
        }

        // The stick (the controller's key axes) held toward the place until the player took what lies there.
        static bool WalkOnto(BasicPlayer player, Vector3 place, Func<bool> taken)
        {
            try
            {
                return Boot.Until(() =>
                {
                    Vector3 way = place - player.GetPosition();
                    Input.SetAxis("Horizontal", Mathf.Abs(way.x) < 10f ? 0f : Mathf.Sign(way.x));
                    Input.SetAxis("Vertical", Mathf.Abs(way.z) < 10f ? 0f : Mathf.Sign(way.z));
                    return taken();
                }, 10);
            }
            finally
            {
                Input.SetAxis("Horizontal", 0f);
                Input.SetAxis("Vertical", 0f);
            }
        }

        // The engine's random numbers seeded at the menu, so that the stage's drop table (Data/Levels/Common: money,
        // ammo, a medic or nothing an enemy) gives the first wave's two enemies ammo and money. Both shot dead drop
        // them where they fell. The pistol fired dry stays dry (its table gives it no ammo regen); the money walked
        // onto is counted as the level's coins, the ammo walked onto refills a quarter of the magazine, and it fires again.
        // The helper, who stands with the player and ticks after him, takes neither again (the bag gives 10 coins).
        [Fact]
        public void KilledEnemiesDropTheirItemsAndTheDryPistolFiresAgainOnTheAmmoPickedUp()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot, atMenu: () => UnityEngine.Random.seed = 24);
                BasicPlayer player = level.arnl().arrm();
                BasePlayerState pistol = player.apnl();
                List<BaseNPC> enemies = new List<BaseNPC>();
                level.arnm().AddNPCCreateCallback(enemies.Add);
                Assert.True(Boot.Until(() => enemies.Count >= 2));
                Assert.Equal(new[] { Ammo }, enemies[0].ody);
                Assert.Equal(new[] { Money }, enemies[1].ody);
                LevelReplyTests.PlayToTheEnd(level, until: () => enemies[0].IsDead() && enemies[1].IsDead());
                Assert.True(enemies[0].IsDead() && enemies[1].IsDead(), "the first wave was not shot");
                // Each enemy's good is the one of its kind nearest to it (a second-wave enemy shot first drops its own).
                BaseGood ammo = null, money = null;
                Func<int, BaseNPC, BaseGood> dropOf = (kind, npc) => level.arnq().GetListGood().Where(g => g.GetStaticObjectId() == kind)
                    .OrderBy(g => Vector3.Distance(g.__nbd4fc42a21f1f860a1030e6e(), npc.GetPosition())).FirstOrDefault();
                Assert.True(Boot.Until(() => (ammo = dropOf(Ammo, enemies[0])) != null && (money = dropOf(Money, enemies[1])) != null));
                // Where each fell (its body slides on a little under the last hit's knockback).
                Assert.True(Vector3.Distance(ammo.__nbd4fc42a21f1f860a1030e6e(), enemies[0].GetPosition()) < 45f);
                Assert.True(Vector3.Distance(money.__nbd4fc42a21f1f860a1030e6e(), enemies[1].GetPosition()) < 45f);

                Assert.True(Boot.Until(() => { Fire(2); return pistol.__ndce37f3512b6337d27290436() == 0; }, 30), "not fired dry");
                Fire(60);
                Assert.Equal(0, pistol.__ndce37f3512b6337d27290436());
                float coins = level.arne().arpp();
                BasePlayerState helpersPistol = level.arnl().arrk().apnl();
                int helpersRounds = helpersPistol.__ndce37f3512b6337d27290436();
                Assert.True(WalkOnto(player, money.__nbd4fc42a21f1f860a1030e6e(), () => level.arne().arpp() > coins), "the money was not taken");
                Assert.True(WalkOnto(player, ammo.__nbd4fc42a21f1f860a1030e6e(), () => pistol.__ndce37f3512b6337d27290436() > 0), "the ammo was not taken");
                Assert.Equal(10, pistol.__ndce37f3512b6337d27290436()); // a quarter of its 40 rounds
                Assert.Equal(coins + 10, level.arne().arpp());
                Assert.Equal(helpersRounds, helpersPistol.__ndce37f3512b6337d27290436());

                Assert.DoesNotContain(level.arnq().GetListGood(), g => g == ammo || g == money);
                Fire(2);
                Assert.Equal(9, pistol.__ndce37f3512b6337d27290436());
                Assert.Empty(boot.Logged);
            }
        }

        // The stick held down and left, then up and right, for three seconds each: the player stops at the lane's
        // near and far edges (the level's depth bounds) and never walks off its left end.
        [Fact]
        public void ThePlayerStaysInsideTheLevelsLane()
        {
            using (Boot boot = new Boot())
            {
                try
                {
                    LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot);
                    BasicPlayer player = level.arnl().arrm();
                    Assert.True(Boot.Until(() => level.IsBattleStart()));
                    foreach (float way in new[] { -1f, 1f })
                    {
                        Input.SetAxis("Horizontal", way);
                        Input.SetAxis("Vertical", way);
                        for (int f = 0; f < 90; f++)
                        {
                            Boot.Frames(1);
                            Vector3 at = player.GetPosition();
                            Assert.InRange(at.z, level.GetMinZ(), level.GetMaxZ());
                            Assert.True(at.x >= level.GetWalkRangeX(at).x, "left the lane at " + at);
                        }
                        Assert.Equal(way < 0f ? level.GetMinZ() : level.GetMaxZ(), player.GetPosition().z, 0);
                    }
                    Assert.Empty(boot.Logged);
                }
                finally
                {
                    Input.SetAxis("Horizontal", 0f);
                    Input.SetAxis("Vertical", 0f);
                }
            }
        }
    }
}
