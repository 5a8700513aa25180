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
    }
}
