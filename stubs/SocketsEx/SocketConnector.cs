// Stand-in for the socket library's connector: one named TCP connection of a SocketClient, with its reconnect settings.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ZYZ.SystemEx.NetEx.SocketsEx
{
    public class SocketConnector
    {
        private readonly SocketClient client;
        private readonly object sendLock = new object();
        private Socket socket;
        private Thread worker;
        private volatile bool stopping;
        private volatile bool faulted;
        private long lastActivityTicks;

        internal SocketConnector(SocketClient client, string name, IPEndPoint endPoint)
        {
            this.client = client;
            Name = name;
            EndPoint = endPoint;
        }

        internal string Name { get; private set; }

        internal IPEndPoint EndPoint { get; private set; }

        public CompressionType CompressionType { get; set; }

        public EncryptType EncryptType { get; set; }

        /// <summary>How many more times a failed connect is tried before OnException.</summary>
        public int ReconnectAttempts { get; set; }

        /// <summary>Milliseconds between connect attempts.</summary>
        public int ReconnectAttemptInterval { get; set; }

        internal bool Connected { get { Socket s = socket; return s != null && s.Connected; } }

        internal bool Running { get { Thread t = worker; return t != null && t.IsAlive; } }

        internal long IdleMilliseconds { get { return (DateTime.UtcNow.Ticks - Interlocked.Read(ref lastActivityTicks)) / TimeSpan.TicksPerMillisecond; } }

        internal void Start()
        {
            if (Running) return;
            stopping = false;
            worker = new Thread(Run) { IsBackground = true, Name = "SocketConnector " + Name };
            worker.Start();
        }

        /// <summary>Closes the link; a connected one reports OnDisconnected, as an orderly close.</summary>
        internal void Stop()
        {
            stopping = true;
            Close();
            Thread t = worker;
            if (t != null && t != Thread.CurrentThread) t.Join(2000);
            worker = null;
        }

        internal void CloseIdle()
        {
            Close();
        }

        private void Close()
        {
            Socket s = Interlocked.Exchange(ref socket, null);
            if (s == null) return;
            try { s.Shutdown(SocketShutdown.Both); } catch (SocketException) { } catch (ObjectDisposedException) { }
            s.Close();
        }

        private void Run()
        {
            faulted = false;
            Socket s = Connect();
            if (s == null) return;
            socket = s;
            Touch();
            client.Service.OnConnected(this);
            byte[] head = new byte[4];
            try
            {
                while (true)
                {
                    if (!ReadFully(s, head, 4)) break;
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    if (length < 0 || length > client.MessageBufferSize)
                        throw new InvalidDataException("Message of " + length + " bytes is over the limit of " + client.MessageBufferSize);
                    byte[] message = new byte[length];
                    if (!ReadFully(s, message, length)) break;
                    Touch();
                    client.Service.OnReceived(this, message);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is IOException || ex is InvalidDataException)
            {
                // A close that this side asked for (Stop or the idle check) ends the loop the same way.
                if (socket == s && !stopping)
                {
                    Close();
                    faulted = true;
                    client.Service.OnException(this, ex);
                    return;
                }
            }
            Close();
            if (!faulted) client.Service.OnDisconnected(this);
        }

        private Socket Connect()
        {
            for (int attempt = 0; ; attempt++)
            {
                Socket s = new Socket(EndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                s.NoDelay = true;
                s.ReceiveBufferSize = client.SocketBufferSize;
                s.SendBufferSize = client.SocketBufferSize;
                try
                {
                    s.Connect(EndPoint);
                    if (!stopping) return s;
                    s.Close();
                    return null;
                }
                catch (SocketException ex)
                {
                    s.Close();
                    if (stopping) return null;
                    if (attempt >= ReconnectAttempts)
                    {
                        client.Service.OnException(this, ex);
                        return null;
                    }
                }
                Thread.Sleep(Math.Max(0, ReconnectAttemptInterval));
                if (stopping) return null;
            }
        }

        private static bool ReadFully(Socket s, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = s.Receive(buffer, read, count - read, SocketFlags.None);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        private void Touch()
        {
            Interlocked.Exchange(ref lastActivityTicks, DateTime.UtcNow.Ticks);
        }

        /// <summary>Sends one message, framed by its length; a failure reports OnException.</summary>
        internal void Send(byte[] data, int length)
        {
            Socket s = socket;
            if (s == null)
            {
                client.Service.OnException(this, new SocketException((int)SocketError.NotConnected));
                return;
            }
            byte[] frame = new byte[length + 4];
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            Buffer.BlockCopy(data, 0, frame, 4, length);
            try
            {
                lock (sendLock)
                {
                    int sent = 0;
                    while (sent < frame.Length) sent += s.Send(frame, sent, frame.Length - sent, SocketFlags.None);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
                if (socket == s)
                {
                    faulted = true;
                    Close();
                }
                client.Service.OnException(this, ex);
                return;
            }
            Touch();
            client.Service.OnSent(this);
        }
    }
}
