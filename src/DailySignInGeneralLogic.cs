/*
 * Keeps the sign-in count and a start and end time as static state for the sign-in dialog. yob()
 * reinitialises DailySignInGeneralLogicData and zeroes the count but leaves the times, while apza
 * sets both times to DateTime.MinValue and the count to 0.
 */
using System;

namespace QuavaVan
{
    public class DailySignInGeneralLogic
    {
        private static DateTime startTime;
        private static DateTime endTime;
        private static int signInTimes;

        public static void yob()
        {
            DailySignInGeneralLogicData.woo();
            signInTimes = 0;
        }

        public static int GetTodayBonus()
        {
            return signInTimes;
        }

        public static void yob(int sign_in_time)
        {
            signInTimes = sign_in_time;
        }

        /// <summary>
        /// True once the stored count is 1 or more.
        /// </summary>
        public static bool apyy()
        {
            return (signInTimes >= 1);
        }

        public static DateTime apyz()
        {
            return startTime;
        }

        public static DateTime yoc()
        {
            return endTime;
        }

        public static void yob(DateTime time)
        {
            startTime = time;
        }

        public static void yoc(DateTime time)
        {
            endTime = time;
        }

        public static void apza()
        {
            startTime = DateTime.MinValue;
            endTime = DateTime.MinValue;
            signInTimes = 0;
        }

        // The names the sign-in dialog uses: today's bonus is the sign-in count, and the window
        // runs from now to tom.
        public static DateTime now { get { return apyz(); } }
        public static DateTime tom { get { return yoc(); } }
    }
}
