/*
 * Tracks a whole-number count between zero and a fixed maximum. The count starts full and can be
 * lowered or raised by whole units, or raised by a share of the maximum. A float shadow moves with
 * the whole count so that fractional refills add up across calls instead of being lost to
 * truncation. Display reads use valueWithoutCheck, and every change reads and writes through
 * value.
 */
using UnityEngine;

namespace QuavaVan
{
    public class Counter
    {
        private SafeInt _max;
        private SafeInt _curWhole;
        private SafeFloat _curF;
        public Counter(int max)
        {
            // The count starts full: both the whole count and its float shadow begin at max.
            _max = new SafeInt(max, 1f);
            _curWhole = new SafeInt(max, 0f);
            _curF = new SafeFloat((float)max, 0f);
        }

        public int GetCurValueForDisplay()
        {
            return _curWhole.valueWithoutCheck;
        }
        public int GetMaxValueForDisplay()
        {
            return _max.valueWithoutCheck;
        }

        /// <summary>
        /// Subtracts i from the whole count and the shadow together, so a fraction in the shadow
        /// survives: whole 6 with shadow 6.5, minus 2, gives 4 and 4.5. The zero check looks at the
        /// whole count, then zeroes both.
        /// </summary>
        public void CountDown(int i)
        {
            float cur = _curWhole.value;
            float curf = _curF.value;
            cur -= i;
            curf -= i;
            if (cur < 0)
            {
                cur = 0;
                curf = 0;
            }
            _curWhole.value = (int)cur;
            _curF.value = curf;
        }

        /// <summary>
        /// Adds i to both values and caps on the whole count. At the cap both become exactly max,
        /// which is what isFull compares against.
        /// </summary>
        public void CountUp(int i)
        {
            float max = _max.value;
            float cur = _curWhole.value;
            float curf = _curF.value;
            cur += i;
            curf += i;
            if (cur > max)
            {
                cur = max;
                curf = max;
            }
            _curWhole.value = (int)cur;
            _curF.value = curf;
        }

        public void CountUp(float per)
        {
            float max = _max.value;
            float cur = _curWhole.value;
            float curf = _curF.value;
            cur += per * max;
            curf += per * max;
            // The whole count is rebuilt from the shadow, so fractions add up. With max 10, count
            // 4 and per 0.25, the shadow goes to 6.5 and the count to 6. A second call takes both
            // to 9, where adding to the whole count alone would give 8.
            cur = curf;
            if (cur > max)
            {
                cur = max;
                curf = max;
            }
            // A negative share lowers the count here, so the result is also clamped at zero.
            if (cur < 0)
            {
                cur = 0;
                curf = 0;
            }
            _curWhole.value = (int)cur;
            _curF.value = curf;
        }

        public bool isFull()
        {
            return _max.valueWithoutCheck == _curWhole.valueWithoutCheck;
        }

        public bool IsZero()
        {
            return 0 == _curWhole.valueWithoutCheck;
        }

        // The counter's members under the short names the weapon states call: the current and
        // maximum count, taking away and putting back whole units, refilling by a share of the
        // maximum, and whether it is empty.
        public int acoo() { return GetCurValueForDisplay(); }
        public void acoo(int i) { CountDown(i); }
        public void acoo(float per) { CountUp(per); }
        public int acop() { return GetMaxValueForDisplay(); }
        public void acop(int i) { CountUp(i); }
        public bool areb() { return IsZero(); }

        // The same members under the names the other weapon states give them.
        public int getMaxCounter() { return acop(); }
        public int Capacity() { return acop(); }
        public int GetCapacity() { return acop(); }
        public int GetAmmoCap() { return acop(); }
        public int getCurCounter() { return acoo(); }
        public int Left() { return acoo(); }
        public int GetCount() { return acoo(); }
        public void setCurCounter(int i) { acoo(i); }
        public void setCurCounter(float per) { acoo(per); }
        public void Left(int i) { acoo(i); }
        public void Left(float per) { acoo(per); }
        public void SetCount(int i) { acoo(i); }
        public void SetCount(float per) { acoo(per); }
        public void setMaxCounter(int i) { acop(i); }
        public void Capacity(int i) { acop(i); }
        public void SetCapacity(int i) { acop(i); }
        public void SetAmmoCap(int i) { acop(i); }
        public bool isCounterZero() { return areb(); }
        public bool IsEmpty() { return areb(); }
        public bool CanDecrease() { return areb(); }
        public bool IsLimited() { return areb(); }
    }
}
