/*
 * Applies numbered interaction kinds from a source collision to a target collision, and finds
 * targets through CollisionManager searches. The static table nyv is built once by nyw() and maps
 * a target's masked id to the kinds that id accepts. apis applies a kind only when three things
 * hold: the kind is in the caller's list g, it is in that table entry, and source and target
 * implement the kind's pair of interfaces. Each query overload runs one CollisionManager search
 * and passes every result to apis, and the many named wrappers forward unchanged to those queries
 * or to apis. nyw() must run before any lookup, because nyv stays null until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class InteractiveManager
    {
        /// <summary>
        /// Kind numbers for the blocks in apis. Both apis and the nyv lists test the same numbers
        /// as bare literals, so changing a value here does not change what apis tests. No block in
        /// apis tests 0.
        /// </summary>
        public const int nvv = 0;

        public const int nvw = 1;

        public const int nvx = 2;

        public const int nvy = 3;

        public const int nvz = 4;

        public const int nwa = 5;

        // 吸附
        public const int nwb = 6;

        // 混乱
        public const int nwc = 7;

        // 终止
        public const int nwd = 8;

        // 治疗
        public const int nwe = 9;

        // 武器弹药
        public const int nwf = 10;

        /// <summary>
        /// No constant here holds 11, and no block in apis tests 11.
        /// </summary>
        public const int nwg = 12;

        // 坚盾无效
        public const int nwh = 13;

        // 燃烧
        public const int nwi = 14;

        public const int nwj = 15;

        public const int nwk = 16;

        // 防御脆弱
        public const int nwl = 17;

        public const int nwm = 18;

        // 羊化
        public const int nwn = 19;

        // 变身
        public const int nwo = 20;

        // 出血
        public const int nwp = 21;

        public const int nwq = 22;

        // 雷属性 雷罚
        public const int nwr = 23;

        // 立即死亡
        public const int nws = 24;

        // 死亡爆炸
        public const int nwt = 25;

        // 刺激
        public const int nwu = 26;

        public const int nwv = 27;

        // 守护
        public const int nww = 28;

        // 冰护盾
        public const int nwx = 29;

        // 召唤
        public const int nwy = 30;

        // 治疗
        public const int nwz = 31;

        /// <summary>
        /// 32 is also skipped, and apis has no block for it.
        /// </summary>
        public const int nxa = 33;

        public const int nxb = 34;

        public const int nxc = 35;

        public const int nxd = 36;

        public const int nxe = 37;

        public const int nxf = 38;

        public const int nxg = 39;

        public const int nxh = 40;

        public const int nxi = 41;

        public const int nxj = 42;

        public const int nxk = 43;

        public const int nxl = 44;

        public const int nxm = 45;

        public const int nxn = 46;

        public const int nxo = 47;

        public const int nxp = 48;

        public const int nxq = 49;

        public const int nxr = 50;

        public const int nxs = 51;

        public const int nxt = 52;

        public const int nxu = 53;

        public const int nxv = 54;

        public const int nxw = 55;

        public const int nxx = 56;

        public const int nxy = 57;

        public const int nxz = 58;

        public const int nya = 59;

        public const int nyb = 60;

        public const int nyc = 61;

        public const int nyd = 62;

        public const int nye = 63;

        public const int nyf = 64;

        public const int nyg = 65;

        // 孵化
        public const int nyh = 66;

        // 献祭交换
        public const int nyi = 67;

        public const int nyj = 68;

        // 冰冷特效 攻击加成
        public const int nyk = 69;

        public const int nyl = 70;

        // 毒
        public const int nym = 71;

        public const int nyn = 72;

        public const int nyo = 73;

        public const int nyp = 74;

        // 无敌
        public const int nyq = 75;

        public const int nyr = 76;

        public const int nys = 77;

        /// <summary>
        /// 78 is the highest kind. apis tests it only inside the kind 15 block, where it adds a
        /// bonus to a slow that is already being applied.
        /// </summary>
        public const int nyt = 78;

        /// <summary>
        /// Set by the first nyw() call, so every later call returns at once and the table is never
        /// rebuilt while the type stays loaded.
        /// </summary>
        private static bool isInitialized;
        /// <summary>
        /// Maps a masked target id to the kind numbers that id accepts. It is null until nyw()
        /// runs, and nyw(int, int) dereferences it, so a lookup made before nyw() throws a
        /// NullReferenceException. The lists are ordinary mutable lists held here, so editing one
        /// changes what every later apis call allows for that id.
        /// </summary>
        public static Dictionary<int, List<int>> nyv;

        /// <summary>
        /// Empty: the table is filled only by an explicit nyw() call, not when the type loads.
        /// </summary>
        static InteractiveManager()
        {
        }

        /// <summary>
        /// Builds nyv once. For apis, an id that is missing from the table and an id mapped to an
        /// empty list behave the same way: nyw(int, int) returns false for every kind, so no block
        /// applies to that target.
        /// </summary>
        public static void nyw()
        {
            if (isInitialized)
            {
                return;
            }
            // Nothing in this class resets the flag, so the table below is built at most once.
            isInitialized = true;
            // Dictionary.Add throws ArgumentException on a repeated key, so every key added below
            // must be distinct. A new id needs a new line whose key is not present yet.
            nyv = new Dictionary<int, List<int>>();
            // Lookups clear the low eight bits of the target's id before searching, so ids that
            // differ from a key only in those bits share its entry. An empty list admits no kind.
            nyv.Add(272695552, new List<int>());
            nyv.Add(271581440, new List<int>());
            // Lists are only tested for membership, so order does not matter and a repeated number
            // changes nothing. This entry admits kinds 1 and 2, so only the main attack and the
            // kind 2 block can reach it.
            nyv.Add(269484288, new List<int> { 1, 2 });
            nyv.Add(269484544, new List<int> { 1, 2 });
            nyv.Add(269484800, new List<int> { 1, 2 });
            nyv.Add(269485056, new List<int> { 1, 2 });
            nyv.Add(269485312, new List<int> { 1, 2 });
            nyv.Add(270598400, new List<int>());
            nyv.Add(270663936, new List<int>());
            nyv.Add(270729472, new List<int>());
            nyv.Add(270795008, new List<int>());
            nyv.Add(270860544, new List<int>());
            nyv.Add(270860800, new List<int>());
            nyv.Add(270926080, new List<int>());
            nyv.Add(270926336, new List<int>());
            nyv.Add(270926592, new List<int>());
            nyv.Add(274727168, new List<int> { 1, 2 });
            nyv.Add(274727424, new List<int> { 1, 2 });
            // An entry holding only 49 lets the kind 49 block act on the target and nothing else.
            nyv.Add(271581952, new List<int> { 49 });
            nyv.Add(269549824, new List<int> { 1, 2 });
            nyv.Add(274727680, new List<int> { 1, 2 });
            nyv.Add(536871168, new List<int>());
            nyv.Add(536871424, new List<int>());
            nyv.Add(536871680, new List<int>());
            nyv.Add(536871936, new List<int>());
            nyv.Add(536872192, new List<int> { 1, 2, 6 });
            nyv.Add(536872448, new List<int> { 1, 2, 6 });
            nyv.Add(536872704, new List<int> { 49 });
            nyv.Add(536872960, new List<int> { 49 });
            nyv.Add(536873216, new List<int>());
            nyv.Add(536873472, new List<int>());
            nyv.Add(536873728, new List<int>());
            nyv.Add(536873984, new List<int>());
            nyv.Add(536874240, new List<int>());
            nyv.Add(536874496, new List<int>());
            nyv.Add(536874752, new List<int>());
            nyv.Add(536875008, new List<int> { 49 });
            nyv.Add(536875264, new List<int> { 49 });
            nyv.Add(536875520, new List<int>());
            nyv.Add(536875776, new List<int>());
            nyv.Add(536876032, new List<int> { 49 });
            nyv.Add(536876288, new List<int>());
            nyv.Add(536876544, new List<int>());
            nyv.Add(536876800, new List<int> { 49 });
            nyv.Add(536877056, new List<int>());
            nyv.Add(536877312, new List<int>());
            nyv.Add(536877568, new List<int> { 49 });
            nyv.Add(536877824, new List<int> { 37, 49 });
            nyv.Add(536878080, new List<int>());
            nyv.Add(536878336, new List<int>());
            nyv.Add(536878592, new List<int>());
            nyv.Add(536878848, new List<int>());
            nyv.Add(536879104, new List<int>());
            nyv.Add(538968320, new List<int> { 1, 2, 6 });
            nyv.Add(538968576, new List<int> { 1, 2, 6 });
            nyv.Add(536879616, new List<int>());
            nyv.Add(536880128, new List<int>());
            nyv.Add(536880384, new List<int> { 1 });
            nyv.Add(536884224, new List<int>());
            nyv.Add(536883968, new List<int> { 49 });
            nyv.Add(536882688, new List<int> { 49 });
            nyv.Add(536883200, new List<int> { 49 });
            nyv.Add(536884480, new List<int> { 49 });
            nyv.Add(536887296, new List<int> { 1 });
            nyv.Add(536888832, new List<int> { 1 });
            nyv.Add(536889088, new List<int>());
            // Besides kind 1 this id admits 70 and 71. apis applies those two only while isHit is
            // still true after the main attack.
            nyv.Add(536888576, new List<int> { 1, 70, 71 });
            nyv.Add(536889344, new List<int> { 1 });
            nyv.Add(536889600, new List<int>());
            nyv.Add(536890880, new List<int>());
            nyv.Add(537919744, new List<int> { 1, 49 });
            nyv.Add(537920000, new List<int>());
            nyv.Add(537920256, new List<int> { 49 });
            nyv.Add(537920512, new List<int> { 49 });
            nyv.Add(537920768, new List<int> { 49 });
            nyv.Add(537921024, new List<int> { 49 });
            nyv.Add(537921280, new List<int> { 1 });
            nyv.Add(536891648, new List<int> { 1 });
            // The long lists from here on mostly share one set of kinds. Where an entry adds or
            // leaves out a few numbers, that difference decides which blocks of apis can reach
            // that id.
            nyv.Add(805306624, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805306880, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805307136, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805307392, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Matches its neighbours but also contains 13, so the kind 13 block can reach this id.
            nyv.Add(805307648, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 13, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805307904, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Compared with its neighbours this list leaves out 3, 6 and 20. apis's kind 20 block
            // passes this same number as the first argument of ahex.
            nyv.Add(805308160, new List<int> { 1, 36, 2, 4, 5, 15, 21, 14, 17, 16, 24, 22, 23, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805308416, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Leaves out 3 and 74 compared with the common long list.
            nyv.Add(806355200, new List<int> { 1, 36, 2, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 75, 76, 78 });
            nyv.Add(806355456, new List<int> { 1, 36, 2, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 75, 76, 78 });
            nyv.Add(805308672, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805308928, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Leaves out 27.
            nyv.Add(805309184, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Leaves out 28.
            nyv.Add(805309440, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805309696, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805309952, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805310208, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805310464, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805310720, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805310976, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805311232, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805311488, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Also contains 13, like the other entry that includes it.
            nyv.Add(805311744, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 13, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805312000, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805312256, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Leaves out 27.
            nyv.Add(805312512, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Leaves out 28.
            nyv.Add(805312768, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805313024, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805313280, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805313536, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // Leaves out 74.
            nyv.Add(806362368, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 75, 76, 78 });
            nyv.Add(805314048, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805314304, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805314560, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805314816, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805315072, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805315328, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // A shorter set of sixteen kinds. It has no 2, 9 or 36, so ratio damage and the kind 9
            // heal cannot reach these ids.
            nyv.Add(806364160, new List<int> { 1, 14, 17, 23, 28, 42, 43, 44, 21, 59, 60, 63, 66, 67, 68, 69 });
            nyv.Add(806364416, new List<int> { 1, 14, 17, 23, 28, 42, 43, 44, 21, 59, 60, 63, 66, 67, 68, 69 });
            // Empty, even though the entries around it carry the sixteen-kind list.
            nyv.Add(806364672, new List<int>());
            nyv.Add(806364928, new List<int> { 1, 14, 17, 23, 28, 42, 43, 44, 21, 59, 60, 63, 66, 67, 68, 69 });
            nyv.Add(805316608, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805316864, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(806365696, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 75, 76, 78 });
            nyv.Add(805317376, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            // A reduced list with no 2, 3, 4, 5, 8, 18, 19, 36, 54 or 74.
            nyv.Add(805317632, new List<int> { 1, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 27, 28, 9, 34, 35, 38, 40, 42, 43, 44, 50, 53, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 75, 76, 78 });
            // Adds 72, which none of the long lists above contains, and leaves out 3, 4, 5, 6, 8,
            // 18, 19, 20, 24, 25, 36, 40 and 74, among others.
            nyv.Add(805317888, new List<int> { 1, 2, 15, 21, 14, 17, 16, 22, 23, 27, 28, 9, 34, 35, 38, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 72, 63, 65, 66, 67, 68, 69, 75, 76, 78 });
            nyv.Add(805318144, new List<int> { 1, 2, 15, 21, 14, 17, 16, 22, 23, 27, 28, 9, 34, 35, 38, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 72, 63, 65, 66, 67, 68, 69, 75, 76, 78 });
            nyv.Add(805318400, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(805318656, new List<int> { 1, 36, 2, 3, 4, 5, 6, 15, 21, 14, 17, 16, 24, 22, 23, 20, 25, 18, 19, 27, 28, 9, 34, 35, 38, 8, 40, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 74, 75, 76, 78 });
            nyv.Add(806367488, new List<int> { 1, 14, 17, 23, 28, 42, 43, 44, 21, 59, 60, 63, 66, 67, 68, 69 });
            nyv.Add(806367744, new List<int> { 1, 14, 17, 23, 28, 42, 43, 44, 21, 59, 60, 63, 66, 67, 68, 69 });
            nyv.Add(806368000, new List<int> { 1, 14, 17, 23, 28, 42, 43, 44, 21, 59, 60, 63, 66, 67, 68, 69 });
            // Like the 72 entries above, but without 72, 75 and 76.
            nyv.Add(805319680, new List<int> { 1, 2, 15, 21, 14, 17, 16, 22, 23, 27, 28, 9, 34, 35, 38, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 78 });
            nyv.Add(805319936, new List<int> { 1, 2, 15, 21, 14, 17, 16, 22, 23, 27, 28, 9, 34, 35, 38, 42, 43, 44, 50, 53, 54, 55, 56, 57, 58, 59, 60, 61, 63, 65, 66, 67, 68, 69, 78 });
            // A different set. It includes the kinds 12, 29, 30, 31, 33 and 41, whose blocks in
            // apis let b act on a after the hit. It also includes 70 to 73 and 77. It lists 15
            // twice, which the membership test ignores.
            nyv.Add(1073742080, new List<int> { 1, 4, 7, 8, 9, 10, 12, 26, 15, 27, 28, 29, 30, 16, 17, 31, 33, 41, 23, 14, 36, 21, 15, 19, 18, 5, 2, 34, 35, 39, 40, 45, 46, 47, 48, 51, 52, 70, 71, 72, 73, 77 });
            nyv.Add(1073742336, new List<int> { 1, 4, 7, 8, 9, 10, 12, 26, 15, 27, 28, 29, 30, 16, 17, 31, 33, 41, 23, 14, 36, 21, 15, 19, 18, 5, 2, 34, 35, 39, 40, 45, 46, 47, 48, 51, 52, 70, 71, 72, 73, 77 });
            // A run of ids with empty lists: apis applies nothing to any of them.
            nyv.Add(1342177536, new List<int>());
            nyv.Add(1342177792, new List<int>());
            nyv.Add(1342178048, new List<int>());
            nyv.Add(1342178304, new List<int>());
            nyv.Add(1342178560, new List<int>());
            nyv.Add(1342178816, new List<int>());
            nyv.Add(1342179072, new List<int>());
            nyv.Add(1342179328, new List<int>());
            nyv.Add(1342179584, new List<int>());
            nyv.Add(1342179840, new List<int>());
            nyv.Add(1342180096, new List<int>());
            nyv.Add(1342180352, new List<int>());
            nyv.Add(1342180608, new List<int>());
            nyv.Add(1342180864, new List<int>());
            nyv.Add(1342181120, new List<int>());
            nyv.Add(1342181376, new List<int>());
            nyv.Add(1342181632, new List<int>());
            nyv.Add(1342181888, new List<int>());
            nyv.Add(1342182144, new List<int>());
            nyv.Add(1342182400, new List<int>());
            nyv.Add(1342182656, new List<int>());
            nyv.Add(1342182912, new List<int>());
            nyv.Add(1342183168, new List<int>());
        }

        /// <summary>
        /// Linear membership test over the kinds a caller requested. An empty array gives false,
        /// and a null array throws on a.Length. apis calls this at least once per block, so its
        /// cost grows with the length of g.
        /// </summary>
        public static bool nyw(int[] a, int b)
        {
            for (int i = 0; i < a.Length; i++)
            {
                if (b == a[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The same linear test over a table list. A null list throws when the foreach starts.
        /// </summary>
        public static bool nyw(List<int> a, int b)
        {
            foreach (int current in a)
            {
                if (current == b)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// &amp; -256 clears the low eight bits before the lookup. Example: id 269484290 is
        /// 269484288 + 2, so it masks to 269484288, whose entry admits kinds 1 and 2;
        /// nyw(269484290, 2) is true and nyw(269484290, 5) is false. An id with no entry returns
        /// false, and the list test is skipped. Requires nyv to be built.
        /// </summary>
        public static bool nyw(int a, int b)
        {
            return nyv.ContainsKey(a & -256) && nyw(nyv[a & -256], b);
        }

        /// <summary>
        /// Single-target form. It applies g only when kjs reports a Hit contact between a and b. It
        /// then returns b; otherwise it returns null and applies nothing.
        /// </summary>
        public static ICollision nyw(ICollision a, ICollision b, int[] g)
        {
            ICollision result;
            if (CollisionManager.kjs(a, b, CollisionType.Hit))
            {
                InteractiveManager.apis(a, b, g);
                result = b;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The float b and array g are search arguments passed to kjs, and i holds the kinds
        /// applied to the single result. When the search finds nothing, the result is null and apis
        /// is not called.
        /// </summary>
        public static ICollision nyw(ICollision a, float b, int[] g, int[] i)
        {
            ICollision iCollision = CollisionManager.kjs(a, b, g);
            if (iCollision != null)
            {
                InteractiveManager.apis(a, iCollision, i);
            }
            return iCollision;
        }

        /// <summary>
        /// Group form over kjs. Each collision in the returned list gets kinds r, in list order,
        /// and each call to apis may change state that the next target's call reads. The list is
        /// returned so the caller can use it further.
        /// </summary>
        public static List<ICollision> nyw(ICollision a, float b, float g, int[] i, int[] r)
        {
            List<ICollision> list = CollisionManager.kjs(a, b, g, i);
            // The Count test only skips an empty loop; the list is returned either way.
            if (list.Count > 0)
            {
                foreach (ICollision current in list)
                {
                    InteractiveManager.apis(a, current, r);
                }
            }
            return list;
        }

        /// <summary>
        /// Same as the previous method, except that the targets come from kjt.
        /// </summary>
        public static List<ICollision> nyx(ICollision a, float b, float g, int[] i, int[] r)
        {
            List<ICollision> list = CollisionManager.kjt(a, b, g, i);
            if (list.Count > 0)
            {
                foreach (ICollision current in list)
                {
                    InteractiveManager.apis(a, current, r);
                }
            }
            return list;
        }

        /// <summary>
        /// Single result from kjs, using the filter b and type Hit. Kinds g are applied to the
        /// result only when one is found, and that result or null is returned.
        /// </summary>
        public static ICollision nyw(ICollision a, int[] b, int[] g)
        {
            ICollision iCollision = CollisionManager.kjs(a, b, CollisionType.Hit);
            if (iCollision != null)
            {
                InteractiveManager.apis(a, iCollision, g);
            }
            return iCollision;
        }

        /// <summary>
        /// Group search over aphy with type Hit. Many of the named wrappers below forward here, so
        /// a change to this method changes all of them.
        /// </summary>
        public static List<ICollision> nyy(ICollision a, int[] b, int[] g)
        {
            List<ICollision> list = CollisionManager.aphy(a, b, CollisionType.Hit);
            if (list.Count > 0)
            {
                foreach (ICollision current in list)
                {
                    InteractiveManager.apis(a, current, g);
                }
            }
            return list;
        }

        /// <summary>The same with the range mode the search uses; none (as the buffs pass) is the hit range.</summary>
        public static List<ICollision> nyy(ICollision a, int[] b, int[] g, int? rangeMode)
        {
            List<ICollision> list = CollisionManager.aphy(a, b, rangeMode ?? CollisionType.Hit);
            // No Count test: an empty list simply skips the loop, with the same outcome as the
            // guarded forms.
            foreach (ICollision current in list)
            {
                InteractiveManager.apis(a, current, g);
            }
            return list;
        }

        /// <summary>
        /// Six-argument form: three floats and the filter r go to kjs, and kinds w are applied to
        /// every result.
        /// </summary>
        public static List<ICollision> nyw(ICollision a, float b, float g, float i, int[] r, int[] w)
        {
            List<ICollision> list = CollisionManager.kjs(a, b, g, i, r);
            if (list.Count > 0)
            {
                foreach (ICollision current in list)
                {
                    InteractiveManager.apis(a, current, w);
                }
            }
            return list;
        }

        /// <summary>
        /// Same as the previous method, but the search is kjt.
        /// </summary>
        public static List<ICollision> nyx(ICollision a, float b, float g, float i, int[] r, int[] w)
        {
            List<ICollision> list = CollisionManager.kjt(a, b, g, i, r);
            if (list.Count > 0)
            {
                foreach (ICollision current in list)
                {
                    InteractiveManager.apis(a, current, w);
                }
            }
            return list;
        }

        /// <summary>
        /// Same again, with the search done by kju.
        /// </summary>
        public static List<ICollision> nyy(ICollision a, float b, float g, float i, int[] r, int[] w)
        {
            List<ICollision> list = CollisionManager.kju(a, b, g, i, r);
            if (list.Count > 0)
            {
                foreach (ICollision current in list)
                {
                    InteractiveManager.apis(a, current, w);
                }
            }
            return list;
        }

        /// <summary>
        /// The two floats and filter i go to kju in this order, and kinds r are applied to each
        /// hit.
        /// </summary>
        public static List<ICollision> nyz(ICollision a, float b, float g, int[] i, int[] r)
        {
            List<ICollision> list = CollisionManager.kju(a, b, g, i);
            if (list.Count > 0)
            {
                foreach (ICollision current in list)
                {
                    InteractiveManager.apis(a, current, r);
                }
            }
            return list;
        }

        /// <summary>
        /// Same shape as nyz, but the search is kjv.
        /// </summary>
        public static List<ICollision> nza(ICollision a, float b, float g, int[] i, int[] r)
        {
            List<ICollision> list = CollisionManager.kjv(a, b, g, i);
            if (list.Count > 0)
            {
                foreach (ICollision current in list)
                {
                    InteractiveManager.apis(a, current, r);
                }
            }
            return list;
        }
        /// <summary>
        /// Both boxes around a: range along x on either side of the facing and halfDepth on z, each
        /// target once; kinds r are applied to every target found.
        /// </summary>
        public static List<ICollision> FindSldOrSphTzListInSldRadius(ICollision a, float halfDepth, float range, int[] i, int[] r)
        {
            // The kju list becomes the result list. A kjv hit is appended only when it is not
            // already in that list, so a target found by both searches is applied once.
            // List.Contains is a linear scan, so merging costs about n × m comparisons for lists
            // of n and m entries.
            List<ICollision> list = CollisionManager.kju(a, halfDepth, range, i);
            foreach (ICollision behind in CollisionManager.kjv(a, halfDepth, range, i))
            {
                if (!list.Contains(behind))
                {
                    list.Add(behind);
                }
            }
            // Kinds are applied only after the merge finishes. Each distinct target therefore
            // receives r exactly once, in kju order first and then in the order kjv added new
            // entries.
            foreach (ICollision current in list)
            {
                InteractiveManager.apis(a, current, r);
            }
            return list;
        }

        /// <summary>
        /// Applies every effect kind listed in g that target b also accepts, with a as the source.
        /// The order of the blocks matters. Flags set early (iceBroken, isBlocked, isHit,
        /// beingWeakened) gate blocks that come later. The damage bonuses inside the kind 1 block
        /// each multiply the running value left by the blocks above them.
        /// </summary>
        // The queries above under the names their callers use.
        public static List<ICollision> IsCollidedWithGroup(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        /// <summary>
        /// These names forward unchanged to the three-argument nyy, so they all behave identically.
        /// </summary>
        public static List<ICollision> GetCollisionsWith(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> GetCollisionAABB_List(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> GetCollisions(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> DetectCollisions(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> GetCollidingEntities(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> DoAreaCollisions(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        /// <summary>
        /// The arguments pass straight through in the same order to the six-argument nyw, and so to
        /// kjs.
        /// </summary>
        public static List<ICollision> IsCollidedWithGroupInArea(ICollision a, float range, float angleRange, float depth, int[] flags, int[] kinds) { return nyw(a, range, angleRange, depth, flags, kinds); }
        /// <summary>
        /// Passes depth before length to nyz, which hands them to kju as its second and third
        /// arguments. A caller who supplies them in the other order gets the two sizes swapped.
        /// </summary>
        public static List<ICollision> IsCollidedWithGroupInArea(ICollision a, float length, float depth, int[] flags, int[] kinds) { return nyz(a, depth, length, flags, kinds); }
        /// <summary>
        /// Goes to the six-argument nyx, and so to kjt. Height, length and depth keep their order.
        /// </summary>
        public static List<ICollision> IsCollidedWithGroupInCurve(ICollision a, float height, float length, float depth, int[] flags, int[] kinds) { return nyx(a, height, length, depth, flags, kinds); }
        /// <summary>
        /// A plain alias of apis, with no search.
        /// </summary>
        public static void Interact(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        // Group searches that apply kinds g to every target found.
        public static List<ICollision> Attack(ICollision a, int[] b, params int[] g) { return nyy(a, b, g); }
        /// <summary>
        /// The group Attack above and the single-target Attack further down differ only in the type
        /// of their second parameter. A literal null in that position matches both int[] and
        /// ICollision, so such a call does not compile without a cast. With params, the kinds can
        /// be written inline.
        /// </summary>
        public static List<ICollision> GetBodyCollisionWithinRange(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> getInteractives(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> getTouchedCollisionList(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> MotionUpdateRequest(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> SearchAttackInRange(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> GetInteractiveValues(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> FindTargets(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        public static List<ICollision> ParticleCollisionCheck(ICollision a, int[] b, int[] g) { return nyy(a, b, g); }
        /// <summary>
        /// The five-argument nyw: angle and range reach kjs unchanged as its two float arguments,
        /// and g holds the kinds applied.
        /// </summary>
        public static List<ICollision> GetRaycastHits(ICollision a, float angle, float range, int[] b, int[] g) { return nyw(a, angle, range, b, g); }
        /// <summary>
        /// Single-result search. It returns null when nothing is found.
        /// </summary>
        public static ICollision GetCollisionWith(ICollision a, int[] b, int[] g) { return nyw(a, b, g); }
        // Kinds g applied from a to one target b; the forms returning b do so only on a hit.
        public static void Attack(ICollision a, ICollision b, params int[] g) { apis(a, b, g); }
        /// <summary>
        /// Each of these single-target names is apis itself: there is no search and no return
        /// value, so the caller cannot tell whether anything was applied.
        /// </summary>
        public static void DealDamage(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        public static void DoCreateInteractiveByAction(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        public static void DoInteractiveCollision2(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        public static void interact(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        public static void registerInteractive(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        public static void SubscribeInteractiveEvents(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        public static void ReceiveDamage(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        public static void TriggerInteraction(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        public static void NotifyAttack(ICollision a, ICollision b, int[] g) { apis(a, b, g); }
        /// <summary>
        /// These three apply g and return b only when kjs confirms a Hit contact between a and b;
        /// otherwise they return null and apply nothing.
        /// </summary>
        public static ICollision AttackAtPosition(ICollision a, ICollision b, int[] g) { return nyw(a, b, g); }
        public static ICollision getHitActor(ICollision a, ICollision b, int[] g) { return nyw(a, b, g); }
        public static ICollision DoCollisionTesting(ICollision a, ICollision b, int[] g) { return nyw(a, b, g); }

        /// <summary>
        /// Blocks run top to bottom. Kind 53 can return early. iceBroken affects only kind 5, and
        /// isBlocked stops the kind 1 damage and kind 45. isHit gates kinds 66, 67, 4, 70 and 71,
        /// and beingWeakened affects only kind 62. Only the position probe is wrapped in a try; an
        /// exception from any block leaves apis and skips every block after it, while effects
        /// already applied stay.
        /// </summary>
        public static void apis(ICollision a, ICollision b, int[] g)
        {
            // 源头和目标不为空，并且存活
            if (a == null || b == null || !a.__ne7cf46a078fed4fafd0b5e3a() || !b.__ne7cf46a078fed4fafd0b5e3a())
            {
                return;
            }
            // The position getter is called on both sides inside a try. A throw there is logged
            // through SuperDebug and ends the call before any kind is applied. The calls outside
            // the try below depend on this probe having succeeded.
            try
            {
                a.__nbd4fc42a21f1f860a1030e6e();
                b.__nbd4fc42a21f1f860a1030e6e();
            }
            catch (Exception ex)
            {
                SuperDebug.LogError(ErrorCode.Error, "GetPosition Error: " + ex.Message + "\n" + ex.StackTrace);
                return;
            }
            // Computed once and handed to the resistance getters of many blocks below. Equal x
            // gives false, so a source directly in line with the target counts as not on its left.
            // Example: a at x 3 and b at x 5 gives true.
            bool sourceOnLeft = a.__nbd4fc42a21f1f860a1030e6e().x < b.__nbd4fc42a21f1f860a1030e6e().x;
            // Becomes true only when kind 40 lands with a positive value, and then suppresses the
            // kind 5 freeze roll.
            bool iceBroken = false;
            // Starts true. When kind 1 is not requested, or when a or b lacks the attack
            // interfaces, the isHit-gated blocks further down still run.
            bool isHit = true;
            // Set only inside the kind 48 check within the main attack.
            bool isBlocked = false;
            // Set only by a successful kind 19 roll.
            bool beingWeakened = false;
            // Every block passes the same gate: the kind must be in g and in the table list for
            // b's id. Then a and b are cast with as, and a failed cast skips the block silently.
            // The b != null tests cannot fail, because b was checked at entry and is never
            // reassigned.
            if (InteractiveManager.nyw(g, 53) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 53))
            {
                IEvader evader = a as IEvader;
                IEvadee evadee = b as IEvadee;
                // When the target's check passes, the target is notified and apis returns at once.
                // This is the only exit after the position probe, and no later kind in this call
                // is applied to b.
                if (evader != null && evadee != null && evadee.__n7eb70257593da06f682a3ddd())
                {
                    evadee.__n94b6d7efebcc0a9b91c8b7d4();
                    return;
                }
            }
            // Two values read from the source go to the target in one call, with no roll.
            if (nyw(g, 39) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 39))
            {
                ILightFielder lightFielder = a as ILightFielder;
                ILightFieldee lightFieldee = b as ILightFieldee;
                if (lightFielder != null && lightFieldee != null)
                {
                    lightFieldee.__n54468dbf4fa476a33fda4626(lightFielder.__n39d286a801db89a2f9790778(), lightFielder.__n6d768cf0e3cb5ca8a6dc92e0());
                }
            }
            // Forwards three source values, the last from GetMulMaxHp, with no roll.
            if (InteractiveManager.nyw(g, 27) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 27))
            {
                IFightinger fightinger = a as IFightinger;
                IFightingee fightingee = b as IFightingee;
                if (fightinger != null && fightingee != null)
                {
                    fightingee.__n71e44ad13a62c1ea8c843189(fightinger.__nfaed07d98482fa52db5fdef1(), fightinger.__n926b874b23287bf3dd1d8c10(), fightinger.GetMulMaxHp());
                }
            }
            // 守护
            if (nyw(g, 28) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 28))
            {
                IProtectinger protectinger = a as IProtectinger;
                IProtectingee protectingee = b as IProtectingee;
                if (protectinger != null && protectingee != null)
                {
                    // The source's duration and ratio are passed on with no roll once the gate
                    // passes.
                    protectingee.__na784a056866de4b77e188393(protectinger.GetProtectDuration(), protectinger.GetProtectRatio());
                }
            }
            // 无敌施加者和无敌目标都不为空
            if (nyw(g, 75) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 75))
            {
                IInvincibler invincibler = a as IInvincibler;
                IInvinciblee invinciblee = b as IInvinciblee;
                if (invincibler != null && invinciblee != null)
                {
                    // This runs before kind 1 in the same call, so whatever SetInvincible changes
                    // has already changed when the main attack reaches the target.
                    invinciblee.SetInvincible(invincibler.GetInvincibleDuration());
                }
            }
            if (nyw(g, 76) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 76))
            {
                IDeathBlesser deathBlesser = a as IDeathBlesser;
                IDeathBlessee deathBlessee = b as IDeathBlessee;
                if (deathBlesser != null && deathBlessee != null)
                {
                    // Four source values go to the target in one call, in this order.
                    deathBlessee.__nde02a9e3b3e97b411fae5869(deathBlesser.__nc04b5bb1a5b2eb3e9cd48054(), deathBlesser.__n51b05cecae8a29507731d305(), deathBlesser.__ne3e334b9572c1ffaa6f92aee(), deathBlesser.__nd8d49878aeab94df9b338b1d());
                }
            }
            // 刺激
            if (nyw(g, 26) && b != null)
            {
                // Here the table test is nested instead of chained with &&, but the gate is the
                // same.
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 26))
                {
                    IStimulater stimulater = a as IStimulater;
                    IStimulatee stimulatee = b as IStimulatee;
                    if (stimulater != null && stimulatee != null)
                    {
                        stimulatee.__n101e92e312f838d36a0367f8(stimulater.__nfaed07d98482fa52db5fdef1(), stimulater.__n926b874b23287bf3dd1d8c10());
                    }
                }
            }
            // 混乱
            if (InteractiveManager.nyw(g, 7) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 7))
            {
                IChaoser chaoser = a as IChaoser;
                IChaosee chaosee = b as IChaosee;
                // UnityEngine.Random.value lies in [0, 1] inclusive, and the effect fires when the
                // draw is below the source's chance. A chance of 0.3 fires on about 30% of calls,
                // 0 never fires, and 1 fails only on an exact 1.0 draw. No target resistance is
                // subtracted for this kind.
                if (chaoser != null && chaosee != null && UnityEngine.Random.value < chaoser.__n128989930f03905ed4506023())
                {
                    chaosee.__n216aad30ea7f64d1050f8268(chaoser.__n170f7f9197ab92fa15a0a1ab());
                }
            }
            // 停止
            if (InteractiveManager.nyw(g, 8) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 8))
                {
                    IHalter halter = a as IHalter;
                    IHaltee haltee = b as IHaltee;
                    // The halter decides from a value the target computes for sourceOnLeft. The
                    // target gets the halter's value only when that decision is true.
                    if (halter != null && haltee != null && halter.__nd388221116240aed3ee378a5(haltee.__n50cff72c8e550546d661ec23(sourceOnLeft)))
                    {
                        haltee.__nad406961a6518e07ac4e4003(halter.__nbe6554d953b60391e44550af());
                    }
                }
            }
            // Kind 40 runs before the main attack, so a break and its flag are in place before
            // kind 1's bonuses are computed.
            if (InteractiveManager.nyw(g, 40) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 40))
            {
                IIceBreaker iceBreaker = a as IIceBreaker;
                IIceBreakee iceBreakee = b as IIceBreakee;
                // Proceeds when either the target's own check or the breaker's check on b passes.
                // Kinds 69 and 68 later use the same pair of checks.
                if (iceBreaker != null && iceBreakee != null && (iceBreakee.__n988af319139bfea146ca2abd() || iceBreaker.__n67df21b268fabeed13b2f2e4(b)))
                {
                    AttackData attackData = iceBreaker.__n56b0b5c83946730ecf5ab1ec(b);
                    // iceBroken is set only for a strictly positive attack value, so a zero-value
                    // break still leaves kind 5 free to roll.
                    if (attackData.aqxh() > 0f)
                    {
                        iceBreakee.__n5c6037e17112ad2502ced33a(a, attackData);
                        iceBroken = true;
                    }
                }
            }
            // An ice break and a freeze never both apply in one call: a successful break above
            // skips this whole block.
            if (!iceBroken)
            {
                if (InteractiveManager.nyw(g, 5) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 5))
                {
                    IFreezer freezer = a as IFreezer;
                    IFreezee freezee = b as IFreezee;
                    if (freezer != null && freezee != null)
                    {
                        // The chance is the source value minus the target's resistance for
                        // sourceOnLeft. Example: 0.8 − 0.3 gives 0.5. If arpf() is true and
                        // PvPGeneralLogic.aaee were 0.4, the roll would use 0.4 instead. A zero or
                        // negative result never fires, since Random.value is never below 0.
                        float num = freezer.__n60734cbaf376719209137b4a() - freezee.__nf9535535516e208e35e9c0e7(sourceOnLeft);
                        if (MonoBasicLevel.levelManager.arpf())
                        {
                            num = Mathf.Min(num, PvPGeneralLogic.aaee);
                        }
                        if (UnityEngine.Random.value < num)
                        {
                            freezee.__ndf5a59a3fc11519aaa5e9566(freezer.__n39ba007e4f3123afdea23f20());
                        }
                    }
                }
            }
            if (InteractiveManager.nyw(g, 36) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 36))
            {
                IBlackHoler blackHoler = a as IBlackHoler;
                IBlackHolee blackHolee = b as IBlackHolee;
                if (blackHoler != null && blackHolee != null)
                {
                    float blackholeInterval = blackHoler.__nf0d1d32c81b080172ba56a6f();
                    // iEntity comes from an as-cast whose null result is not tested. Any
                    // IBlackHoler reaching this block must also be an IEntity, or the next line
                    // throws and ends apis.
                    IEntity iEntity = blackHoler as IEntity;
                    // As with the chance formulas, the range is the source's value minus the
                    // target's sourceOnLeft resistance. A negative result is passed on unchanged,
                    // with no clamp.
                    float shockRange = blackHoler.__nd492ecb7630c16c42c164001() - blackHolee.__nea46a36dd6711d4b9757a4a3(sourceOnLeft);
                    blackHolee.__n372e4987009545e435e6f1e8(blackholeInterval, shockRange, a.__nbd4fc42a21f1f860a1030e6e(), a.__n2b4c342f5433ebe591a1da77(), iEntity.__n52b8ce9529783f5de541b487(), blackHoler.__na36cc2b5c7a3836a2e96e973());
                }
            }
            // One value from the source goes to the target, with no roll.
            if (nyw(g, 37) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 37))
            {
                IBlackholeTimeCharger blackholeTimeCharger = a as IBlackholeTimeCharger;
                IBlackholeTimeChargee blackholeTimeChargee = b as IBlackholeTimeChargee;
                if (blackholeTimeCharger != null && blackholeTimeChargee != null)
                {
                    blackholeTimeChargee.__n39683ac8c67cfb38c4500bd2(blackholeTimeCharger.__nd7b7af63870551553faf46d2());
                }
            }
            // Kinds 72 and 73 each pass one amount from the source, with no roll and no
            // resistance.
            if (InteractiveManager.nyw(g, 72) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 72))
            {
                ISanHealther sanHealther = a as ISanHealther;
                ISanHealthee sanHealthee = b as ISanHealthee;
                if (sanHealther != null && sanHealthee != null)
                {
                    sanHealthee.__n0bc113ed7cda3d8c3e1f05e8(sanHealther.GetSanHealAmount());
                }
            }
            if (InteractiveManager.nyw(g, 73) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 73))
            {
                ISanHiter sanHiter = a as ISanHiter;
                ISanHitee sanHitee = b as ISanHitee;
                if (sanHiter != null && sanHitee != null)
                {
                    sanHitee.__n7845cbb5ec4799754c2dc06c(sanHiter.GetSanHitAmount());
                }
            }
            if (InteractiveManager.nyw(g, 77) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 77))
            {
                IMindRober mindRober = a as IMindRober;
                IMindRobee mindRobee = b as IMindRobee;
                if (mindRober != null && mindRobee != null)
                {
                    // Only the source receives a call here: its count is set from its own getter.
                    // The target takes part only through its interface and its table entry.
                    mindRober.SetMindRobCount(mindRober.GetMindRobCount());
                }
            }
            // One value from the source goes to the target, with no roll.
            if (InteractiveManager.nyw(g, 74) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 74))
            {
                ITimeStoper timeStoper = a as ITimeStoper;
                ITimeStopee timeStopee = b as ITimeStopee;
                if (timeStoper != null && timeStopee != null)
                {
                    timeStopee.__n4cdcec9c5514b73321b8ae5f(timeStoper.__n6c166939bbd94a6b63f83d11());
                }
            }
            // 黑火
            if (InteractiveManager.nyw(g, 42) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 42))
            {
                IBlackFireBuffer blackFireBuffer = a as IBlackFireBuffer;
                IBlackFireBuffee blackFireBuffee = b as IBlackFireBuffee;
                if (blackFireBuffer != null && blackFireBuffee != null)
                {
                    // The five values are read in this order and passed by position, so their
                    // order must match the target method's parameters.
                    int durationType = blackFireBuffer.__nb03d131b284ae9559b9c9434();
                    int durationTime = blackFireBuffer.__n1d2e36c0b4cdd850e7b387b3();
                    int level = blackFireBuffer.__n2fa1b377bf67309f65e5e7bc();
                    float healRatio = blackFireBuffer.__n9fb9d223021739797a567e44();
                    int unitID = blackFireBuffer.__na768f894220cdae2ac798d95();
                    blackFireBuffee.__n9fdded952da6a0b5e0b5caa9(durationType, durationTime, level, healRatio, unitID);
                }
            }
            // 寒冰
            if (InteractiveManager.nyw(g, 54) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 54))
            {
                IIceColdBuffer iceColdBuffer = a as IIceColdBuffer;
                IIceColdBuffee iceColdBuffee = b as IIceColdBuffee;
                if (iceColdBuffer != null && iceColdBuffee != null)
                {
                    // Only unitID comes from the source; the two duration values are fixed here
                    // for every caster of this kind.
                    int durationType = 1;
                    int durationTime = 4;
                    int unitID = iceColdBuffer.__na768f894220cdae2ac798d95();
                    iceColdBuffee.__necabcf9456f655b8133caeb0(durationType, durationTime, unitID);
                }
            }
            // 监禁
            if (InteractiveManager.nyw(g, 46) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 46))
            {
                IImprisoner imprisoner = a as IImprisoner;
                IImprisonee imprisonee = b as IImprisonee;
                // Applied only while that check on the target returns false.
                if (imprisoner != null && imprisonee != null && !imprisonee.__nd2b626dae0c97499d0cc2bdc())
                {
                    imprisonee.__n57a811f1ed181bb2fd2786c1(imprisoner.GetImprisonDuration(), imprisoner.CanBreakImprison());
                }
            }
            // 拉取
            if (nyw(g, 47) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 47))
            {
                IPuller puller = a as IPuller;
                IPullee pullee = b as IPullee;
                if (puller != null && pullee != null)
                {
                    // The force is computed from the pullee's current position, so in a group
                    // search each target can get a different force.
                    float num2 = puller.GetPullForce(pullee.__nbd4fc42a21f1f860a1030e6e());
                    pullee.__n08c43fd39599ef0e88b68885(puller.GetPullDuration(), num2, puller.GetPullCenter(), puller.GetPullRadius());
                }
            }
            // The main attack. The attacker builds a fresh AttackData for b, and the nested kinds
            // then adjust its value and level in order before it is dealt. The six blocks after
            // the attack sit inside this same gate, so they also need kind 1 in g and in b's list.
            if (nyw(g, 1) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 1))
            {
                // 攻击对象
                IAttackerV2 attackerV = a as IAttackerV2;
                // 目标对象
                IAttackeeV2 attackeeV = b as IAttackeeV2;
                if (attackerV != null && attackeeV != null)
                {
                    // Every abgr and abgp call below writes to this local before the target
                    // receives it. Each bonus of the form abgr(aqxh() × …) multiplies whatever
                    // value the blocks above left.
                    AttackData attackData2 = attackerV.__n3b1b07a15d2ef91320f5ba77(b);
                    // 斩首
                    if (InteractiveManager.nyw(g, 38) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 38))
                    {
                        IDecapitater decapitater = a as IDecapitater;
                        IDecapitatee decapitatee = b as IDecapitatee;
                        if (decapitater != null && decapitatee != null)
                        {
                            // All four conditions must hold, and they short-circuit in order: the
                            // decapitater's first check; the target's value (from the getter kind
                            // 65 also compares) strictly above this attack's value; the target's
                            // other value below the decapitater's threshold; and the decapitater's
                            // last check.
                            if (decapitater.__ne16f1596201850fd4a63680b() && decapitatee.__nd243d708714f4b44c7bcd4db() > attackData2.aqxh() && decapitatee.__ne049042885f55a69bb497828() < decapitater.__n08914aef826f83b4857f8943() && decapitater.__n1e2eadba7fb98449151906ce())
                            {
                                decapitater.__nb80d00ff2021d295c1d7ac48();
                                // The value is set to 1 and the level to Fatal. Bonuses further
                                // down still multiply from 1, so a later bonus of 0.2 gives 1.2.
                                attackData2.abgr(1f);
                                attackData2.abgp(AttackData.AttackLevel.Fatal);
                                // The effect is placed at b's position plus an offset that
                                // NPCData.apcv derives from b's id, and it also receives one
                                // boolean from b.
                                Vector3 position = b.__nbd4fc42a21f1f860a1030e6e() + NPCData.apcv(b.__ndbc1b4c900ffe48d575b5da5());
                                // 播放斩首动画
                                DecapitateEffectParticle decapitateEffectParticle = MonoBasicLevel.levelManager.arns().apai(position, b.__n1f18d650d205d71d934c3646());
                            }
                        }
                    }
                    // 秒杀
                    if (nyw(g, 24) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 24))
                    {
                        IInstantKiller instantKiller = a as IInstantKiller;
                        IInstantKillee instantKillee = b as IInstantKillee;
                        // The chance is the killer's value minus GetInstantKillResistance. On
                        // success the value becomes 1 and the level Fatal, as with decapitation,
                        // and the effect comes from apaj instead of apai.
                        if (instantKiller != null && instantKillee != null && UnityEngine.Random.value < instantKiller.__n9eef1d31f476d5414aeb8817() - instantKillee.GetInstantKillResistance())
                        {
                            attackData2.abgr(1f);
                            attackData2.abgp(AttackData.AttackLevel.Fatal);
                            Vector3 position2 = b.__nbd4fc42a21f1f860a1030e6e() + NPCData.apcv(b.__ndbc1b4c900ffe48d575b5da5());
                            MonoBasicLevel.levelManager.arns().apaj(position2, b.__n1f18d650d205d71d934c3646());
                        }
                    }
                    // 减少精英兵
                    if (nyw(g, 22) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 22))
                    {
                        IDeEliter deEliter = a as IDeEliter;
                        IDeElitee deElitee = b as IDeElitee;
                        // The target's check must be true before the roll is made. The chance is
                        // the source value minus the target's resistance.
                        if (deEliter != null && deElitee != null && deElitee.__nc2af9027bdd4ca217729bb92() && UnityEngine.Random.value < deEliter.__n8d2f1d8d885a4c3c0c449e12() - deElitee.__n3583fc672f8bba139cdb6f8a())
                        {
                            deElitee.__n376c8353f8b69e84c3a7f00e();
                        }
                    }
                    // 黑火增加伤害比例
                    if (nyw(g, 44) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 44))
                    {
                        IBlackFireAttacker blackFireAttacker = a as IBlackFireAttacker;
                        IBlackFireAttackee blackFireAttackee = b as IBlackFireAttackee;
                        if (blackFireAttacker != null && blackFireAttackee != null)
                        {
                            // The multiplier is 1 + ratio × count. Example: ratio 0.1 and count 3
                            // give ×1.3, turning 100 into 130, and this compounds with any bonus
                            // applied before it.
                            float num3 = blackFireAttacker.__nd10c8375d0a88efd1bb0fa1a() * blackFireAttackee.__nb03d131b284ae9559b9c9434();
                            attackData2.abgr(attackData2.aqxh() * (1f + num3));
                        }
                    }
                    if (nyw(g, 60) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 60))
                    {
                        IPainKissAttacker painKissAttacker = a as IPainKissAttacker;
                        IPainKissAttackee painKissAttackee = b as IPainKissAttackee;
                        if (painKissAttacker != null && painKissAttackee != null)
                        {
                            // Same 1 + ratio × count form, using GetPainKissCount. PainKissAttack
                            // runs after the bonus has been computed from the old count, so any
                            // change it makes to the count only affects later hits.
                            float num4 = painKissAttacker.__n7e80fcd9a404d52be6cb6a0e() * painKissAttackee.GetPainKissCount();
                            attackData2.abgr(attackData2.aqxh() * (1f + num4));
                            int count = 1;
                            painKissAttackee.PainKissAttack(count, painKissAttacker.__nb7b0c5dca5a8b7a81780b5e0());
                        }
                    }
                    // 背刺
                    if (nyw(g, 50) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 50))
                    {
                        IBackStaber backStaber = a as IBackStaber;
                        IBackStabee backStabee = b as IBackStabee;
                        // Applies when the value the target computes from a equals the
                        // back-stabber's own value. The value becomes (1 + bonus) × value, so 130
                        // with bonus 0.5 becomes 195. The level is set to Critical, replacing a
                        // Fatal set above.
                        if (backStaber != null && backStabee != null && backStabee.__ne8822f532ae9349b2b5743c4(a) == backStaber.__nfd43c46a32827174ded67c66())
                        {
                            attackData2.abgr((1f + backStaber.__nce175b867a1e88f9a5799858()) * attackData2.aqxh());
                            attackData2.abgp(AttackData.AttackLevel.Critical);
                            backStabee.__n4b2871da34670fde248604e0();
                        }
                    }
                    // 攻击被格挡状态
                    if (nyw(g, 48) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 48))
                    {
                        // The roles are reversed: b blocks and a is the blockee. The test comes
                        // after the bonuses above, so a block discards the boosted value. Both
                        // sides are notified, and isBlocked then prevents the damage call and also
                        // skips kind 45 later.
                        IBlocker blocker = b as IBlocker;
                        IBlockee blockee = a as IBlockee;
                        if (blocker != null && blockee != null && blocker.__n0473cd25797cf73bdd04c61a(blockee.__n1041c8358b05357711c5ed04(), blockee.__n52ea4c3bb569c1f05997042a()))
                        {
                            isBlocked = true;
                            blocker.__nf14d0b72b8bd9edd441c881b();
                            blockee.__n8193d835eb3a0be71e44c520();
                        }
                    }
                    if (nyw(g, 55) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 55))
                    {
                        IBehitMajestyer behitMajestyer = a as IBehitMajestyer;
                        IBehitMajestyee behitMajestyee = b as IBehitMajestyee;
                        // The bonus applies only while the target's check holds, and the level is
                        // left unchanged.
                        if (behitMajestyer != null && behitMajestyee != null && behitMajestyee.__n7d773ae93d86b415303e01dd())
                        {
                            attackData2.abgr(attackData2.aqxh() * (1f + behitMajestyer.__n6d7b54f0ec7443b5090dc85a()));
                        }
                    }
                    // 给刹停目标增加伤害
                    if (nyw(g, 61) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 61))
                    {
                        IAddHaltDamager addHaltDamager = a as IAddHaltDamager;
                        IAddHaltDamagee addHaltDamagee = b as IAddHaltDamagee;
                        // A conditional bonus like kind 55, but it also sets the level to
                        // Critical.
                        if (addHaltDamager != null && addHaltDamagee != null && addHaltDamagee.__na55d69c8253f3bee6326d2ea())
                        {
                            attackData2.abgr(attackData2.aqxh() * (1f + addHaltDamager.__n7ca19a2994e0f667ba5e504e()));
                            attackData2.abgp(AttackData.AttackLevel.Critical);
                        }
                    }
                    if (nyw(g, 65) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 65))
                    {
                        IBloodOverruler bloodOverruler = a as IBloodOverruler;
                        IBloodOverrulee bloodOverrulee = b as IBloodOverrulee;
                        // Compares the source's value with the target's value times the source's
                        // ratio, read through the same getter on both sides. Example: 500 > 800 ×
                        // 0.5 = 400 passes. Success sets the value to 1 and the level to Fatal,
                        // replacing every bonus applied so far.
                        if (bloodOverruler != null && bloodOverrulee != null && bloodOverruler.__nd243d708714f4b44c7bcd4db() > bloodOverrulee.__nd243d708714f4b44c7bcd4db() * bloodOverruler.__nbe626255b985e345f5d5e023())
                        {
                            attackData2.abgr(1f);
                            attackData2.abgp(AttackData.AttackLevel.Fatal);
                        }
                    }
                    if (nyw(g, 69) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 69))
                    {
                        IIcedBonuser icedBonuser = a as IIcedBonuser;
                        IIcedBonusee icedBonusee = b as IIcedBonusee;
                        // Uses the same gate as kind 40, and multiplies the running value: 1 with
                        // a bonus of 0.5 becomes 1.5.
                        if (icedBonuser != null && icedBonusee != null && (icedBonusee.__n988af319139bfea146ca2abd() || icedBonuser.__n67df21b268fabeed13b2f2e4(b)))
                        {
                            attackData2.abgr((1f + icedBonuser.__n845865ec5b63c2631b312794()) * attackData2.aqxh());
                        }
                    }
                    if (nyw(g, 68) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 68))
                    {
                        IKagamiBreaker kagamiBreaker = a as IKagamiBreaker;
                        IKagamiBreakee kagamiBreakee = b as IKagamiBreakee;
                        // This runs even when kind 48 blocked the attack, so the coroutine below
                        // starts with the boosted value whether or not the hit is dealt.
                        if (kagamiBreaker != null && kagamiBreakee != null && (kagamiBreakee.__n988af319139bfea146ca2abd() || kagamiBreaker.__n67df21b268fabeed13b2f2e4(b)))
                        {
                            attackData2.abgr((1f + kagamiBreaker.__nfe5cd61f2088b17ead633ff8()) * attackData2.aqxh());
                            float value = attackData2.aqxh();
                            float duration = kagamiBreaker.__n616ce4aa8a5d46a317c452af();
                            // The coroutine runs on levelManager.ahaj, not on either collision,
                            // and receives the value after this bonus. As a Unity coroutine it
                            // stops if that object is deactivated or destroyed.
                            MonoBasicLevel.levelManager.ahaj.StartCoroutine(kagamiBreakee.BreakKagami(value, duration, kagamiBreaker.__n9a3fbafcc66820020707730a(), a, kagamiBreaker.__n52b8ce9529783f5de541b487()));
                        }
                    }
                    // 攻击目标收到伤害
                    if (isBlocked)
                    {
                        // A blocked attack never reaches the target's damage method, and isHit
                        // becomes false.
                        isHit = false;
                    }
                    else
                    {
                        // isHit takes the target's return value, which then gates kinds 66, 67, 4,
                        // 70 and 71.
                        isHit = attackeeV.__nccbc7e295b64b8522d1a9776(a, attackData2);
                    }
                }
                // In these blocks b acts and a is the side it answers. b must still pass the alive
                // check after taking the hit. Most chances are a product of both sides' values;
                // example: 0.5 × 0.4 gives 0.2, about one call in five.
                if (nyw(g, 12) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 12) && b.__ne7cf46a078fed4fafd0b5e3a())
                {
                    IUntouchabler untouchabler = b as IUntouchabler;
                    IUntouchablee untouchablee = a as IUntouchablee;
                    if (untouchabler != null && untouchablee != null && UnityEngine.Random.value < untouchablee.__ne2c768157fdf9d0fd11f3de2() * untouchabler.__n1e25235fe1b652a304ba64ec())
                    {
                        untouchabler.__nef1708e06b58a105cc216557();
                    }
                }
                if (nyw(g, 33) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 33) && b.__ne7cf46a078fed4fafd0b5e3a())
                {
                    ISwordSwirler swordSwirler = b as ISwordSwirler;
                    ISwordSwirlee swordSwirlee = a as ISwordSwirlee;
                    if (swordSwirler != null && swordSwirlee != null && UnityEngine.Random.value < swordSwirlee.__n575c6426fbb4ffcb5b4dc32f() * swordSwirler.__n98b725727c05e2017c618fcf())
                    {
                        swordSwirler.__n5059b0c73676346c7545770b();
                    }
                }
                if (nyw(g, 41) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 41) && b.__ne7cf46a078fed4fafd0b5e3a())
                {
                    ILightningBlocker lightningBlocker = b as ILightningBlocker;
                    ILightningBlockee lightningBlockee = a as ILightningBlockee;
                    // Here only b's own chance is rolled; a's values are not used in the roll, and
                    // a is passed to b's method.
                    if (lightningBlocker != null && lightningBlockee != null && UnityEngine.Random.value < lightningBlocker.__n1fb3b094d8104b358a60785f())
                    {
                        lightningBlocker.__n995f369b6790e697e0b4e94c(a);
                    }
                }
                if (nyw(g, 29) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 29) && b.__ne7cf46a078fed4fafd0b5e3a())
                {
                    IIceShielder iceShielder = b as IIceShielder;
                    IIceShieldee iceShieldee = a as IIceShieldee;
                    if (iceShielder != null && iceShieldee != null && UnityEngine.Random.value < iceShieldee.__n75046585de3d1d05fdf793a3() * iceShielder.__nd4ea3fc5537ce615543ea44f())
                    {
                        iceShielder.__nbd6e29718aa3b7dd0d1df56c(a);
                    }
                }
                if (InteractiveManager.nyw(g, 30) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 30) && b.__ne7cf46a078fed4fafd0b5e3a())
                {
                    IBehitSummoner behitSummoner = b as IBehitSummoner;
                    IBehitSummonee behitSummonee = a as IBehitSummonee;
                    if (behitSummoner != null && behitSummonee != null && UnityEngine.Random.value < behitSummonee.__nf2a8f1265933826335a2594c() * behitSummoner.__nac9e61d54eb6967e212c06aa())
                    {
                        behitSummoner.__nc1d6126f82e0c9693fa673c4(a);
                    }
                }
                if (nyw(g, 31) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 31) && b.__ne7cf46a078fed4fafd0b5e3a())
                {
                    IBehitRegener behitRegener = b as IBehitRegener;
                    IBehitRegenee behitRegenee = a as IBehitRegenee;
                    if (behitRegener != null && behitRegenee != null)
                    {
                        if (UnityEngine.Random.value < behitRegenee.__n4fa6a745891da8c465f62189() * behitRegener.__nd8f68e8a6cc3911d489ff301())
                        {
                            behitRegener.__n6f8fa5feb9d88713c8bae7c3();
                        }
                    }
                }
            }
            // 比例伤害
            if (InteractiveManager.nyw(g, 2) && b != null)
            {
                // Kind 2 is dealt outside the main attack and ignores isBlocked, so it still lands
                // when kind 48 blocked kind 1. Its AttackData is built from the target's value,
                // read through the same getter that decapitation and kind 65 use.
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 2))
                {
                    IRatioAttacker ratioAttacker = a as IRatioAttacker;
                    IRatioAttackee ratioAttackee = b as IRatioAttackee;
                    if (ratioAttacker != null && ratioAttackee != null && ratioAttackee.__n9b72cde5046c103643401df8())
                    {
                        AttackData attackData = ratioAttacker.__nafd335e41d3bbca938bfd9e1(ratioAttackee.__nd243d708714f4b44c7bcd4db(), b);
                        // The target's follow-up call runs after the damage, whatever the damage
                        // call returned.
                        bool ignoreShield = ratioAttackee.__nccbc7e295b64b8522d1a9776(a, attackData);
                        ratioAttackee.__nd7fc808ff16cc2c88d1d4116();
                    }
                }
            }
            // Only kind 45 is inside this guard. Kinds 34, 35, 43 and 13 below run even when the
            // attack was blocked.
            if (!isBlocked)
            {
                if (nyw(g, 45) && b != null)
                {
                    if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 45))
                    {
                        IDirectRatioAttacker directRatioAttacker = a as IDirectRatioAttacker;
                        IDirectRatioAttackee directRatioAttackee = b as IDirectRatioAttackee;
                        if (directRatioAttacker != null && directRatioAttackee != null)
                        {
                            bool directFlag = directRatioAttacker.__na37473f76d4814e67eb34285(b);
                            float directRatio = directRatioAttacker.__n43f49fdc2a29a7892a8ecf82();
                            float directValue = directRatioAttacker.__ncbc2e44043c8b5adad4fc1a9();
                            // The level is fixed to Normal here, unlike kind 1, which may be
                            // raised to Critical or Fatal.
                            directRatioAttackee.__nc745bff5807b8395268c224c(directFlag, directRatio, directValue, AttackData.AttackLevel.Normal);
                        }
                    }
                }
            }
            if (nyw(g, 63) && b != null)
            {
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 63))
                {
                    IImmobFlasher immobFlasher = a as IImmobFlasher;
                    IImmobFlashee immobFlashee = b as IImmobFlashee;
                    // The roll comes first, and the flasher's own check is called only when the
                    // roll succeeds.
                    if (immobFlasher != null && immobFlashee != null && UnityEngine.Random.value < immobFlasher.__na12871fee210fb8619291eae() && immobFlasher.__n4e354948009000152409650b())
                    {
                        if (immobFlashee.__nd26b715881de3752c4e857a1())
                        {
                            Vector3 vector = immobFlashee.__nbd4fc42a21f1f860a1030e6e();
                            // The chain is created only when the flasher's owner is a BasicPlayer.
                            // Otherwise nothing happens, and the flasher's follow-up call is
                            // skipped as well.
                            BasicPlayer basicPlayer = immobFlasher.__n52b8ce9529783f5de541b487() as BasicPlayer;
                            if (basicPlayer != null)
                            {
                                // The start and end points are both the target's position. The
                                // remaining literals and the empty list go to agvv unchanged.
                                ChainLightning chainLightning = MonoBasicLevel.levelManager.arnr().agvv(vector, vector, b, immobFlasher.__nf94d7226f46fe9ddfec9f135(), 400, 3, new List<int>(), basicPlayer);
                                immobFlasher.__n4a095b18e3bbcbddb68389e0();
                            }
                        }
                    }
                }
            }
            if (nyw(g, 34) && b != null)
            {
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 34))
                {
                    IDeWeakDamager deWeakDamager = a as IDeWeakDamager;
                    IDeWeakDamagee deWeakDamagee = b as IDeWeakDamagee;
                    // Kinds 34, 35 and 43 each build their own AttackData from the source for b
                    // and hand it to the target. They are independent of kind 1's value, of isHit
                    // and of isBlocked.
                    if (deWeakDamager != null && deWeakDamagee != null && deWeakDamagee.__nf36a1756634f1e6665ec124d())
                    {
                        AttackData attackData;
                        attackData = deWeakDamager.__n167fa3bd837a7c1db48f1fdd(b);
                        deWeakDamagee.__n3e60aa79a49adc360cb6fd1b(a, attackData);
                    }
                }
            }
            if (nyw(g, 35) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 35))
            {
                IDeFragileDamager deFragileDamager = a as IDeFragileDamager;
                IDeFragileDamagee deFragileDamagee = b as IDeFragileDamagee;
                if (deFragileDamager != null && deFragileDamagee != null && deFragileDamagee.__n01570302732b5458e82bf2b3())
                {
                    AttackData attackData;
                    attackData = deFragileDamager.__n6cd1a1a840a03e7e590161f9(b);
                    deFragileDamagee.__n537587babf76979b6002f99f(a, attackData);
                }
            }
            if (nyw(g, 43) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 43))
            {
                IDeBlackFireDamager deBlackFireDamager = a as IDeBlackFireDamager;
                IDeBlackFireDamagee deBlackFireDamagee = b as IDeBlackFireDamagee;
                if (deBlackFireDamager != null && deBlackFireDamagee != null)
                {
                    // The int read first from the source is passed ahead of a and the data.
                    int num5 = deBlackFireDamager.__n34a6225b83a638ed08f01ecd();
                    AttackData attackData;
                    attackData = deBlackFireDamager.__n75a11da44c802486bc6f6564(b);
                    deBlackFireDamagee.__nebf16fe7c400f116de46b932(num5, a, attackData);
                }
            }
            if (InteractiveManager.nyw(g, 13) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 13))
            {
                IAntiShielder antiShielder = a as IAntiShielder;
                IAntiShieldee antiShieldee = b as IAntiShieldee;
                if (antiShielder != null && antiShieldee != null)
                {
                    AttackData attackData = antiShielder.__nfbc5bc32805d29f815000497(b);
                    // The value is scaled by the ratio itself, not by 1 + ratio: a ratio of 2
                    // doubles it and 0.5 halves it. The shield is damaged only if IsShieldBlocking
                    // accepts the data's aqxi(); otherwise nothing is applied.
                    attackData.abgr(attackData.aqxh() * antiShielder.__n0dcf836e8c7001d0faf4a4b2());
                    if (antiShieldee.IsShieldBlocking(attackData.aqxi()))
                    {
                        antiShieldee.DamageShield(attackData);
                    }
                }
            }
            if (InteractiveManager.nyw(g, 23) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 23))
                {
                    IThunderer thunderer = a as IThunderer;
                    IThunderee thunderee = b as IThunderee;
                    // Source chance minus target resistance, with no sourceOnLeft argument this
                    // time.
                    if (thunderer != null && thunderee != null && UnityEngine.Random.value < thunderer.__nf918ca3d6b45b2043d35560a() - thunderee.__naf2c6f1512d1cabedeaf129e())
                    {
                        // The strike point is the target's x shifted by 5 in the direction given
                        // by a's boolean, and the int casts then truncate both coordinates toward
                        // zero. Example: x 12.7 with true gives (int)17.7 = 17; x −2.3 with false
                        // gives (int)−7.3 = −7.
                        float num6 = thunderee.__nbd4fc42a21f1f860a1030e6e().x;
                        // In the call below, the as-cast to IEntity is dereferenced without a null
                        // test, so any IThunderer reaching it must also be an IEntity. The owner
                        // cast to BasicPlayer may be null and is passed on unchanged.
                        float num7 = thunderee.__nbd4fc42a21f1f860a1030e6e().z;
                        // 雷罚
                        PlayerElectThunder electThunder = MonoBasicLevel.levelManager.arnr().agvv((int)(num6 + ((!a.__n1f18d650d205d71d934c3646()) ? -5 : 5)), (int)num7, thunderer.__n8e15300c2135fcc9ce567a25(), 20f, 120f, thunderer.__na768f894220cdae2ac798d95(), (thunderer as IEntity).__n52b8ce9529783f5de541b487() as BasicPlayer);
                    }
                }
            }
            if (InteractiveManager.nyw(g, 14) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 14))
                {
                    IFirer firer = a as IFirer;
                    IFiree firee = b as IFiree;
                    // Source chance minus a sourceOnLeft resistance: 0.6 against a resistance of
                    // 0.2 fires on about 40% of calls.
                    if (firer != null && firee != null && UnityEngine.Random.value < firer.__nb519be874447e0f0a38ee8ec() - firee.__n70e34c863b2cd26829ca7eaf(sourceOnLeft))
                    {
                        firee.__nddc33e37775dda87f02e504e(firer.__n6ba40e04705cb7ccfcaeb378(), firer.__nc56cf3565dd36e5ea09e8473(), firer.__na768f894220cdae2ac798d95());
                    }
                }
            }
            // 流血
            if (InteractiveManager.nyw(g, 21) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 21))
            {
                IBleeder bleeder = a as IBleeder;
                IBleedee bleedee = b as IBleedee;
                if (bleeder != null && bleedee != null && UnityEngine.Random.value < bleeder.__nfa3b026410137a2445d8b01e() - bleedee.__n29562390b2d654a415390612(sourceOnLeft))
                {
                    // The third argument here is the bleeder's owner, where fire passes a unit id.
                    bleedee.__ne0c06eba2f471b2fd8b6b4c8(bleeder.__n73907589101a7e8ab83178e7(), bleeder.__ncb496541ddb528b03ee3e2b5(), bleeder.__n52b8ce9529783f5de541b487());
                }
            }
            // isHit stays true unless kind 1 ran and was either blocked or rejected by the target.
            // These blocks therefore also run for calls that never requested kind 1.
            if (isHit)
            {
                if (InteractiveManager.nyw(g, 66) && b != null)
                {
                    if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 66))
                    {
                        IIncubatorer incubatorer = a as IIncubatorer;
                        IIncubatoree incubatoree = b as IIncubatoree;
                        if (incubatorer != null && incubatoree != null)
                        {
                            // Either target check is enough to start incubation.
                            if (incubatoree.__ndffc5883aeb580c84ea339b2() || incubatoree.CanIncubate())
                            {
                                incubatoree.StartIncubation(incubatorer.__n7a45afc107896daa762b4939(), incubatorer.__n2bc88c94aea0ca2beb655111());
                            }
                        }
                    }
                }
            }
            if (isHit)
            {
                if (InteractiveManager.nyw(g, 67) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 67))
                {
                    ISacrificeExchanger sacrificeExchanger = a as ISacrificeExchanger;
                    ISacrificeExchangee sacrificeExchangee = b as ISacrificeExchangee;
                    if (sacrificeExchanger != null && sacrificeExchangee != null)
                    {
                        sacrificeExchangee.SacrificeExchange(a);
                    }
                }
            }
            if (isHit)
            {
                if (nyw(g, 4) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 4))
                {
                    IImmobilizer immobilizer = a as IImmobilizer;
                    IImmobilizee immobilizee = b as IImmobilizee;
                    // The immobilizer decides from the target's sourceOnLeft value.
                    if (immobilizer != null && immobilizee != null && immobilizer.__nd68f7bf845d67f3870c38017(immobilizee.__n3da5c199770b6698291ece54(sourceOnLeft)))
                    {
                        immobilizee.__n76041893ded822cad95e7825(immobilizer.__nf54b6bd467e5893e66a69e5e(), immobilizer.__n3e6b344042971bc7334681df());

                        // Kind 64 is checked only against g, not against b's table list. It acts
                        // on the immobilizer's owner rather than on b, and only after a successful
                        // immobilize in this same call.
                        if (nyw(g, 64))
                        {
                            ISuperConductorer superConductorer = immobilizer.__n52b8ce9529783f5de541b487() as ISuperConductorer;
                            if (superConductorer != null)
                            {
                                superConductorer.__nff195b3d9f51c9bacaeff317();
                            }
                        }
                    }
                }
            }
            if (isHit)
            {
                if (InteractiveManager.nyw(g, 70) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 70))
                {
                    IMortalStriker mortalStriker = a as IMortalStriker;
                    IMortalStrikee mortalStrikee = b as IMortalStrikee;
                    if (mortalStriker != null && mortalStrikee != null)
                    {
                        // No roll is made here; the chance and ratio are passed as plain values.
                        mortalStrikee.__n0d95dedc99951bc847fe9999(mortalStriker.GetMortalStrikeChance(), mortalStriker.GetMortalStrikeRatio());
                    }
                }

                if (InteractiveManager.nyw(g, 71) && b != null && InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 71))
                {
                    IDeadlyPoisoner deadlyPoisoner = a as IDeadlyPoisoner;
                    IDeadlyPoisonee deadlyPoisonee = b as IDeadlyPoisonee;
                    if (deadlyPoisoner != null && deadlyPoisonee != null)
                    {
                        // The poisoner's owner is passed along with the two values.
                        deadlyPoisonee.__n373f49926f195fbfd091394b(deadlyPoisoner.GetPoisonDecayRate(), deadlyPoisoner.GetPoisonStackRatio(), deadlyPoisoner.__n52b8ce9529783f5de541b487());
                    }
                }
            }
            if (InteractiveManager.nyw(g, 16) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 16))
                {
                    IWeaker weaker = a as IWeaker;
                    IWeakee weakee = b as IWeakee;
                    // Kinds 16, 56 and 17 each roll source chance minus a sourceOnLeft resistance,
                    // and each passes two source values on success.
                    if (weaker != null && weakee != null && UnityEngine.Random.value < weaker.__nd164c52bd61f51fbc290533b() - weakee.__ndd6af8bada4675afa01944c6(sourceOnLeft))
                    {
                        weakee.__n16fdec6a5a7d083d56c1b1c8(weaker.__nae1a37cd03b1a14adcd21616(), weaker.__n57589bce2c19b8f1fe68accf());
                    }
                }
            }
            if (InteractiveManager.nyw(g, 56) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 56))
                {
                    ILureSetter lureSetter = a as ILureSetter;
                    ILureSettee lureSettee = b as ILureSettee;
                    if (lureSetter != null && lureSettee != null && UnityEngine.Random.value < lureSetter.__n9bc23741223ce09509d6bc0f() - lureSettee.GetLureResistance(sourceOnLeft))
                    {
                        lureSettee.SetLure(lureSetter.__n48986d85f8c0a0601ef7c44a(), lureSetter.__n662bb6846ad57116d123d130());
                    }
                }
            }
            if (InteractiveManager.nyw(g, 17) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 17))
                {
                    IFragiler fragiler = a as IFragiler;
                    IFragilee fragilee = b as IFragilee;
                    if (fragiler != null && fragilee != null && UnityEngine.Random.value < fragiler.__na54ea6ca6463b21207d1c74c() - fragilee.__n7c2f2290b282a9630f38a244(sourceOnLeft))
                    {
                        fragilee.__n8d7f7d4d96368539325e532f(fragiler.__n5692a83b2b71e9efce4fa23a(), fragiler.__n7b8cedd02dc269dabcb39249());
                    }
                }
            }
            // 减速
            if (nyw(g, 15) && b != null)
            {
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 15))
                {
                    IWeaponSlower weaponSlower = a as IWeaponSlower;
                    ISlowee slowee = b as ISlowee;
                    if (weaponSlower != null && slowee != null)
                    {
                        // All three values come from the source before any bonus. num8 is the roll
                        // chance, and num9 is capped at 1 after a kind 78 boost.
                        float num8 = weaponSlower.__n7fac881506fcb40e1779538a();
                        float num9 = weaponSlower.__nc7b99f1c681eaad2096f54c0();
                        float num10 = weaponSlower.__n8f11b05da785e43e713d0377();
                        // Kind 78 only boosts a slow already being applied here; requested alone,
                        // it does nothing.
                        if (nyw(g, 78) && b != null)
                        {
                            if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 78))
                            {
                                IBackStabSlower backStabSlower = a as IBackStabSlower;
                                IBackStabSlowee backStabSlowee = b as IBackStabSlowee;
                                // The same facing test as kind 50, read through the kind 78
                                // interfaces.
                                if (backStabSlower != null && backStabSlowee != null && backStabSlowee.__ne8822f532ae9349b2b5743c4(a) == backStabSlower.__nfd43c46a32827174ded67c66())
                                {
                                    // Each value is raised by its own bonus. Example: num8 0.4
                                    // with a bonus of 0.5 becomes 0.6, and num9 0.8 with a bonus
                                    // of 0.5 becomes 1.2, which the next line caps to 1.
                                    num8 *= 1f + backStabSlower.__n5ed9f33e4b004682e03bed14();
                                    num9 *= 1f + backStabSlower.__nbc5959f43bc6e47175374b67();
                                    num9 = Mathf.Min(num9, 1f);
                                    num10 *= 1f + backStabSlower.__n678feb3f747a2d2f550e9442();
                                }
                            }
                        }
                        // Resistance is subtracted after the boost, so 0.6 against 0.1 fires on
                        // about half the calls.
                        if (UnityEngine.Random.value < num8 - slowee.__nd4ba2394ffbd157c87ffc31a(sourceOnLeft))
                        {
                            slowee.__nf1833f8544fdcd7c59e04a15(num9, num10, weaponSlower.__n0bccb20c1e6954898629a4af());
                        }
                    }
                }
            }
            if (InteractiveManager.nyw(g, 6) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 6))
                {
                    IAttractiver attractiver = a as IAttractiver;
                    IAttractivee attractivee = b as IAttractivee;
                    // The chance comes from getBreakChargingDecayDelay, no target resistance is
                    // subtracted, and a itself is passed to the target.
                    if (attractiver != null && attractivee != null && UnityEngine.Random.value < attractiver.getBreakChargingDecayDelay())
                    {
                        attractivee.__nb54c26f3f5dd6a451639c64c(a);
                    }
                }
            }
            if (nyw(g, 3) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 3))
                {
                    ISummoner summoner = a as ISummoner;
                    ISummonee summonee = b as ISummonee;
                    // The first condition is true when the summoner's flag differs from b's alive
                    // check. With the flag set, b must now fail that check; b passed it at entry,
                    // so this only happens if something during this call changed it. Without the
                    // flag, b must still pass. The summoner then decides from the target's
                    // resistance for the same flag.
                    if (summoner != null && summonee != null && (!summoner.__n433b4a8a8f6146424ec91f28() && b.__ne7cf46a078fed4fafd0b5e3a() || summoner.__n433b4a8a8f6146424ec91f28() && !b.__ne7cf46a078fed4fafd0b5e3a()) && summoner.__n18950c8fb8da7e567b5db7cd(summonee.GetSummonResistance(summoner.__n433b4a8a8f6146424ec91f28())))
                    {
                        summonee.Summon(summoner.__na768f894220cdae2ac798d95(), summoner.__n0c296b7a09a3625de8b2f018(), summoner.__n2981239c2245de27d531e29c());
                        // The summoner is given the summonee only after Summon has run.
                        summoner.__n488dd18b3472bf98987028cf(summonee);
                    }
                }
            }
            // 武器弹药
            if (nyw(g, 10) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 10))
            {
                IIncAmmoer incAmmoer = a as IIncAmmoer;
                IIncAmmoee incAmmoee = b as IIncAmmoee;
                if (incAmmoer != null && incAmmoee != null)
                {
                    // One amount from the source, with no roll.
                    incAmmoee.__n730cf5cef8fe9097fe1f450c(incAmmoer.__na8b1b4fe0930de4baff9b552());
                }
            }
            // 治疗
            if (nyw(g, 9) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 9))
            {
                IHealer healer = a as IHealer;
                IHealee healee = b as IHealee;
                if (healer != null && healee != null)
                {
                    // Each heal is sent only when its amount is nonzero, and a negative amount is
                    // sent unchanged. Both calls pass true.
                    if (healer.__n60a74ccd9a3eeb9ee39d0fbd() != 0f)
                    {
                        healee.__ne8546cc76760ca144478fd5a(healer.__n60a74ccd9a3eeb9ee39d0fbd(), true);
                    }
                    if (healer.__ne48ad1d01f74999036479911() != 0f)
                    {
                        healee.__n951a5261ad98036aba4de65a(healer.__ne48ad1d01f74999036479911(), true);
                    }
                }
            }
            // 削弱视野
            if (nyw(g, 18) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 18))
            {
                IBlinder blinder = a as IBlinder;
                IBlindee blindee = b as IBlindee;
                if (blinder != null && blindee != null)
                {
                    // The same capped formula as freeze: chance minus resistance, limited to
                    // PvPGeneralLogic.aaee while arpf() is true.
                    float num11 = blinder.__nd41ab920863795a707bd1797() - blindee.__nb733dd90414d2265835f29ce(sourceOnLeft);
                    if (MonoBasicLevel.levelManager.arpf())
                    {
                        num11 = Mathf.Min(num11, PvPGeneralLogic.aaee);
                    }
                    if (UnityEngine.Random.value < num11)
                    {
                        blindee.__n70b8a1eedb165e0b9517ce29(blinder.__n7991e5727f4e5f4d6d8e679e());
                    }
                }
            }
            // Re-set to false; only kind 19 below can make it true.
            beingWeakened = false;
            if (nyw(g, 19) && b != null && nyw(b.__ndbc1b4c900ffe48d575b5da5(), 19))
            {
                ISheeper sheeper = a as ISheeper;
                ISheepee sheepee = b as ISheepee;
                if (sheeper != null && sheepee != null)
                {
                    float num12 = sheeper.__n5afca95c7d5190420fa373fe() - sheepee.__ne9d820f42392d4d569ee57d5(sourceOnLeft);
                    if (MonoBasicLevel.levelManager.arpf())
                    {
                        num12 = Mathf.Min(num12, PvPGeneralLogic.aaee);
                    }
                    if (UnityEngine.Random.value < num12)
                    {
                        // The flag is set before the target is changed, and it then suppresses
                        // kind 62 below.
                        beingWeakened = true;
                        sheepee.__n5d35afa8160ff7c78041b274(sheeper.__n4a35ad75f928b2364bae7003(), sheeper.__nee3747da99ef96634d147b4b());
                    }
                }
            }
            if (!beingWeakened)
            {
                if (InteractiveManager.nyw(g, 62) && b != null)
                {
                    // Kind 62 is requested through g but checked against b's list for kind 1. It
                    // deals a second, fresh attack with no bonuses, no block test and no isHit
                    // update, and is skipped when kind 19 succeeded in this call.
                    if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 1))
                    {
                        IAttackerV2 attackerV2 = a as IAttackerV2;
                        IAttackeeV2 attackeeV2 = b as IAttackeeV2;
                        if (attackerV2 != null && attackeeV2 != null)
                        {
                            AttackData instantAttackData = attackerV2.__n3b1b07a15d2ef91320f5ba77(b);
                            bool instantHit = attackeeV2.__nccbc7e295b64b8522d1a9776(a, instantAttackData);
                        }
                    }
                }
            }
            // 击杀爆炸
            if (!b.__ne7cf46a078fed4fafd0b5e3a() && nyw(g, 25) && b != null)
            {
                // The alive check stands first in the condition above, so this block fires only
                // when b no longer passes the check it passed at entry, that is, when something
                // during this call changed it.
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 25))
                {
                    IKillExploder killExploder = a as IKillExploder;
                    IKillExplodee killExplodee = b as IKillExplodee;
                    if (killExploder != null && killExplodee != null)
                    {
                        killExplodee.KillExplode(killExploder.__n5e24b50a31417174455a31c1(), killExploder.__nc292bfe6d12ec9a0ff845649(), killExploder.__na768f894220cdae2ac798d95());
                    }
                }
            }
            // 怪物变身
            if (nyw(g, 20) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 20))
                {
                    ITransformer transformer = a as ITransformer;
                    ITransformee transformee = b as ITransformee;
                    if (transformer != null && transformee != null && UnityEngine.Random.value < transformer.__n26c02866b1827f1ba1448496() - transformee.GetTransformResistance())
                    {
                        // The spawn point is the target's x and z, truncated to int. The six-entry
                        // list and the other literals go to ahex unchanged. The first argument and
                        // two list entries are also keys of nyv.
                        float num13 = transformee.__nbd4fc42a21f1f860a1030e6e().x;
                        float num14 = transformee.__nbd4fc42a21f1f860a1030e6e().z;
                        List<int> list = new List<int>();
                        list.Add(0);
                        list.Add(0);
                        list.Add(270860800);
                        list.Add(0);
                        list.Add(270860800);
                        list.Add(270860544);
                        MonoBasicLevel.levelManager.arnm().ahex(805308160, (int)num13, (int)num14, true, null, list, 0);
                        BaseNPC baseNPC = b as BaseNPC;
                        // Only a BaseNPC target gets the two follow-up calls.
                        if (baseNPC != null)
                        {
                            baseNPC.__n48a107005a3501ec9657e995();
                            baseNPC.__n6f6fd8e92a9e76e81324d5db();
                        }
                    }
                }
            }
            // 移除
            if (InteractiveManager.nyw(g, 49) && b != null)
            {
                if (InteractiveManager.nyw(b.__ndbc1b4c900ffe48d575b5da5(), 49))
                {
                    IRemover remover = a as IRemover;
                    IRemovee removee = b as IRemovee;
                    // No roll and no check: kind 49 applies as soon as both casts succeed. Many
                    // short table entries admit only this kind.
                    if (remover != null && removee != null)
                    {
                        removee.__n1b9182302d3fd5a06d908f10();
                    }
                }
            }
            // 减少武器威力
            if (InteractiveManager.nyw(g, 51) && b != null)
            {
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 51))
                {
                    IWeaponWeaker weaponWeaker = a as IWeaponWeaker;
                    IWeaponWeakee weaponWeakee = b as IWeaponWeakee;
                    if (weaponWeaker != null && weaponWeakee != null)
                    {
                        // The roll uses the source's ratio only, with no resistance.
                        if (UnityEngine.Random.value < weaponWeaker.GetWeaponWeakRatio())
                        {
                            weaponWeakee.__n835caae41adc78fb8fd05768(weaponWeaker.GetWeaponWeakDuration());
                        }
                    }
                }
            }
            if (InteractiveManager.nyw(g, 52) && b != null)
            {
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 52))
                {
                    IWeaponAbuser weaponAbuser = a as IWeaponAbuser;
                    IWeaponAbusee weaponAbusee = b as IWeaponAbusee;
                    if (weaponAbuser != null && weaponAbusee != null)
                    {
                        // The duration and ratio are passed with no roll.
                        weaponAbusee.__n0dd16990a6bfdafcbce408f4(weaponAbuser.GetWeaponAbuseDuration(), weaponAbuser.GetWeaponAbuseRatio());
                    }
                }
            }
            if (InteractiveManager.nyw(g, 57) && b != null)
            {
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 57))
                {
                    IBehitLurer behitLurer = a as IBehitLurer;
                    IBehitLuree behitLuree = b as IBehitLuree;
                    if (behitLurer != null && behitLuree != null)
                    {
                        // Only the source receives a call here, and only when the target's check
                        // passes.
                        if (behitLuree.__n817a8eb3e78d86de4f46ae08())
                        {
                            behitLurer.__n34a6d9e79e0e668b4d0283fa();
                        }
                    }
                }
            }
            if (InteractiveManager.nyw(g, 58) && b != null)
            {
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 58))
                {
                    IKuuhakuPowerer kuuhakuPowerer = a as IKuuhakuPowerer;
                    IKuuhakuPoweree kuuhakuPoweree = b as IKuuhakuPoweree;
                    if (kuuhakuPowerer != null && kuuhakuPoweree != null)
                    {
                        // The chance comes from the source alone; on success the target receives a
                        // and one value from the source.
                        if (UnityEngine.Random.value < kuuhakuPowerer.__n119ff5c74427f49a44cb3fac())
                        {
                            kuuhakuPoweree.ApplyKuuhakuPower(a, kuuhakuPowerer.__nab2491c3b754d3ba49e93fb0());
                        }
                    }
                }
            }
            if (nyw(g, 59) && b != null)
            {
                if (nyw(b.__ndbc1b4c900ffe48d575b5da5(), 59))
                {
                    IImmunityLover immunityLover = a as IImmunityLover;
                    IImmunityLovee immunityLovee = b as IImmunityLovee;
                    if (immunityLover != null && immunityLovee != null)
                    {
                        // The last block: it runs whatever isHit and isBlocked hold, with a plain
                        // roll against the source's chance.
                        if (UnityEngine.Random.value < immunityLover.__na352b1a99ea9f8e7a2db9014())
                        {
                            immunityLovee.__n34d9ef9208d1b26bc3c7c614(immunityLover.__nb7586d310e5efb1b7d10a917(), immunityLover.__n7a53cc5deb60512f3dacacc7());
                        }
                    }
                }
            }
        }
    }
}
