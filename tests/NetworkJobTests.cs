using System.Linq;
using System.Net;
using System.Net.Sockets;
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
	public class NetworkJobTests
	{
		[Fact]
		public void TheGamesManagerAsksWhereToConnectLogsInThereAndARequestIsFinishedByItsReply()
		{
			using (Boot boot = new Boot())
			{
				// Reply 75 is set before the menu is reached, so it is waiting when the recharge
				// below sends its request.
				boot.Server.SetReply(75, Boot.Body(w => { w.WriteShort(5); w.WriteInt(0); })); // the stamina and crystals after it
				boot.ToMainMenu();
				Assert.Equal(new[] { 6, 1 }, boot.Server.Received.Take(2));

				RequestStatusManager.RechargeStaminaRequest();
				// The request counts as in flight as soon as it is sent, and turns finished only
				// when reply 75 arrives.
				Assert.True(RequestStatusManager.IsRequesting(RequestStatusManager.RECHARGE_STAMINA_REQUEST_ID));
				Assert.True(Boot.Until(() => RequestStatusManager.IsFinished(RequestStatusManager.RECHARGE_STAMINA_REQUEST_ID)));
				Assert.Contains(75, boot.Server.Received);
			}
		}

		[Fact]
		public void ARefusedConnectionShowsTheErrorDialogWhoseRetryConnectsAgain()
		{
			using (Boot boot = new Boot())
			{
				// Binding port 0 makes the system pick a free port, and stopping the listener
				// leaves it closed, so the connect is refused.
				TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
				closed.Start();
				int port = ((IPEndPoint)closed.LocalEndpoint).Port;
				closed.Stop();
				System.Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", "127.0.0.1:" + port);
				MonoNetworkManagerV2.GetInstance()._ReconnectAttempts = 0;
				boot.Start();
				Assert.True(Boot.Until(() => GameObject.FindWithTag("ErrorDialog") != null));
				Assert.False(MonoNetworkManagerV2.GetInstance().IsConnected());
				// Its code line, from the text table's template.
				string code = GameObject.Find("ErrorDialog/ErrorCodeText").GetComponent<TextMesh>().text;
				Assert.StartsWith("Text10004 ", code);
				Assert.NotEqual("Text10004 ", code);

				// A tap on the dialog's OK retries: it connects again, asks where to connect and logs in there.
				System.Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", boot.Server.Host);
				Boot.Frames(30);
				Boot.Tap(GameObject.Find("ErrorDialog/OkButton"));
				Assert.True(Boot.Until(() => MonoNetworkManagerV2.GetInstance().IsLogin()));
				// The refused connect reached no server, so the first two requests received are
				// the retry's 6 and 1.
				Assert.Equal(new[] { 6, 1 }, boot.Server.Received.Take(2));
			}
		}
	}
}
