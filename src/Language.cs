namespace QuavaVan
{
    /// <summary>The text languages, in the order of the language setting (GlobalVars.aty).</summary>
    public enum Language
    {
        CHINESE,
        JAPAN,
        KOREA,
        THIRD,
        INDONESIA
    }
}
