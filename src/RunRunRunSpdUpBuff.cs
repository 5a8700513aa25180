/*
 * A buff that calls SetHidden(true) in its constructor and, for an effectively unlimited time,
 * calls jyz.uas with mSpeed every additionTime seconds. End does nothing.
 */
using UnityEngine;

namespace QuavaVan
{
    public class RunRunRunSpdUpBuff : BasePlayerBuff
    {
        private SafeFloat mAdditionTime;

        private SafeFloat mInvokeTimer;

        private SafeFloat mSpeed;

        public RunRunRunSpdUpBuff(BasicPlayer player, float additionTime, float spd) : base(9999999f, player, 64)
        {
            mAdditionTime = new SafeFloat(additionTime);
            mInvokeTimer = new SafeFloat(additionTime);
            mSpeed = new SafeFloat(spd);
            SetHidden(true);
        }

        protected override void OnUpdate()
        {
            mInvokeTimer.value -= Time.deltaTime;
            // With additionTime 2, the calls come at about 2 s, 4 s and 6 s; each reset drops any
            // overshoot.
            if (mInvokeTimer.value <= 0f)
            {
                mInvokeTimer.value = mAdditionTime.value;
                jyz.uas(mSpeed.value);
            }
        }

        public override void End()
        {
        }
    }
}
