// Stand-in for Google Play's in-app billing service: not rebuilt; it answers unpaid, and only a test's own call (SetPaidForTest) makes it answer paid.
namespace GooglePlayBilling
{
    public class BillingClient
    {
        static bool paid;

        public BillingClient(string publicKey)
        {
            this.publicKey = publicKey;
        }

        public string publicKey { get; private set; }

        /// <summary>For tests only: whether the next purchases answer paid.</summary>
        public static void SetPaidForTest(bool isPaid)
        {
            paid = isPaid;
        }

        /// <summary>
        /// Answers the named object's method one frame later: an empty result while unpaid, else
        /// the purchase record the store would hand back (order, product, payload and the given url).
        /// </summary>
        public void Purchase(string url, string productId, string developerPayload, string callbackObject, string callbackMethod)
        {
            string result = string.Empty;
            if (paid)
            {
                result = "{\"orderId\":\"" + System.Guid.NewGuid().ToString("N") + "\",\"productId\":\"" + productId + "\",\"developerPayload\":\"" + developerPayload + "\",\"purchaseState\":0,\"url\":\"" + url + "\"}";
            }
            ChannelSDK.ChannelSdk.Answer(callbackObject, callbackMethod, result);
        }
    }
}
