namespace QuavaVan.MoleExceptions
{
    /// <summary>The same exception under the name that code in QuavaVan uses.</summary>
    public class AssetBundleDataNotReadyException : global::MoleExceptions.AssetBundleDataNotReadyException
    {
        public AssetBundleDataNotReadyException()
        {
        }

        public AssetBundleDataNotReadyException(string message) : base(message)
        {
        }
    }
}
