/*
 * Pulls jyz toward mPullTo a little each frame for the buff's time. Each step is limited per axis
 * by mMaxMoveRange, kept within the level's z bounds and scaled by mRatio, and the resulting point
 * is passed to jyz.ubv. The buff calls __n68aa2e2ee5dff96e3355e6c7 when jyz is null or apos()
 * returns true.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PullBuff : BasePlayerBuff
    {
        private Vector3 mPullTo;

        private Vector3 mCurPosition;

        private float mRatio;

        public float mMaxMoveRange = 2f;

        public PullBuff(BasicPlayer player, float time, float ratio, Vector3 position, float maxMoveRange) : base(time,
            player, 33)
        {
            mRatio = ratio;
            mPullTo = position;
            mMaxMoveRange = maxMoveRange;
            // The start position is captured here, and the first frame's step limit is measured
            // from it.
            mCurPosition = jyz.__nbd4fc42a21f1f860a1030e6e();
            // The ratio is clamped to [0, 1]: 1.5 becomes 1 and -0.2 becomes 0.
            if (mRatio > 1f)
            {
                mRatio = 1f;
            }
            else if (mRatio < 0f)
            {
                mRatio = 0f;
            }
        }

        public override void Begin()
        {
        }

        protected override void OnUpdate()
        {
            if (jyz == null || jyz.apos())
            {
                __n68aa2e2ee5dff96e3355e6c7();
                return;
            }

            ApplyPull();
        }

        public override void End()
        {
        }

        private void ApplyPull()
        {
            float x = mPullTo.x;
            float z = mPullTo.z;
            // The target is kept within mMaxMoveRange of mCurPosition on both x and z. For
            // example, current x 0, target 10 and range 2 give x = 2.
            if (Mathf.Abs(mPullTo.x - mCurPosition.x) > mMaxMoveRange)
            {
                x = mCurPosition.x + (mPullTo.x > mCurPosition.x ? mMaxMoveRange : (-mMaxMoveRange));
            }

            if (Mathf.Abs(mPullTo.z - mCurPosition.z) > mMaxMoveRange)
            {
                z = mCurPosition.z + (mPullTo.z > mCurPosition.z ? mMaxMoveRange : (-mMaxMoveRange));
            }

            // z is clamped between arof() and aroh(), and y is then set to z times
            // LevelConstants.agxh, so the point's y follows its z.
            if (z > MonoBasicLevel.levelManager.aroh())
            {
                z = MonoBasicLevel.levelManager.aroh();
            }
            else if (z < MonoBasicLevel.levelManager.arof())
            {
                z = MonoBasicLevel.levelManager.arof();
            }

            mCurPosition = new Vector3(x, z * LevelConstants.agxh, z);
            var vector = jyz.__nbd4fc42a21f1f860a1030e6e();
            // Blends from jyz's actual position toward the limited point by mRatio. Going from x 0
            // toward 2 with ratio 0.5 gives 1, and that blended point becomes the base for next
            // frame's limit.
            mCurPosition = vector + mRatio * (mCurPosition - vector);
            jyz.ubv(mCurPosition);
        }
    }
}
