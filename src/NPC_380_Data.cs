/*
 * Holds the tuning data for one NPC type: documented constants for ground spikes, bullets, special
 * balls, the safe zone and interview timing, sprite UV and frame tables for four animation states,
 * level-scaled combat stats, and per-preset values read from JSON. Level stats multiply a private
 * base by a multiplier read from an NPCData array indexed by level. Preset values need two calls:
 * LoadPresets fills parallel lists by slot, and Setup installs the id-to-slot dictionary and two
 * float settings. Every getter then maps an id to a slot through GetPresetIndex. All state is
 * static and shared, so a second call to either method replaces what the first stored.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public static class NPC_380_Data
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
		public const float InterviewInterval = 2f;

        /// <summary>
        /// 采访cd 休息间隔时间 s
        /// </summary>
		public const float InterviewRestInterval = 2f;

        /// <summary>
        /// 采访cd 记住最近采访对象时间 s
        /// </summary>
		public const float InterviewRememberTime = 30f;

        /// <summary>
        /// Base values scaled by level in GetSpeed, GetAttack, GetSkillAttack and GetCount;
        /// changing one rescales that stat at every level.
        /// </summary>
        private const float SpeedBase = 160f;

        private const float AttackBase = 10f;

        private const float SkillAttackBase = 20f;

        /// <summary>
        /// Returned unchanged by GetAttackRatio whatever level is passed.
        /// </summary>
        private const float AttackRatio = 0.33333f;

        /// <summary>
        /// Starts empty, so before Setup every id falls back to slot 0; Setup swaps in the caller's
        /// dictionary by reference, so later edits the caller makes to that dictionary show up
        /// here.
        /// </summary>
        private static Dictionary<int, int> presetIndexById = new Dictionary<int, int>();

        private const float CountBase = 6f;

        /// <summary>
        /// Each state pairs a per-frame time with a frame count of 8; State3FrameTime is far larger
        /// than the other three.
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
        /// One rectangle given as four corners in the order (minU, minV), (maxU, maxV), (maxU,
        /// minV), (minU, maxV); the other state UV tables repeat this corner order for each
        /// rectangle.
        /// </summary>
        public static readonly Vector2[] State0Uvs = {
            new Vector2(0.34960938f, 0.00390625f),
            new Vector2(0.69140625f, 0.33203125f),
            new Vector2(0.69140625f, 0.00390625f),
            new Vector2(0.34960938f, 0.33203125f)
        };

        /// <summary>
        /// A single zero each, so state 0 has one entry at time 0 pointing at frame 0, matching its
        /// single rectangle.
        /// </summary>
        public static readonly float[] State0Times = new float[1];

        public static readonly int[] State0Frames = new int[1];

        /// <summary>
        /// Eight vectors, two rectangles, matching the two entries in State1Times and State1Frames.
        /// </summary>
        public static readonly Vector2[] State1Uvs = {
            new Vector2(0.34960938f, 0.3359375f),
            new Vector2(0.69140625f, 0.6640625f),
            new Vector2(0.69140625f, 0.3359375f),
            new Vector2(0.34960938f, 0.6640625f),
            new Vector2(0.00390625f, 0.09375f),
            new Vector2(0.34570312f, 0.421875f),
            new Vector2(0.34570312f, 0.09375f),
            new Vector2(0.00390625f, 0.421875f)
        };

        /// <summary>
        /// Ascending times that pair by index with State1Frames, so index 1 switches to frame 1 at
        /// 0.1.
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
        /// Sixteen vectors, four rectangles, one per entry in State2Frames; the second and fourth
        /// equal the second rectangle of State1Uvs, and the third equals its first.
        /// </summary>
        public static readonly Vector2[] State2Uvs = {
            new Vector2(0.34960938f, 0.66796875f),
            new Vector2(0.69140625f, 0.99609375f),
            new Vector2(0.69140625f, 0.66796875f),
            new Vector2(0.34960938f, 0.99609375f),
            new Vector2(0.00390625f, 0.09375f),
            new Vector2(0.34570312f, 0.421875f),
            new Vector2(0.34570312f, 0.09375f),
            new Vector2(0.00390625f, 0.421875f),
            new Vector2(0.34960938f, 0.3359375f),
            new Vector2(0.69140625f, 0.6640625f),
            new Vector2(0.69140625f, 0.3359375f),
            new Vector2(0.34960938f, 0.6640625f),
            new Vector2(0.00390625f, 0.09375f),
            new Vector2(0.34570312f, 0.421875f),
            new Vector2(0.34570312f, 0.09375f),
            new Vector2(0.00390625f, 0.421875f)
        };

        /// <summary>
        /// Four ascending times paired by index with State2Frames; frame 3 starts at 0.975, frame 0
        /// runs from 0 to 0.85.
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
        /// A single rectangle, used with the single zero entries in State3Times and State3Frames
        /// below.
        /// </summary>
        public static readonly Vector2[] State3Uvs = {
            new Vector2(0.00390625f, 0.66796875f),
            new Vector2(0.34570312f, 0.99609375f),
            new Vector2(0.34570312f, 0.66796875f),
            new Vector2(0.00390625f, 0.99609375f)
        };

        public static readonly float[] State3Times = new float[1];

        public static readonly int[] State3Frames = new int[1];

        /// <summary>
        /// Parallel lists: the same slot index across all seven describes one preset. They stay
        /// null until LoadPresets runs, so any preset getter called earlier throws a
        /// NullReferenceException.
        /// </summary>
        private static SafeList<float> springCds;

        private static SafeList<int> springNums;

        private static SafeList<float> weaponWeakCds;

        private static SafeList<float> weaponWeakChances;

        private static SafeList<bool> rainSwitches;

        private static SafeList<float> springSuperCds;

        private static SafeList<bool> springSuperSwitches;

        /// <summary>
        /// Stored only by Setup and returned as-is by GetFirstSetting and GetSecondSetting; both
        /// read 0 before Setup.
        /// </summary>
        private static float firstSetting;

        private static float secondSetting;

        /// <summary>
        /// Scales SpeedBase by the level multiplier; if NPCData.bxj[level] were 1.5 the result
        /// would be 160 * 1.5 = 240.
        /// </summary>
        public static float GetSpeed(int level)
        {
            return SpeedBase * NPCData.bxj[level];
        }

        /// <summary>
        /// GetAttack and GetSkillAttack use the same bxk multiplier, so at any level the skill
        /// attack is twice the normal attack (20 against 10 base).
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
        /// The cast truncates toward zero: a multiplier of 1.25 gives 6 * 1.25 = 7.5, returned as
        /// 7.
        /// </summary>
        public static int GetCount(int level)
        {
            return (int)(CountBase * NPCData.bxl[level]);
        }

        /// <summary>
        /// Replaces the id-to-slot map and both settings at once; it does not touch the lists
        /// filled by LoadPresets, so the two calls can run in either order.
        /// </summary>
        public static void Setup(Dictionary<int, int> presets, float first, float second)
        {
            presetIndexById = presets;
            firstSetting = first;
            secondSetting = second;
        }

        /// <summary>
        /// Unknown ids map to slot 0, so they silently read the first preset rather than failing.
        /// </summary>
        public static int GetPresetIndex(int id)
        {
            return !presetIndexById.ContainsKey(id) ? 0 : presetIndexById[id];
        }

        /// <summary>
        /// Rebuilds all seven lists from PRE_SET_NUM, then copies position i of each named JSON
        /// array into slot i. The slot numbers stored by Setup must stay below PRE_SET_NUM to land
        /// on loaded data.
        /// </summary>
        public static void LoadPresets(SimpleJSON.JSONNode json)
        {
            // When PRE_SET_NUM is 0 the loop body never runs and the lists are created with
            // nothing written to them.
            int num = json["PRE_SET_NUM"].AsInt;
            springCds = new SafeList<float>(num);
            springNums = new SafeList<int>(num);
            weaponWeakCds = new SafeList<float>(num);
            weaponWeakChances = new SafeList<float>(num);
            rainSwitches = new SafeList<bool>(num);
            springSuperCds = new SafeList<float>(num);
            springSuperSwitches = new SafeList<bool>(num);
            for (int i = 0; i < num; i++)
            {
                springCds[i] = json["SPRING_CD"][i].AsFloat;
                springNums[i] = json["SPRING_NUM"][i].AsInt;
                weaponWeakCds[i] = json["WEAPON_WEAK_CD"][i].AsFloat;
                weaponWeakChances[i] = json["WEAPON_WEAK_CHANCE"][i].AsFloat;
                rainSwitches[i] = json["RAIN_SWITCH"][i].AsBool;
                springSuperCds[i] = json["SPRING_SUPER_CD"][i].AsFloat;
                springSuperSwitches[i] = json["SPRING_SUPER_SWITCH"][i].AsBool;
            }
        }

        /// <summary>
        /// With Setup given {101: 2}, GetSpringCd(101) reads springCds[2], while GetSpringCd(999)
        /// reads springCds[0]; the other preset getters resolve ids the same way.
        /// </summary>
        public static float GetSpringCd(int id)
        {
            return springCds[GetPresetIndex(id)];
        }

        public static int GetSpringNum(int id)
        {
            return springNums[GetPresetIndex(id)];
        }

        public static float GetWeaponWeakCd(int id)
        {
            return weaponWeakCds[GetPresetIndex(id)];
        }

        public static float GetWeaponWeakChance(int id)
        {
            return weaponWeakChances[GetPresetIndex(id)];
        }

        public static bool IsRainOn(int id)
        {
            return rainSwitches[GetPresetIndex(id)];
        }

        public static float GetSpringSuperCd(int id)
        {
            return springSuperCds[GetPresetIndex(id)];
        }

        public static bool IsSpringSuperOn(int id)
        {
            return springSuperSwitches[GetPresetIndex(id)];
        }

        /// <summary>
        /// Returns whatever the last Setup call passed as first.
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
        public static float apet(int p0) => 1f;
        /// <summary>
        /// Returns 1 for any level id passed.
        /// </summary>
        public static float cooldownTime(int levelId) => 1f;
        /// <summary>
        /// The four corners of the whole 0..1 square, in the order (0,0), (1,0), (0,1), (1,1),
        /// which differs from the corner order of the State tables.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static float eze(int p0) => 1f;
        /// <summary>
        /// Same effect as calling Setup with these arguments.
        /// </summary>
        public static void eze(Dictionary<int, int> presets, float first, float second) => Setup(presets, first, second);
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        /// <summary>
        /// The reclaimChains methods each return a fixed value whatever the argument: MinDist and
        /// Radius give 100, Mth gives 1, Duration gives false and the rest give 1.
        /// </summary>
        public static float immunoCooldown(int chance) => 1f;
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static float reclaimChainsCallback(int chance) => 1f;
        public static float reclaimChainsCooldown(int levelId) => 1f;
        public static float reclaimChainsCooldown() => 1f;
        public static bool reclaimChainsDuration(int p0) => false;
        public static float reclaimChainsMinDist(int levelId) => 100f;
        public static int reclaimChainsMth(int chance) => 1;
        public static float reclaimChainsRadius(int chance) => 100f;
        public static float reclaimChainsTimes(int levelId) => 1f;
        public static float reclaimChainsTimesRate(int chance) => 1f;
        /// <summary>
        /// Returns false for any chance passed.
        /// </summary>
        public static bool validParam(int chance) => false;
    }
}
