namespace QuavaVan
{
    /// <summary>Log sections for SuperDebug.</summary>
    public static class SDLogTag
    {
        public const int WEAPON_DEBUG = 17;
    }
}
