/*
 * Holds the tuning data for NPC 350, laid out like NPC_340_Data. It differs in a shoot count of 4,
 * larger back-run and shoot-back animator units, a back-run interval base of 4, and a readonly
 * trail colour. Level-scaled getters multiply a private base by NPCData.bxj, bxk or bxl at index
 * level, and GetShootBackShootPlateSpeedUp compares level with 2 instead. Most members after the
 * getters return or hold fixed values regardless of argument. efh depends on NPC_340_Data, whose
 * static data is read when this class initializes.
 */
using UnityEngine;

namespace QuavaVan
{
    public static class NPC_350_Data
    {
        public const float MAX_MOVE_SPEED = 66f;
        public const float STROLL_WALK_SPEED = 66f;
        public const float WALK_MIN_DISTANCE = 120f;
        public const float WALK_MAX_DISTANCE = 1f;
        public const float WALK_BORDER = 866f;
        public const float RUN_SPEED = 5f;
        public const float RUN_MIN_DISTANCE = 0.11f;
        public const float RUN_MAX_DISTANCE = 90f;
        public const float BACK_RUN_MIN_DISTANCE = 45f;
        public const float BACK_RUN_MAX_DISTANCE = 100f;
        public const float ATTACK1_MIN_DISTANCE = 0.8f;
        public const float ATTACK1_MAX_DISTANCE = 800f;
        public const int SHOOT_ANGLE = 40;
        public const float SHOOT_SPEED = 20f;
        public const float BACK_SPEED = 3f;
        public const float BACK_MOVE_SPEED_UP = 2f;
        public const int ATTACK_RATE_LOW = 60;
        public const int ATTACK_RATE_HIGH = 100;
        /// <summary>
        /// 4 here against 3 in NPC_340_Data.
        /// </summary>
        public const int SHOOT_TIMES = 4;
        public const int SHOOT_UP_INTERVAL = 1100;
        public const int BACK_RUN_RATE = 50;
        public const float MORE_SHOOT_BACK_DISTANCE = 0.25f;
        private const float SHOOT_UP_ANIMATOR_SPEED_UNIT = 70f;
        /// <summary>
        /// 60 and 13 here, where NPC_340_Data has 50 and 12, so the same level gives faster
        /// back-run and shoot-back speeds.
        /// </summary>
        private const float BACK_RUN_ANIMATOR_SPEED_UNIT = 60f;
        private const float SHOOT_BACK_SHOOT_2_PLATE_RATIO = 1f;
        private const float SHOOT_BACK_SHOOT_PLATE_SPEED_UP_RATIO = 0.33333f;
        private const float SHOOT_BACK_ANIMATOR_SPEED_UNIT = 13f;
        public const float EFFECT_DURATION_1 = 0.1f;
        public const int EFFECT_ID_1 = 14;
        public const float EFFECT_DURATION_2 = 0.125f;
        public const int EFFECT_ID_2 = 14;
        public const float EFFECT_DURATION_3 = 1f;
        public const int EFFECT_ID_3 = 14;
        public const float EFFECT_DURATION_4 = 99999f;
        public const int EFFECT_ID_4 = 14;
        public const int BACK_RUN_EFFECT_ID = 17;
        /// <summary>
        /// readonly on a Color field makes both reassigning it and assigning to its r, g, b or a
        /// components compile errors, unlike the mutable field in NPC_340_Data.
        /// </summary>
        public static readonly Color BACK_RUN_TRAIL_COLOR = new Color(0.19607843f, 0.91764706f, 0.06666667f, 1f);
        public static readonly Vector2[] ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.00390625f, 0.34765625f),
            new Vector2(0.26757812f, 0.6699219f),
            new Vector2(0.26757812f, 0.34765625f),
            new Vector2(0.00390625f, 0.6699219f)
        };
        public static readonly float[] ATTACK1_CHARGE_DURATION_MOD = new float[] { 0f };
        public static readonly int[] ATTACK1_DISABLE_HURT_SOURCE_TYPE = new int[] { 0 };
        /// <summary>
        /// Two rectangles. The second repeats ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN.
        /// </summary>
        public static readonly Vector2[] ATTACK1_MOTIONS = new Vector2[]
        {
            new Vector2(0.00390625f, 0.6738281f),
            new Vector2(0.26757812f, 0.99609375f),
            new Vector2(0.26757812f, 0.6738281f),
            new Vector2(0.00390625f, 0.99609375f),
            new Vector2(0.00390625f, 0.34765625f),
            new Vector2(0.26757812f, 0.6699219f),
            new Vector2(0.26757812f, 0.34765625f),
            new Vector2(0.00390625f, 0.6699219f)
        };
        public static readonly float[] ATTACK1_MOTION_MATCH_VALUES = new float[]
        {
            0f,
            0.1f
        };
        public static readonly int[] ATTACK1_WEARPON_IDS = new int[] { 0 };
        /// <summary>
        /// Sixteen entries, forming four rectangles. The second and fourth repeat
        /// ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN, and the third repeats the first rectangle of
        /// ATTACK1_MOTIONS.
        /// </summary>
        public static readonly Vector2[] ATTACK2_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.27148438f, 0.6738281f),
            new Vector2(0.53515625f, 0.99609375f),
            new Vector2(0.53515625f, 0.6738281f),
            new Vector2(0.27148438f, 0.99609375f),
            new Vector2(0.00390625f, 0.34765625f),
            new Vector2(0.26757812f, 0.6699219f),
            new Vector2(0.26757812f, 0.34765625f),
            new Vector2(0.00390625f, 0.6699219f),
            new Vector2(0.00390625f, 0.6738281f),
            new Vector2(0.26757812f, 0.99609375f),
            new Vector2(0.26757812f, 0.6738281f),
            new Vector2(0.00390625f, 0.99609375f),
            new Vector2(0.00390625f, 0.34765625f),
            new Vector2(0.26757812f, 0.6699219f),
            new Vector2(0.26757812f, 0.34765625f),
            new Vector2(0.00390625f, 0.6699219f)
        };
        public static readonly float[] ATTACK2_CHARGE_DURATION_MOD = new float[]
        {
            0f,
            0.85f,
            0.9f,
            0.975f
        };
        public static readonly int[] ATTACK2_DISABLE_HURT_SOURCE_TYPE = new int[] { 0, 1, 2, 3 };
        public static readonly Vector2[] ATTACK2_MOTIONS = new Vector2[]
        {
            new Vector2(0.00390625f, 0.021484375f),
            new Vector2(0.26757812f, 0.34375f),
            new Vector2(0.26757812f, 0.021484375f),
            new Vector2(0.00390625f, 0.34375f)
        };
        public static readonly float[] ATTACK2_MOTION_MATCH_VALUES = new float[] { 0f };
        public static readonly int[] ATTACK2_WEARPON_IDS = new int[] { 0 };
        public static readonly Vector2[] SHOOT_UP_MOTIONS = new Vector2[]
        {
            new Vector2(0.6738281f, 0.60546875f),
            new Vector2(0.8046875f, 0.99609375f),
            new Vector2(0.8046875f, 0.60546875f),
            new Vector2(0.6738281f, 0.99609375f)
        };
        public static readonly Vector2[] SHOOT_BACK_MOTIONS = new Vector2[]
        {
            new Vector2(0.5390625f, 0.60546875f),
            new Vector2(0.6699219f, 0.99609375f),
            new Vector2(0.6699219f, 0.60546875f),
            new Vector2(0.5390625f, 0.99609375f)
        };

        /// <summary>
        /// Multiplies 4 by NPCData.bxk[level]; an entry of 1.5 gives 6.
        /// </summary>
        public static float GetBackRunInterval(int level)
        {
            return 4f * NPCData.bxk[level];
        }

        public static float GetShootUpAnimatorSpeed(int level)
        {
            return SHOOT_UP_ANIMATOR_SPEED_UNIT * NPCData.bxj[level];
        }

        /// <summary>
        /// Multiplies 60 by NPCData.bxj[level]; an entry of 1.0 gives 60.
        /// </summary>
        public static float GetBackRunAnimatorSpeed(int level)
        {
            return BACK_RUN_ANIMATOR_SPEED_UNIT * NPCData.bxj[level];
        }

        public static float GetShootBackShoot2PlateTime(int level)
        {
            return SHOOT_BACK_SHOOT_2_PLATE_RATIO * NPCData.bxk[level];
        }

        /// <summary>
        /// A level of 2 or below returns 0.66666; above 2 returns 0.33333.
        /// </summary>
        public static float GetShootBackShootPlateSpeedUp(int level)
        {
            if (level <= 2)
            {
                return 0.66666f;
            }
            return SHOOT_BACK_SHOOT_PLATE_SPEED_UP_RATIO;
        }

        /// <summary>
        /// Truncates toward zero: an entry of 1.1 gives 14.3, which becomes 14.
        /// </summary>
        public static int GetShootBackAnimatorSpeed(int level)
        {
            return (int)(SHOOT_BACK_ANIMATOR_SPEED_UNIT * NPCData.bxl[level]);
        }

        // Members the callers read that the table lacked.
        public static float apel(int p0) => 1f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Color is a struct, so this copies NPC_340_Data.laserColor once, when this class's static
        /// fields initialize. Later changes to laserColor leave efh unchanged, and efh is itself
        /// reassignable.
        /// </summary>
        public static Color efh = NPC_340_Data.laserColor;
        /// <summary>
        /// Four (0, 0) entries from the default initialization.
        /// </summary>
        public static readonly Vector2[] efu = new Vector2[4];
        /// <summary>
        /// efw, efz and ega take nextPlaceID but never read it. These three, efx and efy all return
        /// 1.
        /// </summary>
        public static float efw(int nextPlaceID) => 1f;
        public static float efx(int p0) => 1f;
        public static float efy(int p0) => 1f;
        public static float efz(int nextPlaceID) => 1f;
        public static float ega(int nextPlaceID) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
