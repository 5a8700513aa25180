using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
	public class NetworkJobTests
	{
		/// <summary>Reads one message as the socket library frames it: a 4-byte big-endian length, then the bytes.</summary>
		private static byte[] ReadMessage(NetworkStream stream)
		{
			BinaryReader reader = new BinaryReader(stream);
			byte[] head = reader.ReadBytes(4);
			return reader.ReadBytes((head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3]);
		}

		/// <summary>A reply as the server sends it: its head and body, checked as the client checks it, framed by its length.</summary>
		private static void Reply(NetworkStream stream, short type, bool seeded, Action<WriteStream> body)
		{
			byte[] data = new byte[1024];
			WriteStream w = new WriteStream(data, (uint)data.Length);
			w.WriteShort(0);
			w.WriteShort(type);
			w.WriteInt(0);
			w.WriteInt(0);
			w.WriteLong(0L);
			body(w);
			int length = (int)w.GetBufferLen();
			ProtocolHead.aeqn(data, data.Length, length);
			byte[] frame = new byte[length];
			Array.Copy(data, frame, length);
			ProtocolHead.aeqn(frame, (long)(seeded ? CRC32.Compute(uint.MaxValue, frame, frame.Length) : CRC32.Compute(frame, frame.Length)));
			stream.Write(new byte[] { (byte)(length >> 24), (byte)(length >> 16), (byte)(length >> 8), (byte)length }, 0, 4);
			stream.Write(frame, 0, length);
		}

		private static bool RunFramesUntil(Func<bool> done)
		{
			DateTime deadline = DateTime.UtcNow.AddSeconds(10);
			while (!done() && DateTime.UtcNow < deadline)
			{
				StandIn.Frame(1f / 30f);
				Thread.Sleep(10);
			}
			return done();
		}

		[Fact]
		public void TheGamesManagerAsksWhereToConnectLogsInThereAndARequestIsFinishedByItsReply()
		{
			StandIn.Reset();
			RequestStatusManager.ForceResetAllRequest();
			TcpListener lookup = new TcpListener(IPAddress.Loopback, 0);
			TcpListener game = new TcpListener(IPAddress.Loopback, 0);
			lookup.Start();
			game.Start();
			int gamePort = ((IPEndPoint)game.LocalEndpoint).Port;
			ConcurrentQueue<int> received = new ConcurrentQueue<int>();
			Task server = Task.Run(() =>
			{
				using (TcpClient first = lookup.AcceptTcpClient())
				{
					// The lookup names the game server; before it knows one the client checks with the seeded CRC.
					received.Enqueue(ProtocolHead.aeqn(ReadMessage(first.GetStream())));
					Reply(first.GetStream(), 6, true, s =>
					{
						VAR_DATA_STRING address = new VAR_DATA_STRING();
						address.SetData(Encoding.UTF8.GetBytes("127.0.0.1"), 9);
						s.WriteString(address);
						s.WriteInt(gamePort);
					});
				}
				using (TcpClient second = game.AcceptTcpClient())
				{
					for (int i = 0; i < 2; i++)
					{
						short type = (short)ProtocolHead.aeqn(ReadMessage(second.GetStream()));
						received.Enqueue(type);
						Reply(second.GetStream(), type, false, s => { });
					}
					second.GetStream().ReadByte();
				}
			});
			string setHost = Environment.GetEnvironmentVariable("QUAVAVAN_SERVER_HOST");
			Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", "127.0.0.1:" + ((IPEndPoint)lookup.LocalEndpoint).Port);
			MonoNetworkManagerV2 manager = null;
			try
			{
				// As the title screen does when the player enters the game.
				manager = MonoNetworkManagerV2.GetInstance();
				manager.SetAutoLoginFlag(true);
				MonoNetworkManagerV2.GetInstance().Connect();
				Assert.True(RunFramesUntil(manager.IsLogin));

				RequestStatusManager.RechargeStaminaRequest();
				Assert.True(RequestStatusManager.IsRequesting(8));
				Assert.True(RunFramesUntil(() => RequestStatusManager.vku(8)));
				Assert.Equal(new[] { 6, 1, 75 }, received.ToArray());
			}
			finally
			{
				Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", setHost);
				if (manager != null)
					manager.Destory();
				lookup.Stop();
				game.Stop();
				try { server.Wait(5000); } catch (AggregateException) { }
				RequestStatusManager.ForceResetAllRequest();
				StandIn.Reset();
			}
		}

		[Fact]
		public void ARefusedConnectionShowsTheErrorDialogWhoseRetryConnectsAgain()
		{
			StandIn.Reset();
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();
			string setHost = Environment.GetEnvironmentVariable("QUAVAVAN_SERVER_HOST");
			Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", "127.0.0.1:" + port);
			MonoNetworkManagerV2 manager = null;
			TcpListener server = null;
			try
			{
				manager = MonoNetworkManagerV2.GetInstance();
				manager._ReconnectAttempts = 0;
				manager.Connect();
				Assert.True(RunFramesUntil(() => GameObject.FindWithTag("ErrorDialog") != null));
				Assert.False(manager.IsConnected());

				// The dialog's retry connects again, and the server is asked where to connect.
				server = new TcpListener(IPAddress.Loopback, port);
				server.Start();
				GameObject.FindWithTag("ErrorDialog").GetComponent<MonoErrorDialog>().CallBack();
				Task<int> asked = Task.Run(() =>
				{
					using (TcpClient client = server.AcceptTcpClient())
						return ProtocolHead.aeqn(ReadMessage(client.GetStream()));
				});
				Assert.True(asked.Wait(10000));
				Assert.Equal(6, asked.Result);
			}
			finally
			{
				Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", setHost);
				if (manager != null)
					manager.Destory();
				if (server != null)
					server.Stop();
				StandIn.Reset();
			}
		}
	}
}
