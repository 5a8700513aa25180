// Stand-in for the socket library's service interface: what a SocketClient tells its owner about each connection.
using System;

namespace ZYZ.SystemEx.NetEx.SocketsEx
{
    /// <summary>
    /// The callbacks a SocketClient makes, on the thread that its CallbackThreadType names.
    /// OnReceived gets one whole message, as it was handed to SendTo on the other side.
    /// OnDisconnected follows an orderly close (Stop, idle time-out, or the server closing);
    /// OnException follows a failed connect (after the reconnect attempts), a failed send or a broken
    /// link, and no OnDisconnected comes after it.
    /// </summary>
    public interface ISocketService
    {
        void OnConnected(SocketConnector connector);

        void OnSent(SocketConnector connector);

        void OnReceived(SocketConnector connector, byte[] message);

        void OnDisconnected(SocketConnector connector);

        void OnException(SocketConnector connector, Exception exception);
    }
}
