/*
 * Holds fixed tuning for another NPC kind in the same member layout as the other data classes,
 * adding GUARD_INTERVAL_FRAME and MIN_BACK_DISTANCE. The level methods read NPCData tables at
 * crtLv and scale them, except BACK_STEP_INTERVAL, which only compares crtLv with 2. No member
 * keeps state, and the trailing members return one value whatever argument they get.
 */
namespace QuavaVan
{
    using UnityEngine;

    public static class NPC_170_Data
    {
        public const float BODY_HALF_HEIGHT = 33f;
        public const float BODY_HALF_WIDTH = 33f;
        public const float BODY_HALF_Z_SIZE = 120f;
        public const float CAMERA_STAY_THRESHOLD_V = 1f;
        public const float CRITICAL_HINT_ACTION_RANGE = 866f;
        public const float CRITICAL_HINT_APPEARANCE_RANGE = 0.11f;
        public const float CRITICAL_HINT_PREVIEW_RANGE = 100f;
        public const float GUARD_ACCURACY = 50f;
        public const float GUARD_DIST = 110f;
        /// <summary>
        /// The four FLASH_*_FRAME constants below all share 15, where the float FLASH_* times
        /// differ, so the frame and time forms are set independently.
        /// </summary>
        public const int GUARD_DURATION_FRAME = 60;
        public const int GUARD_INTERVAL_FRAME = 100;
        public const float MAX_BACK_DISTANCE = 0.8f;
        public const float MAX_BACK_DISTANCE_FOR_SKILL = 800f;
        public const float MIN_BACK_DISTANCE = 0.3f;
        private const float FLASH_BACK_DIST_BASE = 160f;
        private const float BACK_STEP_DIST_BASE = 1f;
        private const float FLASH_DIST_INTERVAL = 0.33333f;
        /// <summary>
        /// Public consts are inlined into callers at compile time; changing one needs dependent
        /// code rebuilt.
        /// </summary>
        private const float BACK_STEP_REACTION_INVINCIBLE_TIME_BASE = 16f;
        public const float FLASH_INVINCIBLE_TIME = 0.1f;
        public const int FLASH_INVINCIBLE_TIME_FRAME = 15;
        public const float FLASH_START_ROTATE_TIME = 0.125f;
        public const int FLASH_START_ROTATE_TIME_FRAME = 15;
        public const float FLASH_TIME = 1f;
        public const int FLASH_TIME_FRAME = 15;
        public const float FLASH_UNCONTROLLED_TIME = 99999f;
        public const int FLASH_UNCONTROLLED_TIME_FRAME = 15;
        public static readonly float[] GUARD_ANIMATE = new float[] { 0f };
        public static readonly int[] GUARD_ANIMATE_FRAMECOUNT = new int[] { 0 };
        /// <summary>
        /// Four corners of one rectangle, ordered low-x low-y, high-x high-y, high-x low-y, low-x
        /// high-y; the hit, idle and move arrays use the same order.
        /// </summary>
        public static readonly Vector2[] GUARD_UV_RECTS = new Vector2[] { new Vector2(0.30273438f, 0.017578125f), new Vector2(0.56640625f, 0.19335938f), new Vector2(0.56640625f, 0.017578125f), new Vector2(0.30273438f, 0.19335938f) };
        public static readonly float[] HIT_ANIMATE = new float[] { 0f, 0.1f };
        /// <summary>
        /// Holds one index while HIT_ANIMATE holds two values and HIT_UV_RECTS two rectangles.
        /// </summary>
        public static readonly int[] HIT_ANIMATE_FRAMECOUNT = new int[] { 0 };
        public static readonly Vector2[] HIT_UV_RECTS = new Vector2[] { new Vector2(0.5644531f, 0.8203125f), new Vector2(0.828125f, 0.99609375f), new Vector2(0.828125f, 0.8203125f), new Vector2(0.5644531f, 0.99609375f), new Vector2(0.5644531f, 0.640625f), new Vector2(0.828125f, 0.81640625f), new Vector2(0.828125f, 0.640625f), new Vector2(0.5644531f, 0.81640625f) };
        public static readonly float[] IDLE_ANIMATE = new float[] { 0f, 0.85f, 0.9f, 0.975f };
        public static readonly int[] IDLE_ANIMATE_FRAMECOUNT = new int[] { 0, 1, 2, 3 };
        /// <summary>
        /// Four rectangles, one per IDLE_ANIMATE entry; after the first, they repeat the second,
        /// first and second hit rectangles in turn.
        /// </summary>
        public static readonly Vector2[] IDLE_UV_RECTS = new Vector2[] { new Vector2(0.5644531f, 0.4609375f), new Vector2(0.828125f, 0.63671875f), new Vector2(0.828125f, 0.4609375f), new Vector2(0.5644531f, 0.63671875f), new Vector2(0.5644531f, 0.640625f), new Vector2(0.828125f, 0.81640625f), new Vector2(0.828125f, 0.640625f), new Vector2(0.5644531f, 0.81640625f), new Vector2(0.5644531f, 0.8203125f), new Vector2(0.828125f, 0.99609375f), new Vector2(0.828125f, 0.8203125f), new Vector2(0.5644531f, 0.99609375f), new Vector2(0.5644531f, 0.640625f), new Vector2(0.828125f, 0.81640625f), new Vector2(0.828125f, 0.640625f), new Vector2(0.5644531f, 0.81640625f) };
        public static readonly float[] MOVE_ANIMATE = new float[] { 0f };
        public static readonly int[] MOVE_ANIMATE_FRAMECOUNT = new int[] { 0 };
        /// <summary>
        /// Static readonly keeps the reference fixed, but any caller can still overwrite elements,
        /// and all readers share them.
        /// </summary>
        public static readonly Vector2[] MOVE_UV_RECTS = new Vector2[] { new Vector2(0.30273438f, 0.19726562f), new Vector2(0.56640625f, 0.37304688f), new Vector2(0.56640625f, 0.19726562f), new Vector2(0.30273438f, 0.37304688f) };

        /// <summary>
        /// Scales the crtLv entry of NPCData.bxk by 1, so the result equals that entry; crtLv must
        /// be a valid index there.
        /// </summary>
        public static float BACK_STEP_DIST(int crtLv) => 
            (NPCData.bxk[crtLv] * 1f);

        /// <summary>
        /// Levels above 2 get 0.33333, all others, including 0 and negatives, 0.66666: crtLv 3
        /// gives 0.33333, crtLv 2 gives 0.66666.
        /// </summary>
        public static float BACK_STEP_INTERVAL(int crtLv) => 
            ((crtLv > 2) ? 0.33333f : 0.66666f);

        /// <summary>
        /// Multiplies the crtLv entry of NPCData.bxl by 16 and truncates toward zero: an entry of
        /// 0.55 gives 8.8, then 8.
        /// </summary>
        public static int BACK_STEP_REACTION_INVINCIBLE_TIME_FRAME(int crtLv) => 
            ((int) (16f * NPCData.bxl[crtLv]));

        /// <summary>
        /// Scales the crtLv entry of NPCData.bxj by 160; an entry of 1.5 gives 240.
        /// </summary>
        public static float FLASH_BACK_DIST(int crtLv) => 
            (NPCData.bxj[crtLv] * 160f);

        // Members the callers read that the table lacked.
        public static float apdq(int p0) => 1f;
        /// <summary>
        /// apdq above and ctc here return 1 for any argument.
        /// </summary>
        public static float ctc(int p0) => 1f;
        /// <summary>
        /// These four-point arrays span the unit square, and each paired position or path array
        /// holds one entry, so only index 0 is valid.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// The four getters ignore level: power and speed are 10, dizzy max 1 and max HP 100 at
        /// every level.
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
