/*
 * Holds the tuning data for a lava-breathing NPC type: documented constants for ground spikes,
 * falling, arena radius, bullets, the safe zone, stomp angles and interview timing, sprite UV and
 * frame tables for four animation states, level-scaled combat stats, and per-preset values loaded
 * from JSON. Combat stats multiply private bases by per-level multipliers from NPCData arrays.
 * Preset values are filled into parallel lists by LoadPresets, while Setup stores the id-to-slot
 * map and two float settings; each preset getter turns an id into a slot through GetPresetIndex
 * before indexing. All fields are static, so every caller sees the same data and a repeated load
 * or setup overwrites it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public static class NPC_390_Data
    {
        /// <summary>
        /// 地刺功能人形拟真间距
        /// </summary>
		public const float GroundSpikeSpacing = 70f;

        /// <summary>
        /// 地刺功能人形拟真半边宽
        /// </summary>
		public const float GroundSpikeHalfWidth = 80f;

        /// <summary>
        /// 地刺功能人形拟真圆心到最后一个能量块距离
        /// </summary>
		public const float GroundSpikeLastBlockDistance = 120f;

        /// <summary>
        /// 残血阈值
        /// </summary>
		public const float LowHpThreshold = 1f;

        /// <summary>
        /// 一阶段怪物子红移速度
        /// </summary>
		public const float PhaseOneBulletSpeed = 866f;

        /// <summary>
        /// 开始下落的高度
        /// </summary>
		public const float FallStartHeight = 2800f;

        /// <summary>
        /// 下落的高度差
        /// </summary>
		public const float FallHeightDelta = 500f;

        /// <summary>
        /// 怪物场地半径
        /// </summary>
		public const float ArenaRadius = 100f;

        /// <summary>
        /// 怪物子弹起始加速速度
        /// </summary>
		public const float BulletStartAcceleration = 0.4f;

        /// <summary>
        /// 怪物子弹加速时间 s
        /// </summary>
		public const float BulletAccelerationTime = 2f;

        /// <summary>
        /// 特殊球距离圆心的距离
        /// </summary>
		public const float SpecialBallDistance = 90f;

        /// <summary>
        /// 特殊球子弹影响半径
        /// </summary>
		public const float SpecialBallRadius = 45f;

        /// <summary>
        /// 安全区域半径
        /// </summary>
		public const float SafeZoneRadius = 100f;

        /// <summary>
        /// 缩圈速度 m/s
        /// </summary>
		public const float ShrinkSpeed = 0.8f;

        /// <summary>
        /// 安全区域模式倒计时缩圈时间  s
        /// </summary>
		public const int SafeZoneShrinkCountdown = 60;

        /// <summary>
        /// 熔浆怪下落的速度
        /// </summary>
		public const float LavaFallSpeed = 0.3f;

        /// <summary>
        /// 怪物子弹碰撞距离
        /// </summary>
		public const float BulletHitDistance = 20f;

        /// <summary>
        /// 正常倒计时锁黑暗区时间 s
        /// </summary>
		public const int DarkZoneCountdown = 100;

        /// <summary>
        /// 采访cd 第一次间隔时间 s
        /// </summary>
		public const float InterviewFirstDelay = 3f;

        /// <summary>
        /// 采访cd 第一次采访的间隔时间 s
        /// </summary>
		public const float InterviewFirstInterval = 3f;

        /// <summary>
        /// 采访cd 非第一次采访的间隔时间 s
        /// </summary>
		public const float InterviewInterval = 2.5f;

        /// <summary>
        /// 脚踩效果：（单位顺时针旋转角度）每个玩家在相同位置永久的偏离角度值
        /// </summary>
		public const float StompAnglePerPlayer = 10f;

        /// <summary>
        /// 脚踩效果：（单位顺时针旋转角度）永久的偏离角度上限
        /// </summary>
		public const float StompAngleLimit = 20f;

        /// <summary>
        /// Base values multiplied by per-level factors in GetSpeed, GetAttack, GetSkillAttack and
        /// GetCount.
        /// </summary>
        private const float SpeedBase = 160f;

        private const float AttackBase = 8f;

        private const float SkillAttackBase = 40f;

        /// <summary>
        /// Handed back by GetAttackRatio regardless of level.
        /// </summary>
        private const float AttackRatio = 0.33333f;

        /// <summary>
        /// Empty until Setup, so every id resolves to slot 0 at first; Setup stores the caller's
        /// dictionary by reference, not a copy.
        /// </summary>
        private static Dictionary<int, int> presetIndexById = new Dictionary<int, int>();

        private const float CountBase = 6f;

        /// <summary>
        /// Per-frame time and frame count for each of the four states; state 3's frame time is much
        /// larger than the rest.
        /// </summary>
        public const float State0FrameTime = 0.1f;

        public const int State0FrameCount = 8;

        public const float State1FrameTime = 0.125f;

        public const int State1FrameCount = 8;

        public const float State2FrameTime = 1f;

        public const int State2FrameCount = 8;

        public const float State3FrameTime = 99999f;

        public const int State3FrameCount = 8;

        /// <summary>
        /// One rectangle listed as (minU, minV), (maxU, maxV), (maxU, minV), (minU, maxV); every
        /// rectangle in the other state tables uses the same corner order.
        /// </summary>
        public static readonly Vector2[] State0Uvs = {
            new Vector2(0.7363281f, 0.29101562f),
            new Vector2(0.9921875f, 0.5234375f),
            new Vector2(0.9921875f, 0.29101562f),
            new Vector2(0.7363281f, 0.5234375f)
        };

        /// <summary>
        /// Single zero entries: state 0 starts frame 0 at time 0 and has no other frame.
        /// </summary>
        public static readonly float[] State0Times = new float[1];

        public static readonly int[] State0Frames = new int[1];

        /// <summary>
        /// Two rectangles of four vectors each, matching the two entries of State1Times and
        /// State1Frames.
        /// </summary>
        public static readonly Vector2[] State1Uvs = {
            new Vector2(0.7363281f, 0.52734375f),
            new Vector2(0.9921875f, 0.7597656f),
            new Vector2(0.9921875f, 0.52734375f),
            new Vector2(0.7363281f, 0.7597656f),
            new Vector2(0.7363281f, 0.7636719f),
            new Vector2(0.9921875f, 0.99609375f),
            new Vector2(0.9921875f, 0.7636719f),
            new Vector2(0.7363281f, 0.99609375f)
        };

        /// <summary>
        /// Paired by index with State1Frames: frame 0 from time 0, frame 1 from 0.1.
        /// </summary>
        public static readonly float[] State1Times = {
            0f,
            0.1f
        };

        public static readonly int[] State1Frames = {
            0,
            1
        };

        /// <summary>
        /// Four rectangles for the four entries of State2Frames; the first is unique to this table,
        /// the second and fourth equal State1Uvs' second rectangle, and the third equals its first.
        /// </summary>
        public static readonly Vector2[] State2Uvs = {
            new Vector2(0.4765625f, 0.23242188f),
            new Vector2(0.7324219f, 0.46484375f),
            new Vector2(0.7324219f, 0.23242188f),
            new Vector2(0.4765625f, 0.46484375f),
            new Vector2(0.7363281f, 0.7636719f),
            new Vector2(0.9921875f, 0.99609375f),
            new Vector2(0.9921875f, 0.7636719f),
            new Vector2(0.7363281f, 0.99609375f),
            new Vector2(0.7363281f, 0.52734375f),
            new Vector2(0.9921875f, 0.7597656f),
            new Vector2(0.9921875f, 0.52734375f),
            new Vector2(0.7363281f, 0.7597656f),
            new Vector2(0.7363281f, 0.7636719f),
            new Vector2(0.9921875f, 0.99609375f),
            new Vector2(0.9921875f, 0.7636719f),
            new Vector2(0.7363281f, 0.99609375f)
        };

        /// <summary>
        /// Ascending start times matched by index to State2Frames, so frame 1 begins at 0.85 and
        /// frame 3 at 0.975.
        /// </summary>
        public static readonly float[] State2Times = {
            0f,
            0.85f,
            0.9f,
            0.975f
        };

        public static readonly int[] State2Frames = {
            0,
            1,
            2,
            3
        };

        /// <summary>
        /// A single rectangle for state 3, matched by the single zero entries in the two arrays
        /// below.
        /// </summary>
        public static readonly Vector2[] State3Uvs = {
            new Vector2(0.21679688f, 0.23242188f),
            new Vector2(0.47265625f, 0.46484375f),
            new Vector2(0.47265625f, 0.23242188f),
            new Vector2(0.21679688f, 0.46484375f)
        };

        public static readonly float[] State3Times = new float[1];

        public static readonly int[] State3Frames = new int[1];

        /// <summary>
        /// Parallel per-preset lists indexed by slot; all six stay null until LoadPresets, so
        /// reading one earlier throws a NullReferenceException.
        /// </summary>
        private static SafeList<float> lavaBreathCds;

        private static SafeList<int> lavaBreathNums;

        private static SafeList<float> lavaBreathAttackRanges;

        private static SafeList<float> abuseWeights;

        private static SafeList<float> lavaBreathSuperCds;

        private static SafeList<bool> lavaBreathSuperSwitches;

        /// <summary>
        /// Set only through Setup and read back by the two setting getters; 0 until Setup runs.
        /// </summary>
        private static float firstSetting;

        private static float secondSetting;

        /// <summary>
        /// For NPCData.bxj[level] equal to 2, the speed is 160 * 2 = 320.
        /// </summary>
        public static float GetSpeed(int level)
        {
            return SpeedBase * NPCData.bxj[level];
        }

        /// <summary>
        /// GetAttack and GetSkillAttack share the bxk factor, so at any level the skill attack is
        /// five times the normal attack (40 against 8 base).
        /// </summary>
        public static float GetAttack(int level)
        {
            return AttackBase * NPCData.bxk[level];
        }

        public static float GetSkillAttack(int level)
        {
            return SkillAttackBase * NPCData.bxk[level];
        }

        public static float GetAttackRatio(int level)
        {
            return AttackRatio;
        }

        /// <summary>
        /// Truncates toward zero: a multiplier of 1.1 gives 6.6, returned as 6.
        /// </summary>
        public static int GetCount(int level)
        {
            return (int)(CountBase * NPCData.bxl[level]);
        }

        /// <summary>
        /// Overwrites the map and both settings together and leaves the loaded lists alone, so it
        /// may run before or after LoadPresets.
        /// </summary>
        public static void Setup(Dictionary<int, int> presets, float first, float second)
        {
            presetIndexById = presets;
            firstSetting = first;
            secondSetting = second;
        }

        /// <summary>
        /// Ids absent from the map fall back to slot 0, so they read the first preset's values
        /// instead of failing.
        /// </summary>
        public static int GetPresetIndex(int id)
        {
            return !presetIndexById.ContainsKey(id) ? 0 : presetIndexById[id];
        }

        /// <summary>
        /// Recreates all six lists from PRE_SET_NUM, then for each i copies element i of every
        /// named JSON array into slot i, so slot i always describes one preset across all lists.
        /// </summary>
        public static void LoadPresets(SimpleJSON.JSONNode json)
        {
            // A PRE_SET_NUM of 0 skips the loop entirely, leaving the new lists unwritten.
            int num = json["PRE_SET_NUM"].AsInt;
            lavaBreathCds = new SafeList<float>(num);
            lavaBreathNums = new SafeList<int>(num);
            lavaBreathAttackRanges = new SafeList<float>(num);
            abuseWeights = new SafeList<float>(num);
            lavaBreathSuperCds = new SafeList<float>(num);
            lavaBreathSuperSwitches = new SafeList<bool>(num);
            // Slots assigned by Setup must be below this count to reach loaded entries.
            for (int i = 0; i < num; i++)
            {
                lavaBreathCds[i] = json["LAVA_BREATH_CD"][i].AsFloat;
                lavaBreathNums[i] = json["LAVA_BREATH_NUM"][i].AsInt;
                lavaBreathAttackRanges[i] = json["LAVA_BREATH_ATTACK_RANGE"][i].AsFloat;
                abuseWeights[i] = json["ABUSE_WEIGHT"][i].AsFloat;
                lavaBreathSuperCds[i] = json["LAVA_BREATH_SUPER_CD"][i].AsFloat;
                lavaBreathSuperSwitches[i] = json["LAVA_BREATH_SUPER_SWITCH"][i].AsBool;
            }
        }

        /// <summary>
        /// With Setup given {7: 1}, GetLavaBreathCd(7) reads lavaBreathCds[1], and an unmapped id
        /// reads lavaBreathCds[0]; the other preset getters follow the same lookup.
        /// </summary>
        public static float GetLavaBreathCd(int id)
        {
            return lavaBreathCds[GetPresetIndex(id)];
        }

        public static int GetLavaBreathNum(int id)
        {
            return lavaBreathNums[GetPresetIndex(id)];
        }

        public static float GetLavaBreathAttackRange(int id)
        {
            return lavaBreathAttackRanges[GetPresetIndex(id)];
        }

        /// <summary>
        /// Reads the ABUSE_WEIGHT value loaded for the id's slot.
        /// </summary>
        public static float GetAbuseWeight(int id)
        {
            return abuseWeights[GetPresetIndex(id)];
        }

        public static float GetLavaBreathSuperCd(int id)
        {
            return lavaBreathSuperCds[GetPresetIndex(id)];
        }

        public static bool IsLavaBreathSuperOn(int id)
        {
            return lavaBreathSuperSwitches[GetPresetIndex(id)];
        }

        /// <summary>
        /// Gives back the first value passed to the most recent Setup call.
        /// </summary>
        public static float GetFirstSetting()
        {
            return firstSetting;
        }

        public static float GetSecondSetting()
        {
            return secondSetting;
        }

        // Members the callers read that the table lacked.
        public static float apey(int p0) => 1f;
        /// <summary>
        /// Returns false for any argument.
        /// </summary>
        public static bool apez(int p0) => false;
        public static int apfb(int p0) => 1;
        /// <summary>
        /// Corners of the full 0..1 square ordered (0,0), (1,0), (0,1), (1,1), unlike the corner
        /// order of the State tables.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static float fbr(int p0) => 1f;
        /// <summary>
        /// Forwards its arguments to Setup unchanged.
        /// </summary>
        public static void fbr(Dictionary<int, int> presets, float first, float second) => Setup(presets, first, second);
        public static float fbr() => 1f;
        /// <summary>
        /// Both overloads return 1 whether or not an id is given.
        /// </summary>
        public static float fbs(int id) => 1f;
        public static float fbs() => 1f;
        public static float fbt(int id) => 1f;
        public static float fbv(int p0) => 1f;
        public static float fbw(int p0) => 1f;
        public static float fbx(int p0) => 1f;
        public static float fby(int p0) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Same full-square corners as the face tables, with single-entry companion arrays holding
        /// 1 and 0.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
