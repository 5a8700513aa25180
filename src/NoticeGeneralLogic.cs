/*
 * Holds one static flag for a pending notice. GetFirstActionItem reports it as 1 after AddNotice,
 * and as 0 at start or after RemoveNotice.
 */
namespace QuavaVan
{
    public class NoticeGeneralLogic
    {
        private static bool mIsNewNotify = false;

        public static void AddNotice()
        {
            mIsNewNotify = true;
        }

        public static void RemoveNotice()
        {
            mIsNewNotify = false;
        }

        public static int GetFirstActionItem()
        {
            if (mIsNewNotify)
            {
                return 1;
            }
            return 0;
        }
    }
}
