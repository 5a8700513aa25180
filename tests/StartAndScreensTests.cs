using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

namespace QuavaVan.Tests
{
    // The game's start as the host joins it: the entry scene loads the title screen, whose steps
    // show the user terms, then the server box, and move on as the player answers them.
    [Collection("StandIn")]
    public class StartAndScreensTests
    {
        public StartAndScreensTests() { StandIn.Reset(); }

        // The class a scene starts, on its carrier, with the scene objects it finds by name.
        static void StartScene(Type type, string carrier, params string[] sceneObjects)
        {
            foreach (string name in sceneObjects) StandIn.Placeholder(name);
            new GameObject(carrier).AddComponent(type);
        }

        static void Frames(int n) { for (int i = 0; i < n; i++) StandIn.Frame(1f / 30f); }

        // A tap (down, then up) on the point of the screen where a menu object stands.
        static void Tap(GameObject target)
        {
            Vector3 p = target.transform.position;
            Vector2 at = new Vector2((p.x / GlobalVars.GetRealWidth() + 0.5f) * Screen.width, (p.y / GlobalVars.GetRealHeight() + 0.5f) * Screen.height);
            Input.SetTouch(new Touch { position = at, phase = TouchPhase.Began });
            StandIn.Frame(1f / 30f);
            Input.SetTouch(new Touch { position = at, phase = TouchPhase.Ended });
            StandIn.Frame(1f / 30f);
        }

        [Fact]
        public void EntryLoadsTheTitleScreenWhoseTermsAndServerBoxLeadToTheTouchToEnter()
        {
            // A first start: the terms not yet agreed, no server list loaded, the title screen not yet visited.
            PlayerPrefs.DeleteKey("Have_Agree_User_Terms");
            ServerGeneralLogicData.serverID = null;
            typeof(MonoTheIndex).GetField("ONLY_AFTER_SPLASH", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, true);
            StartScene(typeof(MonoGameEntry), "MonoGameEntry", "IndexLogoIPhone5", "IndexLogoIPad");
            Frames(2);
            Assert.Equal("IndexMenu", Application.loadedLevelName);

            StartScene(typeof(MonoTheIndex), "IndexLoading", "IndexLogoIPhone5", "IndexLogoIPad", "IndexCG", "Logo", "LOGO_INTRO", "LoginButton", "ServerButton");
            Frames(90);
            GameObject terms = GameObject.FindWithTag("UserTermsWindow");
            Assert.NotNull(terms);

            Tap(terms.transform.Find("AcceptButton").gameObject);
            Frames(3);
            Assert.Null(GameObject.FindWithTag("UserTermsWindow"));
            Assert.True(PlayerGeneralLogicV2.aqqj());
            Assert.NotNull(GameObject.FindWithTag("TouchToContinue"));
            GameObject serverBox = GameObject.FindWithTag("ServerBoxPageManager");
            Assert.NotNull(serverBox);

            Tap(serverBox.transform.Find("ScrollerView/ServerFrameButton(Clone)/ChooseButton").gameObject);
            Frames(3);
            Assert.Null(GameObject.FindWithTag("ServerBoxPageManager"));
            Assert.Equal(ServerGeneralLogic.GetServerList()[0].GetServerId(), ServerGeneralLogic.getCurrentServerID());
            Assert.Equal("IndexMenu", Application.loadedLevelName);
        }

        // The map page, as the main menu opens it: its stage info button opens the stage info dialog, whose next
        // button shows the second of the two pages and whose back closes it, each alone; another tab closes the
        // map with its objects.
        [Fact]
        public void MapPageOpensItsStageInfoDialogAndClosesWithItsObjects()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.Find("ButtonStageInfo") != null && GameObject.Find("MapView") != null));
                Boot.Frames(40);
                Boot.Tap(GameObject.Find("ButtonStageInfo"));
                MonoStageInfoDialog dialog = null;
                Assert.True(Boot.Until(() => (dialog = GameObject.Find("StageInfoDialog")?.GetComponent<MonoStageInfoDialog>()) != null && dialog.transform.localScale == Vector3.one));
                Boot.Tap(dialog._buttonNextPage);
                Boot.Frames(2);
                Assert.True(dialog._buttonPrevPage.activeSelf);
                Assert.False(dialog._buttonNextPage.activeSelf);
                Assert.NotNull(GameObject.Find("StageInfoDialog"));
                Boot.Tap(dialog._buttonBack);
                Assert.True(Boot.Until(() => GameObject.Find("StageInfoDialog") == null));
                Assert.NotNull(GameObject.Find("MapView"));
                Mesh mesh = GameObject.Find("MapView").GetComponent<MeshFilter>().sharedMesh;
                Material material = GameObject.Find("MapView").renderer.sharedMaterial;

                PageJobTests.TapTab(1);
                Assert.True(Boot.Until(() => GameObject.Find("MapPageManager") == null));
                Assert.Null(GameObject.Find("MapView"));
                // The map view's own mesh and material go with it.
                Assert.True(mesh == null && material == null);
                Assert.Null(GameObject.Find("ButtonStageInfo"));
            }
        }
    }
}
