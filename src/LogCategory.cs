namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class LogCategory
    {
        public const int Assert = 0;
    }
}
