/*
 * Every 10 seconds, calls jyz.__n951a5261ad98036aba4de65a with jyz.tkg.value and true, then
 * jyz.uby(). This stops once jyz.apos() returns true, which makes it call
 * __n68aa2e2ee5dff96e3355e6c7 instead.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MedicBuff : BasePlayerBuff
    {
        protected const float HEAL_CD = 10f;

        protected SafeFloat mHealTimer;

        public MedicBuff(BasicPlayer player) : base(10000000f, player, 1)
        {
            mHealTimer = new SafeFloat(10f);
        }

        protected override void OnUpdate()
        {
            if (jyz.apos())
            {
                __n68aa2e2ee5dff96e3355e6c7();
                return;
            }

            mHealTimer.value -= Time.deltaTime;
            if (mHealTimer.value < 0f)
            {
                // The reset is to the full 10 s, so any time counted below zero is dropped.
                mHealTimer.value = 10f;
                jyz.__n951a5261ad98036aba4de65a(jyz.tkg.value, true);
                jyz.uby();
            }
        }
    }
}
