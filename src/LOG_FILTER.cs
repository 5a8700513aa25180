namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class LOG_FILTER
    {
        public const int LV_OTHER = 0;
    }
}
