namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class DebugModule
    {
        public const int Common = 0;
    }
}
