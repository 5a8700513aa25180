namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug by their level.</summary>
    public static class DebugLevel
    {
        public const int Info = 0;
    }
}
