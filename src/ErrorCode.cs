namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class ErrorCode
    {
        public const int Error = 0;
    }
}
