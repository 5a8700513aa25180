using GooglePlayBilling;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Bridge from the Google Play account manager to Google Play's in-app billing. The purchase
	/// result string comes back through the named object and method; empty means unpaid.
	/// </summary>
	public class GoogleBillingV3Delegate
	{
		private AndroidJavaObject activity;

		private BillingClient billing;

		public GoogleBillingV3Delegate(AndroidJavaObject activity, string publicKey)
		{
			this.activity = activity;
			this.billing = new BillingClient(publicKey);
		}

		public void Pay(string url, string productId, string playerId, string callbackObject, string callbackMethod)
		{
			this.billing.Purchase(url, productId, playerId, callbackObject, callbackMethod);
		}
	}
}
