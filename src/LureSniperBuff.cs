/*
 * Every mBuffInterval seconds, picks one NPC near jyz through levelManager.arnm().ahex, using
 * IsLureTarget as the filter. If one is found, it calls that NPC's __ne3b6962d182b62675d56be8a
 * with the attack ratio, the cooldown and jyz.__nce43ee4403938454977cd110(). Once jyz.apos()
 * returns true, each update calls __n68aa2e2ee5dff96e3355e6c7 and skips the timer.
 */
using UnityEngine;

namespace QuavaVan
{
    public class LureSniperBuff : BasePlayerBuff
    {
        private const float TriggerDistance = 600f;

        private readonly float mBuffInterval;

        private float mBaseAttackRatioToLure;

        private float mCoolDown;

        protected SafeFloat mInvokeTimer;

        public LureSniperBuff(BasicPlayer player, float buffInterval, float baseAttackRatioToLure, float cooldownTime) :
            base(10000000f, player, 50)
        {
            mBuffInterval = buffInterval;
            mBaseAttackRatioToLure = baseAttackRatioToLure;
            mCoolDown = cooldownTime;
            // Because the timer starts full, the first lure attempt comes one interval after the
            // buff begins.
            mInvokeTimer = new SafeFloat(mBuffInterval);
        }

        protected override void OnUpdate()
        {
            if (jyz.apos())
            {
                __n68aa2e2ee5dff96e3355e6c7();
                return;
            }

            mInvokeTimer.value -= Time.deltaTime;
            if (mInvokeTimer.value < 0f)
            {
                // The reset is to the full interval, so any time counted below zero is dropped.
                mInvokeTimer.value = mBuffInterval;
                LureNearbyNpc();
            }
        }

        private void LureNearbyNpc()
        {
            BaseNPC baseNPC = MonoBasicLevel.levelManager.arnm().ahex(IsLureTarget);
            if (baseNPC != null)
            {
                baseNPC.__ne3b6962d182b62675d56be8a(mBaseAttackRatioToLure, mCoolDown, jyz.__nce43ee4403938454977cd110());
            }
        }

        private bool IsLureTarget(BaseNPC target)
        {
            var vector = target.__nbd4fc42a21f1f860a1030e6e();
            var vector2 = jyz.__nbd4fc42a21f1f860a1030e6e();
            float num = vector.x - vector2.x;
            // Depth differences count at 0.8 of their size. For example, dx 300 and dz 500 give
            // sqrt(300² + 400²) = 500, which is inside the 600 limit.
            float num2 = (vector.z - vector2.z) * 0.8f;
            float num3 = Mathf.Sqrt(num * num + num2 * num2);
            // Besides being within range, the NPC must pass __ne7cf46a078fed4fafd0b5e3a and fail
            // both of the other two checks.
            return num3 < 600f && target.__ne7cf46a078fed4fafd0b5e3a() && !target.__n025988bb70dbf30b6dc64ff8() &&
                   !target.__neb55bbe158f7e0930600c8bc();
        }
    }
}
