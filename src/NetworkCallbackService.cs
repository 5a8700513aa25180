using System;
using ZYZ.SystemEx.NetEx.SocketsEx;

namespace QuavaVan
{
	/// <summary>
	/// The socket client's service: hands each socket event on to the delegate set for it; an
	/// event whose delegate is not set is dropped. The disconnect is handed on by the main thread's
	/// Update, after the packets that came before it, as they are: a close that the game asks for
	/// (Logout) is taken after what it does in that frame.
	/// </summary>
	public class NetworkCallbackService : ISocketService
	{
		public delegate void OnRecvDelegate(byte[] data);

		public delegate void OnConnectedDelegate();

		public delegate void OnSendDelegate();

		public delegate void OnDisconnectDelegate();

		public delegate void OnExceptionDelegate(string type);

		public NetworkCallbackService.OnRecvDelegate FOnRecvDelegate;

		public NetworkCallbackService.OnConnectedDelegate FOnConnectedDelegate;

		public NetworkCallbackService.OnSendDelegate FOnSendDelegate;

		public NetworkCallbackService.OnDisconnectDelegate FOnDisconnectDelegate;

		public NetworkCallbackService.OnExceptionDelegate FOnExceptionDelegate;

		public void OnConnected(SocketConnector connector)
		{
			if (this.FOnConnectedDelegate != null)
				this.FOnConnectedDelegate();
		}

		public void OnSent(SocketConnector connector)
		{
			if (this.FOnSendDelegate != null)
				this.FOnSendDelegate();
		}

		public void OnReceived(SocketConnector connector, byte[] message)
		{
			if (this.FOnRecvDelegate != null)
				this.FOnRecvDelegate(message);
		}

		public void OnDisconnected(SocketConnector connector)
		{
			NetworkCallbackService.OnDisconnectDelegate disconnected = this.FOnDisconnectDelegate;
			if (disconnected != null)
				PacketCallbackManager.aftz().Later(() => disconnected());
		}

		public void OnException(SocketConnector connector, Exception exception)
		{
			if (this.FOnExceptionDelegate != null)
				this.FOnExceptionDelegate(exception.GetType().ToString());
		}
	}
}
