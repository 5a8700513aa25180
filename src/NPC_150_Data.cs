/*
 * Holds fixed tuning for one NPC kind: body extents, hint and guard ranges, back-step and flash
 * timings, and corner-point sets for guard, hit, idle and move frames. No member keeps state; each
 * is a constant, a static readonly array or a static method. The four level methods index tables
 * on NPCData with crtLv and apply a per-kind factor, so callers must pass an index those tables
 * accept. The members after the existing note give the same result whatever argument they get.
 */
namespace QuavaVan
{
    using UnityEngine;

    public static class NPC_150_Data
    {
        /// <summary>
        /// Public const values are copied into calling code at compile time, so a change here
        /// reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const float BODY_HALF_HEIGHT = 500f;
        public const float BODY_HALF_WIDTH = 500f;
        public const float BODY_HALF_Z_SIZE = 120f;
        public const float CAMERA_STAY_THRESHOLD_V = 1f;
        public const float CRITICAL_HINT_ACTION_RANGE = 866f;
        public const float CRITICAL_HINT_ACTION_RANGE_FOR_SKILL = 800f;
        public const float CRITICAL_HINT_APPEARANCE_RANGE = 550f;
        public const float CRITICAL_HINT_PREVIEW_RANGE = 1000f;
        public const float GUARD_ACCURACY = 100f;
        public const float GUARD_ANGLE = 100f;
        public const float GUARD_DIST = 60f;
        public const int GUARD_DURATION_FRAME = 100;
        public const float MAX_BACK_DISTANCE = 0.3f;
        public const float MAX_BACK_DISTANCE_FOR_SKILL = 150f;
        private const float FLASH_BACK_DIST_BASE = 30f;
        private const float BACK_STEP_DIST_BASE = 15f;
        private const float FLASH_DIST_INTERVAL = 0.33333f;
        private const float BACK_STEP_REACTION_INVINCIBLE_TIME_BASE = 4f;
        public const float FLASH_INVINCIBLE_TIME = 0.1f;
        public const int FLASH_INVINCIBLE_TIME_FRAME = 4;
        public const float FLASH_START_ROTATE_TIME = 0.125f;
        public const int FLASH_START_ROTATE_TIME_FRAME = 4;
        public const float FLASH_TIME = 1f;
        public const int FLASH_TIME_FRAME = 4;
        public const float FLASH_UNCONTROLLED_TIME = 99999f;
        public const int FLASH_UNCONTROLLED_TIME_FRAME = 4;
        /// <summary>
        /// Only the array reference is readonly; elements stay writable, and since each array is
        /// shared, a write by one caller is seen by all.
        /// </summary>
        public static readonly float[] GUARD_ANIMATE = new float[] { 0f };
        public static readonly int[] GUARD_ANIMATE_FRAMECOUNT = new int[] { 0 };
        /// <summary>
        /// One rectangle as four corner points, ordered low-x low-y, high-x high-y, high-x low-y,
        /// low-x high-y, matching the single GUARD_ANIMATE entry.
        /// </summary>
        public static readonly Vector2[] GUARD_UV_RECTS = new Vector2[] { new Vector2(0.5214844f, 0.1328125f), new Vector2(0.85546875f, 0.41796875f), new Vector2(0.85546875f, 0.1328125f), new Vector2(0.5214844f, 0.41796875f) };
        public static readonly float[] HIT_ANIMATE = new float[] { 0f, 0.1f };
        public static readonly int[] HIT_ANIMATE_FRAMECOUNT = new int[] { 0 };
        /// <summary>
        /// Eight points, so two rectangles in the same corner order, paired with the two
        /// HIT_ANIMATE entries 0 and 0.1.
        /// </summary>
        public static readonly Vector2[] HIT_UV_RECTS = new Vector2[] { new Vector2(0.5878906f, 0.7109375f), new Vector2(0.921875f, 0.99609375f), new Vector2(0.921875f, 0.7109375f), new Vector2(0.5878906f, 0.99609375f), new Vector2(0.5878906f, 0.421875f), new Vector2(0.921875f, 0.70703125f), new Vector2(0.921875f, 0.421875f), new Vector2(0.5878906f, 0.70703125f) };
        public static readonly float[] IDLE_ANIMATE = new float[] { 0f, 0.85f, 0.9f, 0.975f };
        public static readonly int[] IDLE_ANIMATE_FRAMECOUNT = new int[] { 0, 1, 2, 3 };
        /// <summary>
        /// Sixteen points, so four rectangles, one per IDLE_ANIMATE entry; the second and fourth
        /// repeat the second hit rectangle and the third repeats the first.
        /// </summary>
        public static readonly Vector2[] IDLE_UV_RECTS = new Vector2[] { new Vector2(0.00390625f, 0.36132812f), new Vector2(0.33789062f, 0.6464844f), new Vector2(0.33789062f, 0.36132812f), new Vector2(0.00390625f, 0.6464844f), new Vector2(0.5878906f, 0.421875f), new Vector2(0.921875f, 0.70703125f), new Vector2(0.921875f, 0.421875f), new Vector2(0.5878906f, 0.70703125f), new Vector2(0.5878906f, 0.7109375f), new Vector2(0.921875f, 0.99609375f), new Vector2(0.921875f, 0.7109375f), new Vector2(0.5878906f, 0.99609375f), new Vector2(0.5878906f, 0.421875f), new Vector2(0.921875f, 0.70703125f), new Vector2(0.921875f, 0.421875f), new Vector2(0.5878906f, 0.70703125f) };
        public static readonly float[] MOVE_ANIMATE = new float[] { 0f };
        public static readonly int[] MOVE_ANIMATE_FRAMECOUNT = new int[] { 0 };
        public static readonly Vector2[] MOVE_UV_RECTS = new Vector2[] { new Vector2(0.00390625f, 0.072265625f), new Vector2(0.33789062f, 0.35742188f), new Vector2(0.33789062f, 0.072265625f), new Vector2(0.00390625f, 0.35742188f) };

        /// <summary>
        /// Scales the crtLv entry of NPCData.bxk by 15, so an entry of 2 gives 30; crtLv must be a
        /// valid index into that table.
        /// </summary>
        public static float BACK_STEP_DIST(int crtLv) => 
            (NPCData.bxk[crtLv] * 15f);

        /// <summary>
        /// Returns FLASH_DIST_INTERVAL, 0.33333, for every level; crtLv is not read.
        /// </summary>
        public static float BACK_STEP_INTERVAL(int crtLv) => 
            FLASH_DIST_INTERVAL;

        /// <summary>
        /// Multiplies the crtLv entry of NPCData.bxl by 4 and casts to int, which truncates toward
        /// zero: 1.9 gives 7.6, then 7.
        /// </summary>
        public static int BACK_STEP_REACTION_INVINCIBLE_TIME_FRAME(int crtLv) => 
            ((int) (4f * NPCData.bxl[crtLv]));

        /// <summary>
        /// Scales the crtLv entry of NPCData.bxj by 30; an entry of 1.5 gives 45.
        /// </summary>
        public static float FLASH_BACK_DIST(int crtLv) => 
            (NPCData.bxj[crtLv] * 30f);

        // Members the callers read that the table lacked.
        public static float apdo(int p0) => 1f;
        /// <summary>
        /// apdo above and cpj here both return 1 for any argument.
        /// </summary>
        public static float cpj(int p0) => 1f;
        /// <summary>
        /// Each four-point array in this block spans the unit square from (0,0) to (1,1), listed
        /// low-y row first.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// These four getters ignore levelId and return 10 for the attack value and 100 for the
        /// rest at every level.
        /// </summary>
        public static float GetAttackAtkValue(int levelId) => 10f;
        public static int GetBodyWidth(int levelId) => 100;
        public static float GetOnHitFixedCounterSpeedFactor(int levelId) => 100f;
        public static float GetOnHitImpactEnergyLoseSpeed(int levelId) => 100f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// The path arrays hold one entry, so any index other than 0 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
