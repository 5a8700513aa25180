using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Shared level limits and key offsets. The collect offsets are spaced 1 &lt;&lt; 28 apart, so
    /// PLAYER_LEVEL_DATA_KEY_MASK (low 28 bits) strips the offset and leaves the key.
    /// </summary>
    public class LevelConstants
    {
        public const int MIN_HEIGHT = 0;
        public const int MIN_FOV = 0;
        public const int NEW_BALANCE_LIMIT = 25;
        public const int HEIGHT_THRESHOLD_1 = 480;
        public const int HEIGHT_THRESHOLD_2 = 960;
        public const int LEVEL_DATA_COLLECT_OFFSET = 1 << 28;
        public const int PLAYER_STATIC_DATA_COLLECT_OFFSET_1 = 0x20000000;
        public const int PLAYER_STATIC_DATA_COLLECT_OFFSET_2 = 0x30000000;
        public const int PLAYER_STATIC_DATA_COLLECT_OFFSET_3 = 0x40000000;
        public const int PLAYER_DYNAMIC_DATA_COLLECT_OFFSET_1 = 0x50000000;
        public const int PLAYER_LEVEL_DATA_KEY_MASK = 0x0FFFFFFF;

        /// <summary>
        /// Tangent of half the field of view; 0.43633232 rad is 25 degrees, so the full view is 50
        /// degrees.
        /// </summary>
        public static readonly float FOVAngleTanHalf = Mathf.Tan(0.43633232f);
    }
}
