/*
 * Acts as a fixed ICollision that holds one ground point and one whole-number parameter, set once
 * by the constructor and never changed. Five integer getters return that same parameter, and the
 * duration scale, ignore time and both block queries return constants.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BlankCollision : ICollision
    {
        private Vector3 m_point;

        /// <summary>
        /// Shared answer for GetDuration, GetRayCastMaxDist, GetRayCastInterval, GetRepeatTime and
        /// GetWarmDuration, so these five always agree.
        /// </summary>
        private int m_param;

        public BlankCollision(float x, float z, float time)
        {
            // The height is fixed at 0, so only the caller's x and z reach the centre.
            this.m_point = new Vector3(x, 0f, z);
            // The cast truncates toward zero: a time of 2.9 becomes 2, -2.9 becomes -2, and 0.5
            // becomes 0.
            this.m_param = (int)time;
        }

        public Vector3 GetCenter()
        {
            return this.m_point;
        }

        public int GetDuration()
        {
            return this.m_param;
        }

        public int GetRayCastMaxDist()
        {
            return this.m_param;
        }

        public int GetRayCastInterval()
        {
            return this.m_param;
        }

        public int GetRepeatTime()
        {
            return this.m_param;
        }

        public int GetWarmDuration()
        {
            return this.m_param;
        }

        public float GetDurationScale()
        {
            return 1f;
        }

        public int GetIgnoreDuration()
        {
            return 0;
        }

        public bool QueryBlockSphereToStage()
        {
            return true;
        }

        public bool QueryBlockLine()
        {
            return true;
        }

        // ICollision's members, in its order, hand on to the getters above in theirs.
        public Vector3 __nbd4fc42a21f1f860a1030e6e() => GetCenter();
        public int __nca358758f6d27e6cf4527293() => GetDuration();
        public int __n452ba1ddef80246c48be7690() => GetRayCastMaxDist();
        public int __ne77b9a9ae9e30b0dbdb6f510() => GetRayCastInterval();
        public int __n2f0fd1e89b8de1d57292742e() => GetRepeatTime();
        public int __n2b4c342f5433ebe591a1da77() => GetWarmDuration();
        public float __n01ba4719c80b6fe911b091a7() => GetDurationScale();
        public int __ndbc1b4c900ffe48d575b5da5() => GetIgnoreDuration();
        public bool __ne7cf46a078fed4fafd0b5e3a() => QueryBlockSphereToStage();
        public bool __n1f18d650d205d71d934c3646() => QueryBlockLine();
    }
}
