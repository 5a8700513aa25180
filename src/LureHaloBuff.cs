/*
 * Runs a lure aura on a timer. OnUpdate counts time upward, and each time the count passes
 * mInvokeInterval it calls InteractiveManager.nyy with this buff and the single code 56, then
 * resets the count. As an ILureSetter, it reports a fixed scale of 6 along with the rage and
 * restore times given to the constructor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class LureHaloBuff : BasePlayerBuff, ILureSetter
    {
        private const int ReducePointRatioInRage = 300;

        private const float ScaleInRage = 6f;

        private float mInvokeTimer;

        private float mInvokeInterval;

        private float mInRageScale;

        private int mReducePointRatio;

        private float mRageTime;

        private float mRestoreTime;

        public LureHaloBuff(BasicPlayer player, float invokeInterval, float rageTime, float restoreTime) : base(
            9999999f, player, 49)
        {
            mInvokeInterval = invokeInterval;
            mInRageScale = 6f;
            mReducePointRatio = 300;
            mRageTime = rageTime;
            mRestoreTime = restoreTime;
            mInvokeTimer = 0f;
        }

        protected override void OnUpdate()
        {
            mInvokeTimer += Time.deltaTime;
            // The test is strictly greater-than and the reset is to 0. With an interval of 2, the
            // call comes on the first frame after more than 2 seconds have built up, and any
            // leftover time is dropped.
            if (mInvokeTimer > mInvokeInterval)
            {
                List<ICollision> list = InteractiveManager.nyy(this, EntityData.nvl(jyz.IsAlly()), new[]
                {
                    56
                }, null);
                mInvokeTimer = 0f;
            }
        }

        public override int GetBuffID()
        {
            // Returns mReducePointRatio, which the constructor sets to 300.
            return mReducePointRatio;
        }

        public float __n662bb6846ad57116d123d130()
        {
            return mInRageScale;
        }

        public float __n9bc23741223ce09509d6bc0f()
        {
            return mRageTime;
        }

        public float __n48986d85f8c0a0601ef7c44a()
        {
            return mRestoreTime;
        }
    }
}
