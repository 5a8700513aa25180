/*
 * Of these notification entry points, only ScheduleAllNotification has an effect, and
 * SendAllNotification forwards to it. It saves all game data through LanraRaGameDataV2. The cancel
 * and schedule-by-count methods do nothing, and IsAllowPushNotification reports false.
 */
namespace QuavaVan
{
    public class NotificationGeneralLogic
    {
        private const int ID_ST_ENDURANCE = 0x284d;
        private const int FULL_ST_REPEAT_TIMES = 6;
        private const int RECEIVE_ST_REPEAT_TIMES = 20;
        private const int ID_ST_RECEIVE = 0x2a16;
        private const int RECEIVE_REPEAT_TIMES = 3;
        private const string NOTIFICATION_NIGHT = "IS_ST_FULL_NOTIFY";
        public const int LOCAL_NOTIFICATION_ST_RECEIVE = 1;
        public const int LOCAL_NOTIFICATION_REMIND_RECEIVE = 2;

        public static void CancelAllNotification()
        {
        }

        public static void CancelAllNotificationForSTRecover()
        {
        }

        public static void CancelAllNotificationForTrustshipReceive()
        {
        }

        public static void CancelAllNotificationForAllNotice()
        {
        }

        public static bool IsAllowPushNotification()
        {
            return false;
        }

        public static void ScheduleSTFullNotification(int st)
        {
        }

        public static void SendAllNotification() { ScheduleAllNotification(); }

        public static void ScheduleAllNotification()
        {
            // Writes every stored value, including the mini game keys set through setString and
            // setInt elsewhere.
            LanraRaGameDataV2.GetInstance().saveAllData();
        }
    }
}
