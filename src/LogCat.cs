namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class LogCat
    {
        public const int RESOURCE = 3;
    }
}
