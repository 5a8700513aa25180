// Stand-in for the MobileAppTracker (MAT) ad measurement SDK: not rebuilt; it keeps its settings and the measured sessions and actions in memory and sends nothing.
using System.Collections.Generic;

namespace MATSDK
{
    public static class MATBinding
    {
        public static string advertiserId { get; private set; }

        public static string conversionKey { get; private set; }

        public static string siteId { get; private set; }

        public static string packageName { get; private set; }

        public static int sessions { get; private set; }

        /// <summary>The measured actions in order: event name, reference id and revenue.</summary>
        public static readonly List<string[]> actions = new List<string[]>();

        public static void Init(string advertiser, string conversion)
        {
            advertiserId = advertiser;
            conversionKey = conversion;
        }

        public static void SetSiteId(string id)
        {
            siteId = id;
        }

        public static void SetPackageName(string name)
        {
            packageName = name;
        }

        public static void MeasureSession()
        {
            sessions++;
        }

        public static void MeasureAction(string eventName, string referenceId, double revenue, string currencyCode)
        {
            actions.Add(new string[] { eventName, referenceId, revenue.ToString(System.Globalization.CultureInfo.InvariantCulture), currencyCode });
        }
    }
}
