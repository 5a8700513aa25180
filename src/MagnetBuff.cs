/*
 * Shows particle effect 78 95 units above jyz for the buff's time and fades it over the last half
 * second. End hands the effect back through arnt().zk.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MagnetBuff : BasePlayerBuff
    {
        private const float AboutToDieInSecond = 0.5f;

        private static Vector3 EffectOffset = new Vector3(0f, 95f, 0f);

        protected BaseShurikenParticle mEffect;

        public MagnetBuff(BasicPlayer player, float time) : base(time, player, 76)
        {
        }

        public override void Begin()
        {
            if (jyz == null)
            {
                return;
            }

            // This is skipped when jyz is null; OnUpdate then does nothing, because mEffect stays
            // null.
            mEffect = MonoBasicLevel.levelManager.arnt().zk(78, jyz.__nbd4fc42a21f1f860a1030e6e() + EffectOffset, null);
        }

        protected override void OnUpdate()
        {
            if (mEffect == null || jyz == null)
            {
                return;
            }

            mEffect.__n2b4c342f5433ebe591a1da77().position = jyz.__nbd4fc42a21f1f860a1030e6e() + EffectOffset;
            float remainTime = GetRemainingTime();
            if (remainTime <= 0f)
            {
                // Once time has run out, the effect goes through zn and the field is cleared, so
                // End has nothing left to return.
                ShurikenParticleManager.zn(mEffect.__n2b4c342f5433ebe591a1da77());
                mEffect = null;
            }
            else if (remainTime < 0.5f)
            {
                // The fade value is the remaining time over 0.5. With 0.25 s left, Clamp01(0.25 /
                // 0.5) = 0.5.
                ShurikenParticleManager.zk(mEffect.__n2b4c342f5433ebe591a1da77(), Mathf.Clamp01(remainTime / 0.5f));
            }
        }

        public override void End()
        {
            if (mEffect != null)
            {
                MonoBasicLevel.levelManager.arnt().zk(78, mEffect);
                mEffect = null;
            }
        }
    }
}
