namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class Verbosity
    {
        public const int Info = 0;
    }
}
