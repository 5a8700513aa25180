/*
 * Holds per-NPC tuning data as static classes. NPC_430_L1_Data and NPC_430_L2_Data each fill
 * fifteen parallel SafeList tables, the level list included, from a SimpleJSON node in Init. They
 * answer each GetXxxByLevel call by mapping the level to a band index through LevelToIndex and
 * reading that slot from the matching table. NPC_440_Data and NPC_450_Data load nothing: they
 * return a private factor, or that factor times an entry of a shared NPCData per-level array.
 * NPC_460_Base_Data holds only constants. Init must run before any band lookup on a 430 class,
 * because its lists stay null until then.
 */
using UnityEngine;
using QuavaVan;
using SimpleJSON;

namespace QuavaVan
{
    /// <summary>
    /// Static class, so every field is shared by the whole process. Init replaces the level tables
    /// for every reader at once, and the mutable statics further down, such as kmarch_speed, can be
    /// reassigned by any caller with the change seen everywhere.
    /// </summary>
    public static class NPC_430_L1_Data
    {
        /// <summary>
        /// Values declared const are copied into calling code when it is compiled, so changing one
        /// here reaches other assemblies only after they are rebuilt. The static fields further
        /// down are read at run time instead.
        /// </summary>
        public const float kCurveHalfWidth = 180f;
        public const float kCurveHeight = 100f;
        public const int kCurveStepCount = 60;
        public const int kCurveMaxHistoryCount = 100;
        public const float kStepSpeedFactor = 120f;
        public const float kPrefabScale = 1f;
        /// <summary>
        /// The same 866 value is also declared in NPC_430_L2_Data, NPC_440_Data and NPC_450_Data.
        /// These are separate constants, so changing this one leaves the others unchanged.
        /// </summary>
        public const float kMouiSwitchLoopTime = 866f;
        public const int kMouiNumRows = 5;
        public const float kMouiStandMotionTimeFactor = 0.8f;

        /// <summary>
        /// The row constants run consecutively from 4 through 9, one value per named state.
        /// Inserting a new state between them means shifting every later value by hand.
        /// </summary>
        public const int kMouiWalkRow = 4;
        public const int kMouiAttackRow = 5;
        public const int kMouiRushRow = 6;
        public const int kMouiDanceRow = 7;
        public const int kMouiDieRow = 8;
        public const int kMouiBadStateRow = 9;

        private const float kLevelAdjustment = 0f;
        public const float kMouiWalkMotionTimeFactor = 0.1f;

        /// <summary>
        /// Every motion index in this class is 29. Head drop, locating, located, silence,
        /// reflected, healed and die therefore all name the same motion entry and differ only in
        /// the time factors given beside them. To give one state its own motion, change only that
        /// state's index constant.
        /// </summary>
        public const int kMouiHeadDropMotionIndex = 29;
        public const float kMouiHeadDropMotionTimeFactor = 0.125f;

        public const int kMouiLocatingMotionIndex = 29;
        public const float kMouiLocatingMotionTimeFactor = 1f;

        public const int kMouiLocatedMotionIndex = 29;
        public const float kMouiLocatedMotionTimeFactor = 99999f;

        public const int kMouiSilenceMotionIndex = 29;
        public const float kMouiSilenceMotionTimeFactor = 0.5f;

        public const int kMouiReflectedMotionIndex = 29;
        public const float kMouiReflectedMotionTimeFactor = 3f;

        public const int kMouiHealedMotionIndex = 29;
        public const float kMouiHealedMotionTimeFactor = 2f;

        public const int kMouiDieMotionIndex = 29;

        /// <summary>
        /// These lists stay null until Init runs. After Init each holds NUM_NORMAL_LEVELS + 1
        /// entries, and position i in every list describes the same band as kLevelList[i].
        /// </summary>
        public static SafeList<int> kLevelList;
        public static SafeList<float> kHpValues;
        public static SafeList<float> kNormalAttackValues;
        public static SafeList<float> kRushAttackValues;
        public static SafeList<float> kSneakAttackValues;
        public static SafeList<float> kSneakAttackTimeValues;
        public static SafeList<int> kTombstoneNumValues;
        public static SafeList<int> kTombstoneHpValues;
        public static SafeList<float> kTombstoneExistTimeValues;
        public static SafeList<float> kSuperAttackValues;
        public static SafeList<float> kDiseaseRemovalCDValues;
        public static SafeList<float> kHardSkinRatios;
        public static SafeList<float> kPosionWayMoveTimeValues;
        public static SafeList<float> kStopOverMoveCDValues;
        public static SafeList<float> kStopOverAttackValues;

        /// <summary>
        /// These are mutable statics, not consts, so an assignment is seen by every later reader.
        /// kmax_hp starts at 1500 and is not tied to the per-band kHpValues that Init loads.
        /// </summary>
        public static SafeInt kmax_hp = new SafeInt(1500);
        public static SafeFloat kclimb_speed = new SafeFloat(0.03f);
        public static SafeFloat kclimb_tile_speed = new SafeFloat(2f);
        public static SafeFloat kmarch_speed = new SafeFloat(0.15f);
        /// <summary>
        /// The normal, rush and super attacks each get their own distance, range and pre-delay. The
        /// super attack also has an angle and the normal attack a heavy factor. Each value is
        /// stored separately, so changing one attack's setting does not affect the others.
        /// </summary>
        public static float knormal_attack_distance = 15f;
        public static float knormal_attack_range = 80f;
        public static SafeFloat knormal_attack_preDelay = new SafeFloat(5f);
        public static float krush_attack_distance = 20f;
        public static float krush_attack_range = 50f;
        public static SafeFloat krush_attack_preDelay = new SafeFloat(10f);
        public static float knormal_attack_heavy_factor = 300f;
        public static SafeFloat ksuper_attack_preDelay = new SafeFloat(3f);
        public static float ksuper_attack_distance = 80f;
        public static float ksuper_attack_range = 20f;
        public static float ksuper_attack_angle = 80f;
        public static float ksuper_attack_super_attack_factor = 300f;
        /// <summary>
        /// The silence group holds a cost time, a pre-delay, a range, a motion time and an integer
        /// energy amount. NPC_430_L2_Data keeps its own copies, with range 95 instead of 80 and the
        /// rest equal.
        /// </summary>
        public static SafeFloat kapply_silence_cost_time = new SafeFloat(4f);
        public static float kapply_silence_pre_delay = 0.1f;
        public static float kapply_silence_range = 80f;
        public static float kapply_silence_motion_time = 1f;
        public static int kapply_silence_energy = 200;
        public static float kpush_motion_time = 0.4f;

        /// <summary>
        /// Each block of four Vector2 entries lists the corners of one rectangle in texture space,
        /// in the order (minX,minY), (maxX,maxY), (maxX,minY), (minX,maxY). Here 0.65625 −
        /// 0.44140625 = 0.21484375 wide and 0.21679688 − 0.005859375 = 0.2109375 tall. Every frame
        /// in this class has that same size, and the corner order repeats in every block below.
        /// </summary>
        public static readonly Vector2[] kpoison_armor_side_UV_pivot = new Vector2[]
        {
            new Vector2(0.44140625f, 0.005859375f),
            new Vector2(0.65625f, 0.21679688f),
            new Vector2(0.65625f, 0.005859375f),
            new Vector2(0.44140625f, 0.21679688f),
        };

        /// <summary>
        /// new float[1] and new int[1] are zero-filled, so this frame's time list and index list
        /// each hold a single 0, one entry for the one block above.
        /// </summary>
        public static readonly float[] kpoison_armor_side_UV_offset_time_list = new float[1];

        public static readonly int[] kpoison_armor_side_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Two four-corner blocks. The second repeats kpoison_armor_side_UV_pivot exactly, so
        /// moving the side frame on the texture means editing both arrays.
        /// </summary>
        public static readonly Vector2[] kpoison_armor_UV_pivot = new Vector2[]
        {
            new Vector2(0.3515625f, 0.22070312f),
            new Vector2(0.56640625f, 0.43164062f),
            new Vector2(0.56640625f, 0.22070312f),
            new Vector2(0.3515625f, 0.43164062f),
            new Vector2(0.44140625f, 0.005859375f),
            new Vector2(0.65625f, 0.21679688f),
            new Vector2(0.65625f, 0.005859375f),
            new Vector2(0.44140625f, 0.21679688f),
        };

        /// <summary>
        /// Two ascending times, 0 and 0.1, one per four-corner block above.
        /// </summary>
        public static readonly float[] kpoison_armor_UV_offset_time_list = new float[]
        {
            0f, 0.1f
        };

        public static readonly int[] kpoison_armor_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Four blocks. The first equals kmouis_stand_UV_offset, the second and fourth equal
        /// kpoison_armor_side_UV_pivot, and the third equals the first block of
        /// kpoison_armor_UV_pivot. The same frames are written out more than once, so any shift on
        /// the texture must be repeated in every copy.
        /// </summary>
        public static readonly Vector2[] kmoui_active_UV_pivot = new Vector2[]
        {
            new Vector2(0.22265625f, 0.005859375f),
            new Vector2(0.4375f, 0.21679688f),
            new Vector2(0.4375f, 0.005859375f),
            new Vector2(0.22265625f, 0.21679688f),
            new Vector2(0.44140625f, 0.005859375f),
            new Vector2(0.65625f, 0.21679688f),
            new Vector2(0.65625f, 0.005859375f),
            new Vector2(0.44140625f, 0.21679688f),
            new Vector2(0.3515625f, 0.22070312f),
            new Vector2(0.56640625f, 0.43164062f),
            new Vector2(0.56640625f, 0.22070312f),
            new Vector2(0.3515625f, 0.43164062f),
            new Vector2(0.44140625f, 0.005859375f),
            new Vector2(0.65625f, 0.21679688f),
            new Vector2(0.65625f, 0.005859375f),
            new Vector2(0.44140625f, 0.21679688f),
        };

        /// <summary>
        /// Four ascending times, 0, 0.85, 0.9 and 0.975, matching the four blocks above and the
        /// four indices below. Adding a frame means extending all three arrays together so their
        /// counts stay equal.
        /// </summary>
        public static readonly float[] kmoui_active_UV_offset_time_list = new float[]
        {
            0f, 0.85f, 0.9f, 0.975f
        };

        /// <summary>
        /// Indices 0 to 3 name the four blocks in their written order.
        /// </summary>
        public static readonly int[] kmoui_active_UV_pivot_index_list = new int[]
        {
            0, 1, 2, 3
        };

        /// <summary>
        /// A single block with the class's common frame size: 0.21875 − 0.00390625 = 0.21484375
        /// wide and 0.26367188 − 0.052734375 = 0.2109375 tall.
        /// </summary>
        public static readonly Vector2[] kwalk_side_UV_pivot = new Vector2[]
        {
            new Vector2(0.00390625f, 0.052734375f),
            new Vector2(0.21875f, 0.26367188f),
            new Vector2(0.21875f, 0.052734375f),
            new Vector2(0.00390625f, 0.26367188f),
        };

        /// <summary>
        /// One zero time and one zero index, the same zero-filled pattern used by each single-block
        /// frame in this class.
        /// </summary>
        public static readonly float[] kwalk_side_UV_offset_time_list = new float[1];

        public static readonly int[] kwalk_side_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Named _offset rather than _pivot but laid out like the pivot arrays: one four-corner
        /// block, identical to the first block of kmoui_active_UV_pivot.
        /// </summary>
        public static readonly Vector2[] kmouis_stand_UV_offset = new Vector2[]
        {
            new Vector2(0.22265625f, 0.005859375f),
            new Vector2(0.4375f, 0.21679688f),
            new Vector2(0.4375f, 0.005859375f),
            new Vector2(0.22265625f, 0.21679688f),
        };

        public static readonly float[] kmouis_stand_UV_offset_time_list = new float[1];

        public static readonly int[] kmouis_stand_UV_pivot_index_list = new int[1];

        /// <summary>
        /// A single block directly above the first poison armor frame. It shares that frame's left
        /// edge of 0.3515625, and its bottom edge of 0.43554688 sits just over that frame's top
        /// edge of 0.43164062.
        /// </summary>
        public static readonly Vector2[] kmouis_walk_UV_offset = new Vector2[]
        {
            new Vector2(0.3515625f, 0.43554688f),
            new Vector2(0.56640625f, 0.6464844f),
            new Vector2(0.56640625f, 0.43554688f),
            new Vector2(0.3515625f, 0.6464844f),
        };

        public static readonly float[] kmouis_walk_UV_offset_time_list = new float[1];

        public static readonly int[] kmouis_walk_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Same four coordinates as the first block of kpoison_armor_UV_pivot.
        /// </summary>
        public static readonly Vector2[] kr_active_UV_pivot = new Vector2[]
        {
            new Vector2(0.3515625f, 0.22070312f),
            new Vector2(0.56640625f, 0.43164062f),
            new Vector2(0.56640625f, 0.22070312f),
            new Vector2(0.3515625f, 0.43164062f),
        };

        public static readonly float[] kr_active_UV_offset_time_list = new float[1];

        public static readonly int[] kr_active_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Returns 0 for every level. The NPC_430_L2_Data method of the same name instead scales
        /// NPCData.kLevelHp.
        /// </summary>
        public static int GetCurrentMouiNumColumns(int level)
        {
            return 0;
        }

        /// <summary>
        /// Builds every band table afresh and fills slot i of each from element i of its own JSON
        /// array, in one pass. A second call replaces all lists with new ones, so earlier readers
        /// see the new values on their next lookup.
        /// </summary>
        public static void Init(JSONNode data)
        {
            // The count is one more than the stored level count. For example, NUM_NORMAL_LEVELS =
            // 3 gives four slots, indices 0 to 3, so each JSON array needs at least four elements
            // for every band to get its own value.
            int count = data["NUM_NORMAL_LEVELS"].AsInt + 1;
            kLevelList = new SafeList<int>(count);
            kHpValues = new SafeList<float>(count);
            kNormalAttackValues = new SafeList<float>(count);
            kRushAttackValues = new SafeList<float>(count);
            kSneakAttackValues = new SafeList<float>(count);

            kSneakAttackTimeValues = new SafeList<float>(count);

            kTombstoneNumValues = new SafeList<int>(count);
            kTombstoneHpValues = new SafeList<int>(count);
            kTombstoneExistTimeValues = new SafeList<float>(count);

            kSuperAttackValues = new SafeList<float>(count);
            kDiseaseRemovalCDValues = new SafeList<float>(count);

            kHardSkinRatios = new SafeList<float>(count);
            kPosionWayMoveTimeValues = new SafeList<float>(count);
            kStopOverMoveCDValues = new SafeList<float>(count);
            kStopOverAttackValues = new SafeList<float>(count);

            // Filling all fifteen lists at the same index in one loop keeps them parallel. Several
            // fields and keys have different names: kStopOver* reads the SAN_REST_AREA keys,
            // kLevelList reads NORMAL_LEVEL_HARDLEVEL, and kDiseaseRemovalCDValues reads
            // NORMAL_REMOVE_DEBUFF_CD. Search by JSON key when tracing a value back to its data.
            for (int i = 0; i < count; ++i)
            {
                // LevelToIndex treats each entry here as the inclusive upper level of its band, so
                // these values should rise from one slot to the next.
                kLevelList[i] = data["NORMAL_LEVEL_HARDLEVEL"][i].AsInt;
                kHpValues[i] = data["NORMAL_HP_MAX_VALUES"][i].AsFloat;
                kNormalAttackValues[i] = data["NORMAL_NORMAL_ATTACK_VALUE"][i].AsFloat;
                kRushAttackValues[i] = data["NORMAL_RUSH_ATTACK_VALUE"][i].AsFloat;
                kSneakAttackValues[i] = data["NORMAL_SNEAK_DAMANGE_VALUE"][i].AsFloat;
                kSneakAttackTimeValues[i] = data["NORMAL_SNEAK_TIME"][i].AsFloat;
                // Tombstone count and hp are read with AsInt into integer lists, unlike the float
                // tables around them.
                kTombstoneNumValues[i] = data["NORMAL_TOMBSTONE_NUM"][i].AsInt;
                kTombstoneHpValues[i] = data["NORMAL_TOMBSTONE_HP"][i].AsInt;
                kTombstoneExistTimeValues[i] = data["NORMAL_TOMBSTONE_EXIST_TIME"][i].AsFloat;
                kSuperAttackValues[i] = data["NORMAL_SUPER_ATTACK_VALUE"][i].AsFloat;
                kDiseaseRemovalCDValues[i] = data["NORMAL_REMOVE_DEBUFF_CD"][i].AsFloat;
                kHardSkinRatios[i] = data["NORMAL_HARD_SKIN_RATIO"][i].AsFloat;
                kPosionWayMoveTimeValues[i] = data["NORMAL_POSION_WAY_TIME"][i].AsFloat;
                kStopOverMoveCDValues[i] = data["NORMAL_SAN_REST_AREA_CD"][i].AsFloat;
                kStopOverAttackValues[i] = data["NORMAL_SAN_REST_AREA_HIT_VALUE"][i].AsFloat;
            }
        }

        /// <summary>
        /// Maps the level to its band with LevelToIndex and returns that band's hp. Each
        /// GetXxxByLevel method below follows the same two steps against its own table, so every
        /// value for one level comes from the same slot.
        /// </summary>
        public static float GetHpValueByLevel(int level)
        {
            return kHpValues[LevelToIndex(level)];
        }

        /// <summary>
        /// Returns the first slot whose entry is at or above the level. With kLevelList = [10, 20,
        /// 30]: level 5 gives 0, level 20 gives 1 because equality stays in the lower band, level
        /// 21 gives 2, and level 99 runs past every entry and is clamped to 2. Any level at or
        /// below the first entry, zero and negatives included, gives 0. An empty list gives -1.
        /// </summary>
        public static int LevelToIndex(int level)
        {
            // A linear scan, repeated on every getter call, so its cost grows with the number of
            // bands.
            for (int i = 0; i < kLevelList.Length; i++)
            {
                if (level <= kLevelList[i])      // 注意这里是<=
                    return i;
            }
            // Reached only when the level is above every entry. Clamping to the last slot lets
            // such levels reuse the top band's values.
            return kLevelList.Length - 1;
        }

        public static float GetNormalAttackValueByLevel(int level)
        {
            return kNormalAttackValues[LevelToIndex(level)];
        }

        /// <summary>
        /// Uses the same band index as the hp lookup for an equal level, so rush damage and hp
        /// always come from one row of the JSON data.
        /// </summary>
        public static float GetRushAttackValueByLevel(int level)
        {
            return kRushAttackValues[LevelToIndex(level)];
        }

        public static float GetSneakAttackValueByLevel(int level)
        {
            return kSneakAttackValues[LevelToIndex(level)];
        }

        /// <summary>
        /// Sneak time has its own table, separate from the sneak damage in kSneakAttackValues,
        /// though both are read through the same band.
        /// </summary>
        public static float GetSneakAttackTimeByLevel(int level)
        {
            return kSneakAttackTimeValues[LevelToIndex(level)];
        }

        /// <summary>
        /// Returns an integer from the list Init filled with AsInt.
        /// </summary>
        public static int GetTombstoneNumByLevel(int level)
        {
            return kTombstoneNumValues[LevelToIndex(level)];
        }

        public static int GetTombstoneHpByLevel(int level)
        {
            return kTombstoneHpValues[LevelToIndex(level)];
        }

        /// <summary>
        /// The tombstone lifetime is a float, while count and hp beside it are integers.
        /// </summary>
        public static float GetTombstoneExistTimeByLevel(int level)
        {
            return kTombstoneExistTimeValues[LevelToIndex(level)];
        }

        public static float GetSuperAttackValueByLevel(int level)
        {
            return kSuperAttackValues[LevelToIndex(level)];
        }

        public static float GetDiseaseRemovalCDByLevel(int level)
        {
            return kDiseaseRemovalCDValues[LevelToIndex(level)];
        }

        /// <summary>
        /// Reads the ratio loaded from NORMAL_HARD_SKIN_RATIO for the band.
        /// </summary>
        public static float GetHardSkinRatioByLevel(int level)
        {
            return kHardSkinRatios[LevelToIndex(level)];
        }

        public static float GetPosionWayMoveTimeByLevel(int level)
        {
            return kPosionWayMoveTimeValues[LevelToIndex(level)];
        }

        /// <summary>
        /// Reads the table loaded from NORMAL_SAN_REST_AREA_CD. The stop-over name in code and the
        /// rest-area name in the JSON refer to the same column.
        /// </summary>
        public static float GetStopOverMoveCDByLevel(int level)
        {
            return kStopOverMoveCDValues[LevelToIndex(level)];
        }

        /// <summary>
        /// Reads the table loaded from NORMAL_SAN_REST_AREA_HIT_VALUE, paired with the cooldown
        /// above by band.
        /// </summary>
        public static float GetStopOverAttackByLevel(int level)
        {
            return kStopOverAttackValues[LevelToIndex(level)];
        }

        // Members the callers read that the table lacked.
        public static float apfj(int p0) => 1f;
        public static float apfk(int id) => 1f;
        public static int apfl(int id) => 1;
        public static int apfm(int id) => 1;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static SafeInt fre = new SafeInt(1);
        public static SafeFloat frf = new SafeFloat(1f);
        public static SafeFloat frg = new SafeFloat(1f);
        public static SafeFloat frh = new SafeFloat(1f);
        public static float fri = 1f;
        public static float frj = 1f;
        public static SafeFloat frk = new SafeFloat(1f);
        public static float frl = 1f;
        public static float frm = 1f;
        public static float frn = 1f;
        public static SafeFloat fro = new SafeFloat(1f);
        public static float frp = 1f;
        public static float frq = 1f;
        public static float frr = 1f;
        public static float frs = 1f;
        public static float frt = 1f;
        public static float fru = 1f;
        public static float frv = 1f;
        public static SafeFloat frw = new SafeFloat(1f);
        public static int frx = 1;
        public static SafeFloat fry = new SafeFloat(1f);
        public static float frz = 1f;
        public static readonly Vector2[] ftb = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] ftc = NPCData.Levels(1f);
        public static readonly int[] ftd = NPCData.LevelsInt(0);
        public static readonly Vector2[] fte = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] ftf = NPCData.Levels(1f);
        public static readonly int[] ftg = NPCData.LevelsInt(0);
        public static readonly Vector2[] fth = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] fti = NPCData.Levels(1f);
        public static readonly int[] ftj = NPCData.LevelsInt(0);
        public static float ftk(int p0) => 1f;
        public static float ftm(int id) => 1f;
        public static float ftn(int id) => 1f;
        public static float fto(int id) => 1f;
        public static float ftp(int id) => 1f;
        public static float ftq(int id) => 1f;
        public static float ftr(int id) => 1f;
        public static float fts(int id) => 1f;
        public static float ftt(int id) => 1f;
        public static float ftu(int id) => 1f;
        public static float ftv(int id) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }

    /// <summary>
    /// Same band layout and Init as NPC_430_L1_Data, but with its own copies of every list and
    /// constant, so the two classes are loaded and tuned separately. Values that differ include
    /// kCurveHalfWidth (120 against 180), knormal_attack_distance (20 against 15) and
    /// kapply_silence_range (95 against 80).
    /// </summary>
    public static class NPC_430_L2_Data
    {
        /// <summary>
        /// Unlike the zero const of the same name in NPC_430_L1_Data, this is a private static read
        /// by GetCurrentMouiNumColumns. Only this class can change it.
        /// </summary>
        private static float kLevelAdjustment = 100f;

        public static SafeList<int> kLevelList;
        public static SafeList<float> kHpValues;
        public static SafeList<float> kNormalAttackValues;
        public static SafeList<float> kRushAttackValues;
        public static SafeList<float> kSneakAttackValues;
        public static SafeList<float> kSneakAttackTimeValues;
        public static SafeList<int> kTombstoneNumValues;
        public static SafeList<int> kTombstoneHpValues;
        public static SafeList<float> kTombstoneExistTimeValues;
        public static SafeList<float> kSuperAttackValues;
        public static SafeList<float> kDiseaseRemovalCDValues;
        public static SafeList<float> kHardSkinRatios;
        public static SafeList<float> kPosionWayMoveTimeValues;
        public static SafeList<float> kStopOverMoveCDValues;
        public static SafeList<float> kStopOverAttackValues;

        /// <summary>
        /// Multiplies NPCData.kLevelHp at the raw level, not the band from LevelToIndex, by 100 and
        /// truncates toward zero. An entry of 1.25 gives 125, and 0.999 gives 99. The level must be
        /// in range for NPCData.kLevelHp.
        /// </summary>
        public static int GetCurrentMouiNumColumns(int level)
        {
            return (int)(kLevelAdjustment * NPCData.kLevelHp[level]);
        }

        /// <summary>
        /// Reads the same JSON keys as NPC_430_L1_Data.Init, so passing both classes the same node
        /// gives them identical tables. Each class still has to be initialized before its own
        /// getters are used.
        /// </summary>
        public static void Init(JSONNode data)
        {
            int count = data["NUM_NORMAL_LEVELS"].AsInt + 1;
            kLevelList = new SafeList<int>(count);
            kHpValues = new SafeList<float>(count);
            kNormalAttackValues = new SafeList<float>(count);
            kRushAttackValues = new SafeList<float>(count);
            kSneakAttackValues = new SafeList<float>(count);

            kSneakAttackTimeValues = new SafeList<float>(count);

            kTombstoneNumValues = new SafeList<int>(count);
            kTombstoneHpValues = new SafeList<int>(count);
            kTombstoneExistTimeValues = new SafeList<float>(count);

            kSuperAttackValues = new SafeList<float>(count);
            kDiseaseRemovalCDValues = new SafeList<float>(count);

            kHardSkinRatios = new SafeList<float>(count);
            kPosionWayMoveTimeValues = new SafeList<float>(count);
            kStopOverMoveCDValues = new SafeList<float>(count);
            kStopOverAttackValues = new SafeList<float>(count);

            // The single pass keeps all fifteen lists parallel, exactly as in NPC_430_L1_Data.
            for (int i = 0; i < count; ++i)
            {
                kLevelList[i] = data["NORMAL_LEVEL_HARDLEVEL"][i].AsInt;
                kHpValues[i] = data["NORMAL_HP_MAX_VALUES"][i].AsFloat;
                kNormalAttackValues[i] = data["NORMAL_NORMAL_ATTACK_VALUE"][i].AsFloat;
                kRushAttackValues[i] = data["NORMAL_RUSH_ATTACK_VALUE"][i].AsFloat;
                kSneakAttackValues[i] = data["NORMAL_SNEAK_DAMANGE_VALUE"][i].AsFloat;
                kSneakAttackTimeValues[i] = data["NORMAL_SNEAK_TIME"][i].AsFloat;
                kTombstoneNumValues[i] = data["NORMAL_TOMBSTONE_NUM"][i].AsInt;
                kTombstoneHpValues[i] = data["NORMAL_TOMBSTONE_HP"][i].AsInt;
                kTombstoneExistTimeValues[i] = data["NORMAL_TOMBSTONE_EXIST_TIME"][i].AsFloat;
                kSuperAttackValues[i] = data["NORMAL_SUPER_ATTACK_VALUE"][i].AsFloat;
                kDiseaseRemovalCDValues[i] = data["NORMAL_REMOVE_DEBUFF_CD"][i].AsFloat;
                kHardSkinRatios[i] = data["NORMAL_HARD_SKIN_RATIO"][i].AsFloat;
                kPosionWayMoveTimeValues[i] = data["NORMAL_POSION_WAY_TIME"][i].AsFloat;
                kStopOverMoveCDValues[i] = data["NORMAL_SAN_REST_AREA_CD"][i].AsFloat;
                kStopOverAttackValues[i] = data["NORMAL_SAN_REST_AREA_HIT_VALUE"][i].AsFloat;
            }
        }

        /// <summary>
        /// Same band lookup as the L1 class, but against this class's own kLevelList and kHpValues.
        /// </summary>
        public static float GetHpValueByLevel(int level)
        {
            return kHpValues[LevelToIndex(level)];
        }

        /// <summary>
        /// The same first-match scan as in NPC_430_L1_Data: equality stays in the lower band,
        /// levels past the last entry clamp to the last slot, and an empty list gives -1.
        /// </summary>
        public static int LevelToIndex(int level)
        {
            for (int i = 0; i < kLevelList.Length; i++)
            {
                if (level <= kLevelList[i])      // 注意这里是<=
                    return i;
            }
            return kLevelList.Length - 1;
        }

        public static float GetNormalAttackValueByLevel(int level)
        {
            return kNormalAttackValues[LevelToIndex(level)];
        }

        public static float GetRushAttackValueByLevel(int level)
        {
            return kRushAttackValues[LevelToIndex(level)];
        }

        public static float GetSneakAttackValueByLevel(int level)
        {
            return kSneakAttackValues[LevelToIndex(level)];
        }

        public static float GetSneakAttackTimeByLevel(int level)
        {
            return kSneakAttackTimeValues[LevelToIndex(level)];
        }

        public static int GetTombstoneNumByLevel(int level)
        {
            return kTombstoneNumValues[LevelToIndex(level)];
        }

        public static int GetTombstoneHpByLevel(int level)
        {
            return kTombstoneHpValues[LevelToIndex(level)];
        }

        public static float GetTombstoneExistTimeByLevel(int level)
        {
            return kTombstoneExistTimeValues[LevelToIndex(level)];
        }

        public static float GetSuperAttackValueByLevel(int level)
        {
            return kSuperAttackValues[LevelToIndex(level)];
        }

        public static float GetDiseaseRemovalCDByLevel(int level)
        {
            return kDiseaseRemovalCDValues[LevelToIndex(level)];
        }

        public static float GetHardSkinRatioByLevel(int level)
        {
            return kHardSkinRatios[LevelToIndex(level)];
        }

        public static float GetPosionWayMoveTimeByLevel(int level)
        {
            return kPosionWayMoveTimeValues[LevelToIndex(level)];
        }

        public static float GetStopOverMoveCDByLevel(int level)
        {
            return kStopOverMoveCDValues[LevelToIndex(level)];
        }

        public static float GetStopOverAttackByLevel(int level)
        {
            return kStopOverAttackValues[LevelToIndex(level)];
        }

        /// <summary>
        /// Only this 430 class declares a stand motion height. NPC_440_Data and NPC_450_Data use
        /// 100 under the same name.
        /// </summary>
        public const float kMouiStandMotionHeight = 215f;

        public const float kCurveHalfWidth = 120f;
        public const int kCurveStepCount = 60;
        public const int kCurveMaxHistoryCount = 100;
        public const float kStepSpeedFactor = 120f;
        public const float kPrefabScale = 1f;
        public const float kMouiSwitchLoopTime = 866f;
        public const int kMouiNumRows = 5;
        public const float kMouiStandMotionTimeFactor = 0.8f;
        public const float kMouiWalkMotionTimeFactor = 0.1f;

        /// <summary>
        /// As in NPC_430_L1_Data, every motion index is 29, and each time factor matches that class
        /// value for value.
        /// </summary>
        public const int kMouiHeadDropMotionIndex = 29;
        public const float kMouiHeadDropMotionTimeFactor = 0.125f;
        public const int kMouiLocatingMotionIndex = 29;
        public const float kMouiLocatingMotionTimeFactor = 1f;
        public const int kMouiLocatedMotionIndex = 29;
        public const float kMouiLocatedMotionTimeFactor = 99999f;
        public const int kMouiSilenceMotionIndex = 29;
        public const float kMouiSilenceMotionTimeFactor = 0.5f;
        public const int kMouiReflectedMotionIndex = 29;
        public const float kMouiReflectedMotionTimeFactor = 3f;
        public const int kMouiHealedMotionIndex = 29;
        public const float kMouiHealedMotionTimeFactor = 2f;
        public const int kMouiDieMotionIndex = 29;

        /// <summary>
        /// Same 1500 starting value as NPC_430_L1_Data, held in a separate field.
        /// </summary>
        public static SafeInt kmax_hp = new SafeInt(1500);
        /// <summary>
        /// One block here, against two in NPC_430_L1_Data. The frame size is the same: 0.9199219 −
        /// 0.7050781 = 0.2148438 wide, 0.78125 − 0.5703125 = 0.2109375 tall.
        /// </summary>
        public static readonly Vector2[] kpoison_armor_UV_pivot =
        {
            new Vector2(0.7050781f, 0.5703125f),
            new Vector2(0.9199219f, 0.78125f),
            new Vector2(0.9199219f, 0.5703125f),
            new Vector2(0.7050781f, 0.78125f),
        };

        /// <summary>
        /// The zero-filled single-entry time and index lists pair with the one block above.
        /// </summary>
        public static readonly float[] kpoison_armor_UV_offset_time_list = new float[1];

        public static readonly int[] kpoison_armor_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Four blocks. The first matches kmoui_walk_UV_pivot, the second and fourth match
        /// kpoison_armor_UV_pivot, and the third matches kr_active_UV_pivot. Moving any of those
        /// frames means updating the copy here too.
        /// </summary>
        public static readonly Vector2[] kmoui_active_UV_pivot =
        {
            new Vector2(0.48632812f, 0.13476562f),
            new Vector2(0.7011719f, 0.34570312f),
            new Vector2(0.7011719f, 0.13476562f),
            new Vector2(0.48632812f, 0.34570312f),
            new Vector2(0.7050781f, 0.5703125f),
            new Vector2(0.9199219f, 0.78125f),
            new Vector2(0.9199219f, 0.5703125f),
            new Vector2(0.7050781f, 0.78125f),
            new Vector2(0.26757812f, 0.13476562f),
            new Vector2(0.48242188f, 0.34570312f),
            new Vector2(0.48242188f, 0.13476562f),
            new Vector2(0.26757812f, 0.34570312f),
            new Vector2(0.7050781f, 0.5703125f),
            new Vector2(0.9199219f, 0.78125f),
            new Vector2(0.9199219f, 0.5703125f),
            new Vector2(0.7050781f, 0.78125f),
        };

        /// <summary>
        /// Four ascending times, one per block above, matched by the four indices below.
        /// </summary>
        public static readonly float[] kmoui_active_UV_offset_time_list =
        {
            0f, 0.85f, 0.9f, 0.975f
        };

        public static readonly int[] kmoui_active_UV_pivot_index_list =
        {
            0, 1, 2, 3
        };

        /// <summary>
        /// Two blocks: the first matches kr_active_UV_pivot and the second matches
        /// kpoison_armor_UV_pivot.
        /// </summary>
        public static readonly Vector2[] kmouii_active_UV_pivot =
        {
            new Vector2(0.26757812f, 0.13476562f),
            new Vector2(0.48242188f, 0.34570312f),
            new Vector2(0.48242188f, 0.13476562f),
            new Vector2(0.26757812f, 0.34570312f),
            new Vector2(0.7050781f, 0.5703125f),
            new Vector2(0.9199219f, 0.78125f),
            new Vector2(0.9199219f, 0.5703125f),
            new Vector2(0.7050781f, 0.78125f),
        };

        /// <summary>
        /// The bare 0 is an int literal converted to float, so the list holds 0f and 0.1f, one time
        /// per block above.
        /// </summary>
        public static readonly float[] kmouii_active_UV_offset_time_list =
        {
            0, 0.1f
        };

        public static readonly int[] kmouii_active_UV_pivot_index_list = new int[1];

        /// <summary>
        /// A single block at the top of the texture, with its upper edge at 0.99609375.
        /// </summary>
        public static readonly Vector2[] kmouis_UV_pivot = new Vector2[]
        {
            new Vector2(0.4921875f, 0.78515625f),
            new Vector2(0.70703125f, 0.99609375f),
            new Vector2(0.70703125f, 0.78515625f),
            new Vector2(0.4921875f, 0.99609375f),
        };

        public static readonly float[] kmouis_UV_offset_time_list = new float[1];

        public static readonly int[] kmouis_UV_pivot_index_list = new int[1];

        public static readonly Vector2[] kmoui_walk_UV_pivot = new Vector2[]
        {
            new Vector2(0.48632812f, 0.13476562f),
            new Vector2(0.7011719f, 0.34570312f),
            new Vector2(0.7011719f, 0.13476562f),
            new Vector2(0.48632812f, 0.34570312f),
        };

        public static readonly float[] kmoui_walk_UV_offset_time_list = new float[1];

        public static readonly int[] kmoui_walk_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Sits right of kmouis_UV_pivot on the same row, with the same y range from 0.78515625 to
        /// 0.99609375. It starts at x 0.7109375, just past that frame's right edge at 0.70703125.
        /// </summary>
        public static readonly Vector2[] kr_UV_pivot = new Vector2[]
        {
            new Vector2(0.7109375f, 0.78515625f),
            new Vector2(0.92578125f, 0.99609375f),
            new Vector2(0.92578125f, 0.78515625f),
            new Vector2(0.7109375f, 0.99609375f),
        };

        public static readonly float[] kr_UV_offset_time_list = new float[1];

        public static readonly int[] kr_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Same coordinates as the third block of kmoui_active_UV_pivot and the first block of
        /// kmouii_active_UV_pivot.
        /// </summary>
        public static readonly Vector2[] kr_active_UV_pivot =
        {
            new Vector2(0.26757812f, 0.13476562f),
            new Vector2(0.48242188f, 0.34570312f),
            new Vector2(0.48242188f, 0.13476562f),
            new Vector2(0.26757812f, 0.34570312f),
        };

        public static readonly float[] kr_active_UV_offset_time_list = new float[1];
        public static readonly int[] kr_active_UV_pivot_index_list = new int[1];

        /// <summary>
        /// The climb and march speeds equal those in NPC_430_L1_Data but are separate fields, so
        /// changing one class leaves the other alone.
        /// </summary>
        public static SafeFloat kclimb_speed = new SafeFloat(0.03f);
        public static SafeFloat kclimb_tile_speed = new SafeFloat(2f);
        public static SafeFloat kmarch_speed = new SafeFloat(0.15f);
        public static float knormal_attack_distance = 20f;
        public static float knormal_attack_range = 80f;
        public static SafeFloat knormal_attack_preDelay = new SafeFloat(5f);
        public static float krush_attack_distance = 20f;
        public static float krush_attack_range = 50f;
        public static SafeFloat krush_attack_preDelay = new SafeFloat(10f);
        public static float knormal_attack_heavy_factor = 300f;
        public static SafeFloat ksuper_attack_preDelay = new SafeFloat(3f);
        public static float ksuper_attack_distance = 80f;
        public static float ksuper_attack_range = 20f;
        public static float ksuper_attack_angle = 80f;
        public static float ksuper_attack_super_attack_factor = 300f;
        public static SafeFloat kapply_silence_cost_time = new SafeFloat(4f);
        public static float kapply_silence_pre_delay = 0.1f;
        public static float kapply_silence_range = 95f;
        public static float kapply_silence_motion_time = 1f;
        /// <summary>
        /// The energy amount is an integer, unlike the float silence settings above it.
        /// </summary>
        public static int kapply_silence_energy = 200;

        // Members the callers read that the table lacked.
        public static float apfn(int p0) => 1f;
        public static float apfo(int levelID) => 1f;
        public static int apfp(int levelID) => 1;
        public static int apfq(int levelID) => 1;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static SafeInt fuu = new SafeInt(1);
        public static SafeFloat fuv = new SafeFloat(1f);
        public static SafeFloat fuw = new SafeFloat(1f);
        public static SafeFloat fux = new SafeFloat(1f);
        public static float fuy = 1f;
        public static float fuz = 1f;
        public static SafeFloat fva = new SafeFloat(1f);
        public static float fvb = 1f;
        public static float fvc = 1f;
        public static float fvd = 1f;
        public static SafeFloat fve = new SafeFloat(1f);
        public static float fvf = 1f;
        public static float fvg = 1f;
        public static float fvh = 1f;
        public static float fvi = 1f;
        public static float fvj = 1f;
        public static float fvk = 1f;
        public static float fvl = 1f;
        public static SafeFloat fvm = new SafeFloat(1f);
        public static int fvn = 1;
        public static SafeFloat fvo = new SafeFloat(1f);
        public static readonly Vector2[] fwq = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] fwr = NPCData.Levels(1f);
        public static readonly int[] fws = NPCData.LevelsInt(0);
        public static readonly Vector2[] fwt = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] fwu = NPCData.Levels(1f);
        public static readonly int[] fwv = NPCData.LevelsInt(0);
        public static readonly Vector2[] fww = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] fwx = NPCData.Levels(1f);
        public static readonly int[] fwy = NPCData.LevelsInt(0);
        public static float fwz(int p0) => 1f;
        public static float fxb(int levelID) => 1f;
        public static float fxc(int levelID) => 1f;
        public static float fxd(int levelID) => 1f;
        public static float fxe(int levelID) => 1f;
        public static float fxf(int levelID) => 1f;
        public static float fxg(int levelID) => 1f;
        public static float fxh(int levelID) => 1f;
        public static float fxi(int levelID) => 1f;
        public static float fxj(int levelID) => 1f;
        public static float fxk(int levelID) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }

    /// <summary>
    /// Computes its values instead of loading them, and has no Init or band lookup. Each getter
    /// either returns a private factor unchanged or multiplies it by an entry of a shared NPCData
    /// per-level array, using the level directly as the index.
    /// </summary>
    public static class NPC_440_Data
    {
        /// <summary>
        /// Private mutable factors read only by this class's getters. NPC_450_Data keeps its own
        /// set with several different values, for example step 100 against 140 and level 10 against
        /// 12.
        /// </summary>
        private static float kStepDistanceAdjustment = 140f;
        private static float kAttackDamageAdjustment = 0.666666f;
        private static float kLevelAdjustment = 12f;
        private static float kSuperAttackAdjustment = 3f;
        private static float kNormalAttackDistanceAdjustment = 15f;
        private static float kSuperAttackPowerAdjustment = 25f;
        private static float kRushAttackRangeAdjustment = 10f;
        private static float kApplySilenceAttackRangeAdjustment = 20f;

        /// <summary>
        /// 140 times NPCData.kLevelStepDistance[level]; an entry of 0.5 gives 70. The level is used
        /// directly as the index, so it must be in range for that array.
        /// </summary>
        public static float GetStepDistance(int level)
        {
            return kStepDistanceAdjustment * NPCData.kLevelStepDistance[level];
        }

        /// <summary>
        /// Returns 0.666666 for every level.
        /// </summary>
        public static float GetAttackDamage(int level)
        {
            return kAttackDamageAdjustment;
        }

        /// <summary>
        /// 12 times NPCData.kLevelHp[level], truncated toward zero. An entry of 2.5 gives 30, and
        /// 0.09 gives 1 because 12 × 0.09 = 1.08.
        /// </summary>
        public static int GetTombstoneNum(int level)
        {
            return (int)(kLevelAdjustment * NPCData.kLevelHp[level]);
        }

        /// <summary>
        /// Returns 3 for every level.
        /// </summary>
        public static float GetSuperAttack(int level)
        {
            return kSuperAttackAdjustment;
        }

        /// <summary>
        /// 15 times NPCData.kLevelShieldYDelta[level]. GetSuperAttackPower reads the same entry
        /// with factor 25, so for one level the two stay in a 15:25 ratio; an entry of 2 gives 30
        /// and 50.
        /// </summary>
        public static float GetNormalAttackDistance(int level)
        {
            return kNormalAttackDistanceAdjustment * NPCData.kLevelShieldYDelta[level];
        }

        public static float GetSuperAttackPower(int level)
        {
            return kSuperAttackPowerAdjustment * NPCData.kLevelShieldYDelta[level];
        }

        /// <summary>
        /// Returns 10 for every level.
        /// </summary>
        public static float GetRushAttackRange(int level)
        {
            return kRushAttackRangeAdjustment;
        }

        /// <summary>
        /// Returns 20 for every level.
        /// </summary>
        public static float GetApplySilenceAttackRange(int level)
        {
            return kApplySilenceAttackRangeAdjustment;
        }

        /// <summary>
        /// The stand and appear heights are both 100, and NPC_450_Data uses the same values.
        /// </summary>
        public const float kMouiStandMotionHeight = 100f;

        public const float kMouiAppearMotionHeight = 100f;

        public const float kTargetPlanetHalfWidth = 120f;
        public const float kMouiScaleChangeFactor = 1f;
        public const float kMouiSwitchLoopTime = 866f;
        public const int kMouiNumColumns = 60;
        public const int kTombstoneHp = 100;
        public const float kNormalAttackHeavyFactor = 300f;
        public const float kSuperAttackFactor = 500f;
        public const float kRushAttackDistance = 80f;
        public const float kRushSpeedFactor = 1.55f;
        /// <summary>
        /// Normal attack power is 900 here and 700 in NPC_450_Data. Apart from this value and the
        /// motion indices (22 here, 18 there), the constants of the two classes are equal.
        /// </summary>
        public const float kNormalAttackPower = 900f;
        public const float kSuperAttackMaxPower = 2400f;
        public const float kMouiStandMotionTimeFactor = 0.8f;
        public const float kApplySilenceAttackDistance = 50f;
        public const float kApplySilenceCostTime = 2.7f;
        public const float kApplySilencePlayerStepDistance = 500f;
        public const float kPushDistance = 150f;
        public const int kApplySilenceEnergy = 150;
        public const float kMouiLocatedShrankScale = 0.5f;
        public const float kNormalAttackPreDelay = 3f;
        public const float kRushAttackPreDelay = 0.04f;
        public const float kApplySilencePreDelay = 3f;
        public const float kMouiWalkMotionTimeFactor = 0.1f;
        /// <summary>
        /// Every motion index in this class is 22, so these states all name one motion entry and
        /// differ only by their time factors.
        /// </summary>
        public const int kMouiHeadDropMotionIndex = 22;
        public const float kMouiHeadDropMotionTimeFactor = 0.125f;
        public const int kMouiLocatingMotionIndex = 22;
        public const float kMouiLocatingMotionTimeFactor = 1f;
        public const int kMouiLocatedMotionIndex = 22;
        public const float kMouiLocatedMotionTimeFactor = 99999f;
        public const int kMouiSilenceMotionIndex = 22;
        /// <summary>
        /// The silence time factor is 2.67 here, against 0.5 in both 430 classes.
        /// </summary>
        public const float kMouiSilenceMotionTimeFactor = 2.67f;
        public const int kMouiReflectedMotionIndex = 22;
        /// <summary>
        /// A single block with a frame size of 0.640625 − 0.32421875 = 0.31640625 wide and
        /// 0.6640625 − 0.3359375 = 0.328125 tall. This size is shared by every frame in this class
        /// and is larger than the 430 frames.
        /// </summary>
        public static readonly Vector2[] kmoui_weak_UV_pivot_list = new Vector2[]
        {
            new Vector2(0.32421875f, 0.3359375f),
            new Vector2(0.640625f, 0.6640625f),
            new Vector2(0.640625f, 0.3359375f),
            new Vector2(0.32421875f, 0.6640625f),
        };

        public static readonly float[] kmoui_weak_UV_offset_time_list = new float[1];

        public static readonly int[] kmoui_weak_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Two blocks: the first sits at the top centre of the texture and the second at the
        /// bottom-left corner.
        /// </summary>
        public static readonly Vector2[] kmoui_active_UV_pivot = new Vector2[]
        {
            new Vector2(0.32421875f, 0.66796875f),
            new Vector2(0.640625f, 0.99609375f),
            new Vector2(0.640625f, 0.66796875f),
            new Vector2(0.32421875f, 0.99609375f),
            new Vector2(0.00390625f, 0.00390625f),
            new Vector2(0.3203125f, 0.33203125f),
            new Vector2(0.3203125f, 0.00390625f),
            new Vector2(0.00390625f, 0.33203125f),
        };

        /// <summary>
        /// Two times, 0 and 0.1, one per block above.
        /// </summary>
        public static readonly float[] kmoui_active_UV_offset_time_list = new float[]
        {
            0,
            0.1f
        };

        public static readonly int[] kmoui_active_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Four blocks that are the two kmoui_active_UV_pivot blocks written twice in a row.
        /// Editing either frame means changing all three copies here and the one in
        /// kmoui_active_UV_pivot.
        /// </summary>
        public static readonly Vector2[] kmouiii_active_UV_pivot_list = new Vector2[]
        {
            new Vector2(0.32421875f, 0.66796875f),
            new Vector2(0.640625f, 0.99609375f),
            new Vector2(0.640625f, 0.66796875f),
            new Vector2(0.32421875f, 0.99609375f),
            new Vector2(0.00390625f, 0.00390625f),
            new Vector2(0.3203125f, 0.33203125f),
            new Vector2(0.3203125f, 0.00390625f),
            new Vector2(0.00390625f, 0.33203125f),
            new Vector2(0.32421875f, 0.66796875f),
            new Vector2(0.640625f, 0.99609375f),
            new Vector2(0.640625f, 0.66796875f),
            new Vector2(0.32421875f, 0.99609375f),
            new Vector2(0.00390625f, 0.00390625f),
            new Vector2(0.3203125f, 0.33203125f),
            new Vector2(0.3203125f, 0.00390625f),
            new Vector2(0.00390625f, 0.33203125f),
        };

        /// <summary>
        /// Four ascending times, matched by indices 0 to 3 below.
        /// </summary>
        public static readonly float[] kmouiii_active_UV_offset_time_list = new float[]
        {
            0,
            0.85f,
            0.9f,
            0.975f
        };

        public static readonly int[] kmouiii_active_UV_pivot_index_list = new int[]
        {
            0,
            1,
            2,
            3
        };

        /// <summary>
        /// A single block in the top-left corner, with y running from 0.66796875 to 0.99609375.
        /// </summary>
        public static readonly Vector2[] kmouis_UV_pivot_list = new Vector2[]
        {
            new Vector2(0.00390625f, 0.66796875f),
            new Vector2(0.3203125f, 0.99609375f),
            new Vector2(0.3203125f, 0.66796875f),
            new Vector2(0.00390625f, 0.99609375f),
        };

        public static readonly float[] kmouis_UV_offset_time_list = new float[1];

        public static readonly int[] kmouis_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Sits left of kmoui_weak_UV_pivot on the same row, with y running from 0.3359375 to
        /// 0.6640625.
        /// </summary>
        public static readonly Vector2[] kmouii_weak_UV_pivot_list = new Vector2[]
        {
            new Vector2(0.00390625f, 0.3359375f),
            new Vector2(0.3203125f, 0.6640625f),
            new Vector2(0.3203125f, 0.3359375f),
            new Vector2(0.00390625f, 0.6640625f),
        };

        public static readonly float[] kmouii_weak_UV_offset_time_list = new float[1];

        /// <summary>
        /// Holds a single 0, the same contents as the zero-filled new int[1] used elsewhere.
        /// </summary>
        public static readonly int[] kmouii_weak_UV_pivot_index_list = new int[]
        {
            0
        };

        // Members the callers read that the table lacked.
        public static float apfr(int p0) => 1f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static float fzp(int p0) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }

    /// <summary>
    /// Same getters and constant names as NPC_440_Data, with its own private factors. Callers that
    /// switch between the two classes get the same formulas with different multipliers.
    /// </summary>
    public static class NPC_450_Data
    {
        /// <summary>
        /// Factors that differ from NPC_440_Data: step 100, level 10, super attack 2, super attack
        /// power 20 and rush range 15.
        /// </summary>
        private static float kStepDistanceAdjustment = 100f;
        private static float kAttackDamageAdjustment = 0.666666f;
        private static float kLevelAdjustment = 10f;
        private static float kSuperAttackAdjustment = 2f;
        private static float kNormalAttackDistanceAdjustment = 15f;
        private static float kSuperAttackPowerAdjustment = 20f;
        private static float kRushAttackRangeAdjustment = 15f;
        private static float kApplySilenceAttackRangeAdjustment = 20f;

        /// <summary>
        /// 100 times NPCData.kLevelStepDistance[level]; an entry of 0.5 gives 50.
        /// </summary>
        public static float GetStepDistance(int level)
        {
            return kStepDistanceAdjustment * NPCData.kLevelStepDistance[level];
        }

        public static float GetAttackDamage(int level)
        {
            return kAttackDamageAdjustment;
        }

        public static int GetTombstoneNum(int level)
        {
            // 10 times NPCData.kLevelHp[level], truncated toward zero; an entry of 2.5 gives 25.
            return (int)(kLevelAdjustment * NPCData.kLevelHp[level]);
        }

        public static float GetSuperAttack(int level)
        {
            return kSuperAttackAdjustment;
        }

        public static float GetNormalAttackDistance(int level)
        {
            // 15 times NPCData.kLevelShieldYDelta[level], the same as NPC_440_Data; an entry of 2
            // gives 30.
            return kNormalAttackDistanceAdjustment * NPCData.kLevelShieldYDelta[level];
        }

        public static float GetSuperAttackPower(int level)
        {
            // 20 times the same shield entry; an entry of 2 gives 40. For one level this keeps a
            // 15:20 ratio with the normal attack distance.
            return kSuperAttackPowerAdjustment * NPCData.kLevelShieldYDelta[level];
        }

        public static float GetRushAttackRange(int level)
        {
            return kRushAttackRangeAdjustment;
        }

        public static float GetApplySilenceAttackRange(int level)
        {
            return kApplySilenceAttackRangeAdjustment;
        }

        public const float kMouiStandMotionHeight = 100f;

        public const float kMouiAppearMotionHeight = 100f;
        public const float kTargetPlanetHalfWidth = 120f;

        public const float kMouiScaleChangeFactor = 1f;
        public const float kMouiSwitchLoopTime = 866f;
        public const int kMouiNumColumns = 60;
        public const int kTombstoneHp = 100;
        public const float kNormalAttackHeavyFactor = 300f;
        public const float kSuperAttackFactor = 500f;
        public const float kRushAttackDistance = 80f;
        public const float kRushSpeedFactor = 1.55f;
        /// <summary>
        /// 700 here, against 900 in NPC_440_Data.
        /// </summary>
        public const float kNormalAttackPower = 700f;
        public const float kSuperAttackMaxPower = 2400f;
        public const float kMouiStandMotionTimeFactor = 0.8f;
        public const float kApplySilenceAttackDistance = 50f;
        public const float kApplySilenceCostTime = 2.7f;
        public const float kApplySilencePlayerStepDistance = 500f;
        public const float kPushDistance = 150f;
        public const int kApplySilenceEnergy = 150;
        public const float kMouiLocatedShrankScale = 0.5f;
        public const float kNormalAttackPreDelay = 3f;
        public const float kRushAttackPreDelay = 0.04f;
        public const float kApplySilencePreDelay = 3f;
        public const float kMouiWalkMotionTimeFactor = 0.1f;
        /// <summary>
        /// Every motion index in this class is 18.
        /// </summary>
        public const int kMouiHeadDropMotionIndex = 18;
        public const float kMouiHeadDropMotionTimeFactor = 0.125f;
        public const int kMouiLocatingMotionIndex = 18;
        public const float kMouiLocatingMotionTimeFactor = 1f;
        public const int kMouiLocatedMotionIndex = 18;
        public const float kMouiLocatedMotionTimeFactor = 99999f;
        public const int kMouiSilenceMotionIndex = 18;
        public const float kMouiSilenceMotionTimeFactor = 2.67f;
        public const int kMouiReflectedMotionIndex = 18;
        /// <summary>
        /// A single block with a frame size of 0.65234375 − 0.33007812 = 0.32226563 wide and
        /// 0.66015625 − 0.328125 = 0.33203125 tall, the size shared by this class's frames.
        /// </summary>
        public static readonly Vector2[] kmoui_weak_UV_pivot_list = new Vector2[]
        {
            new Vector2(0.33007812f, 0.328125f),
            new Vector2(0.65234375f, 0.66015625f),
            new Vector2(0.65234375f, 0.328125f),
            new Vector2(0.33007812f, 0.66015625f),
        };

        public static readonly float[] kmoui_weak_UV_offset_time_list = new float[1];

        public static readonly int[] kmoui_weak_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Two blocks: the first starts at the left edge in the middle row, and the second sits at
        /// the top-right corner.
        /// </summary>
        public static readonly Vector2[] kmoui_active_UV_pivot = new Vector2[]
        {
            new Vector2(0.00390625f, 0.328125f),
            new Vector2(0.32617188f, 0.66015625f),
            new Vector2(0.32617188f, 0.328125f),
            new Vector2(0.00390625f, 0.66015625f),
            new Vector2(0.65625f, 0.6640625f),
            new Vector2(0.9785156f, 0.99609375f),
            new Vector2(0.9785156f, 0.6640625f),
            new Vector2(0.65625f, 0.99609375f),
        };

        public static readonly float[] kmoui_active_UV_offset_time_list = new float[]
        {
            0,
            0.1f
        };

        public static readonly int[] kmoui_active_UV_pivot_index_list = new int[1];

        /// <summary>
        /// The two kmoui_active_UV_pivot blocks written twice in a row, giving four blocks to match
        /// the four times and indices below.
        /// </summary>
        public static readonly Vector2[] kmouiii_active_UV_pivot_list = new Vector2[]
        {
            new Vector2(0.00390625f, 0.328125f),
            new Vector2(0.32617188f, 0.66015625f),
            new Vector2(0.32617188f, 0.328125f),
            new Vector2(0.00390625f, 0.66015625f),
            new Vector2(0.65625f, 0.6640625f),
            new Vector2(0.9785156f, 0.99609375f),
            new Vector2(0.9785156f, 0.6640625f),
            new Vector2(0.65625f, 0.99609375f),
            new Vector2(0.00390625f, 0.328125f),
            new Vector2(0.32617188f, 0.66015625f),
            new Vector2(0.32617188f, 0.328125f),
            new Vector2(0.00390625f, 0.66015625f),
            new Vector2(0.65625f, 0.6640625f),
            new Vector2(0.9785156f, 0.99609375f),
            new Vector2(0.9785156f, 0.6640625f),
            new Vector2(0.65625f, 0.99609375f),
        };

        public static readonly float[] kmouiii_active_UV_offset_time_list = new float[]
        {
            0,
            0.85f,
            0.9f,
            0.975f
        };

        public static readonly int[] kmouiii_active_UV_pivot_index_list = new int[]
        {
            0,
            1,
            2,
            3
        };

        /// <summary>
        /// A single block in the top-left corner, directly above the first block of
        /// kmoui_active_UV_pivot.
        /// </summary>
        public static readonly Vector2[] kmouis_UV_pivot_list = new Vector2[]
        {
            new Vector2(0.00390625f, 0.6640625f),
            new Vector2(0.32617188f, 0.99609375f),
            new Vector2(0.32617188f, 0.6640625f),
            new Vector2(0.00390625f, 0.99609375f),
        };

        public static readonly float[] kmouis_UV_offset_time_list = new float[1];

        public static readonly int[] kmouis_UV_pivot_index_list = new int[1];

        /// <summary>
        /// Sits above kmoui_weak_UV_pivot with the same x range, from 0.33007812 to 0.65234375.
        /// </summary>
        public static readonly Vector2[] kmouii_weak_UV_pivot_list = new Vector2[]
        {
            new Vector2(0.33007812f, 0.6640625f),
            new Vector2(0.65234375f, 0.99609375f),
            new Vector2(0.65234375f, 0.6640625f),
            new Vector2(0.33007812f, 0.99609375f),
        };

        public static readonly float[] kmouii_weak_UV_offset_time_list = new float[1];

        public static readonly int[] kmouii_weak_UV_pivot_index_list = new int[]
        {
            0
        };

        // Members the callers read that the table lacked.
        public static float apfs(int p0) => 1f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static float gca(int p0) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }

    /// <summary>
    /// A non-static class holding only constants. Constants are static, so callers read them
    /// through the class name without creating an instance.
    /// </summary>
    public class NPC_460_Base_Data
    {
        /// <summary>
        /// Two separate hp caps, 260 and 300. Nothing here combines them.
        /// </summary>
        public const int kOutlookMaxHp = 260;
        public const int kInnsideMaxHp = 300;
        public const float kMaxSwitchTime = 0.8f;
        /// <summary>
        /// Row counts per state range from 4 for weak to 8 for die. Outlook and normal share 5, and
        /// bad and mini share 7.
        /// </summary>
        public const int kMouiNumRowsWeak = 4;
        public const int kMouiNumRowsOutlook = 5;
        public const int kMouiNumRowsNormal = 5;
        public const int kMouiNumRowsFragile = 6;
        public const int kMouiNumRowsBad = 7;
        public const int kMouiNumRowsMini = 7;
        public const int kMouiNumRowsDie = 8;
    }
}
