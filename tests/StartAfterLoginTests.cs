using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // After the title screen, as the program joins it: the player enters the game, the client logs in,
    // and the login reply moves the game on to the scene set before the title screen, through the loading screen.
    [Collection("StandIn")]
    public class StartAfterLoginTests
    {
        static byte[] Read(NetworkStream s)
        {
            byte[] head = new BinaryReader(s).ReadBytes(4);
            return new BinaryReader(s).ReadBytes((head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3]);
        }

        // A reply as the server sends it: its head, its body, its check, framed by its length.
        static void Reply(NetworkStream s, short type, bool seeded, Action<WriteStream> body)
        {
            byte[] data = new byte[256];
            WriteStream w = new WriteStream(data, (uint)data.Length);
            w.WriteShort(0); w.WriteShort(type); w.WriteInt(0); w.WriteInt(0); w.WriteLong(0L);
            body(w);
            int n = (int)w.GetBufferLen();
            ProtocolHead.aeqn(data, data.Length, n);
            Array.Resize(ref data, n);
            ProtocolHead.aeqn(data, (long)(seeded ? CRC32.Compute(uint.MaxValue, data, n) : CRC32.Compute(data, n)));
            s.Write(new byte[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }, 0, 4);
            s.Write(data, 0, n);
        }

        static bool FramesUntil(Func<bool> done)
        {
            for (DateTime end = DateTime.UtcNow.AddSeconds(10); !done() && DateTime.UtcNow < end; Thread.Sleep(10))
                StandIn.Frame(1f / 30f);
            return done();
        }

        [Fact]
        public void TheLoginReplyOnTheTitleScreenLoadsTheNextSceneThroughTheLoadingScreen()
        {
            StandIn.Reset();
            TcpListener lookup = new TcpListener(IPAddress.Loopback, 0), game = new TcpListener(IPAddress.Loopback, 0);
            lookup.Start();
            game.Start();
            int gamePort = ((IPEndPoint)game.LocalEndpoint).Port;
            Task server = Task.Run(() =>
            {
                using (TcpClient c = lookup.AcceptTcpClient())
                {
                    Read(c.GetStream());
                    Reply(c.GetStream(), 6, true, w =>
                    {
                        VAR_DATA_STRING address = new VAR_DATA_STRING();
                        address.SetData(Encoding.UTF8.GetBytes("127.0.0.1"), 9);
                        w.WriteString(address);
                        w.WriteInt(gamePort);
                    });
                }
                using (TcpClient c = game.AcceptTcpClient())
                {
                    Read(c.GetStream());
                    Reply(c.GetStream(), 1, false, w => { });
                    c.GetStream().ReadByte();
                }
            });
            string setHost = Environment.GetEnvironmentVariable("QUAVAVAN_SERVER_HOST");
            Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", "127.0.0.1:" + ((IPEndPoint)lookup.LocalEndpoint).Port);
            try
            {
                // The entry sets the next scene and loads the title screen, whose scene starts MonoTheIndex.
                MonoGameEntry.EnterIndex();
                StandIn.Frame(1f / 30f);
                foreach (string name in new[] { "IndexLogoIPhone5", "IndexLogoIPad", "IndexCG", "Logo", "LOGO_INTRO", "LoginButton", "ServerButton" })
                    StandIn.Placeholder(name);
                new GameObject("IndexLoading").AddComponent<MonoTheIndex>();
                StandIn.Frame(1f / 30f);

                // As the title screen does when the player touches to enter.
                MonoNetworkManagerV2.GetInstance().SetAutoLoginFlag(true);
                MonoNetworkManagerV2.GetInstance().Connect();
                Assert.True(FramesUntil(() => Application.loadedLevelName == "LoadingMenuV2"));
                Assert.True(MonoNetworkManagerV2.GetInstance().IsLogin());

                StandIn.Placeholder("LoadingCG");
                new GameObject("MonoTheLoading").AddComponent<MonoTheLoading>();
                Assert.True(FramesUntil(() => Application.loadedLevelName == SceneGeneralLogicDataV2.NextScene));
            }
            finally
            {
                Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", setHost);
                MonoNetworkManagerV2.GetInstance().Destory();
                lookup.Stop();
                game.Stop();
                try { server.Wait(5000); } catch (AggregateException) { }
                StandIn.Reset();
            }
        }
    }
}
