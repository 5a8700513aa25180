/*
 * Whenever the time built up exceeds mInvokeInterval, calls InteractiveManager.nyy with this buff
 * and code 15. As an IWeaponSlower, it reports a radius of 4, the slow time and slow amount from
 * the constructor, and a fixed 2.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MajesticBuff : BasePlayerBuff, IWeaponSlower
    {
        private const int ReducePointRatio = 300;

        private const float MajesticRange = 4f;

        private float mInvokeTimer;

        private float mInvokeInterval;

        private float mRadius;

        private int mReducePointRatio;

        private float mTime;

        private float mSlowedEffect;

        public MajesticBuff(BasicPlayer player, float invokeInterval, float time, float slowed) : base(9999999f, player,
            47)
        {
            mInvokeInterval = invokeInterval;
            mRadius = 4f;
            mReducePointRatio = 300;
            mTime = time;
            mSlowedEffect = slowed;
            mInvokeTimer = 0f;
        }

        protected override void OnUpdate()
        {
            mInvokeTimer += Time.deltaTime;
            // The timer counts up and resets to zero, dropping any overshoot. With interval 3, the
            // call comes on the first frame whose total passes 3 seconds.
            if (mInvokeTimer > mInvokeInterval)
            {
                InteractiveManager.nyy(this, EntityData.nvl(jyz.IsAlly()), new[]
                {
                    15
                }, null);
                mInvokeTimer = 0f;
            }
        }

        public override int GetBuffID()
        {
            // Returns mReducePointRatio, which is 300.
            return mReducePointRatio;
        }

        public float __n8f11b05da785e43e713d0377()
        {
            return mRadius;
        }

        public float __n7fac881506fcb40e1779538a()
        {
            return mTime;
        }

        public float __nc7b99f1c681eaad2096f54c0()
        {
            return mSlowedEffect;
        }

        public int __n0bccb20c1e6954898629a4af()
        {
            // Always 2, whatever the constructor was given.
            return 2;
        }
    }
}
