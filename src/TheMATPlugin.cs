using MATSDK;

namespace QuavaVan
{
	/// <summary>
	/// Reports sessions and purchases to the MAT ad measurement SDK. A purchase is measured as a
	/// "purchase" action whose reference is the order id, with the revenue given in cents.
	/// </summary>
	public class TheMATPlugin
	{
		public static void Start(string advertiserId, string conversionKey, string siteId, string packageName)
		{
			MATBinding.Init(advertiserId, conversionKey);
			MATBinding.SetSiteId(siteId);
			MATBinding.SetPackageName(packageName);
		}

		public static void MeasureSession()
		{
			MATBinding.MeasureSession();
		}

		public static void MeasurePay(string teamName, string productId, int revenueCents, string orderId)
		{
			MATBinding.MeasureAction("purchase", orderId, revenueCents / 100.0, "CNY");
		}
	}
}
