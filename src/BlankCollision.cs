using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A placeholder collision at (x, 0, z). The time, truncated to int, is returned by every
    /// integer getter, so duration, raycast distance, interval, repeat and warm-up are all equal.
    /// For example, time 2.9 makes each of them 2.
    /// </summary>
    public class BlankCollision : ICollision
    {
        private Vector3 m_point;

        private int m_param;

        public BlankCollision(float x, float z, float time)
        {
            this.m_point = new Vector3(x, 0f, z);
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
    }
}
