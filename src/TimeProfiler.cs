/*
 * Accumulates integer counts in eleven buckets, indexed by the PROFILE_ constants 0 to 10, and
 * logs them once per second of frame time. ProfileTimeUsing adds to a bucket, and Update, called
 * each frame, counts down COUNT_GAP, then prints the totals and clears them.
 */
using UnityEngine;

namespace QuavaVan
{
    public class TimeProfiler
    {
        /// <summary>
        /// Size of m_data; every PROFILE_ index must stay below it.
        /// </summary>
        private const int TYPE_COUNT = 11;

        public const int PROFILE_DESIGN = 0;

        public const int PROFILE_PATTERN = 1;

        public const int PROFILE_SCROLL = 2;

        public const int PROFILE_UI = 3;

        public const int PROFILE_PLAYER = 4;

        public const int PROFILE_NPC = 5;

        public const int PROFILE_DYNAMIC = 6;

        public const int PROFILE_STATIC = 7;

        public const int PROFILE_CAMERA = 8;

        public const int PROFILE_PARTICLE = 9;

        public const int PROFILE_SCENE = 10;

        public const float COUNT_GAP = 1f;

        private float m_countDown;

        private int[] m_data;

        public TimeProfiler()
        {
            this.m_data = new int[11];
            for (int i = 0; i < 11; i++)
            {
                this.m_data[i] = 0;
            }
            this.m_countDown = 1f;
        }

        /// <summary>
        /// type must be 0 to 10; any other value throws IndexOutOfRangeException.
        /// </summary>
        public void ProfileTimeUsing(int type, int num)
        {
            this.m_data[type] += num;
        }

        public void PrintTimeUsing()
        {
            SuperDebug.Log(0, "Design\t:" + this.m_data[0]);
            SuperDebug.Log(0, "Pattern\t:" + this.m_data[1]);
            SuperDebug.Log(0, "Scroll\t:" + this.m_data[2]);
            SuperDebug.Log(0, "UI\t\t:" + this.m_data[3]);
            SuperDebug.Log(0, "Player\t:" + this.m_data[4]);
            SuperDebug.Log(0, "NPC\t\t:" + this.m_data[5]);
            SuperDebug.Log(0, "Dynamic\t:" + this.m_data[6]);
            SuperDebug.Log(0, "Static:" + this.m_data[7]);
            SuperDebug.Log(0, "Camera:" + this.m_data[8]);
            SuperDebug.Log(0, "Particle:" + this.m_data[9]);
            SuperDebug.Log(0, "Scene:" + this.m_data[10]);
            SuperDebug.Log(0, "*****************************");
        }

        public void Update()
        {
            this.m_countDown -= Time.deltaTime;
            // The countdown resets to a full second instead of keeping the overshoot, so with 0.3
            // s frames the print comes after 1.2 s, not 1.0.
            if (this.m_countDown <= 0f)
            {
                this.PrintTimeUsing();
                for (int i = 0; i < 11; i++)
                {
                    this.m_data[i] = 0;
                }
                this.m_countDown = 1f;
            }
        }
    }
}
