using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class LevelWalkTests
    {
        // Stage 1 entered from the map as the player enters it (LevelReplyTests.EnterStageOne).
        [Fact]
        public void ThePlayerWalksInAndTheHeldMoveStickWalksAndTurnsIt()
        {
            using (Boot boot = new Boot())
            {
                BasicPlayer player = LevelReplyTests.EnterStageOne(boot).arnl().arrm();
                Vector3 spawn = player.GetPosition();
                // The level's opening walks the player in from its spawn point, then hands it the stick.
                Boot.Frames(90);
                Vector3 start = player.GetPosition();
                Assert.True(start.x > spawn.x + 500f, "walked in: " + spawn + " -> " + start);

                // The stick held left (the controller's key axes, as the editor's keys hold it) for half a second.
                Input.SetAxis("Horizontal", -1f);
                Boot.Frames(15);
                Vector3 left = player.GetPosition();
                Assert.True(left.x < start.x - 100f, "walked left: " + start + " -> " + left);
                Assert.Equal(start.z, left.z, 3);
                Assert.Equal(0f, player.GetPLHips().localEulerAngles.y, 2);

                // Held right, it walks back past where it stood and turns right; let go, it stands.
                Input.SetAxis("Horizontal", 1f);
                Boot.Frames(30);
                Vector3 right = player.GetPosition();
                Assert.True(right.x > start.x + 100f, "walked right: " + left + " -> " + right);
                Assert.Equal(180f, player.GetPLHips().localEulerAngles.y, 2);
                Input.SetAxis("Horizontal", 0f);
                Boot.Frames(1);
                Vector3 still = player.GetPosition();
                Boot.Frames(1);
                Assert.Equal(still, player.GetPosition());
            }
        }
    }
}
