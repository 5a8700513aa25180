// Stand-in for the socket library's client: a real TCP client over .NET sockets, with named connectors, an idle check and callbacks to an ISocketService.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace ZYZ.SystemEx.NetEx.SocketsEx
{
    public class SocketClient : IDisposable
    {
        private readonly Dictionary<string, SocketConnector> connectors = new Dictionary<string, SocketConnector>();
        private Timer idleTimer;

        /// <summary>
        /// delimiter is unused with DELIMITER_FIXED_NUMBER. socketBufferSize sizes the socket's
        /// send and receive buffers; messageBufferSize is the largest message taken in.
        /// </summary>
        public SocketClient(CallbackThreadType callbackThreadType, ISocketService socketService, DelimiterType delimiterType, byte[] delimiter, int socketBufferSize, int messageBufferSize)
        {
            CallbackThreadType = callbackThreadType;
            Service = socketService;
            DelimiterType = delimiterType;
            SocketBufferSize = socketBufferSize;
            MessageBufferSize = messageBufferSize;
        }

        internal CallbackThreadType CallbackThreadType { get; private set; }

        internal DelimiterType DelimiterType { get; private set; }

        internal int SocketBufferSize { get; private set; }

        internal int MessageBufferSize { get; private set; }

        internal ISocketService Service { get; private set; }

        /// <summary>Milliseconds between idle checks; 0 turns the check off.</summary>
        public int IdleCheckInterval { get; set; }

        /// <summary>Milliseconds without data sent or received after which a connection is closed.</summary>
        public int IdleTimeOutValue { get; set; }

        /// <summary>A connector of the same name is stopped and replaced.</summary>
        public SocketConnector AddConnector(string name, IPEndPoint endPoint)
        {
            SocketConnector old;
            lock (connectors)
            {
                connectors.TryGetValue(name, out old);
                connectors[name] = new SocketConnector(this, name, endPoint);
            }
            if (old != null) old.Stop();
            lock (connectors) return connectors[name];
        }

        /// <summary>Connects, on its own thread, each connector that is not running yet.</summary>
        public void Start()
        {
            foreach (SocketConnector c in Snapshot()) c.Start();
            if (idleTimer == null && IdleCheckInterval > 0)
                idleTimer = new Timer(CheckIdle, null, IdleCheckInterval, IdleCheckInterval);
        }

        public void Stop()
        {
            Timer t = Interlocked.Exchange(ref idleTimer, null);
            if (t != null) t.Dispose();
            foreach (SocketConnector c in Snapshot()) c.Stop();
        }

        /// <summary>Sends data[0..length) as one message on the named connector.</summary>
        public void SendTo(byte[] data, int length, string connectorName)
        {
            SocketConnector c;
            lock (connectors) connectors.TryGetValue(connectorName, out c);
            if (c == null) throw new ArgumentException("No connector named " + connectorName);
            c.Send(data, length);
        }

        public void Dispose()
        {
            Stop();
            lock (connectors) connectors.Clear();
        }

        private List<SocketConnector> Snapshot()
        {
            lock (connectors) return new List<SocketConnector>(connectors.Values);
        }

        private void CheckIdle(object state)
        {
            if (IdleTimeOutValue <= 0) return;
            foreach (SocketConnector c in Snapshot())
                if (c.Connected && c.IdleMilliseconds > IdleTimeOutValue) c.CloseIdle();
        }
    }
}
