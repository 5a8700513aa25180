// Stand-in for the game's server, which is not here: a lookup endpoint and a game endpoint on this machine.
// The lookup answers the client's ask (type 6) with the game endpoint's address and port; each request is
// answered by a reply of the type the client reads for it, framed and checked as the client checks it (a
// 4-byte big-endian length, then the 20-byte head: length, type, work type, player id, CRC-32 check), with an
// empty body unless a caller set one for that type; a one-way request gets none. A caller (a test, the host)
// may set a reply's body and push a packet unasked, as the server pushes its syncs; the request types received
// are recorded in order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class GameServer : IDisposable
{
    // The reply type the client reads for a request (its NetworkOperation.Unpack and PacketCallbackManager.RequestOf
    // pair them): most requests are answered by the next type (register 3 by 4), some by their own (login 1, sell
    // 304), a few by another; a request not listed is one-way.
    static readonly int[] SameType = { 1, 5, 6, 58, 61, 62, 63, 65, 66, 71, 74, 75, 87, 102, 140, 141, 149, 160, 162, 164, 185, 186, 187, 189, 302, 303, 304, 305, 311, 313, 314 };
    static readonly int[] NextType = { 3, 33, 37, 41, 45, 51, 67, 72, 80, 83, 85, 99, 104, 106, 108, 110, 115, 119, 121, 123, 125, 128, 130, 133, 137, 142, 144, 146, 168, 170, 172, 174, 178, 180, 183, 191, 207, 211, 213, 215, 217, 219, 221, 231, 235, 237, 250, 260, 267, 273, 289, 291, 293, 295, 297, 299 };
    static readonly int[,] OtherType = { { 151, 150 }, { 308, 76 }, { 315, 182 }, { 316, 249 } };
    static readonly uint[] CrcTable = MakeCrcTable();

    readonly TcpListener lookup = new TcpListener(IPAddress.Loopback, 0);
    readonly TcpListener game = new TcpListener(IPAddress.Loopback, 0);
    readonly Dictionary<int, byte[]> bodies = new Dictionary<int, byte[]>();
    readonly List<int> received = new List<int>();
    readonly List<TcpClient> clients = new List<TcpClient>();
    NetworkStream gameStream;
    volatile bool stopped;

    public GameServer()
    {
        lookup.Start();
        game.Start();
        new Thread(() => Accept(lookup, false)) { IsBackground = true }.Start();
        new Thread(() => Accept(game, true)) { IsBackground = true }.Start();
    }

    /// <summary>The lookup endpoint, "host:port", as QUAVAVAN_SERVER_HOST names it.</summary>
    public string Host { get { return "127.0.0.1:" + ((IPEndPoint)lookup.LocalEndpoint).Port; } }

    public int GamePort { get { return ((IPEndPoint)game.LocalEndpoint).Port; } }

    /// <summary>The request types received so far, in order.</summary>
    public int[] Received { get { lock (received) return received.ToArray(); } }

    /// <summary>Whether a client is connected to the game endpoint, where pushes go.</summary>
    public bool InGame { get { return gameStream != null; } }

    /// <summary>The reply type the client reads for a request type; 0 for a one-way request.</summary>
    public static int ReplyTypeOf(int requestType)
    {
        if (Array.IndexOf(SameType, requestType) >= 0) return requestType;
        if (Array.IndexOf(NextType, requestType) >= 0) return requestType + 1;
        for (int i = 0; i < OtherType.GetLength(0); i++)
            if (OtherType[i, 0] == requestType) return OtherType[i, 1];
        return 0;
    }

    /// <summary>Sets the body of every later reply of this type (null: empty again).</summary>
    public void SetReply(int replyType, byte[] body)
    {
        lock (bodies) bodies[replyType] = body;
    }

    /// <summary>Sends a packet unasked to the client on the game endpoint.</summary>
    public void Push(int type, byte[] body)
    {
        NetworkStream stream = gameStream;
        if (stream == null) throw new InvalidOperationException("No client is connected to the game endpoint.");
        Send(stream, type, body ?? new byte[0]);
    }

    public void Dispose()
    {
        stopped = true;
        lookup.Stop();
        game.Stop();
        lock (clients) foreach (TcpClient c in clients) c.Close();
    }

    void Accept(TcpListener listener, bool isGame)
    {
        while (!stopped)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (SocketException) { return; }
            catch (ObjectDisposedException) { return; }
            lock (clients) clients.Add(client);
            // Dispose may close the client as soon as it is listed.
            try { if (isGame) gameStream = client.GetStream(); }
            catch (ObjectDisposedException) { return; }
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    void Serve(TcpClient client)
    {
        NetworkStream stream = null;
        try
        {
            stream = client.GetStream();
            byte[] length = new byte[4];
            while (!stopped && ReadFully(stream, length))
            {
                byte[] message = new byte[(length[0] << 24) | (length[1] << 16) | (length[2] << 8) | length[3]];
                if (message.Length < 4 || !ReadFully(stream, message)) break;
                int type = (short)((message[2] << 8) | message[3]);
                lock (received) received.Add(type);
                int replyType = ReplyTypeOf(type);
                if (replyType == 0) continue;
                byte[] body;
                lock (bodies) bodies.TryGetValue(replyType, out body);
                Send(stream, replyType, body ?? (replyType == 6 ? Address() : new byte[0]));
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        finally
        {
            if (gameStream == stream) gameStream = null;
            client.Close();
        }
    }

    // The body of the lookup's answer: the game endpoint's address (a 2-byte big-endian length, then its bytes) and port.
    byte[] Address()
    {
        byte[] host = Encoding.UTF8.GetBytes("127.0.0.1");
        int port = GamePort;
        byte[] body = new byte[2 + host.Length + 4];
        body[0] = (byte)(host.Length >> 8);
        body[1] = (byte)host.Length;
        host.CopyTo(body, 2);
        for (int i = 0; i < 4; i++) body[2 + host.Length + i] = (byte)(port >> (24 - 8 * i));
        return body;
    }

    // One reply: the head (length and type big-endian, work type and player id zero, the check), the body, the
    // check being the CRC-32 of the whole with the check left zero, all framed by its length.
    static void Send(NetworkStream stream, int type, byte[] body)
    {
        int length = 20 + body.Length;
        byte[] frame = new byte[4 + length];
        frame[0] = (byte)(length >> 24);
        frame[1] = (byte)(length >> 16);
        frame[2] = (byte)(length >> 8);
        frame[3] = (byte)length;
        frame[4] = (byte)(length >> 8);
        frame[5] = (byte)length;
        frame[6] = (byte)(type >> 8);
        frame[7] = (byte)type;
        body.CopyTo(frame, 24);
        uint crc = 0xFFFFFFFFu;
        for (int i = 4; i < frame.Length; i++)
            crc = CrcTable[(crc ^ frame[i]) & 0xFF] ^ (crc >> 8);
        crc = ~crc;
        for (int i = 0; i < 4; i++) frame[20 + i] = (byte)(crc >> (24 - 8 * i));
        lock (stream) stream.Write(frame, 0, frame.Length);
    }

    static bool ReadFully(NetworkStream stream, byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
            if ((n = stream.Read(buffer, read, buffer.Length - read)) <= 0) return false;
        return true;
    }

    static uint[] MakeCrcTable()
    {
        uint[] table = new uint[256];
        for (uint i = 0; i < 256; i++)
        {
            uint entry = i;
            for (int j = 0; j < 8; j++)
                entry = (entry & 1) != 0 ? 0xEDB88320u ^ (entry >> 1) : entry >> 1;
            table[i] = entry;
        }
        return table;
    }
}
