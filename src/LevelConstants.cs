using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Shared level limits and key offsets. The collect offsets are spaced 1 &lt;&lt; 28 apart, so
    /// PLAYER_LEVEL_DATA_KEY_MASK (low 28 bits) strips the offset and leaves the key.
    /// </summary>
    public class LevelConstants
    {
        /// <summary>
        /// The kinds of NPC the designs spawn: a kind is the NPC's type id, as ExtCreateNPC reads
        /// it. Placeholder values: every kind is the basic NPC (NPC_01) that the stages spawn.
        /// </summary>
        public enum NPCType
        {
            DEFAULT_WHITE = 805306624,
            WATER = 805306624,
            GHOST = 805306624,
            RUBBER = 805306624,
        }

        /// <summary>The effects a level design spawns by id.</summary>
        public enum EffectResId
        {
            eff_scrolllevel_angel = 1,
        }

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

        /// <summary>Degrees to radians, for angles the fist player turns by.</summary>
        public const float DOT_DEG2RAD = Mathf.Deg2Rad;

        /// <summary>
        /// Height per unit of depth on the lane: the ground lies tilted by 25 degrees, so a point
        /// at depth z stands at y = z * tan(25 degrees).
        /// </summary>
        public static readonly float agxh = Mathf.Tan(0.43633232f);

        // The level's classes read the same ratio under these names.
        public static readonly float WORLD_SCALE_Y = agxh;
        public static readonly float Z_Y_RATIO = agxh;
        public static readonly float DISTANCE_Z_UNIT_ORDER = agxh;
        public static readonly float Z_X_RATIO = agxh;
        public static readonly float DepthSlope = agxh;
        public static readonly float PerspectiveRatio = agxh;
        public static readonly float SCREEN_TO_WORLD_Y_VALUE = agxh;
        public static readonly float HeightRatio = agxh;
        public static readonly float SCALE_Y = agxh;
        public static readonly float LEVEL_SCALE = agxh;
        public static readonly float MAP_SCALE = agxh;
        public static readonly float Z_RATIO = agxh;
        public static readonly float VERTICAL_PATH_MULTIPLIER = agxh;
        public static readonly float PSEUDO_3D_Y_PARAM = agxh;
        public static readonly float CHESSBOARD_BLOCK_HEIGHT = agxh;
        public static readonly float LOGIC_WORLD_HEIGHT_PER_DISTANCE_UNIT = agxh;
        public static readonly float Z_TO_Y_FACTOR = agxh;
        public static readonly float Z_TO_Y = agxh;
        public static readonly float LEVEL_Z_SCALE = agxh;
        public static readonly float LevelScale = agxh;
        public static readonly float WorldYPosMultiplier = agxh;
        public static readonly float ZHUAN_HUAN = agxh;
        public static readonly float ACTIVE_WORLD_VERTICAL_OFFSET = agxh;
        public static readonly float HEIGHT_SCALE = agxh;
        public static readonly float CAM_Z_FACTOR_4 = agxh;
        public static readonly float GROUND_CONST = agxh;
        public static readonly float GAME_RESOLUTION = agxh;
        public static readonly float TOP_AREA_RATIO = agxh;
        public static readonly float LANE_SCALE = agxh;
        public static readonly float ISOMETRIC_Y_AXIS_SCALE = agxh;
        public static readonly float PERSPECTIVE_COEFFICIENT = agxh;
        public static readonly float DEPTH_HEIGHT_RATE = agxh;
        public static readonly float CAMERA_NEAR_CLIP_DISTANCE_DEFAULT = agxh;
        public static readonly float MOVE_ON_YZ_LINE_RATIO = agxh;

        // The names callers use for the members above.
        public static float COORD_SCALE_DISTANCE_TO_LEVEL_SCALE_MAGIC { get { return LEVEL_SCALE; } }
    }
}
