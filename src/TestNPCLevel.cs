/*
 * Builds a test level whose content comes from a TestLevelDebugger panel.
 * __n36a9e7f1c95b82ffb99743e0 instantiates the panel prefab. Each __nffe679bb831c95b67dc17819 call
 * first spawns the NPCs and elite traits ticked on the panel when its toCreate flag is up. It then
 * advances a counter that places a fixed layout of monsters, goods, scene plots and static objects
 * on its 120th call. The panel is shared state: this class reads its flags, count, unique ID and
 * level, then clears them and lowers toCreate. GenerateLevelWithNPC and
 * __na37473f76d4814e67eb34285 dereference _levelDebugger, so __n36a9e7f1c95b82ffb99743e0 must run
 * before either is reached.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// Fills the base class's protected settings in its constructor; the three overrides are the
    /// entry points, and the private methods are called only from inside this class.
    /// </summary>
    public class TestNPCLevel : BaseLevelDesignExt
    {
        /// <summary>
        /// The instantiated debugger prefab; all panel state is read and written through its
        /// TestLevelDebugger component.
        /// </summary>
        GameObject _levelDebugger;
        /// <summary>
        /// Static, so it counts constructions of this class across the run; GenerateNPC passes
        /// whether it is even, so the first instance (count 1) passes false and a second one passes
        /// true.
        /// </summary>
        private static int _conbineHandle = 0;
        /// <summary>
        /// Per-instance call counter for GenerateNPC; the fixed layout spawns on the call that
        /// brings it to exactly 120.
        /// </summary>
        private int _tempHandle = 0;
        /// <summary>
        /// agbe is assigned before the two SceneData lookups, because both take it as their
        /// argument.
        /// </summary>
        public TestNPCLevel() : base()
        {
            _createCutSceneThreshold = 999000;
            // The chained assignment gives the elite and combat thresholds the same value,
            // 1000000, just above the cut-scene value of 999000.
            _createEliteThreshold = _createCombatThreshold = 1000000;
            _usePriorityForAddExtraPos = false;
            _priorityETThreshold = -250;
            _priorityExtraPosRange = 500;

            if (UnityEngine.Random.value > 1.0f)
            {
                agbe = 12;   //12/32
            }
            else
            {
                agbe = 32;
            }
            // Both tables are fetched with the same agbe, so the delta data and scene-transfer
            // data come from one scene setting.
            _deltaDict = SceneData.SpawnPointDeltaInfoForLevelWithScene(agbe);
            _sceneTransferInfo = SceneData.SpawnPointSceneTransferInfoForLevelWithScene(agbe);
            // Incremented once per construction, so the parity seen later depends on how many
            // instances have been built so far.
            _conbineHandle++;
            InitBlockTargetRate();
        }

        /// <summary>
        /// Hands identical identity maps to both setters: keys 0, 1 and 2 each map to themselves in
        /// table A and in table B.
        /// </summary>
        private void InitBlockTargetRate()
        {
            Dictionary<int, int> dictA = new Dictionary<int, int>();
            dictA.Add(0, 0);
            dictA.Add(1, 1);
            dictA.Add(2, 2);
            SetBlockTargetRate_A(dictA);
            Dictionary<int, int> dictB = new Dictionary<int, int>();
            dictB.Add(0, 0);
            dictB.Add(1, 1);
            dictB.Add(2, 2);
            SetBlockTargetRate_B(dictB);
        }

        /// <summary>
        /// Spawns from the panel only when confirm has raised toCreate. It turns the ticked elite
        /// traits into a code list and filters the NPC selection tables. It then spawns npcSum
        /// copies of every ticked NPC and clears the panel. toCreate is lowered at the end of every
        /// call, so one confirm produces one batch.
        /// </summary>
        private void GenerateLevelWithNPC()
        {
            if (_levelDebugger.GetComponent<TestLevelDebugger>().toCreate)
            {
                // An empty string becomes 0; otherwise the panel has already stripped non-digits,
                // so a typed "a12" arrives here as "12".
                int uniqueID = (_levelDebugger.GetComponent<TestLevelDebugger>().uniqueID.Length != 0) ? int.Parse(_levelDebugger.GetComponent<TestLevelDebugger>().uniqueID) : 0;
                // Each eliteFlags index adds one fixed code below; the codes do not follow the
                // index order.
                List<int> eliteTypes = new List<int>();
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[0])
                {
                    // Index 0, the UNIQUE entry, adds 15; the same flag also controls whether the
                    // panel's unique ID field is shown.
                    eliteTypes.Add(15);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[1])
                {
                    eliteTypes.Add(1);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[2])
                {
                    eliteTypes.Add(2);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[3])
                {
                    eliteTypes.Add(3);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[4])
                {
                    eliteTypes.Add(4);
                }
                // From index 5 the codes skip 5, so index 5 adds 6, index 6 adds 7, and so on up
                // to index 13 adding 14.
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[5])
                {
                    eliteTypes.Add(6);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[6])
                {
                    eliteTypes.Add(7);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[7])
                {
                    eliteTypes.Add(8);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[8])
                {
                    eliteTypes.Add(9);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[9])
                {
                    eliteTypes.Add(10);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[10])
                {
                    eliteTypes.Add(11);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[11])
                {
                    eliteTypes.Add(12);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[12])
                {
                    eliteTypes.Add(13);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[13])
                {
                    eliteTypes.Add(14);
                }
                // Index 14 jumps to 24, and the following indices continue from there, up to index
                // 26 adding 36.
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[14])
                {
                    eliteTypes.Add(24);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[15])
                {
                    eliteTypes.Add(25);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[16])
                {
                    eliteTypes.Add(26);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[17])
                {
                    eliteTypes.Add(27);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[18])
                {
                    eliteTypes.Add(28);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[19])
                {
                    eliteTypes.Add(29);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[20])
                {
                    eliteTypes.Add(30);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[21])
                {
                    eliteTypes.Add(31);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[22])
                {
                    eliteTypes.Add(32);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[23])
                {
                    eliteTypes.Add(33);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[24])
                {
                    eliteTypes.Add(34);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[25])
                {
                    eliteTypes.Add(35);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[26])
                {
                    eliteTypes.Add(36);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[27])
                {
                    eliteTypes.Add(39);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[28])
                {
                    eliteTypes.Add(39);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[29])
                {
                    eliteTypes.Add(41);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[30])
                {
                    eliteTypes.Add(42);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[31])
                {
                    eliteTypes.Add(43);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[32])
                {
                    eliteTypes.Add(44);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[33])
                {
                    eliteTypes.Add(45);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[34])
                {
                    eliteTypes.Add(46);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[35])
                {
                    eliteTypes.Add(47);
                }
                // Indices 36 and 37 add 49 and 48, in that order.
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[36])
                {
                    eliteTypes.Add(49);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[37])
                {
                    eliteTypes.Add(48);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[38])
                {
                    eliteTypes.Add(50);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[39])
                {
                    eliteTypes.Add(52);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[40])
                {
                    eliteTypes.Add(53);
                }
                // Index 41 adds 51, placed after 52 and 53 from indices 39 and 40.
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[41])
                {
                    eliteTypes.Add(51);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[42])
                {
                    eliteTypes.Add(54);
                }
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[43])
                {
                    eliteTypes.Add(55);
                }
                // The last entry, index 44, adds 16.
                if (_levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[44])
                {
                    eliteTypes.Add(16);
                }
                // With nothing ticked, the list becomes null, so every spawn below receives null
                // rather than an empty list.
                if (eliteTypes.Count == 0)
                {
                    eliteTypes = null;
                }
                else
                {
                    // n is captured first because each Add grows Count, and a test against Count
                    // would never end. The list gets one 0 per chosen code, e.g. UNIQUE plus
                    // HARD_SKIN gives [15, 1, 0, 0].
                    for (int i = 0, n = eliteTypes.Count; i < n; i++)
                    {
                        eliteTypes.Add(0);
                    }
                }
                // Read once before spawning; it is 1 right after the panel's window is opened and
                // grows with each click on its count button.
                int count = _levelDebugger.GetComponent<TestLevelDebugger>().npcSum;
                List<int> npcKeys = new List<int>();
                List<int> npcLevels = new List<int>();
                List<int> eliteProbabilities = new List<int>();
                // Keeps only entries whose select probability is above zero, and adds to all three
                // lists together so that entry i of each comes from the same source index.
                // npcLevels receives the probability values themselves. For example, probabilities
                // [0, 5, 3] give two entries, from source indices 1 and 2. The key and elite
                // arrays must be at least as long as the probability array.
                for (int i = 0; i < LevelGeneralLogicV2.GetNPCSelectProbabilities().Length; i++)
                {
                    if (LevelGeneralLogicV2.GetNPCSelectProbabilities()[i] > 0)
                    {
                        npcKeys.Add(LevelGeneralLogicV2.GetNPCSelectKeys()[i]);
                        npcLevels.Add(LevelGeneralLogicV2.GetNPCSelectProbabilities()[i]);
                        eliteProbabilities.Add(LevelGeneralLogicV2.GetNPCEliteProbabilities()[i]);
                    }
                }

                // Each pass walks the whole flag table, so npcSum 2 with two NPCs ticked spawns
                // four monsters, alternating by type; npcSum 0 spawns nothing.
                for (int i = 0; i < count; i++)
                {
                    // Flag index i matches _npcNames[i] and selects one fixed monster ID. Every
                    // call shares the same elite list, key and probability lists and unique ID,
                    // and spawns at 900, 600.
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[0]){
                        var handle = SpawnMonsterAt(0x30000100, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[1]){
                        var handle = SpawnMonsterAt(0x30000200, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[2]){
                        var handle = SpawnMonsterAt(0x30000300, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[3]){
                        SpawnMonsterAt(0x30000400, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[4]){
                        var handle = SpawnMonsterAt(0x30000500, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[5]){
                        var handle = SpawnMonsterAt(0x30000600, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[6]){
                        var handle = SpawnMonsterAt(0x30000700, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[7]){
                        var handle = SpawnMonsterAt(0x30000800, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[8]){
                        SpawnMonsterAt(0x30100100, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[9]){
                        var handle = SpawnMonsterAt(0x30100200, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[10]){
                        SpawnMonsterAt(0x30000900, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[11]){
                        var handle = SpawnMonsterAt(0x30000A00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[12]){
                        SpawnMonsterAt(0x30000B00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[13]){
                        var handle = SpawnMonsterAt(0x30000C00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[14]){
                        var handle = SpawnMonsterAt(0x30000D00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[15]){
                        SpawnMonsterAt(0x30000E00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[16]){
                        var handle = SpawnMonsterAt(0x30000F00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[17]){
                        var handle = SpawnMonsterAt(0x30001000, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[18]){
                        SpawnMonsterAt(0x30001100, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[19]){
                        var handle = SpawnMonsterAt(0x30001200, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[20]){
                        var handle = SpawnMonsterAt(0x30001300, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[21]){
                        var handle = SpawnMonsterAt(0x30001400, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[22]){
                        var handle = SpawnMonsterAt(0x30001500, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[23]){
                        var handle = SpawnMonsterAt(0x30001600, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[24]){
                        var handle = SpawnMonsterAt(0x30001700, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[25]){
                        var handle = SpawnMonsterAt(0x30001800, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[26]){
                        var handle = SpawnMonsterAt(0x30001900, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[27]){
                        var handle = SpawnMonsterAt(0x30001A00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[28]){
                        SpawnMonsterAt(0x30001B00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[29]){
                        var handle = SpawnMonsterAt(0x30001C00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[30]){
                        var handle = SpawnMonsterAt(0x30101D00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[31]){
                        var handle = SpawnMonsterAt(0x30001E00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[32]){
                        var handle = SpawnMonsterAt(0x30001F00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[33]){
                        var handle = SpawnMonsterAt(0x30002000, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[34]){
                        var handle = SpawnMonsterAt(0x30002100, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[35]){
                        var handle = SpawnMonsterAt(0x30002200, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[36]){
                        var handle = SpawnMonsterAt(0x30002300, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[37]){
                        var handle = SpawnMonsterAt(0x30102400, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[38]){
                        SpawnMonsterAt(0x30102500, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[39]){
                        var handle = SpawnMonsterAt(0x30102600, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[40]){
                        var handle = SpawnMonsterAt(0x30102700, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[41]){
                        var handle = SpawnMonsterAt(0x30002800, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[42]){
                        var handle = SpawnMonsterAt(0x30002900, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[43]){
                        var handle = SpawnMonsterAt(0x30102A00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[44]){
                        SpawnMonsterAt(0x30002B00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[45]){
                        var handle = SpawnMonsterAt(0x30002C00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[46]){
                        var handle = SpawnMonsterAt(0x30002D00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[47]){
                        var handle = SpawnMonsterAt(0x30002E00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[48]){
                        var handle = SpawnMonsterAt(0x30002F00, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[49]){
                        var handle = SpawnMonsterAt(0x30003000, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    // Indices 50 to 52, the three 460 entries in _npcNames, spawn at 900, 400
                    // instead of 900, 600.
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[50]){
                        SpawnMonsterAt(0x30103100, 900, 400, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[51]){
                        var handle = SpawnMonsterAt(0x30103200, 900, 400, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[52]){
                        SpawnMonsterAt(0x30103300, 900, 400, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[53]){
                        var handle = SpawnMonsterAt(0x30003400, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                    if (_levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[54]){
                        SpawnMonsterAt(0x30003500, 900, 600, false, eliteTypes, null, npcKeys, npcLevels, eliteProbabilities, uniqueID);
                    }
                }

                // The loop bounds come from the name tables, whose lengths match the flag arrays
                // sized in the panel's Awake, so every tick is cleared.
                for (int i = 0; i < TestLevelDebugger._npcNames.Length; i++)
                {
                    _levelDebugger.GetComponent<TestLevelDebugger>().npcFlags[i] = false;
                }
                for (int i = 0; i < TestLevelDebugger._eliteNames.Length; i++)
                {
                    _levelDebugger.GetComponent<TestLevelDebugger>().eliteFlags[i] = false;
                }
                // Set to 0, not 1. confirm closes the panel's window, and reopening it resets the
                // count to 1 before the next confirm can be pressed.
                _levelDebugger.GetComponent<TestLevelDebugger>().npcSum = 0;
            }
            // Sits outside the if, so the flag is lowered on every call whether or not a batch was
            // spawned.
            _levelDebugger.GetComponent<TestLevelDebugger>().toCreate = false;
        }

        /// <summary>
        /// Counts its calls in _tempHandle and places one fixed layout when the count reaches 120;
        /// later calls skip the block because the counter keeps rising past 120.
        /// </summary>
        private void GenerateNPC()
        {
            // The increment happens inside the test, so the first call makes it 1 and the body
            // runs on call 120.
            if ((_tempHandle += 1) == 120)
            {
                // The first good is placed at the x and z of the vector from
                // base.__n9652595f37edd08c51dfa265, truncated to int; every other object uses
                // fixed coordinates.
                int spawn0 = MonoBasicLevel.levelManager.arnq().CreateGood(0x10250100, (int)base.__n9652595f37edd08c51dfa265().x, (int)base.__n9652595f37edd08c51dfa265().z);
                // Level-map spawns pass the parity of _conbineHandle and true; spawn21 below
                // passes false in place of the parity.
                int spawn1 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500100, 6900, 400, _conbineHandle % 2 == 0, true);
                int spawn2 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500200, 7050, 400, _conbineHandle % 2 == 0, true);
                int spawn3 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500300, 7200, 400, _conbineHandle % 2 == 0, true);
                int spawn4 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500400, 6900, 700, _conbineHandle % 2 == 0, true);
                int spawn5 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500500, 7050, 700, _conbineHandle % 2 == 0, true);
                int spawn6 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500600, 7200, 700, _conbineHandle % 2 == 0, true);
                // spawn66 reuses spawn6's ID at 7400 instead of 7200, giving a second copy of that
                // monster.
                int spawn66 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500600, 7400, 700, _conbineHandle % 2 == 0, true);
                // 7000 + 650 and, below, 7090 + 550 come to 7650 and 7640.
                int spawn7 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10600100, 7000 + 650, 550, _conbineHandle % 2 == 0, true);
                int spawn8 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10600200, 7700, 550, _conbineHandle % 2 == 0, true);
                int spawn9 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500900, 6400, 600, _conbineHandle % 2 == 0, true);
                int spawn10 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500800, 7090 + 550, 600, _conbineHandle % 2 == 0, true);
                int spawn11 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500700, 6700, 600, _conbineHandle % 2 == 0, true);
                int spawn12 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500A00, 6300, 800, _conbineHandle % 2 == 0, true);
                int spawn13 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10600300, 6500, 800, _conbineHandle % 2 == 0, true);
                // spawn14, spawn15 and spawn16 repeat the IDs of spawn1, spawn4 and spawn11 at
                // shifted positions, so each of those three monsters appears twice.
                int spawn14 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500100, 6900, 500, _conbineHandle % 2 == 0, true);
                int spawn15 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500400, 6900, 800, _conbineHandle % 2 == 0, true);
                int spawn16 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500700, 6700, 700, _conbineHandle % 2 == 0, true);
                // Four goods form a column at 5000, spaced 200 apart from 100 to 700.
                int spawn17 = MonoBasicLevel.levelManager.arnq().CreateGood(0x10270300, 5000, 100);
                int spawn18 = MonoBasicLevel.levelManager.arnq().CreateGood(0x10270500, 5000, 300);
                int spawn19 = MonoBasicLevel.levelManager.arnq().CreateGood(0x10270400, 5000, 500);
                int spawn20 = MonoBasicLevel.levelManager.arnq().CreateGood(0x10270600, 5000, 700);
                int spawn21 = MonoBasicLevel.levelManager.GetLevelMap().SpawnMonsterAt(0x10500B00, 6000, 600, false, true);

                // Scene plots take a root name as well as an ID and coordinates; item1 and item2
                // share the Scene26ItemRoot_01 root, at 0 and 4000.
                int item0 = MonoBasicLevel.levelManager.arnq().CreateScenePlot(0x10700100, "Scene26ItemRoot_02", 5500, 9500);
                int item1 = MonoBasicLevel.levelManager.arnq().CreateScenePlot(0x10700200, "Scene26ItemRoot_01", 0, 9500);
                int item2 = MonoBasicLevel.levelManager.arnq().CreateScenePlot(0x10700300, "Scene26ItemRoot_01", 4000, 9500);
                // Four static objects sit in a row at 260, 100 apart from 6800 to 7100, each given
                // its own new empty list.
                int item00 = CreateStaticObject(0x10100400, 6800, 260, new List<int>(), true);
                int item11 = CreateStaticObject(0x10100100, 6900, 260, new List<int>(), true);
                int item22 = CreateStaticObject(0x10100200, 7000, 260, new List<int>(), true);
                int item23 = CreateStaticObject(0x10100300, 7100, 260, new List<int>(), true);
            }
        }


        /// <summary>
        /// Runs the panel-driven spawn before the timed layout counter; both depend on state set up
        /// by __n36a9e7f1c95b82ffb99743e0 and the constructor.
        /// </summary>
        public override void __nffe679bb831c95b67dc17819()
        {
            GenerateLevelWithNPC();
            GenerateNPC();
        }

        public override void __n36a9e7f1c95b82ffb99743e0()
        {
            // Loads the debugger prefab by its bundle path and instantiates it; the as cast stores
            // null if the result is not a GameObject.
            _levelDebugger = GameObject.Instantiate(AssetBundleManager.GetInstance().Load("Test/TestLevelDebugger")) as GameObject;
            // agbm is called once here with a fixed ID at 1600, 600.
            var handle = this.agbm(0x10410100, 1600, 600);
        }

        /// <summary>
        /// Returns the panel's npcLevel: the last value its text field parsed successfully, or 1 if
        /// the field was never changed.
        /// </summary>
        public override int __na37473f76d4814e67eb34285()
        {
            return _levelDebugger.GetComponent<TestLevelDebugger>().npcLevel;
        }
    }
}
