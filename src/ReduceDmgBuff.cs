/*
 * Keeps jyz.tze at least mReduceRatio for the buff's time, then sets it to 0 in End.
 */
using UnityEngine;

namespace QuavaVan
{
    public class ReduceDmgBuff : BasePlayerBuff
    {
        private SafeFloat mReduceRatio;

        public ReduceDmgBuff(BasicPlayer player, float ratio, float time) : base(time, player, 25)
        {
            mReduceRatio = new SafeFloat(ratio);
        }

        protected override void OnUpdate()
        {
            // Max keeps whichever value is larger: with ratio 0.3, a tze of 0.5 stays 0.5, while a
            // tze of 0.1 becomes 0.3.
            jyz.tze.value = Mathf.Max(mReduceRatio.value, jyz.tze.value);
        }

        public override void End()
        {
            jyz.tze.value = 0f;
        }
    }
}
