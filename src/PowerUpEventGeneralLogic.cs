namespace QuavaVan
{
    /// <summary>
    /// The power-up event the server announces (command 155): whether double-star materials can be
    /// used on the power-up page now, and the text id of the hint shown while they can. Until the
    /// event is announced neither is set.
    /// </summary>
    public class PowerUpEventGeneralLogic
    {
        private static bool _doubleStarUsable = false;
        private static int _usablePackageHintTextId = 0;

        public static bool bDoubleStarUsable()
        {
            return _doubleStarUsable;
        }

        public static int GetUsablePackageHintTextID()
        {
            return _usablePackageHintTextId;
        }
    }
}
