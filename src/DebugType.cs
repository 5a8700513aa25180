namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class DebugType
    {
        public const int LevelDesign = 10;
    }
}
