/*
 * Integer codes for log prefixes; the values jump from 0 straight to 4.
 */
namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class DebugPrefix
    {
        public const int General = 0;
        public const int Account = 4;
        public const int Mono = 5;
        public const int Payment = 6;
    }
}
