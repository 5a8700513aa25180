namespace QuavaVan
{
    /// <summary>Flash types for effects' flashers; SLOW is a single slow flash.</summary>
    public static class FlashCustomizer
    {
        public const int SLOW = Flasher.PLAYER_FLASH;
    }
}
