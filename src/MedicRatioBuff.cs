/*
 * Uses the same timed pattern as a fixed-period heal, but the period and the ratio passed to
 * jyz.__ne8546cc76760ca144478fd5a come from the constructor. Each call is followed by jyz.uby(),
 * and the loop stops once jyz.apos() returns true.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MedicRatioBuff : BasePlayerBuff
    {
        protected SafeFloat mHealCD;

        protected SafeFloat mHealRatio;

        private float mHealTimer;

        public MedicRatioBuff(BasicPlayer player, float time, float healRatio) : base(10000000f, player, 63)
        {
            mHealCD = new SafeFloat(time);
            mHealRatio = new SafeFloat(healRatio);
            // The first call comes one full period after the buff starts; with a time of 5, that
            // is about five seconds in.
            mHealTimer = mHealCD.value;
        }

        protected override void OnUpdate()
        {
            if (jyz.apos())
            {
                __n68aa2e2ee5dff96e3355e6c7();
                return;
            }

            mHealTimer -= Time.deltaTime;
            if (mHealTimer < 0f)
            {
                mHealTimer = mHealCD.value;
                jyz.__ne8546cc76760ca144478fd5a(mHealRatio.value, true);
                jyz.uby();
            }
        }
    }
}
