using System;

namespace QuavaVan
{
    /// <summary>
    /// The power-up event the server announces (command 155): whether double-star materials can be
    /// used on the power-up page now, the text id of the hint shown while they can, and when the
    /// event ends. Until the event is announced none is set.
    /// </summary>
    public class PowerUpEventGeneralLogic
    {
        private static bool _doubleStarUsable = false;
        private static int _usablePackageHintTextId = 0;
        // Unix seconds.
        private static int _eventEndTime = 0;

        public static void SetEvent(bool doubleStarUsable, int hintTextId, int endTime)
        {
            _doubleStarUsable = doubleStarUsable;
            _usablePackageHintTextId = hintTextId;
            _eventEndTime = endTime;
        }

        public static bool bDoubleStarUsable()
        {
            return _doubleStarUsable;
        }

        public static int GetUsablePackageHintTextID()
        {
            return _usablePackageHintTextId;
        }

        // The event runs while its double-star materials can be used.
        public static bool isPowerupEventAvailable() { return bDoubleStarUsable(); }

        /// <summary>The time left until the event ends, as h:mm:ss (0:00:00 once it has ended).</summary>
        public static string getPowerupEventLeftTime()
        {
            TimeSpan left = TimeSpan.FromSeconds(Math.Max(0, _eventEndTime - GlobalVars.GetServerTime()));
            return (int)left.TotalHours + ":" + left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
        }
    }
}
