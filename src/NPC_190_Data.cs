/*
 * Holds fixed tuning for a third NPC kind in the same member layout as the other data classes,
 * with its own body size, guard distance and scale factors. The level methods read NPCData tables
 * at crtLv, except BACK_STEP_INTERVAL, which only compares crtLv with 2. Unlike the other kinds,
 * its corner lists run low-y row first and its hit frame indices cover both hit rectangles. No
 * member keeps state.
 */
namespace QuavaVan
{
    using UnityEngine;

    public static class NPC_190_Data
    {
        public const float BODY_HALF_HEIGHT = 66f;
        public const float BODY_HALF_WIDTH = 66f;
        public const float BODY_HALF_Z_SIZE = 120f;
        public const float CAMERA_STAY_THRESHOLD_V = 1f;
        public const float CRITICAL_HINT_ACTION_RANGE = 866f;
        public const float CRITICAL_HINT_APPEARANCE_RANGE = 0.11f;
        public const float CRITICAL_HINT_PREVIEW_RANGE = 90f;
        public const float GUARD_ACCURACY = 100f;
        public const float GUARD_DIST = 45f;
        public const int GUARD_DURATION_FRAME = 60;
        public const int GUARD_INTERVAL_FRAME = 100;
        public const float MAX_BACK_DISTANCE = 0.8f;
        public const float MAX_BACK_DISTANCE_FOR_SKILL = 800f;
        private const float FLASH_BACK_DIST_BASE = 40f;
        private const float BACK_STEP_DIST_BASE = 0.75f;
        private const float FLASH_DIST_INTERVAL = 0.33333f;
        private const float BACK_STEP_REACTION_INVINCIBLE_TIME_BASE = 4f;
        public const float FLASH_INVINCIBLE_TIME = 0.1f;
        /// <summary>
        /// The four FLASH_*_FRAME constants here all equal 10, set apart from the float FLASH_*
        /// times.
        /// </summary>
        public const int FLASH_INVINCIBLE_TIME_FRAME = 10;
        public const float FLASH_START_ROTATE_TIME = 0.125f;
        public const int FLASH_START_ROTATE_TIME_FRAME = 10;
        public const float FLASH_TIME = 1f;
        public const int FLASH_TIME_FRAME = 10;
        public const float FLASH_UNCONTROLLED_TIME = 99999f;
        public const int FLASH_UNCONTROLLED_TIME_FRAME = 10;
        /// <summary>
        /// Public consts are copied into callers when compiled, so edits need dependent code
        /// rebuilt; array elements stay writable by any caller and are shared.
        /// </summary>
        public static readonly float[] GUARD_ANIMATE = new float[] { 0f };
        public static readonly int[] GUARD_ANIMATE_FRAMECOUNT = new int[] { 0 };
        /// <summary>
        /// One rectangle as four corners, ordered low-x low-y, high-x low-y, low-x high-y, high-x
        /// high-y; the hit, idle and move arrays follow this order.
        /// </summary>
        public static readonly Vector2[] GUARD_UV_RECTS = new Vector2[] { new Vector2(0.34570312f, 0.3359375f), new Vector2(0.68359375f, 0.3359375f), new Vector2(0.34570312f, 0.6640625f), new Vector2(0.68359375f, 0.6640625f) };
        public static readonly float[] HIT_ANIMATE = new float[] { 0f, 0.1f };
        /// <summary>
        /// Two indices, 0 and 1, one for each HIT_ANIMATE value and each hit rectangle.
        /// </summary>
        public static readonly int[] HIT_ANIMATE_FRAMECOUNT = new int[] { 0, 1 };
        public static readonly Vector2[] HIT_UV_RECTS = new Vector2[] { new Vector2(0.00390625f, 0.66796875f), new Vector2(0.34179688f, 0.66796875f), new Vector2(0.00390625f, 0.99609375f), new Vector2(0.34179688f, 0.99609375f), new Vector2(0.34570312f, 0.66796875f), new Vector2(0.68359375f, 0.66796875f), new Vector2(0.34570312f, 0.99609375f), new Vector2(0.68359375f, 0.99609375f) };
        public static readonly float[] IDLE_ANIMATE = new float[] { 0f, 0.85f, 0.9f, 0.975f };
        public static readonly int[] IDLE_ANIMATE_FRAMECOUNT = new int[] { 0, 1, 2, 3 };
        /// <summary>
        /// Four rectangles, one per IDLE_ANIMATE entry; after the first, they reuse the second,
        /// first and second hit rectangles.
        /// </summary>
        public static readonly Vector2[] IDLE_UV_RECTS = new Vector2[] { new Vector2(0.00390625f, 0.3359375f), new Vector2(0.34179688f, 0.3359375f), new Vector2(0.00390625f, 0.6640625f), new Vector2(0.34179688f, 0.6640625f), new Vector2(0.34570312f, 0.66796875f), new Vector2(0.68359375f, 0.66796875f), new Vector2(0.34570312f, 0.99609375f), new Vector2(0.68359375f, 0.99609375f), new Vector2(0.00390625f, 0.66796875f), new Vector2(0.34179688f, 0.66796875f), new Vector2(0.00390625f, 0.99609375f), new Vector2(0.34179688f, 0.99609375f), new Vector2(0.34570312f, 0.66796875f), new Vector2(0.68359375f, 0.66796875f), new Vector2(0.34570312f, 0.99609375f), new Vector2(0.68359375f, 0.99609375f) };
        public static readonly float[] MOVE_ANIMATE = new float[] { 0f };
        public static readonly int[] MOVE_ANIMATE_FRAMECOUNT = new int[] { 0 };
        public static readonly Vector2[] MOVE_UV_RECTS = new Vector2[] { new Vector2(0.00390625f, 0.00390625f), new Vector2(0.34179688f, 0.00390625f), new Vector2(0.00390625f, 0.33203125f), new Vector2(0.34179688f, 0.33203125f) };

        /// <summary>
        /// Scales the crtLv entry of NPCData.bxk by 0.75, so an entry of 4 gives 3; crtLv must be a
        /// valid index there.
        /// </summary>
        public static float BACK_STEP_DIST(int crtLv) => 
            (NPCData.bxk[crtLv] * 0.75f);

        /// <summary>
        /// Returns 0.33333 only when crtLv exceeds 2 and 0.66666 otherwise: crtLv 5 gives 0.33333,
        /// crtLv 0 gives 0.66666.
        /// </summary>
        public static float BACK_STEP_INTERVAL(int crtLv) => 
            ((crtLv > 2) ? 0.33333f : 0.66666f);

        /// <summary>
        /// Multiplies the crtLv entry of NPCData.bxl by 4 and truncates toward zero: 2.3 gives 9.2,
        /// then 9.
        /// </summary>
        public static int BACK_STEP_REACTION_INVINCIBLE_TIME_FRAME(int crtLv) => 
            ((int) (4f * NPCData.bxl[crtLv]));

        /// <summary>
        /// Scales the crtLv entry of NPCData.bxj by 40; an entry of 1.5 gives 60.
        /// </summary>
        public static float FLASH_BACK_DIST(int crtLv) => 
            (NPCData.bxj[crtLv] * 40f);

        // Members the callers read that the table lacked.
        public static float apds(int p0) => 1f;
        /// <summary>
        /// apds above and cwa here return 1 whatever argument they get.
        /// </summary>
        public static float cwa(int p0) => 1f;
        /// <summary>
        /// Each four-point array from here down spans the unit square (0,0) to (1,1); the position
        /// and path arrays beside them hold one entry, so only index 0 is valid.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// These getters ignore level: power and speed are 10, dizzy max 1 and max HP 100 for every
        /// level.
        /// </summary>
        public static float getAttackPower(int level) => 10f;
        public static float getAttackSpeed(int level) => 10f;
        public static float getDizzyMax(int level) => 1f;
        public static float getMaxHp(int level) => 100f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
