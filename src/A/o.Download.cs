using QuavaVan;

namespace A
{
    internal static partial class o
    {
        /// <summary>A bundle download has finished; the bundle is read from its folder on next use.</summary>
        public static void agy(DownloadTask task)
        {
            SuperDebug.Log(3, "Asset bundle download finished");
        }
    }
}
