using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // After the title screen, as the program joins it: the player enters the game, the client logs in,
    // and the login reply moves the game on to the scene set before the title screen, through the loading screen.
    [Collection("StandIn")]
    public class StartAfterLoginTests
    {
        [Fact]
        public void TheLoginReplyOnTheTitleScreenLoadsTheNextSceneThroughTheLoadingScreen()
        {
            using (Boot boot = new Boot())
            {
                boot.Start();
                Assert.True(Boot.Until(() => Application.loadedLevelName == "LoadingMenuV2"));
                Assert.True(MonoNetworkManagerV2.GetInstance().IsLogin());
                Assert.Equal(new[] { 6, 1 }, boot.Server.Received.Take(2));

                Assert.True(Boot.Until(() => Application.loadedLevelName == SceneGeneralLogicDataV2.NextScene));
            }
        }
    }
}
