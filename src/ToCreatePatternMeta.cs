/*
 * Pairs a time with an action for the level manager to run, and orders such pairs by time.
 */
namespace QuavaVan
{
    using System;
    using System.Runtime.CompilerServices;

    public class ToCreatePatternMeta
    {
        private float occurTime;
        private Action callback;

        /// <summary>
        /// The callback is stored as passed, null included, and GetCallback returns it without any
        /// check.
        /// </summary>
        public ToCreatePatternMeta(float occurTime, Action callback)
        {
            this.occurTime = occurTime;
            this.callback = callback;
        }

        public static int CompareMetaByOccurTime(ToCreatePatternMeta a, ToCreatePatternMeta b)
        {
            return a.GetOccurTime().CompareTo(b.GetOccurTime());
        }

        public float GetOccurTime()
        {
            return this.occurTime;
        }

        public Action GetCallback()
        {
            return this.callback;
        }

        // The level manager calls the pattern under these names.
        public static int ahek(ToCreatePatternMeta a, ToCreatePatternMeta b) { return CompareMetaByOccurTime(a, b); }
        public float ahek() { return this.GetOccurTime(); }
    }
}
