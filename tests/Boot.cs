using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace QuavaVan.Tests
{
    // The shared test boot: the game server's stand-in on this machine, the program pointed at it
    // (QUAVAVAN_SERVER_HOST), started from MonoGameEntry and run as the host runs it (host/Program.cs),
    // through the title screen and login to the MainMenu scene. A test sets reply bodies and pushes packets
    // on Server, built with the client's own WriteStream (Body). Dispose stops it all.
    // Dispose fails the test if the program logged an exception or error since the boot began (Logged).
    //     using (Boot boot = new Boot()) { boot.Server.SetReply(192, Boot.Body(w => ...)); boot.ToMainMenu(); ... }
    public sealed class Boot : IDisposable
    {
        public readonly GameServer Server = new GameServer();
        readonly string setHost = Environment.GetEnvironmentVariable("QUAVAVAN_SERVER_HOST");
        // The exceptions and errors logged since the boot began, with their stacks.
        public readonly List<string> Logged = new List<string>();

        public Boot()
        {
            StandIn.Reset();
            StandIn.Logged += (message, stack, type) => { if (type == LogType.Exception || type == LogType.Error) Logged.Add(message + "\n" + stack); };
            RequestStatusManager.ForceResetAllRequest();
            Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", Server.Host);
        }

        /// <summary>Starts the program at its entry scene, as the host does.</summary>
        public void Start()
        {
            Assert(Program.Start("MonoGameEntry"), "MonoGameEntry did not start");
        }

        /// <summary>Starts the program and runs it through the title screen and login to the MainMenu scene.</summary>
        public void ToMainMenu()
        {
            Start();
            Assert(Until(() => Application.loadedLevelName == "MainMenu"), "the MainMenu scene was not reached; scene: " + Application.loadedLevelName);
            Assert(MonoNetworkManagerV2.GetInstance().IsLogin(), "not logged in");
        }

        /// <summary>Runs frames as the host does until done holds, at most the given seconds; whether it holds.</summary>
        public static bool Until(Func<bool> done, double seconds = 30)
        {
            for (DateTime end = DateTime.UtcNow.AddSeconds(seconds); !done() && DateTime.UtcNow < end; Thread.Sleep(5))
                Frame();
            return done();
        }

        // The frames run, and the last one after which a request waited or the network manager's connecting notice stood.
        static int frame, busyFrame;

        static bool Busy()
        {
            return RequestStatusManager.Waiting() || GameObject.FindWithTag("ConnectionDialog") != null;
        }

        static void Frame()
        {
            Program.Frame(1f / 30f);
            if (Busy()) busyFrame = frame;
            frame++;
        }

        /// <summary>Runs the given number of frames as the host does.</summary>
        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Frame();
                Thread.Sleep(5);
            }
        }

        /// <summary>A tap (down, then up) on the point of the screen where a menu object stands.</summary>
        public static void Tap(GameObject target)
        {
            // A player waits for the server: the screens take no touch while a request waits or while the network
            // manager's connecting notice stands (it comes at its check, every two seconds of wall time, if a request
            // waits then, and goes at a later check), and they take the answer in the frames after. A loaded machine
            // makes the answers slower than the frames.
            Assert(Until(() => !Busy() && frame - busyFrame > 10, 20), "a request still waits for its reply (none came, or one the client cannot read), so the screens take no tap");
            // The finger lifts where it came down, even if the touch took the object away.
            Vector3 at = target.transform.position;
            Program.Touch(at, TouchPhase.Began);
            // A finger touches only the screen: what stands off it cannot be tapped.
            Vector2 finger = Input.GetTouch(Input.touchCount - 1).position;
            Assert(finger.x >= 0f && finger.x <= Screen.width && finger.y >= 0f && finger.y <= Screen.height, target.name + " stands off the screen");
            Frames(1);
            Program.Touch(at, TouchPhase.Ended);
            Frames(1);
        }

        /// <summary>A packet body as the client's own WriteStream writes it.</summary>
        public static byte[] Body(Action<WriteStream> write)
        {
            byte[] data = new byte[32768];
            WriteStream stream = new WriteStream(data, (uint)data.Length);
            write(stream);
            Array.Resize(ref data, (int)stream.GetBufferLen());
            return data;
        }

        static void Assert(bool holds, string message)
        {
            Xunit.Assert.True(holds, message);
        }

        public void Dispose()
        {
            if (GameObject.FindWithTag("NetworkManagerV2") != null)
                MonoNetworkManagerV2.GetInstance().Destory();
            Server.Dispose();
            Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", setHost);
            RequestStatusManager.ForceResetAllRequest();
            StandIn.Reset();
            Assert(Logged.Count == 0, "the program logged:\n" + string.Join("\n", Logged));
        }
    }
}
