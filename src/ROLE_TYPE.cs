namespace QuavaVan
{
    /// <summary>The three playable roles.</summary>
    public enum ROLE_TYPE
    {
        FIRST = 1,
        SECOND = 2,
        THIRD = 3
    }
}
