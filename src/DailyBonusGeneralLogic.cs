/*
 * Holds the daily-bonus id the player selected; ynr() reinitialises DailyBonusGeneralLogicData and
 * sets it to -1, which apyt, true for any negative id, reads as no selection.
 */
namespace QuavaVan
{
    public class DailyBonusGeneralLogic
    {
        private static int selectedId;

        public static void ynr()
        {
            DailyBonusGeneralLogicData.wnz();
            selectedId = -1;
        }

        public static int apys()
        {
            return selectedId;
        }

        public static void ynr(int selectedID)
        {
            selectedId = selectedID;
        }

        public static bool apyt()
        {
            return (selectedId < 0);
        }
    }
}
