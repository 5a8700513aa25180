using System.Collections;
using ChannelSDK;

namespace QuavaVan
{
	/// <summary>
	/// Bridge from an account manager to its channel's SDK. The SDK answers by calling the named
	/// method of the named object (the AccountCallbackHandler) with a result string.
	/// </summary>
	public class TheBaseAccountDelegate
	{
		protected ChannelSdk sdk;

		public TheBaseAccountDelegate(string channel)
		{
			this.sdk = new ChannelSdk(channel);
		}

		public virtual void init(string initParam, string callbackObject, string callbackMethod, string extra = null)
		{
			this.sdk.Init(callbackObject, callbackMethod);
		}

		/// <summary>
		/// The answer comes back through the callback; the enumerator is for callers that wait on
		/// the call and ends at once.
		/// </summary>
		public virtual IEnumerator login(string callbackObject, string callbackMethod, string userName, string password, string extra = null)
		{
			this.sdk.Login(callbackObject, callbackMethod);
			return new object[0].GetEnumerator();
		}

		public virtual string getUid()
		{
			return this.sdk.GetUid();
		}

		public virtual void pay(string productId, string productName, float price, string orderId, string userId, string notifyUrl, string callbackObject, string callbackMethod, string extra = null)
		{
			this.sdk.Pay(callbackObject, callbackMethod);
		}

		public virtual void showToolBar()
		{
		}

		public virtual void hideToolBar()
		{
		}

		public virtual void showPausePage()
		{
		}

		public virtual void exit()
		{
		}
	}
}
