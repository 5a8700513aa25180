using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Keeps the owner's damage reduction at least mReduceRatio while active.
    /// </summary>
    public class ReduceDmgBuff : BasePlayerBuff
    {
        private SafeFloat mReduceRatio;

        public ReduceDmgBuff(BasicPlayer player, float ratio, float time) : base(time, player, 25)
        {
            mReduceRatio = new SafeFloat(ratio);
        }

        protected override void __n4a64a107f0cb32536e5bce6c()
        {
            // The larger value wins, so a stronger reduction already present is left alone.
            jyz.tze.value = Mathf.Max(mReduceRatio.value, jyz.tze.value);
        }

        public override void __n084fed08b978af4d7d196a74()
        {
            // Resets to zero, clearing any other reduction too.
            jyz.tze.value = 0f;
        }
    }
}
