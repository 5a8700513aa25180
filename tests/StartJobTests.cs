using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Facebook;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The start, from MonoGameEntry against the game server's stand-in: the title screen's server box,
    // login button, the tables MainMenu opens on, a refused register, the exception report.
    [Collection("StandIn")]
    public class StartJobTests
    {
        // A first start of the program: no server list loaded, the title screen not yet visited.
        internal static void FirstStart()
        {
            // Clearing both the chosen id and the cached list leaves the title screen nothing to
            // fall back on, so it must fetch the list again.
            ServerGeneralLogicData.serverID = null;
            ((System.Collections.IList)typeof(ServerGeneralLogic).GetField("serverList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            // The field is private and static, so only reflection can set it.
            typeof(MonoTheIndex).GetField("ONLY_AFTER_SPLASH", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        }

        static string Text(string path)
        {
            GameObject label = GameObject.Find(path);
            // A missing label gives null, so an Assert.Equal on it fails cleanly instead of
            // throwing.
            return label == null ? null : label.GetComponent<TextMesh>().text;
        }

        static bool LoginButtonShown()
        {
            GameObject button = GameObject.Find("LoginButton");
            // The button object can exist before it is shown, so full scale is the test rather
            // than its presence.
            return button != null && button.transform.localScale == Vector3.one;
        }

        [Fact]
        public void FirstStartOpensTheServerBoxThenTheLoginButtonAndMainMenuOpensOnLoadedTables()
        {
            using (Boot boot = new Boot())
            {
                FirstStart();
                boot.Start();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("ServerBoxPageManager") != null));
                // While the server box first opens, the login button is still hidden; it shows
                // only later.
                Assert.False(LoginButtonShown());
                Assert.True(Boot.Until(LoginButtonShown));
                Assert.Equal("Text10226", Text("LoginButton/ButtonText"));

                // No tap is made in this test, so the start must reach MainMenu on its own.
                Assert.True(Boot.Until(() => Application.loadedLevelName == "MainMenu"));
                Boot.Frames(5);
                Assert.NotNull(MiscData.BGMList);
                // The tables are loaded, yet this first player owns no equipment.
                Assert.Equal(0, EquipmentGeneralLogic.GetTotalNum());
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        [Fact]
        public void RefusedRegisterAfterTheChannelSignInShowsItsError()
        {
            using (Boot boot = new Boot())
            {
                FirstStart();
                // Message 4's reply is the single byte 2, so the register is refused.
                boot.Server.SetReply(4, new byte[] { 2 });
                // Signed in as "fb-user", the channel step passes and the register is what fails;
                // the finally block signs out again.
                FB.SetSignInForTest("fb-user");
                try
                {
                    boot.Start();
                    Assert.True(Boot.Until(LoginButtonShown));
                    // The player taps the login button, before the title screen's touch to enter.
                    GameObject button = GameObject.Find("LoginButton");
                    foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
                    {
                        // Touches go in at the button's position, one frame for the down and one
                        // for the up.
                        Program.Touch(button.transform.position, phase);
                        StandIn.Frame(1f / 30f);
                    }
                    // Frames are stepped against the wall clock for up to ten seconds, with a 5 ms
                    // sleep between them, until the dialog appears.
                    for (DateTime end = DateTime.UtcNow.AddSeconds(10); GameObject.Find("BindFailDialog") == null && DateTime.UtcNow < end; System.Threading.Thread.Sleep(5))
                        StandIn.Frame(1f / 30f);
                    Assert.NotNull(GameObject.Find("BindFailDialog"));
                    // The reason of the reply's code 2, read before the title's logout resets it.
                    Assert.Equal("Text10225", Text("BindFailDialog/DespText"));
                    // Message 3 was sent on the way to the refused register.
                    Assert.Contains(3, boot.Server.Received);
                    // After the refusal the game stays on the title screen.
                    Assert.Equal("IndexMenu", Application.loadedLevelName);
                }
                finally
                {
                    FB.SetSignInForTest(null);
                }
            }
        }

        // A server chosen on an earlier start, another chosen in the title screen's server box: the change
        // of server opens the account page for binding, whose bind dialog tells of the change.
        [Fact]
        public void ChangingTheServerOnTheTitleOpensTheAccountPageWithItsBindDialog()
        {
            // The chosen server outlives a test, so the current one is kept here and restored in
            // the finally block.
            int chosen = ServerGeneralLogic.getCurrentServerID();
            using (Boot boot = new Boot())
            {
                FirstStart();
                ServerGeneralLogic.SetCurrentServer(1);
                try
                {
                    boot.Start();
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("ServerBoxPageManager") != null));
                    // First throws if no frame shows "Server 2", which would fail the test at this
                    // point.
                    GameObject other = GameObject.FindObjectsOfType<Transform>().First(t => t.name == "ServerFrameButton(Clone)" && t.Find("NameText").GetComponent<TextMesh>().text == "Server 2").gameObject;
                    foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
                    {
                        Program.Touch(other.transform.Find("ChooseButton").position, phase);
                        StandIn.Frame(1f / 30f);
                    }
                    // The tap switched the choice from server 1 to server 2.
                    Assert.Equal(2, ServerGeneralLogic.getCurrentServerID());
                    Assert.NotNull(GameObject.Find("AccountPageManager"));
                    Assert.Equal(Vector3.one, GameObject.FindWithTag("BindAccountDialog").transform.Find("ChangeServerHint").localScale);
                }
                finally
                {
                    ServerGeneralLogic.SetCurrentServer(chosen);
                }
            }
        }

        [Fact]
        public void LoggedExceptionIsShownAndReachesTheReportAddress()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint
            // below.
            TcpListener report = new TcpListener(IPAddress.Loopback, 0);
            report.Start();
            // The earlier value is kept; setting null at the end removes the variable if it was
            // unset.
            string setReport = Environment.GetEnvironmentVariable("QUAVAVAN_REPORT_HOST");
            Environment.SetEnvironmentVariable("QUAVAVAN_REPORT_HOST", "127.0.0.1:" + ((IPEndPoint)report.LocalEndpoint).Port);
            // The task accepts a single connection and reads only its first line, the HTTP request
            // line.
            Task<string> received = Task.Run(() =>
            {
                using (TcpClient c = report.AcceptTcpClient())
                    return new StreamReader(c.GetStream()).ReadLine();
            });
            try
            {
                using (Boot boot = new Boot())
                {
                    boot.Start();
                    Boot.Frames(2);
                    Debug.LogException(new InvalidOperationException("a fault"));
                    Assert.True(Boot.Until(() => received.IsCompleted));
                    Assert.StartsWith("GET /recorder?", received.Result);
                    // The message arrives URL-encoded, so its space shows as %20.
                    Assert.Contains("a%20fault", received.Result);
                    Assert.NotNull(GameObject.FindWithTag("ExceptionAlertDialog"));
                    // The analytics event carries the bare values of its key:value fields.
                    Assert.Equal(PlayerGeneralLogicV2.GetMyID().ToString(), TalkingDataPlugin.events.Last(e => e.Key == "Exception").Value.Value["UserID"]);
                    // The exception was logged on purpose: Dispose is not to fail the test for it.
                    boot.Logged.Clear();
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("QUAVAVAN_REPORT_HOST", setReport);
                // Stopping the listener frees the port even if no report ever arrived.
                report.Stop();
            }
        }
    }
}
