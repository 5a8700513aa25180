/*
 * Loads one level's JSON description and turns it into per-wave spawn plans and NPC creation
 * records for the level logic. The constructor parses the level file and may fill missing keys
 * from a converted-name file. It then merges mission encounters, loads the shared common drop
 * table and applies task-mode edits to the JSON, and only after that calls BuildSequences, which
 * reads every "npcs" entry into per-wave lists indexed from 0. Getters read those lists or the
 * JSON, while araa, abyr and abys build NpcCreateInfoV3 records and roll drops through weighted
 * groups found in the level first and the static commonData second. The static commonData is
 * shared by every instance and edited in place by some task modes and haunted-house levels, and
 * equipDropCount caps equipment drops across all records one instance builds.
 */
using QuavaVan;
using QuavaVan.Config;
using QuavaVan.MoleExceptions;
using SimpleJSON;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Instances are built whole by the constructor. The per-wave lists exist only after
    /// BuildSequences has run, so every getter that takes a wave expects an index from 0 to
    /// numWaves − 1 and reads whatever the constructor left there.
    /// </summary>
    public class LDV3Data
    {
        public const int abup = 1;
        public const int abuq = 2;
        public const int abur = 3;
        public const int abus = 10;
        /// <summary>
        /// The constructor loads the same common-table path written as a literal rather than
        /// through this constant.
        /// </summary>
        private const string CommonDataPath = "Data/Levels/Common";
        public const int abuu = 1;
        public const int abuv = 2;
        public const int abuw = 3;
        public const int abux = 4;
        public const int abuy = 5;
        public const int abuz = 6;
        public const int abva = 7;
        public const int abvb = 8;
        public const int abvc = 9;
        public const int abvd = 10;
        public const int abve = 11;
        public const int abvf = 12;
        public const int abvg = 13;
        public const int abvh = 14;
        public const int abvi = 15;
        public const int abvj = 16;
        public const int abvk = 17;
        public const int abvl = 18;
        public const int abvm = 19;
        public const int abvn = 20;
        public const int abvo = 21;
        public const int abvp = 22;
        public const int abvq = 23;
        public const int abvr = 24;
        public const int abvs = 25;
        public const int abvt = 26;
        public const int abvu = 27;
        public const int abvv = 28;
        public const int abvw = 29;
        public const int abvx = 30;
        public const int abvy = 31;
        public const int abvz = 32;
        public const int abwa = 33;
        public const int abwb = 34;
        public const int abwc = 35;
        public const int abwd = 36;
        public const int abwe = 37;
        public const int abwf = 38;
        public const int abwg = 39;
        public const int abwh = 40;
        public const int abwi = 41;
        public const int abwj = 42;
        public const int abwk = 43;
        public const int abwl = 44;
        public const int abwm = 45;
        public const int abwn = 46;
        public const int abwo = 47;
        public const int abwp = 48;
        public const int abwq = 49;
        public const float abwr = 5f;
        public const float abws = 0.4f;
        public const float abwt = 3f;
        public const int abwu = 300;
        /// <summary>
        /// The constructor loads this same path as a literal, and only when at least one mission
        /// encounter is present.
        /// </summary>
        private const string EncounterNpcDataPath = "Data/Levels/Encounter/EncounterNPCData";
        /// <summary>
        /// The parsed level JSON. The constructor edits it in place with override keys, encounter
        /// entries, task-mode values and carnival places before BuildSequences reads it, so later
        /// getters see the edited values rather than the file's own.
        /// </summary>
        private JSONNode levelData;
        /// <summary>
        /// Sums of the "poss" weights of normalNpcTypes, npcBornTypes and fireBornTypes, computed
        /// once in the constructor after the task-mode edits. They are the roll bounds of the
        /// weighted picks in araa, arbl and arbm. fireBornTotalPoss stays 0 when the level has no
        /// fireBornTypes.
        /// </summary>
        private int normalNpcTotalPoss;
        private int npcBornTotalPoss;
        private int fireBornTotalPoss;
        /// <summary>
        /// Wave count read from "numWaves"; a carnival level replaces it with the number of
        /// carnival times. Every per-wave list built by BuildSequences has exactly this length, and
        /// the Add methods reject places beyond it.
        /// </summary>
        private int numWaves;
        /// <summary>
        /// Normal NPC count per wave, index 0 being wave 1. BuildSequences sums every normalNpcs
        /// entry into it, and task modes 27 and 35 redistribute it afterwards in
        /// ApplyTaskModeSequences.
        /// </summary>
        private List<int> normalNpcSeq;
        /// <summary>
        /// Per wave, the 1-based npcDefIDs of the elite or boss definitions to create, or null when
        /// the wave has none. arbq and arby subtract one from each to index eliteNpcs and bossNpcs;
        /// a definition can appear several times in one wave.
        /// </summary>
        private List<List<int>> eliteNpcSeq;
        private List<List<int>> bossNpcSeq;
        private List<int> thiefNpcSeq;
        private List<int> containerSeq;
        private List<int> segmantBreakSeq;
        private List<int> bossAlertSeq;
        private List<int> encounterSeq;
        private List<int> staticFireSeq;
        private List<int> wideFireSeq;
        private List<int> fireLineSeq;
        /// <summary>
        /// Item object IDs per wave, null where none. When LevelGeneralLogicV2.aqil returns IDs,
        /// the constructor replaces every wave's list with an empty one and scatters those IDs
        /// instead.
        /// </summary>
        private List<List<int>> itemSeq;
        private List<List<int>> normalNpcAttrSeq;
        private List<List<RunItemInfo>> runItemSeq;
        private List<int> clearFireAndIceSeq;
        private List<int> supplyPointSeq;
        private List<SceneItemInfo> sceneItemSeq;
        private List<int> factionWhiteBaseSeq;
        private List<int> factionBlackBaseSeq;
        /// <summary>
        /// Extra hard level per wave. AddHardLevel adds to every wave from its place to the end,
        /// and aqzx adds the entry for the current wave to the base hard level.
        /// </summary>
        private List<int> hardLevelAddSeq;
        /// <summary>
        /// Delayed creations per wave, null where none. The first CreateNpcDelay argument is 0 for
        /// normal NPCs, 1 for elites and 2 for bosses, as the Add methods set it.
        /// </summary>
        private List<List<CreateNpcDelay>> npcDelaySeq;
        /// <summary>
        /// Sorted distinct spawn times plus two trailing times, set only for carnival levels; aqzv
        /// returns it, and it is null for every other level type.
        /// </summary>
        private List<float> carnivalTimes;
        private List<List<InLevelEventInfo>> inLevelEventSeq;
        /// <summary>
        /// Task mode number taken from the constructor's nSceneID when levelMode is nonzero. It
        /// stays 0 otherwise, which makes every task-mode switch in this class fall through
        /// unchanged and keeps araa from adding a task attribute.
        /// </summary>
        private int taskMode;
        /// <summary>
        /// Boss key used by abyr(bool) when taskModeData has no taskUniqueID; the constructor sets
        /// it only for levelMode 3 or 400.
        /// </summary>
        private int taskBossID;
        private int levelMode;
        private bool isHauntedHouseNight;
        /// <summary>
        /// Equipment granted so far by the normal drop lists of any NPC this instance builds. Once
        /// it reaches maxNormalEquipDropNum, further equipID results are discarded. First-time and
        /// rare-priority equipment are neither capped nor counted.
        /// </summary>
        private int equipDropCount;
        /// <summary>
        /// Task-mode tables, loaded only when levelMode is nonzero. Getters that read it (abzn to
        /// abzs, abyt, abyr(bool)) therefore need a task-mode level.
        /// </summary>
        private JSONNode taskModeData;
        /// <summary>
        /// One flag per wave holding a single 1, built by BuildTaskUniqueSeq only in task mode;
        /// abyu reads it.
        /// </summary>
        private List<int> taskUniqueSeq;
        private JSONNode encounterNpcData;
        /// <summary>
        /// Rare drops from all merged encounters, appended in merge order. An NPC definition's
        /// "encounterDrops" array holds indices into this list.
        /// </summary>
        private List<EncounterRareDrop> encounterRareDrops;
        /// <summary>
        /// Cap on normal equipment drops per instance. The level's "maxNormalEquipDropNum" key
        /// overrides the default of 8 in the constructor.
        /// </summary>
        private int maxNormalEquipDropNum = 8;
        /// <summary>
        /// Builds the whole level plan in a fixed order. Each step edits levelData or numWaves that
        /// a later step reads. Moving BuildSequences before the JSON edits or before the carnival
        /// rebuild would size and fill the per-wave lists from stale data.
        /// </summary>
        public LDV3Data(string filename, bool useOverrideData, int nSceneID, int nBossID, int nRewardType, int levelMode = 0)
        {
            this.levelMode = levelMode;
            // apba is asked about the .txt name. When it answers false and override data is
            // wanted, the level name is switched to its converted form and that file is loaded as
            // the level itself.
            bool flag = AssetBundleData.apba(filename + ".txt");
            if (useOverrideData && !flag)
            {
                global::SuperDebug.Log(10, "File doesnot exist!:" + filename);
                filename = this.ConvertLevelFilename(filename);
            }
            global::SuperDebug.Log(10, "Loading file :" + filename);
            this.levelData = JSON.Parse((AssetBundleData.aaj(filename) as TextAsset).text);
            global::SuperDebug.Log(10, string.Empty + filename + " loaded. ");
            // When apba answered true, the converted-name file is parsed as well. Each listed key
            // that the level lacks is copied from it, and keys the level already has are kept, so
            // the level file always wins.
            if (useOverrideData && flag)
            {
                JSONNode overrideData = JSON.Parse((AssetBundleData.aaj(this.ConvertLevelFilename(filename)) as TextAsset).text);
                string[] array = new string[]
                {
                    "hardlevel",
                    "sceneID",
                    "numWaves",
                    "bgm",
                    "waveDistance",
                    "IsEliteNPCRandomBorn",
                    "IsSmallBossNPCRandomBorn",
                    "presetNPCSubclass",
                    "levelFinishExp",
                    "useKillMosterExp",
                    "fireLineFreqNormal",
                    "fireLineFreqBattle",
                    "useSegmantBreak",
                    "levelDropGroups",
                    "normalNpcTypes",
                    "npcBornTypes",
                    "fireBornTypes",
                    "containerDrops",
                    "thiefDrops",
                    "eliteNpcs",
                    "bossNpcs",
                    "npcs",
                    "endTime",
                    "useRatioDamage",
                    "useInstantKill",
                    "useEvilKingsEye",
                    "useDynamicUnique",
                    "limitTime",
                    "physicalResistAdd",
                    "physicalBuffResistAdd",
                    "elementalResistAdd",
                    "elementalBuffResistAdd",
                    "specialBuffResistAdd",
                    "pureDamageResistAdd",
                    "bleedDamageResistAdd",
                    "iceDamageResistAdd",
                    "lightDamageResistAdd",
                    "fireDamageResistAdd",
                    "powerDamageResistAdd",
                    "bleedBuffResistAdd",
                    "iceBuffResistAdd",
                    "lightBuffResistAdd",
                    "fireBuffResistAdd",
                    "powerBuffResistAdd",
                    "timeLimitRunRunRun"
                };
                for (int i = 0; i < array.Length; i++)
                {
                    if (!this.levelData.ContainsKey(array[i]))
                    {
                        this.levelData[array[i]] = overrideData[array[i]];
                    }
                }
            }
            // Encounters are merged before any counting or sequence building, so their appended
            // eliteNpcs, bossNpcs and npcs entries are treated like the level's own.
            // encounterNpcData and encounterRareDrops are created only on this path.
            EncounterData[] array2 = LevelGeneralLogicV2.GetMissionMonsterEncounter();
            if (array2.Length > 0)
            {
                this.encounterNpcData = JSON.Parse((AssetBundleData.aaj("Data/Levels/Encounter/EncounterNPCData") as TextAsset).text);
                this.encounterRareDrops = new List<EncounterRareDrop>();
                for (int j = 0; j < array2.Length; j++)
                {
                    this.abyr(array2[j]);
                }
            }
            // commonData is static and shared by all instances. It is parsed again only when it is
            // null (first use or after arbg) or when abww is set; otherwise task-mode and
            // haunted-house edits made to it remain in place for later instances.
            if (LDV3Data.commonData == null || LDV3Data.abww)
            {
                LDV3Data.commonData = JSON.Parse((AssetBundleData.aaj("Data/Levels/Common") as TextAsset).text);
                global::SuperDebug.Log(10, "Data/Levels/Common loaded.");
            }
            // The haunted-house step must follow the common-table load, because
            // AddHauntedHouseDrops appends into commonData's drop groups.
            string value = this.levelData["levelType"];
            if (value != null && value == "hauntedHouseNight")
            {
                this.AddHauntedHouseDrops();
                this.isHauntedHouseNight = true;
            }
            // numWaves is read before the task-mode block, whose ApplyTaskMode and
            // BuildTaskUniqueSeq size and place entries from it.
            this.numWaves = this.levelData["numWaves"].AsInt;
            if (this.levelData.ContainsKey("maxNormalEquipDropNum"))
            {
                this.maxNormalEquipDropNum = this.levelData["maxNormalEquipDropNum"].AsInt;
            }
            // In task mode nSceneID becomes the task mode and nRewardType replaces the level's
            // hard level. The task tables must be loaded before ApplyTaskMode and ApplyStageDrops
            // read them, and all three run before the poss totals are summed.
            if (this.levelMode != 0)
            {
                this.taskMode = nSceneID;
                this.levelData["hardlevel"].AsInt = nRewardType;
                if (this.levelMode == 3 || this.levelMode == 400)
                {
                    this.taskBossID = nBossID;
                }
                this.LoadTaskModeData();
                this.ApplyTaskMode();
                this.ApplyStageDrops();
            }
            // The poss totals are summed after the task-mode edits, so weights zeroed by mode 38
            // are already left out. Example: weights 5, 3 and 2 give normalNpcTotalPoss 10.
            JSONNode jSONNode = this.levelData["normalNpcTypes"];
            this.normalNpcTotalPoss = 0;
            for (int k = 0; k < jSONNode.Count; k++)
            {
                int asInt = jSONNode[k]["poss"].AsInt;
                this.normalNpcTotalPoss += asInt;
            }
            JSONNode jSONNode2 = this.levelData["npcBornTypes"];
            this.npcBornTotalPoss = 0;
            for (int l = 0; l < jSONNode2.Count; l++)
            {
                int asInt2 = jSONNode2[l]["poss"].AsInt;
                this.npcBornTotalPoss += asInt2;
            }
            JSONNode jSONNode3 = this.levelData["fireBornTypes"];
            // fireBornTypes is optional; without it the total keeps its default 0.
            if (jSONNode3 != null)
            {
                this.fireBornTotalPoss = 0;
                for (int m = 0; m < jSONNode3.Count; m++)
                {
                    int asInt3 = jSONNode3[m]["poss"].AsInt;
                    this.fireBornTotalPoss += asInt3;
                }
            }
            // Carnival levels rewrite each entry's place from its time and reset numWaves. This
            // must happen before BuildSequences sizes the per-wave lists.
            if (value == "carnival")
            {
                this.BuildCarnivalWaves();
            }
            this.ApplyPresetNpcSubclass();
            this.BuildSequences();
            // Task-mode sequence changes work on the built lists, so they can only run after
            // BuildSequences.
            if (this.levelMode != 0)
            {
                this.ApplyTaskModeSequences();
            }
            // When aqil returns IDs, every wave's item list is replaced by an empty one,
            // discarding level-defined items, and each ID is mapped through StaticObjectData.iwa
            // and placed in a random wave. UnityEngine.Random.Range with ints excludes its upper
            // bound, so with GetLastNpcWave returning 7 the chosen index runs from 1 to 7.
            int[] array3 = LevelGeneralLogicV2.aqil();
            if (array3.Length > 0)
            {
                for (int n = 0; n < this.numWaves; n++)
                {
                    this.itemSeq[n] = new List<int>();
                }
                for (int num = 0; num < array3.Length; num++)
                {
                    int num2 = StaticObjectData.iwa[array3[num]];
                    this.itemSeq[UnityEngine.Random.Range(1, this.GetLastNpcWave() + 1)].Add(num2);
                }
            }
            // Debug-only totals. abzv reads normal, elite and boss experience without building any
            // NPC record.
            if (GlobalVars.aug)
            {
                global::SuperDebug.Log(10, "Total HP:" + this.GetNormalNpcTotalHP());
                global::SuperDebug.Log(10, "Total Num:" + this.GetNormalNpcCount());
                global::SuperDebug.Log(10, "Total Exp (both normal and elite):" + this.abzv());
            }
            this.LogSequences();
        }
        /// <summary>
        /// Plain load with no override file and no task mode; levelMode 0 skips every task-mode
        /// step.
        /// </summary>
        public LDV3Data(string filename) : this(filename, false, 0, 0, 0, 0)
        {
        }
        public LDV3Data(string filename, bool useOverrideData) : this(filename, useOverrideData, 0, 0, 0, 0)
        {
        }
        /// <summary>
        /// Debug switch copied once from GlobalVars.aug. When set, commonData is reloaded on each
        /// construction, missing drop groups and unknown npcs types throw, and the extra logging
        /// runs.
        /// </summary>
        public static readonly bool abww = GlobalVars.aug;
        /// <summary>
        /// Shared across every instance. The constructor decides when it is reloaded, and arbg
        /// clears it.
        /// </summary>
        private static JSONNode commonData = null;
        public static readonly int[] abyi = new int[]
        {
            0,
            22506,
            22507,
            22508,
            22509,
            22510,
            22511,
            22512,
            22513,
            22514,
            22515,
            22516,
            22517,
            22518,
            22519,
            22520,
            22521,
            22522,
            22523,
            22524,
            22525,
            22526,
            22527,
            22528,
            22529,
            22530,
            22531,
            22532,
            22533,
            22534,
            22535,
            22536,
            22537,
            22538,
            22539,
            22540,
            22541,
            22542,
            22543,
            22544,
            22545,
            22546,
            22547,
            22548,
            22549,
            22550,
            22551,
            22552,
            22553,
            22554
        };
        public static readonly int[] abyj = new int[]
        {
            0,
            22600,
            22601,
            22602,
            22603,
            22604,
            22605,
            22606,
            22607,
            22608,
            22609,
            22610,
            22611,
            22612,
            22613,
            22614,
            22615,
            22616,
            22617,
            22618,
            22619,
            22620,
            22621,
            22622,
            22623,
            22624,
            22625,
            22626,
            22627,
            22628,
            22629,
            22630,
            22631,
            22632,
            22633,
            22634,
            22635,
            22636,
            22637,
            22638,
            22639,
            22640,
            22641,
            22642,
            22643,
            22644,
            22645,
            22646,
            22647,
            22648
        };
        /// <summary>
        /// Parses the task table. The constructor calls it only when levelMode is nonzero, before
        /// ApplyTaskMode.
        /// </summary>
        private void LoadTaskModeData()
        {
            string text = "Data/Levels/Task/TaskModeData";
            global::SuperDebug.Log(10, "Loading file :" + text);
            this.taskModeData = JSON.Parse((AssetBundleData.aaj(text) as TextAsset).text);
            global::SuperDebug.Log(10, string.Empty + text + " loaded. ");
        }
        /// <summary>
        /// Applies the task mode's edits to levelData or the shared commonData before
        /// BuildSequences reads them. Values come from the named sections of taskModeData. Modes
        /// not listed change nothing here besides the unique-wave sequence.
        /// </summary>
        private void ApplyTaskMode()
        {
            // The unique wave is chosen first, from the numWaves read before any carnival rebuild.
            this.BuildTaskUniqueSeq();
            switch (this.taskMode)
            {
                case 2:
                    // Mode 2 replaces both fire-line frequencies with the task table's values;
                    // abzk and abzl read them back.
                    this.levelData["fireLineFreqNormal"] = this.taskModeData["fireLine"]["fireLineFreqNormal"];
                    this.levelData["fireLineFreqBattle"] = this.taskModeData["fireLine"]["fireLineFreqBattle"];
                    break;
                case 5:
                    // The hard level rises by the table's hardLevelAdd. Example: hard level 12 and
                    // hardLevelAdd 3 give 15.
                    this.levelData["hardlevel"].AsInt = this.levelData["hardlevel"].AsInt + this.taskModeData["normalRush"]["hardLevelAdd"].AsInt;
                    break;
                case 6:
                    // Runner mode scales the distance between waves. Example: 10 × 1.5 gives 15.
                    this.levelData["waveDistance"].AsFloat = this.levelData["waveDistance"].AsFloat * this.taskModeData["runner"]["distenceMultiple"].AsFloat;
                    break;
                case 7:
                    {
                        // Super runner lengthens waves, multiplies normal NPCs while leaving
                        // elites alone, then appends the table's npcs entries spread over the
                        // whole level.
                        this.levelData["waveDistance"].AsFloat = this.levelData["waveDistance"].AsFloat * this.taskModeData["superRunner"]["distenceMultiple"].AsFloat;
                        float asFloat = this.taskModeData["superRunner"]["moveSpeedItemRatio"].AsFloat;
                        float asFloat2 = this.taskModeData["superRunner"]["npcHaltItemRatio"].AsFloat;
                        float asFloat3 = this.taskModeData["superRunner"]["revivePushItemRatio"].AsFloat;
                        float asFloat4 = this.taskModeData["superRunner"]["npcMultiple"].AsFloat;
                        this.MultiplyNpcs(asFloat4, true);
                        JSONNode jSONNode = this.taskModeData["superRunner"]["npcs"];
                        for (int i = 0; i < jSONNode.Count; i++)
                        {
                            JSONNode jSONNode2 = jSONNode[i];
                            // range is forced to numWaves so each appended entry spans every wave.
                            jSONNode2["range"].AsInt = this.numWaves;
                            if (jSONNode2["type"].Value.Equals("item"))
                            {
                                switch (jSONNode2["id"].Value)
                                {
                                    case "movespeed":
                                        // Item counts scale with the level length and a random
                                        // factor. UnityEngine.Random.Range with floats returns a
                                        // value from 0.5 to 1, so 40 waves at ratio 0.5 give a
                                        // count from 10 to 20, truncated.
                                        jSONNode2["count"].AsInt = (int)((float)this.numWaves * asFloat * UnityEngine.Random.Range(0.5f, 1f));
                                        break;
                                    case "npchalt":
                                        jSONNode2["count"].AsInt = (int)((float)this.numWaves * asFloat2 * UnityEngine.Random.Range(0.5f, 1f));
                                        break;
                                    case "revivepush":
                                        jSONNode2["count"].AsInt = (int)((float)this.numWaves * asFloat3 * UnityEngine.Random.Range(0.5f, 1f));
                                        break;
                                }
                            }
                            // Appended entries are read later by BuildSequences like level-defined
                            // ones.
                            this.levelData["npcs"].Add(jSONNode2);
                        }
                        break;
                    }
                case 22:
                    // Modes 22, 23 and 41 zero the goodID of the shared AMMO or MEDIC common drop
                    // groups. Because commonData is static, the change lasts until the table is
                    // reloaded.
                    LDV3Data.commonData["dropGroups"]["AMMO"]["goodID"].AsInt = 0;
                    break;
                case 23:
                    LDV3Data.commonData["dropGroups"]["MEDIC"]["goodID"].AsInt = 0;
                    break;
                case 26:
                    this.levelData["hardlevel"].AsInt = this.levelData["hardlevel"].AsInt + this.taskModeData["timeLimitLive"]["hardLevelAdd"].AsInt;
                    this.levelData["waveDistance"].AsFloat = this.levelData["waveDistance"].AsFloat * this.taskModeData["timeLimitLive"]["distenceMultiple"].AsFloat;
                    break;
                case 27:
                    this.levelData["hardlevel"].AsInt = this.levelData["hardlevel"].AsInt + this.taskModeData["doubleNpc"]["hardLevelAdd"].AsInt;
                    this.MultiplyNpcs(this.taskModeData["doubleNpc"]["npcMultiple"].AsFloat, false);
                    break;
                case 35:
                    this.levelData["hardlevel"].AsInt = this.levelData["hardlevel"].AsInt + this.taskModeData["onlyElite"]["hardLevelAdd"].AsInt;
                    break;
                case 38:
                    {
                        // Mode 38 keeps a single normal type: the entry at index hardlevel modulo
                        // the type count keeps its weight, and every other weight becomes 0.
                        // Example: hard level 7 with 3 types keeps index 1.
                        int count = this.levelData["normalNpcTypes"].Count;
                        int num4 = this.levelData["hardlevel"].AsInt % count;
                        int num5 = 0;
                        for (int l = 0; l < count; l++)
                        {
                            if (l != num4)
                            {
                                this.levelData["normalNpcTypes"][l]["poss"].AsInt = 0;
                            }
                            else
                            {
                                num5 = this.levelData["normalNpcTypes"][l]["npcTypeID"].AsInt;
                            }
                        }
                        int num6 = 0;
                        // Elite definitions then take that kept type's npcTypeID, except those
                        // whose npcTypeID is 60, 80, 90 or 300, which keep their own.
                        while (num6 < this.levelData["eliteNpcs"].Count)
                        {
                            int asInt = this.levelData["eliteNpcs"][num6]["npcTypeID"].AsInt;
                            switch (asInt)
                            {
                                case 60:
                                case 80:
                                case 90:
                                case 300:
                                    break;
                                default:
                                    this.levelData["eliteNpcs"][num6]["npcTypeID"].AsInt = num5;
                                    break;
                            }
                            num6++;
                        }
                        break;
                    }
                case 41:
                    LDV3Data.commonData["dropGroups"]["AMMO"]["goodID"].AsInt = 0;
                    LDV3Data.commonData["dropGroups"]["MEDIC"]["goodID"].AsInt = 0;
                    break;
                case 44:
                    {
                        // Lightning storm sets the swirl frequency read by abzi and appends the
                        // table's npcs with range numWaves. Item entries get a count of numWaves ×
                        // lightningItemRatio × a random factor from 0.5 to 1, truncated.
                        this.levelData["electSwirlFreq"] = this.taskModeData["lightningStorm"]["electSwirlFreq"];
                        float num3 = this.taskModeData["lightningStorm"]["lightningItemRatio"].AsFloat;
                        JSONNode jSONNode3 = this.taskModeData["lightningStorm"]["npcs"];
                        for (int j = 0; j < jSONNode3.Count; j++)
                        {
                            JSONNode jSONNode4 = jSONNode3[j];
                            jSONNode4["range"].AsInt = this.numWaves;
                            if (jSONNode4["type"].Value.Equals("item"))
                            {
                                jSONNode4["count"].AsInt = (int)((float)this.numWaves * num3 * UnityEngine.Random.Range(0.5f, 1f));
                            }
                            this.levelData["npcs"].Add(jSONNode4);
                        }
                        break;
                    }
                case 45:
                    // One-side born raises the hard level and multiplies only normal NPCs.
                    this.levelData["hardlevel"].AsInt = this.levelData["hardlevel"].AsInt + this.taskModeData["onesideBorn"]["hardLevelAdd"].AsInt;
                    this.MultiplyNpcs(this.taskModeData["onesideBorn"]["npcMultiple"].AsFloat, true);
                    break;
                case 47:
                    // These three keys are read back by abzm, arbb and arbd, which have no
                    // defaults of their own.
                    this.levelData["lightningTimeInterval"] = this.taskModeData["lightningWall"]["lightningTimeInterval"];
                    this.levelData["lightningWaveInterval"] = this.taskModeData["lightningWall"]["lightningWaveInterval"];
                    this.levelData["lightningWallAttackValue"] = this.taskModeData["lightningWall"]["lightningWallAttackValue"];
                    break;
                case 48:
                    // Read back by abzj.
                    this.levelData["missileFreq"] = this.taskModeData["missile"]["missileFreq"];
                    break;
                case 49:
                    {
                        // Mode 49 mirrors the level: a place p becomes numWaves − p, and a
                        // bossAlert moves two waves earlier still. Example with 30 waves: place 5
                        // becomes 25, and a bossAlert at 5 becomes 23.
                        JSONNode jSONNode5 = this.levelData["npcs"];
                        for (int k = 0; k < jSONNode5.Count; k++)
                        {
                            if (jSONNode5[k].ContainsKey("place"))
                            {
                                jSONNode5[k]["place"].AsInt = this.numWaves - jSONNode5[k]["place"].AsInt;
                                if (jSONNode5[k]["type"].Value.Equals("bossAlert"))
                                {
                                    jSONNode5[k]["place"].AsInt -= 2;
                                }
                            }
                            if (jSONNode5[k].ContainsKey("start"))
                            {
                                // A start s with range r becomes numWaves − s − r when r > s, else
                                // numWaves − s. Example with 30 waves: start 10 and range 4 give
                                // 20; start 2 and range 6 give 22.
                                if (jSONNode5[k]["range"].AsInt > jSONNode5[k]["start"].AsInt)
                                {
                                    jSONNode5[k]["start"].AsInt = this.numWaves - jSONNode5[k]["start"].AsInt - jSONNode5[k]["range"].AsInt;
                                }
                                else
                                {
                                    jSONNode5[k]["start"].AsInt = this.numWaves - jSONNode5[k]["start"].AsInt;
                                }
                            }
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Changes built sequences for task modes that redistribute counts; it runs after
        /// BuildSequences because it reads and writes the per-wave lists.
        /// </summary>
        private void ApplyTaskModeSequences()
        {
            switch (this.taskMode)
            {
                case 26:
                    // Time-limit-live multiplies each wave's container count by the table's
                    // containerMultiple.
                    this.MultiplyContainers(this.taskModeData["timeLimitLive"]["containerMultiple"].AsFloat);
                    break;
                case 27:
                    {
                        // Mode 27 sums every wave's normal count and spreads the sum evenly over
                        // all waves but the last three, giving one extra to each of the earliest
                        // waves for the remainder; the last three keep their own counts. Example:
                        // sum 100 over 20 waves uses 17 waves, 100 / 17 = 5 with remainder 15, so
                        // indices 0 to 14 get 6 and indices 15 and 16 get 5.
                        int num2 = 0;
                        for (int i = 0; i < this.normalNpcSeq.Count; i++)
                        {
                            num2 += this.normalNpcSeq[i];
                        }
                        for (int j = 0; j < this.normalNpcSeq.Count - 3; j++)
                        {
                            this.normalNpcSeq[j] = num2 / (this.numWaves - 3);
                        }
                        for (int k = 0; k < num2 % (this.numWaves - 3); k++)
                        {
                            this.normalNpcSeq[k] = this.normalNpcSeq[k] + 1;
                        }
                        break;
                    }
                case 35:
                    {
                        // Mode 35 clears every normal count and spreads normalToEliteRatio of the
                        // old sum over the first numWaves − 4 waves, indices 0 to numWaves − 5.
                        // Example: sum 200 and ratio 0.1 leave 20 NPCs to spread.
                        int num4 = 0;
                        for (int l = 0; l < this.normalNpcSeq.Count; l++)
                        {
                            num4 += this.normalNpcSeq[l];
                            this.normalNpcSeq[l] = 0;
                        }
                        int num5 = (int)((float)num4 * this.taskModeData["onlyElite"]["normalToEliteRatio"].AsFloat);
                        int num6 = 1;
                        int num7 = this.numWaves - 4;
                        int[] array = new int[num7];
                        // LDUtils.abbh fills the array from that total. IntCardStack.ReOrder is
                        // called, and PopIdx then supplies one value per wave.
                        LDUtils.abbh(array, 0, num7, num5);
                        IntCardStack intCardStack = new IntCardStack(array);
                        intCardStack.ReOrder();
                        for (int m = num6 - 1; m < num6 + num7 - 1; m++)
                        {
                            this.normalNpcSeq[m] = intCardStack.PopIdx();
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Adds at most one task-mode attribute to acnt, with its matching flag in acnu, so both
        /// lists stay the same length. Nothing is added when acnt is null or the chosen value stays
        /// 0.
        /// </summary>
        private void AddTaskModeEliteAttr(NpcCreateInfoV3 info, bool isElite)
        {
            if (info.acnt == null)
            {
                return;
            }
            int num = 0;
            int item = 0;
            switch (this.taskMode)
            {
                case 4:
                    // Mode 4 draws from 1 to 14, since the int Random.Range excludes 15, and turns
                    // a 5 or an 8 into 1.
                    num = UnityEngine.Random.Range(1, 15);
                    if (num == 5 || num == 8)
                    {
                        num = 1;
                    }
                    break;
                case 8:
                    num = 2;
                    break;
                case 9:
                    num = 13;
                    break;
                case 10:
                    num = 4;
                    break;
                case 11:
                    num = 7;
                    break;
                case 12:
                    num = 14;
                    break;
                case 13:
                    num = 12;
                    break;
                case 14:
                    num = 11;
                    break;
                case 15:
                    num = 10;
                    break;
                case 16:
                    num = 1;
                    break;
                case 17:
                    num = 9;
                    break;
                case 18:
                    num = 24;
                    break;
                case 19:
                    num = 25;
                    break;
                case 20:
                    num = 27;
                    break;
                case 21:
                    num = 26;
                    break;
                case 28:
                    num = 28;
                    break;
                case 29:
                    num = 29;
                    break;
                case 30:
                    num = 30;
                    break;
                case 46:
                    num = 6;
                    break;
                case 36:
                    // Modes 36 and 37 choose between two attributes by whether LDRandom.abaw(0f,
                    // 1f) exceeds 0.5.
                    if (LDRandom.abaw(0f, 1f) > 0.5)
                    {
                        num = 24;
                    }
                    else
                    {
                        num = 25;
                    }
                    break;
                case 37:
                    if (LDRandom.abaw(0f, 1f) > 0.5)
                    {
                        num = 26;
                    }
                    else
                    {
                        num = 27;
                    }
                    break;
                case 34:
                    num = 36;
                    // Modes 34, 31 and 42 also set the acnu flag to 1; every other mode leaves it
                    // 0.
                    item = 1;
                    break;
                case 31:
                    num = 33;
                    item = 1;
                    break;
                case 42:
                    num = 39;
                    item = 1;
                    break;
                case 43:
                    num = 41;
                    break;
            }
            // For an elite that already carries attribute 8, some modes choose a different value.
            // The flag keeps what the first switch set, so modes 32, 33, 39 and 40 add with flag
            // 0.
            if (isElite)
            {
                if (info.acnt.Contains(8))
                {
                    switch (this.taskMode)
                    {
                        case 31:
                            num = 33;
                            break;
                        case 32:
                            num = 34;
                            break;
                        case 33:
                            num = 35;
                            break;
                        case 34:
                            num = 36;
                            break;
                        case 39:
                            num = 31;
                            break;
                        case 40:
                            num = 32;
                            break;
                        case 42:
                            num = 39;
                            break;
                    }
                }
            }
            if (num != 0)
            {
                info.acnt.Add(num);
                info.acnu.Add(item);
            }
        }
        /// <summary>
        /// Scales the npcs entries of type normalNpcs, and of eliteNpc unless skipElite, by
        /// appending entries again. count is captured first, so appended entries are not revisited
        /// by this loop.
        /// </summary>
        private void MultiplyNpcs(float asFloat, bool skipElite)
        {
            JSONNode jSONNode = this.levelData["npcs"];
            int count = jSONNode.Count;
            for (int i = 0; i < count; i++)
            {
                JSONNode jSONNode2 = jSONNode[i];
                string value = jSONNode2["type"].Value;
                switch (value)
                {
                    case "normalNpcs":
                        // The entry's count becomes count × (factor − 1), truncated, and the entry
                        // is appended again, so BuildSequences reads it twice. Example: factor 2
                        // and count 10 give two readings of 10, 20 NPCs in all.
                        jSONNode2["count"].AsInt = (int)((float)jSONNode2["count"].AsInt * (asFloat - 1f));
                        this.levelData["npcs"].Add(jSONNode2);
                        break;
                    case "eliteNpc":
                        if (skipElite)
                        {
                            break;
                        }
                        // A placed elite is appended once per loop pass, with j running from 0 up
                        // to factor − 2, and once more after the branch. Example: factor 2 runs
                        // one pass, so the entry appears three times in npcs.
                        if (jSONNode2["place"] != null)
                        {
                            for (int j = 0; j <= asFloat - 2.0; j++)
                            {
                                jSONNode.Add(jSONNode2);
                            }
                        }
                        else if (jSONNode2["count"] != null)
                        {
                            jSONNode2["count"].AsInt = (int)((float)jSONNode2["count"].AsInt * (asFloat - 1f));
                        }
                        this.levelData["npcs"].Add(jSONNode2);
                        break;
                }
            }
        }
        /// <summary>
        /// Scales every wave's container count, truncating. Example: 3 × 1.5 gives 4.
        /// </summary>
        private void MultiplyContainers(float asFloat)
        {
            for (int i = 0; i < this.containerSeq.Count; i++)
            {
                this.containerSeq[i] = (int)((float)this.containerSeq[i] * asFloat);
            }
        }
        /// <summary>
        /// Marks one wave with 1 and the rest with 0. The wave comes from LDRandom.abaw(1, waves −
        /// 4), or is fixed at waves − 3 in runner mode 6, which is index 17 for 20 waves.
        /// </summary>
        private void BuildTaskUniqueSeq()
        {
            int waves = this.numWaves;
            int num = LDRandom.abaw(1, waves - 4);
            if (this.taskMode == 6)
            {
                num = waves - 3;
            }
            this.taskUniqueSeq = new List<int>(waves);
            for (int i = 0; i < waves; i++)
            {
                if (i == num)
                {
                    this.taskUniqueSeq.Add(1);
                }
                else
                {
                    this.taskUniqueSeq.Add(0);
                }
            }
            global::SuperDebug.Log(10, "taskUniqueSeq=" + LDUtils.abbf(this.taskUniqueSeq));
        }
        /// <summary>
        /// Inside-world modes 400 and 401 replace the level's drop groups with the task table's, so
        /// GetDropGroup finds those before the common table.
        /// </summary>
        private void ApplyStageDrops()
        {
            int num = this.levelMode;
            if (num == 400 || num == 401)
            {
                this.levelData["levelDropGroups"] = this.taskModeData["insideWorldDrop"]["levelDropGroups"];
            }
        }
        /// <summary>
        /// Maps a name holding "Level" plus five digits to "Level" plus the last four digits as a
        /// number, padded to three digits below 1000. Example: "Level10042" gives "Level042" and
        /// "Level12345" gives "Level2345"; a name without a match comes back unchanged.
        /// </summary>
        private string ConvertLevelFilename(string filename)
        {
            string result;
            Regex regex = new Regex("Level\\d(\\d{4})");
            Match match = regex.Match(filename);
            if (match.Success)
            {
                int num = int.Parse(match.Groups[1].Value);
                if (num < 1000)
                {
                    result = regex.Replace(filename, "Level" + num.ToString("000"));
                }
                else
                {
                    result = regex.Replace(filename, "Level" + num.ToString());
                }
            }
            else
            {
                result = filename;
            }
            global::SuperDebug.Log(10, "newFilename=" + result);
            return result;
        }
        /// <summary>
        /// Turns time-based entries into waves: distinct times are sorted, each entry's place is
        /// its time's position plus one, and two trailing times are appended. Example: times 5, 2,
        /// 5, 9 give places 2, 1, 2, 3, carnivalTimes 2, 5, 9, 10, 11 and numWaves 5.
        /// </summary>
        private void BuildCarnivalWaves()
        {
            List<float> list = new List<float>();
            JSONNode jSONNode = this.levelData["npcs"];
            for (int i = 0; i < jSONNode.Count; i++)
            {
                list.Add(jSONNode[i]["time"].AsFloat);
            }
            // The HashSet removes duplicate times, so entries with equal times share one wave.
            list = new List<float>(new HashSet<float>(list));
            list.Sort();
            for (int j = 0; j < jSONNode.Count; j++)
            {
                jSONNode[j]["place"].AsInt = list.IndexOf(jSONNode[j]["time"].AsFloat) + 1;
            }
            // list and carnivalTimes are the same list, so both appends land in it, each one
            // greater than the last. An empty npcs array leaves no last element, and indexing it
            // throws.
            list.Add(list[list.Count - 1] + 1f);
            this.carnivalTimes = list;
            this.carnivalTimes.Add(list[list.Count - 1] + 1f);
            this.numWaves = this.carnivalTimes.Count;
        }
        /// <summary>
        /// Finds a drop group by name, looking in the level's levelDropGroups before the common
        /// dropGroups. Returns null when neither has it, or throws when abww is set.
        /// </summary>
        private JSONNode GetDropGroup(string data)
        {
            // Names starting "_T_" become "_2T_" plus the rest when the level manager's check
            // returns true. Example: "_T_ABC" becomes "_2T_ABC".
            if (data.StartsWith("_T_"))
            {
                if (MonoBasicLevel.levelManager.arng().__nbe6554d953b60391e44550af())
                {
                    data = "_2T_" + data.Substring(3);
                }
            }
            JSONNode jSONNode = this.levelData["levelDropGroups"][data];
            if (jSONNode == null)
            {
                jSONNode = LDV3Data.commonData["dropGroups"][data];
            }
            if (jSONNode == null)
            {
                global::SuperDebug.Log(10, "Warning !!, Drop=" + data + " Not found!");
                if (LDV3Data.abww)
                {
                    throw new Exception("Drop=" + data + " Not found!");
                }
            }
            return jSONNode;
        }
        /// <summary>
        /// Resolves a drop to a final object. An object is the result; an array is a weighted pick
        /// by "poss" whose "item" is resolved again; a plain value is a group name resolved through
        /// GetDropGroup, with "0" meaning no drop. Groups can thus nest through names and arrays.
        /// </summary>
        private JSONNode RollDrop(JSONNode drop)
        {
            if (drop == null)
            {
                return null;
            }
            if (drop as JSONClass != null)
            {
                return drop;
            }
            if (drop as JSONArray != null)
            {
                int num = 0;
                int num2 = 0;
                while (num2 < drop.Count)
                {
                    num += drop[num2]["poss"].AsInt;
                    num2++;
                }
                // An empty array, or one whose weights sum to 0, yields no drop.
                if (drop.Count == 0 || num == 0)
                {
                    return null;
                }
                // The roll is reduced by each weight until it goes negative. Example with weights
                // 3 and 1: roll 2 gives 2 − 3 < 0, so index 0; roll 3 gives 0, then 0 − 1 < 0, so
                // index 1.
                int num3 = LDRandom.abaw(0, num);
                int num4 = 0;
                while (num4 < drop.Count && (num3 -= drop[num4]["poss"].AsInt) >= 0)
                {
                    num4++;
                }
                return this.RollDrop(drop[num4]["item"]);
            }
            else
            {
                if (drop.Value != "0")
                {
                    return this.RollDrop(drop.Value);
                }
                return null;
            }
        }
        /// <summary>
        /// Name form: looks the group up by name and rolls it.
        /// </summary>
        private JSONNode RollDrop(string dropName)
        {
            return this.RollDrop(this.GetDropGroup(dropName));
        }
        /// <summary>
        /// Base hard level, after any task-mode change made in the constructor.
        /// </summary>
        public int aqzq()
        {
            return this.levelData["hardlevel"].AsInt;
        }
        /// <summary>
        /// Hard level for the current wave: the base plus hardLevelAddSeq at the value from
        /// arng().__n19e3cd7e6f87199d50a61a6f() minus one. When arnc or arod is true, or that value
        /// is 0, the base is returned alone. Example: base 10, value 3 and hardLevelAddSeq[2] = 2
        /// give 12.
        /// </summary>
        public int aqzx()
        {
            if (!MonoBasicLevel.levelManager.arnc() && !MonoBasicLevel.levelManager.arod() && MonoBasicLevel.levelManager.arng().__n19e3cd7e6f87199d50a61a6f() != 0)
            {
                return this.levelData["hardlevel"].AsInt + this.hardLevelAddSeq[MonoBasicLevel.levelManager.arng().__n19e3cd7e6f87199d50a61a6f() - 1];
            }
            return this.levelData["hardlevel"].AsInt;
        }
        /// <summary>
        /// Scene ID passed through LDUtils.abbf.
        /// </summary>
        public int arac()
        {
            return LDUtils.abbf(this.levelData["sceneID"].AsInt);
        }
        public int arag()
        {
            return this.numWaves;
        }
        public float aqzr()
        {
            return this.levelData["waveDistance"].AsFloat;
        }
        /// <summary>
        /// Music ID, 2 when the level has no "bgm".
        /// </summary>
        public int arak()
        {
            if (this.levelData["bgm"] != null)
            {
                return this.levelData["bgm"].AsInt;
            }
            return 2;
        }
        /// <summary>
        /// Time limit by task mode. Modes 6 and 24 prefer the level's endTime or limitTime. Modes 7
        /// and 26, and modes 6 or 24 without their key, use numWaves × the table's
        /// defaultTimeMultiple, truncated; 30 waves × 4 give 120. Other modes use endTime, or 0
        /// when it is absent.
        /// </summary>
        public int arap()
        {
            int num = 0;
            switch (this.taskMode)
            {
                case 6:
                    if (this.levelData["endTime"] != null)
                    {
                        num = this.levelData["endTime"].AsInt;
                    }
                    else
                    {
                        num = (int)((float)this.levelData["numWaves"].AsInt * this.taskModeData["runner"]["defaultTimeMultiple"].AsFloat);
                    }
                    break;
                case 7:
                    num = (int)((float)this.levelData["numWaves"].AsInt * this.taskModeData["superRunner"]["defaultTimeMultiple"].AsFloat);
                    break;
                case 24:
                    if (this.levelData["limitTime"] != null)
                    {
                        num = this.levelData["limitTime"].AsInt;
                    }
                    else
                    {
                        num = (int)((float)this.levelData["numWaves"].AsInt * this.taskModeData["timeLimit"]["defaultTimeMultiple"].AsFloat);
                    }
                    break;
                case 26:
                    num = (int)((float)this.levelData["numWaves"].AsInt * this.taskModeData["timeLimitLive"]["defaultTimeMultiple"].AsFloat);
                    break;
                default:
                    if (this.levelData["endTime"] != null)
                    {
                        num = this.levelData["endTime"].AsInt;
                    }
                    else
                    {
                        num = 0;
                    }
                    break;
            }
            return num;
        }
        /// <summary>
        /// An absent "isTimeUpFail" counts as true.
        /// </summary>
        public bool aqzs()
        {
            return this.levelData["isTimeUpFail"] == null || this.levelData["isTimeUpFail"].AsBool;
        }
        public bool aqzy()
        {
            return this.levelData["forceEquipmentStar"] != null && this.levelData["forceEquipmentStar"].AsBool;
        }
        /// <summary>
        /// Defaults to 1 when absent, as do abyy and abyz below.
        /// </summary>
        public int abyx()
        {
            if (this.levelData["useRatioDamage"] != null)
            {
                return this.levelData["useRatioDamage"].AsInt;
            }
            return 1;
        }
        public int abyy()
        {
            if (this.levelData["useInstantKill"] != null)
            {
                return this.levelData["useInstantKill"].AsInt;
            }
            return 1;
        }
        public int abyz()
        {
            if (this.levelData["useEvilKingsEye"] != null)
            {
                return this.levelData["useEvilKingsEye"].AsInt;
            }
            return 1;
        }
        /// <summary>
        /// The resist additions from here to abzh default to 0 when the level omits them; the
        /// override file can supply them, since all are in its copied key list.
        /// </summary>
        public float aqzz()
        {
            if (this.levelData["physicalResistAdd"] != null)
            {
                return this.levelData["physicalResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float arad()
        {
            if (this.levelData["physicalBuffResistAdd"] != null)
            {
                return this.levelData["physicalBuffResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float arah()
        {
            if (this.levelData["elementalResistAdd"] != null)
            {
                return this.levelData["elementalResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float aral()
        {
            if (this.levelData["elementalBuffResistAdd"] != null)
            {
                return this.levelData["elementalBuffResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float araq()
        {
            if (this.levelData["specialBuffResistAdd"] != null)
            {
                return this.levelData["specialBuffResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float arat()
        {
            if (this.levelData["pureDamageResistAdd"] != null)
            {
                return this.levelData["pureDamageResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float araw()
        {
            if (this.levelData["bleedDamageResistAdd"] != null)
            {
                return this.levelData["bleedDamageResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float araz()
        {
            if (this.levelData["iceDamageResistAdd"] != null)
            {
                return this.levelData["iceDamageResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float abza()
        {
            if (this.levelData["lightDamageResistAdd"] != null)
            {
                return this.levelData["lightDamageResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float abzb()
        {
            if (this.levelData["fireDamageResistAdd"] != null)
            {
                return this.levelData["fireDamageResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float abzc()
        {
            if (this.levelData["powerDamageResistAdd"] != null)
            {
                return this.levelData["powerDamageResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float abzd()
        {
            if (this.levelData["bleedBuffResistAdd"] != null)
            {
                return this.levelData["bleedBuffResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float abze()
        {
            if (this.levelData["iceBuffResistAdd"] != null)
            {
                return this.levelData["iceBuffResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float abzf()
        {
            if (this.levelData["lightBuffResistAdd"] != null)
            {
                return this.levelData["lightBuffResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float abzg()
        {
            if (this.levelData["fireBuffResistAdd"] != null)
            {
                return this.levelData["fireBuffResistAdd"].AsFloat;
            }
            return 0f;
        }
        public float abzh()
        {
            if (this.levelData["powerBuffResistAdd"] != null)
            {
                return this.levelData["powerBuffResistAdd"].AsFloat;
            }
            return 0f;
        }
        public bool arae()
        {
            return this.levelData["useDynamicUnique"] != null && this.levelData["useDynamicUnique"].AsBool;
        }
        /// <summary>
        /// The frequencies here default to -1 when absent. Task modes 44, 48 and 2 write the keys
        /// read by abzi, abzj, abzk and abzl.
        /// </summary>
        public float abzi()
        {
            if (this.levelData["electSwirlFreq"] != null)
            {
                return this.levelData["electSwirlFreq"].AsFloat;
            }
            return -1f;
        }
        public float abzj()
        {
            if (this.levelData["missileFreq"] != null)
            {
                return this.levelData["missileFreq"].AsFloat;
            }
            return -1f;
        }
        public float abzk()
        {
            if (this.levelData["fireLineFreqNormal"] != null)
            {
                return this.levelData["fireLineFreqNormal"].AsFloat;
            }
            return -1f;
        }
        public float abzl()
        {
            if (this.levelData["fireLineFreqBattle"] != null)
            {
                return this.levelData["fireLineFreqBattle"].AsFloat;
            }
            return -1f;
        }
        /// <summary>
        /// No default: these three keys are written by task mode 47.
        /// </summary>
        public float abzm()
        {
            return this.levelData["lightningTimeInterval"].AsFloat;
        }
        public int arbb()
        {
            return this.levelData["lightningWaveInterval"].AsInt;
        }
        public int arbd()
        {
            return this.levelData["lightningWallAttackValue"].AsInt;
        }
        /// <summary>
        /// These read taskModeData directly, so they need a nonzero levelMode.
        /// </summary>
        public float abzn()
        {
            return this.taskModeData["thunder"]["thunderAttackValue"].AsFloat;
        }
        public float abzo()
        {
            return this.taskModeData["thunder"]["thunderStartInterval"].AsFloat;
        }
        public float abzp()
        {
            return this.taskModeData["thunder"]["thunderFinalInterval"].AsFloat;
        }
        public float abzq()
        {
            return this.taskModeData["contra"]["levelAttackRatio"].AsFloat;
        }
        public float abzr()
        {
            return this.taskModeData["contra"]["levelDamageRatio"].AsFloat;
        }
        public float abzs()
        {
            return this.taskModeData["timeLimitLive"]["levelAttackRatio"].AsFloat;
        }
        /// <summary>
        /// Defaults to 0 when absent.
        /// </summary>
        public float abzt()
        {
            if (this.levelData["timeLimitRunRunRun"] != null)
            {
                return this.levelData["timeLimitRunRunRun"].AsFloat;
            }
            return 0f;
        }
        /// <summary>
        /// The running stage's bonus items at its start, and the least and most QTEs of its run;
        /// 0 when the level doesn't set them.
        /// </summary>
        public float GetRunItemBonusNumAtStart()
        {
            if (this.levelData["runItemBonusNumAtStart"] != null)
            {
                return this.levelData["runItemBonusNumAtStart"].AsFloat;
            }
            return 0f;
        }
        public int GetRunQTENumMin()
        {
            if (this.levelData["runQTENumMin"] != null)
            {
                return this.levelData["runQTENumMin"].AsInt;
            }
            return 0;
        }
        public int GetRunQTENumMax()
        {
            if (this.levelData["runQTENumMax"] != null)
            {
                return this.levelData["runQTENumMax"].AsInt;
            }
            return 0;
        }
        /// <summary>
        /// The survival barriers' second edges of the typhoon task and the key point of task 26;
        /// -1 (none) when the level doesn't set them.
        /// </summary>
        public int getBorderX2Right()
        {
            return (this.levelData["borderX2Right"] != null) ? this.levelData["borderX2Right"].AsInt : -1;
        }
        public int getBorderX2Left()
        {
            return (this.levelData["borderX2Left"] != null) ? this.levelData["borderX2Left"].AsInt : -1;
        }
        public float getKeyPointDropChance()
        {
            return (this.levelData["keyPointDropChance"] != null) ? this.levelData["keyPointDropChance"].AsFloat : -1f;
        }
        /// <summary>
        /// Whether the level brings a partner, and its look: the red envelope gathering, the bath
        /// light, the light's delay and the skybox turned off; off (0) when the level doesn't set
        /// them.
        /// </summary>
        public bool getHasFriend()
        {
            return this.levelData["hasFriend"] != null && this.levelData["hasFriend"].AsBool;
        }
        public bool getRedEnvelopeFlag()
        {
            return this.levelData["redEnvelope"] != null && this.levelData["redEnvelope"].AsBool;
        }
        public bool getEnableBathLight()
        {
            return this.levelData["enableBathLight"] != null && this.levelData["enableBathLight"].AsBool;
        }
        public float getDelayLight()
        {
            return (this.levelData["delayLight"] != null) ? this.levelData["delayLight"].AsFloat : 0f;
        }
        public bool getDisableSkybox()
        {
            return this.levelData["disableSkybox"] != null && this.levelData["disableSkybox"].AsBool;
        }
        /// <summary>
        /// Level events 1 to 16: on when the level sets "levelEvent" and the number; event 9 is the
        /// in-level events.
        /// </summary>
        private bool HasLevelEvent(int number)
        {
            // The key is "levelEvent" plus the number, such as "levelEvent3"; an absent key counts
            // as off.
            JSONNode node = this.levelData["levelEvent" + number];
            return node != null && node.AsBool;
        }
        public bool getHasLevelEvent1() { return this.HasLevelEvent(1); }
        public bool getHasLevelEvent2() { return this.HasLevelEvent(2); }
        public bool getHasLevelEvent3() { return this.HasLevelEvent(3); }
        public bool getHasLevelEvent4() { return this.HasLevelEvent(4); }
        public bool getHasLevelEvent5() { return this.HasLevelEvent(5); }
        public bool getHasLevelEvent6() { return this.HasLevelEvent(6); }
        public bool getHasLevelEvent7() { return this.HasLevelEvent(7); }
        public bool getHasLevelEvent8() { return this.HasLevelEvent(8); }
        /// <summary>
        /// Event 9 comes from the built in-level event lists, not from a key.
        /// </summary>
        public bool getHasLevelEvent9() { return this.getLevelEvent9(); }
        public bool getHasLevelEvent10() { return this.HasLevelEvent(10); }
        public bool getHasLevelEvent11() { return this.HasLevelEvent(11); }
        public bool getHasLevelEvent12() { return this.HasLevelEvent(12); }
        public bool getHasLevelEvent13() { return this.HasLevelEvent(13); }
        public bool getHasLevelEvent14() { return this.HasLevelEvent(14); }
        public bool getHasLevelEvent15() { return this.HasLevelEvent(15); }
        public bool getHasLevelEvent16() { return this.HasLevelEvent(16); }
        /// <summary>
        /// The count of the boss line fire of each task mode; no task table ships, so every mode
        /// takes the same count.
        /// </summary>
        private const int BossLineFireCountPlaceholder = 32; // placeholder value
        /// <summary>
        /// Enumerable.Repeat fills 64 slots with the same count, so indices 0 to 63 all read it.
        /// </summary>
        public static readonly int[] threshold = Enumerable.Repeat(BossLineFireCountPlaceholder, 64).ToArray();
        /// <summary>
        /// Coin and kill goals for the running mode default to 0.
        /// </summary>
        public int arbf()
        {
            if (this.levelData["coinGoalRunRunRun"] != null)
            {
                return this.levelData["coinGoalRunRunRun"].AsInt;
            }
            return 0;
        }
        public int arbh()
        {
            if (this.levelData["killGoalRunRunRun"] != null)
            {
                return this.levelData["killGoalRunRunRun"].AsInt;
            }
            return 0;
        }
        public bool arai()
        {
            return this.isHauntedHouseNight;
        }
        /// <summary>
        /// Finish experience, -1 when absent.
        /// </summary>
        public int arbj()
        {
            if (this.levelData["levelFinishExp"] != null)
            {
                return this.levelData["levelFinishExp"].AsInt;
            }
            return -1;
        }
        /// <summary>
        /// An absent "useKillMosterExp" counts as true.
        /// </summary>
        public bool aram()
        {
            return this.levelData["useKillMosterExp"] == null || this.levelData["useKillMosterExp"].AsBool;
        }
        /// <summary>
        /// Finds the attribute of the nearest scanned elite or boss. Waves from wave − maxRange to
        /// wave + maxRange − 1 are checked in order, and the first wave with elites, or failing
        /// that bosses, decides. Example: maxRange 2 and wave 5 scan waves 3, 4, 5 and 6.
        /// </summary>
        public int abyt(int wave)
        {
            int asInt = this.taskModeData["eliteAndNormal"]["maxRange"].AsInt;
            int i;
            int result = 0;
            for (i = wave - asInt; i < wave + asInt; i++)
            {
                if (i >= 0 && i < this.numWaves)
                {
                    if (this.eliteNpcSeq[i] != null)
                    {
                        // The first definition in that wave is built. For an elite without
                        // notElite, and for every boss, acnt[0] holds the mark 8 or 15 added by
                        // abyr, so acnt[1] is the next attribute. Building it rolls drops and can
                        // raise equipDropCount.
                        int num = this.eliteNpcSeq[i][0] - 1;
                        NpcCreateInfoV3 npcCreateInfoV = this.abyr(num);
                        if (npcCreateInfoV != null && npcCreateInfoV.acnt.Count > 1)
                        {
                            result = npcCreateInfoV.acnt[1];
                            break;
                        }
                        // The scan stops at the first wave with elites even when that definition
                        // has no second attribute.
                        break;
                    }
                    else
                    {
                        if (this.bossNpcSeq[i] != null)
                        {
                            int num2 = this.bossNpcSeq[i][0] - 1;
                            NpcCreateInfoV3 npcCreateInfoV2 = this.abys(num2);
                            if (npcCreateInfoV2.acnt.Count > 1)
                            {
                                result = npcCreateInfoV2.acnt[1];
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            global::SuperDebug.Log(10, "attrID = " + result);
            // The marks 8 and 15 are never returned; both become 0.
            if (result == 8 || result == 15)
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Builds the create info for eliteNpcs[index]: elite mark and attributes, normal drops
        /// without first-time drops, stories, optional HP-down drops and the community-boss flag.
        /// Returns null when that entry compares equal to null.
        /// </summary>
        public NpcCreateInfoV3 abyr(int index)
        {
            NpcCreateInfoV3 npcCreateInfoV = new NpcCreateInfoV3();
            JSONNode jSONNode = this.levelData["eliteNpcs"][index];
            if (jSONNode == null)
            {
                return null;
            }
            npcCreateInfoV.acnr = LDUtils.abbh(jSONNode["npcTypeID"].AsInt);
            // acns is the 1-based definition number, the same numbering as npcDefID in the npcs
            // entries.
            npcCreateInfoV.acns = index + 1;
            npcCreateInfoV.acnt = new List<int>();
            npcCreateInfoV.acnv = new List<int>();
            npcCreateInfoV.acnw = new List<int>();
            npcCreateInfoV.acnx = new List<int>();
            npcCreateInfoV.acny = new List<int>();
            npcCreateInfoV.acnu = new List<int>();
            npcCreateInfoV.acoj = (jSONNode.ContainsKey("createAfterAllNpcDie") && jSONNode["createAfterAllNpcDie"].AsBool);
            this.abyr(npcCreateInfoV, jSONNode, 1);
            this.abyr(npcCreateInfoV, jSONNode, false, false);
            this.abys(npcCreateInfoV, jSONNode);
            // With "hpDownDrop", each named drop is rolled once and its goodID stored in acod,
            // while eachDropHP sets acoc; without it acoc is 0.
            if (jSONNode["hpDownDrop"] != null)
            {
                JSONNode jSONNode2 = jSONNode["hpDownDrop"];
                npcCreateInfoV.acoc = jSONNode2["eachDropHP"].AsFloat;
                JSONNode jSONNode3 = jSONNode2["drops"];
                for (int i = 0; i < jSONNode3.Count; i++)
                {
                    JSONNode jSONNode4 = this.RollDrop(jSONNode3[i].Value);
                    npcCreateInfoV.acod.Add(LDUtils.abbg(jSONNode4["goodID"].AsInt));
                }
            }
            else
            {
                npcCreateInfoV.acoc = 0f;
            }
            if (jSONNode["isCommunityBoss"] != null)
            {
                npcCreateInfoV.acoe = jSONNode["isCommunityBoss"].AsInt;
            }
            else
            {
                npcCreateInfoV.acoe = 0;
            }
            return npcCreateInfoV;
        }
        /// <summary>
        /// Boss counterpart of abyr(int). It adds the boss mark 15 instead of 8 and copies uniqueID
        /// into acnz.
        /// </summary>
        public NpcCreateInfoV3 abys(int index)
        {
            NpcCreateInfoV3 npcCreateInfoV = new NpcCreateInfoV3();
            JSONNode jSONNode = this.levelData["bossNpcs"][index];
            npcCreateInfoV.acns = index + 1;
            npcCreateInfoV.acnr = LDUtils.abbh(jSONNode["npcTypeID"].AsInt);
            npcCreateInfoV.acnt = new List<int>();
            npcCreateInfoV.acnv = new List<int>();
            npcCreateInfoV.acnw = new List<int>();
            npcCreateInfoV.acnx = new List<int>();
            npcCreateInfoV.acny = new List<int>();
            npcCreateInfoV.acnz = jSONNode["uniqueID"].AsInt;
            npcCreateInfoV.acnu = new List<int>();
            npcCreateInfoV.acoj = (jSONNode.ContainsKey("createAfterAllNpcDie") && jSONNode["createAfterAllNpcDie"].AsBool);
            this.abyr(npcCreateInfoV, jSONNode, 2);
            this.abyr(npcCreateInfoV, jSONNode, false, false);
            this.abys(npcCreateInfoV, jSONNode);
            if (jSONNode["hpDownDrop"] != null)
            {
                JSONNode jSONNode2 = jSONNode["hpDownDrop"];
                npcCreateInfoV.acoc = jSONNode2["eachDropHP"].AsFloat;
                JSONNode jSONNode3 = jSONNode2["drops"];
                for (int i = 0; i < jSONNode3.Count; i++)
                {
                    JSONNode jSONNode4 = this.RollDrop(jSONNode3[i].Value);
                    npcCreateInfoV.acod.Add(LDUtils.abbg(jSONNode4["goodID"].AsInt));
                }
            }
            else
            {
                npcCreateInfoV.acoc = 0f;
            }
            if (jSONNode["isCommunityBoss"] != null)
            {
                npcCreateInfoV.acoe = jSONNode["isCommunityBoss"].AsInt;
            }
            else
            {
                npcCreateInfoV.acoe = 0;
            }
            return npcCreateInfoV;
        }
        /// <summary>
        /// Thief create info with a fixed type and no attribute lists. Its drops come from the
        /// level's "thiefDrops", read as a plain name list and rolled once per entry.
        /// </summary>
        public NpcCreateInfoV3 aqzt()
        {
            NpcCreateInfoV3 npcCreateInfoV = new NpcCreateInfoV3();
            npcCreateInfoV.acnr = 805308160;
            npcCreateInfoV.acnv = new List<int>();
            npcCreateInfoV.acnw = new List<int>();
            npcCreateInfoV.acnx = new List<int>();
            npcCreateInfoV.acny = new List<int>();
            JSONNode jSONNode = this.levelData["thiefDrops"];
            if (jSONNode != null)
            {
                this.abyr(npcCreateInfoV, jSONNode, false, true);
            }
            return npcCreateInfoV;
        }
        /// <summary>
        /// Rolls each container drop name once and returns the goodIDs through LDUtils.abbg. Rolls
        /// with no result or no goodID add nothing, so the list can be shorter than containerDrops
        /// or empty.
        /// </summary>
        public List<int> aqzu()
        {
            JSONNode jSONNode = this.levelData["containerDrops"];
            List<int> list = new List<int>();
            for (int i = 0; i < jSONNode.Count; i++)
            {
                JSONNode jSONNode2 = this.RollDrop(jSONNode[i].Value);
                if (jSONNode2 != null)
                {
                    JSONNode jSONNode3 = jSONNode2["goodID"];
                    if (jSONNode3 != null)
                    {
                        list.Add(LDUtils.abbg(jSONNode3.AsInt));
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Builds a random normal NPC. It picks a type by "poss" weight, adds that type's
        /// eliteAttrs with no elite mark, adds the task attribute in task mode, then rolls the
        /// type's drops.
        /// </summary>
        public NpcCreateInfoV3 araa()
        {
            NpcCreateInfoV3 npcCreateInfoV = new NpcCreateInfoV3();
            // Weighted pick. Example: weights 5, 3 and 2 with roll 6 give 6 − 5 = 1, then 1 − 3 <
            // 0, so index 1. A roll that outlasts all weights falls back to index 0.
            int num = LDRandom.abaw(0, this.normalNpcTotalPoss);
            JSONNode jSONNode = this.levelData["normalNpcTypes"];
            int num2 = 0;
            while (num2 < jSONNode.Count && (num -= jSONNode[num2]["poss"].AsInt) >= 0)
            {
                num2++;
            }
            if (num2 >= jSONNode.Count)
            {
                num2 = 0;
            }
            npcCreateInfoV.acnr = LDUtils.abbh(jSONNode[num2]["npcTypeID"].AsInt);
            npcCreateInfoV.acnt = null;
            JSONNode jSONNode2 = jSONNode[num2];
            if (jSONNode2.ContainsKey("eliteAttrs"))
            {
                this.abyr(npcCreateInfoV, jSONNode2, 0);
            }
            // In task mode acnt and acnu are replaced with fresh lists before the task attribute
            // is added.
            if (this.taskMode != 0)
            {
                npcCreateInfoV.acnt = new List<int>();
                npcCreateInfoV.acnu = new List<int>();
                this.AddTaskModeEliteAttr(npcCreateInfoV, false);
            }
            npcCreateInfoV.acnv = new List<int>();
            npcCreateInfoV.acnw = new List<int>();
            npcCreateInfoV.acnx = new List<int>();
            npcCreateInfoV.acny = new List<int>();
            this.abyr(npcCreateInfoV, jSONNode2, false, false);
            return npcCreateInfoV;
        }
        /// <summary>
        /// Adds an NPC's attributes to acnt with their flags in acnu. eliteType 1 adds mark 8
        /// unless "notElite" is true, 2 adds mark 15 and 0 adds no mark. Each eliteAttrs entry
        /// follows, and the task attribute comes last.
        /// </summary>
        public NpcCreateInfoV3 abyr(NpcCreateInfoV3 info, JSONNode npcNode, int eliteType)
        {
            if (info.acnt == null)
            {
                info.acnt = new List<int>();
            }
            if (info.acnu == null)
            {
                info.acnu = new List<int>();
            }
            int num = eliteType;
            if (num != 1)
            {
                if (num == 2)
                {
                    info.acnt.Add(15);
                    info.acnu.Add(0);
                }
            }
            else if (npcNode["notElite"] == null || (npcNode["notElite"] != null && !npcNode["notElite"].AsBool))
            {
                info.acnt.Add(8);
                info.acnu.Add(0);
            }
            JSONNode jSONNode = npcNode["eliteAttrs"];
            // An "hp_trigger_elite" key is allowed only for bosses (eliteType 2); any other caller
            // gets ForbiddenedFunctionException.
            if (jSONNode.ContainsKey("hp_trigger_elite") && eliteType != 2)
            {
                throw new ForbiddenedFunctionException();
            }
            for (int i = 0; i < jSONNode.Count; i++)
            {
                string text = jSONNode[i];
                // Each entry lists alternatives separated by '|', and one is picked at random.
                // "X#2" adds abbg of X with flag 2, "s_X" adds abbg of X with flag 1, and any
                // other text adds abbg of the whole text with flag 0. '#' is tested first, so
                // "s_X#1" converts "s_X".
                string[] array = text.Split(new char[]
                {
                    '|'
                });
                if (array.Length > 0)
                {
                    int num2 = LDRandom.abaw(0, array.Length);
                    string text2 = array[num2];
                    if (text2.Contains("#"))
                    {
                        string[] array2 = text2.Split(new char[]
                        {
                            '#'
                        });
                        int num3 = LDUtils.abbg(array2[0]);
                        info.acnt.Add(num3);
                        info.acnu.Add(int.Parse(array2[1]));
                    }
                    else if (text2.Contains("_"))
                    {
                        string[] array3 = text2.Split(new char[]
                        {
                            '_'
                        });
                        if (array3[0] == "s")
                        {
                            int num4 = LDUtils.abbg(array3[1]);
                            info.acnt.Add(num4);
                            info.acnu.Add(1);
                        }
                        else
                        {
                            int num4 = LDUtils.abbg(text2);
                            info.acnt.Add(num4);
                            info.acnu.Add(0);
                        }
                    }
                    else
                    {
                        int num4 = LDUtils.abbg(text2);
                        info.acnt.Add(num4);
                        info.acnu.Add(0);
                    }
                }
            }
            this.AddTaskModeEliteAttr(info, true);
            return info;
        }
        /// <summary>
        /// Rolls an NPC's drops into the info. goodIDs go to acnv, and equipment goes to acnw, acnx
        /// and acny together as type, ID and level, keeping those three lists the same length.
        /// isDropList says whether dropNode is itself the name list or holds it under "drops".
        /// </summary>
        public NpcCreateInfoV3 abyr(NpcCreateInfoV3 info, JSONNode dropNode, bool withFirstTimeDrop, bool isDropList)
        {
            if (dropNode == null)
            {
                return info;
            }
            JSONNode jSONNode = (!isDropList) ? dropNode["drops"] : dropNode;
            for (int i = 0; i < jSONNode.Count; i++)
            {
                JSONNode jSONNode2 = this.RollDrop(jSONNode[i].Value);
                if (jSONNode2 != null)
                {
                    JSONNode jSONNode3 = jSONNode2["goodID"];
                    if (jSONNode3 != null)
                    {
                        info.acnv.Add(LDUtils.abbg(jSONNode3.AsInt));
                    }
                    JSONNode jSONNode4 = jSONNode2["equipID"];
                    // Normal equipment is capped per instance: once equipDropCount reaches
                    // maxNormalEquipDropNum (8 by default), equipID results are ignored while
                    // their goodIDs still count.
                    if (this.equipDropCount >= this.maxNormalEquipDropNum)
                    {
                        jSONNode4 = null;
                    }
                    if (jSONNode4 != null)
                    {
                        info.acnw.Add(jSONNode2["equipType"].AsInt);
                        info.acnx.Add(jSONNode4.AsInt);
                        info.acny.Add(jSONNode2["equipLevel"].AsInt);
                        this.equipDropCount++;
                    }
                    // A rarePriority p picks slot p − 1 of LevelGeneralLogicV2's rare lists. The
                    // equipment is added only when p ≥ 1, the slot exists and aqib holds a value
                    // above 0, and it is not counted against the cap.
                    JSONNode jSONNode5 = jSONNode2["rarePriority"];
                    if (jSONNode5 != null)
                    {
                        int num = jSONNode5.AsInt - 1;
                        if (num >= 0)
                        {
                            if (num < LevelGeneralLogicV2.aqib().Length)
                            {
                                if (LevelGeneralLogicV2.aqib()[num] > 0)
                                {
                                    info.acnw.Add(LevelGeneralLogicV2.aqhs()[num]);
                                    info.acnx.Add(LevelGeneralLogicV2.aqib()[num]);
                                    info.acny.Add(LevelGeneralLogicV2.aqif()[num]);
                                }
                            }
                        }
                    }
                }
            }
            // First-time drops are added without the cap and without counting. Only abyr(bool) can
            // pass true here.
            if (withFirstTimeDrop)
            {
                jSONNode = dropNode["firstTimeDrop"];
                global::SuperDebug.Log(10, "firstTimeDrop");
                for (int j = 0; j < jSONNode.Count; j++)
                {
                    JSONNode jSONNode6 = this.RollDrop(jSONNode[j].Value);
                    if (jSONNode6 != null)
                    {
                        JSONNode jSONNode7 = jSONNode6["goodID"];
                        if (jSONNode7 != null)
                        {
                            info.acnv.Add(LDUtils.abbg(jSONNode7.AsInt));
                        }
                        JSONNode jSONNode8 = jSONNode6["equipID"];
                        if (jSONNode8 != null)
                        {
                            info.acnw.Add(jSONNode6["equipType"].AsInt);
                            info.acnx.Add(jSONNode8.AsInt);
                            info.acny.Add(jSONNode6["equipLevel"].AsInt);
                        }
                    }
                }
            }
            // Each "encounterDrops" index selects an entry of encounterRareDrops, whose ypi, ypj
            // and ypk fill the three equipment lists.
            JSONNode jSONNode9 = dropNode["encounterDrops"];
            for (int k = 0; k < jSONNode9.Count; k++)
            {
                EncounterRareDrop encounterRareDrop = this.encounterRareDrops[jSONNode9[k].AsInt];
                info.acnw.Add((int)encounterRareDrop.ypi);
                info.acnx.Add((int)encounterRareDrop.ypj);
                info.acny.Add((int)encounterRareDrop.ypk);
            }
            return info;
        }
        /// <summary>
        /// Copies the six story IDs, each 0 when its key is absent.
        /// </summary>
        public NpcCreateInfoV3 abys(NpcCreateInfoV3 info, JSONNode npcNode)
        {
            if (npcNode["bornStory"] != null)
            {
                info.acoa = npcNode["bornStory"].AsInt;
            }
            else
            {
                info.acoa = 0;
            }
            if (npcNode["dieStory"] != null)
            {
                info.acob = npcNode["dieStory"].AsInt;
            }
            else
            {
                info.acob = 0;
            }
            if (npcNode["bornStoryExt"] != null)
            {
                info.acof = npcNode["bornStoryExt"].AsInt;
            }
            else
            {
                info.acof = 0;
            }
            if (npcNode["dieStoryExt"] != null)
            {
                info.acog = npcNode["dieStoryExt"].AsInt;
            }
            else
            {
                info.acog = 0;
            }
            if (npcNode["bornStoryInside"] != null)
            {
                info.acoh = npcNode["bornStoryInside"].AsInt;
            }
            else
            {
                info.acoh = 0;
            }
            if (npcNode["dieStoryInside"] != null)
            {
                info.acoi = npcNode["dieStoryInside"].AsInt;
            }
            else
            {
                info.acoi = 0;
            }
            return info;
        }
        /// <summary>
        /// Picks type 440 or 450 through LDUtils.abbh, by whether LDRandom.abaw(0, 1) exceeds 0.5,
        /// with no attributes.
        /// </summary>
        public NpcCreateInfoV3 araf()
        {
            NpcCreateInfoV3 npcCreateInfoV = new NpcCreateInfoV3();
            npcCreateInfoV.acnr = ((LDRandom.abaw(0, 1) > 0.5) ? LDUtils.abbh(440) : LDUtils.abbh(450));
            npcCreateInfoV.acnt = null;
            return npcCreateInfoV;
        }
        /// <summary>
        /// Same two types with the elite mark 8 plus one attribute drawn from LDRandom.abaw(1, 14).
        /// The draw repeats while the result is 0, 8 or 5.
        /// </summary>
        public NpcCreateInfoV3 araj()
        {
            NpcCreateInfoV3 npcCreateInfoV = new NpcCreateInfoV3();
            npcCreateInfoV.acnr = ((LDRandom.abaw(0, 1) > 0.5) ? LDUtils.abbh(440) : LDUtils.abbh(450));
            npcCreateInfoV.acnt = new List<int>
            {
                8
            };
            npcCreateInfoV.acnu = new List<int>
            {
                0
            };
            int num = 0;
            while (num == 0 || num == 8 || num == 5)
            {
                num = LDRandom.abaw(1, 14);
            }
            npcCreateInfoV.acnt.Add(num);
            npcCreateInfoV.acnu.Add(0);
            return npcCreateInfoV;
        }
        /// <summary>
        /// Chooses a birth side by "poss" weight, as araa does: "front" 1, "around" 2, "back" 3. An
        /// overshooting roll falls back to the first entry, and an unknown name returns 1.
        /// </summary>
        public int arbl()
        {
            int num = LDRandom.abaw(0, this.npcBornTotalPoss);
            JSONNode jSONNode = this.levelData["npcBornTypes"];
            int num2 = 0;
            while (num2 < jSONNode.Count && (num -= jSONNode[num2]["poss"].AsInt) >= 0)
            {
                num2++;
            }
            if (num2 >= jSONNode.Count)
            {
                num2 = 0;
            }
            string value = jSONNode[num2]["name"];
            switch (value)
            {
                case "front":
                    return 1;
                case "around":
                    return 2;
                case "back":
                    return 3;
            }
            return 1;
        }
        public bool arar()
        {
            return this.levelData["IsEliteNPCRandomBorn"] != null && this.levelData["IsEliteNPCRandomBorn"].AsBool;
        }
        public bool arau()
        {
            return this.levelData["IsSmallBossNPCRandomBorn"] != null && this.levelData["IsSmallBossNPCRandomBorn"].AsBool;
        }
        public bool arax()
        {
            return this.levelData["useSegmantBreak"] != null && this.levelData["useSegmantBreak"].AsBool;
        }
        /// <summary>
        /// Fire birth side with the same pick: "front" 1, "around" 2, anything else 1. With no
        /// fireBornTypes the roll bound is 0.
        /// </summary>
        public int arbm()
        {
            int num = LDRandom.abaw(0, this.fireBornTotalPoss);
            JSONNode jSONNode = this.levelData["fireBornTypes"];
            int num2 = 0;
            while (num2 < jSONNode.Count && (num -= jSONNode[num2]["poss"].AsInt) >= 0)
            {
                num2++;
            }
            if (num2 >= jSONNode.Count)
            {
                num2 = 0;
            }
            string value = jSONNode[num2]["name"];
            switch (value)
            {
                case "front":
                    return 1;
                case "around":
                    return 2;
            }
            return 1;
        }
        /// <summary>
        /// Builds one create info per elite listed for the wave, or returns null when the wave has
        /// none. Each call builds afresh, so drops are rolled again and the equipment cap advances.
        /// </summary>
        public List<NpcCreateInfoV3> arbq(int wave)
        {
            List<int> list = this.eliteNpcSeq[wave];
            List<NpcCreateInfoV3> list2 = null;
            if (list != null)
            {
                if (list.Count > 0)
                {
                    list2 = new List<NpcCreateInfoV3>();
                    global::SuperDebug.Log(10, string.Empty + list.Count + " elite npc in this wave");
                    int i = 0;
                    while (i < list.Count)
                    {
                        NpcCreateInfoV3 npcCreateInfoV = this.abyr(list[i] - 1);
                        if (npcCreateInfoV != null)
                        {
                            list2.Add(npcCreateInfoV);
                        }
                        i++;
                    }
                }
            }
            return list2;
        }
        public List<int> arbr(int wave)
        {
            return this.normalNpcAttrSeq[wave];
        }
        /// <summary>
        /// Boss counterpart of arbq; boss entries have no null skip.
        /// </summary>
        public List<NpcCreateInfoV3> arby(int wave)
        {
            List<int> list = this.bossNpcSeq[wave];
            List<NpcCreateInfoV3> list2 = null;
            if (list != null && list.Count > 0)
            {
                list2 = new List<NpcCreateInfoV3>();
                global::SuperDebug.Log(10, string.Empty + list.Count + " boss npc in this wave");
                for (int i = 0; i < list.Count; i++)
                {
                    list2.Add(this.abys(list[i] - 1));
                }
            }
            return list2;
        }
        /// <summary>
        /// Builds the task boss from taskModeData. taskUniqueID, or taskBossID when it is 0, is the
        /// key into "bossNpcs" and becomes acnz. The boss gets mark 15, drops with first-time drops
        /// as asked, and stories.
        /// </summary>
        public NpcCreateInfoV3 abyr(bool withFirstTimeDrop)
        {
            NpcCreateInfoV3 npcCreateInfoV = new NpcCreateInfoV3();
            int num = this.taskModeData["taskUniqueID"].AsInt;
            if (num == 0)
            {
                num = this.taskBossID;
            }
            JSONNode jSONNode = this.taskModeData["bossNpcs"][string.Empty + num];
            npcCreateInfoV.acnr = LDUtils.abbh(jSONNode["npcTypeID"].AsInt);
            npcCreateInfoV.acnt = new List<int>();
            npcCreateInfoV.acnv = new List<int>();
            npcCreateInfoV.acnw = new List<int>();
            npcCreateInfoV.acnx = new List<int>();
            npcCreateInfoV.acny = new List<int>();
            npcCreateInfoV.acnz = num;
            npcCreateInfoV.acnu = new List<int>();
            this.abyr(npcCreateInfoV, jSONNode, 2);
            this.abyr(npcCreateInfoV, jSONNode, withFirstTimeDrop, false);
            this.abys(npcCreateInfoV, jSONNode);
            if (jSONNode["hpDownDrop"] != null)
            {
                JSONNode jSONNode2 = jSONNode["hpDownDrop"];
                npcCreateInfoV.acoc = jSONNode2["eachDropHP"].AsFloat;
                JSONNode jSONNode3 = jSONNode2["drops"];
                for (int i = 0; i < jSONNode3.Count; i++)
                {
                    JSONNode jSONNode4 = this.RollDrop(jSONNode3[i].Value);
                    npcCreateInfoV.acod.Add(LDUtils.abbg(jSONNode4["goodID"].AsInt));
                }
            }
            else
            {
                npcCreateInfoV.acoc = 0f;
            }
            return npcCreateInfoV;
        }
        /// <summary>
        /// Task boss without first-time drops.
        /// </summary>
        public NpcCreateInfoV3 aran()
        {
            return this.abyr(false);
        }
        /// <summary>
        /// Per-wave getters: the index is 0-based and must be below numWaves, and list getters
        /// return null for waves with nothing set.
        /// </summary>
        public int abyu(int wave)
        {
            return this.taskUniqueSeq[wave];
        }
        public int abyv(int wave)
        {
            return this.thiefNpcSeq[wave];
        }
        public int abyw(int wave)
        {
            return this.containerSeq[wave];
        }
        public int abyx(int wave)
        {
            return this.normalNpcSeq[wave];
        }
        public int abyy(int wave)
        {
            return this.staticFireSeq[wave];
        }
        public int abyz(int wave)
        {
            return this.wideFireSeq[wave];
        }
        public int abza(int wave)
        {
            return this.fireLineSeq[wave];
        }
        public int abzb(int wave)
        {
            return this.clearFireAndIceSeq[wave];
        }
        public List<int> arbz(int wave)
        {
            return this.itemSeq[wave];
        }
        public List<RunItemInfo> arbs(int wave)
        {
            return this.runItemSeq[wave];
        }
        public List<CreateNpcDelay> arbt(int wave)
        {
            return this.npcDelaySeq[wave];
        }
        /// <summary>
        /// Flag getters return true for any stored value above 0.
        /// </summary>
        public bool arbu(int wave)
        {
            return this.factionWhiteBaseSeq[wave] > 0;
        }
        public bool arca(int wave)
        {
            return this.factionBlackBaseSeq[wave] > 0;
        }
        public bool arbp(int wave)
        {
            return this.segmantBreakSeq[wave] > 0;
        }
        public int abzc(int wave)
        {
            return this.supplyPointSeq[wave];
        }
        public SceneItemInfo arbv(int wave)
        {
            return this.sceneItemSeq[wave];
        }
        public List<float> aqzv()
        {
            return this.carnivalTimes;
        }
        public List<InLevelEventInfo> arbw(int wave)
        {
            return this.inLevelEventSeq[wave];
        }
        /// <summary>
        /// Level event 9, the in-level events: on when any wave holds one.
        /// </summary>
        public bool getLevelEvent9()
        {
            for (int i = 0; i < this.inLevelEventSeq.Count; i++)
            {
                if (this.inLevelEventSeq[i] != null)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The level's drop destiny rate; 0 (none) when the level gives none.
        /// </summary>
        public float getDropDestinyRate()
        {
            if (this.levelData["dropDestinyRate"] != null)
            {
                return this.levelData["dropDestinyRate"].AsFloat;
            }
            return 0f;
        }
        public bool getIsDynamicDropDestinyRate()
        {
            return this.levelData["isDynamicDropDestinyRate"] != null && this.levelData["isDynamicDropDestinyRate"].AsBool;
        }
        /// <summary>
        /// The level's difficulty as text: its hard level.
        /// </summary>
        public string getDiffy()
        {
            return this.aqzq().ToString();
        }
        /// <summary>
        /// Boss alert and encounter flags. The encounter count can exceed 1 when several entries
        /// mark the same wave.
        /// </summary>
        public bool arcb(int wave)
        {
            return this.bossAlertSeq[wave] > 0;
        }
        public bool arcc(int wave)
        {
            return this.encounterSeq[wave] > 0;
        }
        /// <summary>
        /// Type IDs of every normal type, each through LDUtils.abbh, in file order, including those
        /// with weight 0.
        /// </summary>
        public List<int> arab()
        {
            JSONNode jSONNode = this.levelData["normalNpcTypes"];
            List<int> list = new List<int>();
            for (int i = 0; i < jSONNode.Count; i++)
            {
                list.Add(LDUtils.abbh(jSONNode[i]["npcTypeID"].AsInt));
            }
            return list;
        }
        /// <summary>
        /// Logs the same list, but only when abww is set.
        /// </summary>
        public void arav()
        {
            if (!LDV3Data.abww)
            {
                return;
            }
            JSONNode jSONNode = this.levelData["normalNpcTypes"];
            List<int> list = new List<int>();
            for (int i = 0; i < jSONNode.Count; i++)
            {
                list.Add(LDUtils.abbh(jSONNode[i]["npcTypeID"].AsInt));
            }
            global::SuperDebug.Log(10, "npcTypeList:" + LDUtils.abbg(list));
        }
        /// <summary>
        /// Sizes every per-wave list to numWaves with 0 or null, then reads each object in
        /// levelData "npcs" in order and hands it to the method for its "type". Counts from several
        /// entries for one wave add up.
        /// </summary>
        private void BuildSequences()
        {
            int num = this.numWaves;
            this.normalNpcSeq = new List<int>(num);
            this.eliteNpcSeq = new List<List<int>>(num);
            this.bossNpcSeq = new List<List<int>>(num);
            this.thiefNpcSeq = new List<int>(num);
            this.containerSeq = new List<int>(num);
            this.segmantBreakSeq = new List<int>(num);
            this.bossAlertSeq = new List<int>(num);
            this.encounterSeq = new List<int>(num);
            this.staticFireSeq = new List<int>(num);
            this.wideFireSeq = new List<int>(num);
            this.fireLineSeq = new List<int>(num);
            this.itemSeq = new List<List<int>>(num);
            this.runItemSeq = new List<List<RunItemInfo>>(num);
            this.npcDelaySeq = new List<List<CreateNpcDelay>>(num);
            this.normalNpcAttrSeq = new List<List<int>>(num);
            this.clearFireAndIceSeq = new List<int>(num);
            this.supplyPointSeq = new List<int>(num);
            this.sceneItemSeq = new List<SceneItemInfo>(num);
            this.factionWhiteBaseSeq = new List<int>(num);
            this.factionBlackBaseSeq = new List<int>(num);
            this.hardLevelAddSeq = new List<int>(num);
            this.inLevelEventSeq = new List<List<InLevelEventInfo>>(num);
            for (int i = 0; i < num; i++)
            {
                this.normalNpcSeq.Add(0);
                this.eliteNpcSeq.Add(null);
                this.bossNpcSeq.Add(null);
                this.thiefNpcSeq.Add(0);
                this.containerSeq.Add(0);
                this.segmantBreakSeq.Add(0);
                this.bossAlertSeq.Add(0);
                this.encounterSeq.Add(0);
                this.staticFireSeq.Add(0);
                this.wideFireSeq.Add(0);
                this.fireLineSeq.Add(0);
                this.itemSeq.Add(null);
                this.runItemSeq.Add(null);
                this.npcDelaySeq.Add(null);
                this.normalNpcAttrSeq.Add(null);
                this.clearFireAndIceSeq.Add(0);
                this.supplyPointSeq.Add(0);
                this.sceneItemSeq.Add(null);
                this.factionWhiteBaseSeq.Add(0);
                this.factionBlackBaseSeq.Add(0);
                this.hardLevelAddSeq.Add(0);
                this.inLevelEventSeq.Add(null);
            }
            JSONNode jSONNode = this.levelData["npcs"];
            for (int j = 0; j < jSONNode.Count; j++)
            {
                // Entries that are not JSON objects are skipped.
                JSONClass jSONClass = jSONNode[j].AsObject;
                if (jSONClass != null)
                {
                    string value = jSONClass["type"].Value;
                    switch (value)
                    {
                        case "normalNpcs":
                            this.AddNormalNpcs(jSONClass);
                            this.AddNormalNpcAttrs(jSONClass);
                            break;
                        case "containers":
                            this.AddContainers(jSONClass);
                            break;
                        case "eliteNpc":
                            this.AddEliteNpc(jSONClass);
                            break;
                        case "bossNpc":
                            this.AddBossNpc(jSONClass);
                            break;
                        case "thiefNpc":
                            this.AddThiefNpc(jSONClass);
                            break;
                        case "staticFire":
                            this.AddStaticFires(jSONClass);
                            break;
                        case "wideFire":
                            this.AddWideFires(jSONClass);
                            break;
                        case "fireLine":
                            this.AddFireLines(jSONClass);
                            break;
                        // A separator type written with equal signs marks a segment break as well.
                        case "segmantBreak":
                        case "==========":
                            this.MarkSegmantBreak(jSONClass);
                            break;
                        case "bossAlert":
                            this.MarkBossAlert(jSONClass);
                            break;
                        case "item":
                            this.AddItems(jSONClass);
                            break;
                        case "barriers":
                        case "coins":
                        case "motors":
                        case "largebomb":
                        case "holyshield":
                        case "houmubomb":
                        case "reverse":
                        case "magnet":
                            this.AddRunItem(jSONClass);
                            break;
                        // These two set a flag at place − 1 with no range check.
                        case "clearFireAndIce":
                            {
                                int asInt = jSONClass["place"].AsInt;
                                this.clearFireAndIceSeq[asInt - 1] = 1;
                                break;
                            }
                        case "supplyPoint":
                            {
                                int asInt2 = jSONClass["place"].AsInt;
                                this.supplyPointSeq[asInt2 - 1] = 1;
                                break;
                            }
                        case "sceneItem":
                            this.SetSceneItem(jSONClass);
                            break;
                        case "factionWhiteBase":
                            this.MarkFactionWhiteBase(jSONClass);
                            break;
                        case "factionBlackBase":
                            this.MarkFactionBlackBase(jSONClass);
                            break;
                        case "hardLevelAdd":
                            this.AddHardLevel(jSONClass);
                            break;
                        case "inLevelEvent":
                            this.AddInLevelEvent(jSONClass);
                            break;
                        // Unknown types throw only when abww is set; otherwise they are ignored.
                        default:
                            if (LDV3Data.abww)
                            {
                                throw new InvalidStateException();
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Total thief NPCs over all waves.
        /// </summary>
        public int arbn()
        {
            int num = 0;
            for (int i = 0; i < this.thiefNpcSeq.Count; i++)
            {
                num += this.thiefNpcSeq[i];
            }
            return num;
        }
        public float abzu()
        {
            return this.GetNormalNpcTotalHP();
        }
        /// <summary>
        /// Total experience of normal NPCs from the sequences, plus placed elites and bosses.
        /// </summary>
        public float abzv()
        {
            return this.GetNormalNpcTotalExp() + this.GetEliteNpcTotalExp() + this.GetBossNpcTotalExp();
        }
        /// <summary>
        /// Total NPC count: normal NPCs placed in waves plus the number of elite and boss
        /// definitions, whether placed or not.
        /// </summary>
        public float abzw()
        {
            return (float)(this.abzx() + this.abzy() + this.abzz());
        }
        public float abzx()
        {
            return (float)this.GetNormalNpcCount();
        }
        public float abzy()
        {
            return (float)this.levelData["eliteNpcs"].Count;
        }
        public float abzz()
        {
            return (float)this.levelData["bossNpcs"].Count;
        }
        /// <summary>
        /// The two-value "eliteStartRange", or null when absent.
        /// </summary>
        public float[] aqzw()
        {
            if (this.levelData["eliteStartRange"] != null)
            {
                return new float[]
                {
                    this.levelData["eliteStartRange"][0].AsFloat,
                    this.levelData["eliteStartRange"][1].AsFloat
                };
            }
            return null;
        }
        /// <summary>
        /// Average HP of one normal NPC at the current hard level, weighted by "poss". Example:
        /// weights 3 and 1 with HP 100 and 200 give 0.75 × 100 + 0.25 × 200 = 125.
        /// </summary>
        private float GetNormalNpcAverageHP()
        {
            float num = 0f;
            JSONNode jSONNode = this.levelData["normalNpcTypes"];
            float[] array = new float[jSONNode.Count];
            for (int i = 0; i < jSONNode.Count; i++)
            {
                num += (float)jSONNode[i]["poss"].AsInt;
                array[i] = (float)jSONNode[i]["poss"].AsInt;
            }
            float num2 = 0f;
            for (int i = 0; i < array.Length; i++)
            {
                int num3 = LDUtils.abbh(jSONNode[i]["npcTypeID"].AsInt);
                float num4 = array[i] / num;
                float num5 = 0f;
                switch (num3)
                {
                    case 805306624:
                        num5 = NPC_01_Data.ccx(this.aqzq());
                        break;
                    case 805306880:
                        num5 = NPC_10_Data.cgs(this.aqzq());
                        break;
                    case 805307136:
                        num5 = NPC_20_Data.czr(this.aqzq());
                        break;
                    case 805307392:
                        num5 = NPC_30_Data.dvz(this.aqzq());
                        break;
                    case 805307648:
                        num5 = NPC_40_Data.fgj(this.aqzq());
                        // Some types add a second value to their HP.
                        num5 += NPC_40_Data.fgi(this.aqzq());
                        break;
                    case 805307904:
                        num5 = NPC_50_Data.gtv(this.aqzq());
                        break;
                    case 805308160:
                        num5 = NPC_60_Data.gvj(this.aqzq());
                        break;
                    case 805308416:
                        num5 = NPC_70_Data.gww(this.aqzq());
                        break;
                    case 805308672:
                        num5 = NPC_100_Data.ceu(this.aqzq());
                        break;
                    case 805308928:
                        num5 = NPC_110_Data.cio(this.aqzq());
                        break;
                    case 805309184:
                        num5 = NPC_120_Data.ckh(this.aqzq());
                        break;
                    case 805309440:
                        num5 = NPC_130_Data.clv(this.aqzq());
                        break;
                    case 805309696:
                        num5 = NPC_140_Data.cnu(this.aqzq());
                        break;
                    case 805309952:
                        num5 = NPC_150_Data.cpj(this.aqzq());
                        break;
                    case 805310208:
                        num5 = NPC_160_Data.crn(this.aqzq());
                        break;
                    case 805310464:
                        num5 = NPC_170_Data.ctc(this.aqzq());
                        break;
                    case 805310976:
                        num5 = NPC_190_Data.cwa(this.aqzq());
                        break;
                    case 805311232:
                        num5 = NPC_200_Data.cxy(this.aqzq());
                        break;
                    case 805311488:
                        num5 = NPC_210_Data.dbi(this.aqzq());
                        break;
                    case 805311744:
                        num5 = NPC_220_Data.dcz(this.aqzq());
                        num5 += NPC_220_Data.dcy(this.aqzq());
                        break;
                    case 805312000:
                        num5 = NPC_230_Data.deq(this.aqzq());
                        break;
                    case 805312256:
                        num5 = NPC_240_Data.dgn(this.aqzq());
                        break;
                    case 805312512:
                        num5 = NPC_250_Data.dik(this.aqzq());
                        break;
                    case 805312768:
                        num5 = NPC_260_Data.dkg(this.aqzq());
                        break;
                    case 805313024:
                        num5 = NPC_270_Data.dmb(this.aqzq());
                        break;
                    case 805313280:
                        num5 = NPC_280_Data.dny(this.aqzq());
                        break;
                    case 805313536:
                        num5 = NPC_290_Data.dqa(this.aqzq());
                        break;
                    case 806362368:
                        num5 = NPC_300_Data.apee(this.aqzq());
                        break;
                    case 805314048:
                        num5 = NPC_310_Data.dyf(this.aqzq());
                        break;
                    case 805314304:
                        num5 = NPC_320_Data.dzw(this.aqzq());
                        break;
                    case 805314560:
                        num5 = NPC_330_Data.ebo(this.aqzq());
                        break;
                    case 805314816:
                        num5 = NPC_340_Data.edu(this.aqzq());
                        num5 += NPC_340_Data.edt(this.aqzq());
                        break;
                    case 805315072:
                        num5 = NPC_350_Data.efy(this.aqzq());
                        num5 += NPC_350_Data.efx(this.aqzq());
                        break;
                    case 805315328:
                        num5 = NPC_360_Data.ehv(this.aqzq());
                        break;
                    case 806364160:
                    case 806364416:
                    case 806364672:
                    case 806364928:
                        num5 = 0f;
                        break;
                    case 805316608:
                        num5 = NPC_380_Data.eze(this.aqzq());
                        break;
                    case 805316864:
                        num5 = NPC_390_Data.fbr(this.aqzq());
                        break;
                    case 806365696:
                        num5 = NPC_400_Data.apfc(this.aqzq());
                        break;
                    case 805317376:
                        num5 = NPC_410_Data.fib(this.aqzq());
                        break;
                    case 805317632:
                        num5 = NPC_420_Data.apfg(this.aqzq());
                        break;
                    case 805317888:
                        num5 = NPC_430_L1_Data.apfj(this.aqzq());
                        break;
                    case 805318144:
                        num5 = NPC_430_L2_Data.apfn(this.aqzq());
                        break;
                    case 805318400:
                        num5 = NPC_440_Data.fzp(this.aqzq());
                        break;
                    case 805318656:
                        num5 = NPC_450_Data.gca(this.aqzq());
                        break;
                    case 806367488:
                    case 806367744:
                    case 806368000:
                        num5 = 0f;
                        break;
                    // A type missing from this table throws InvalidStateException.
                    default:
                        throw new InvalidStateException();
                }
                num2 += num5 * num4;
            }
            return num2;
        }
        /// <summary>
        /// Per-wave count times the average, truncated per wave before summing. Example: 3 NPCs at
        /// 125.5 add 376.
        /// </summary>
        private float GetNormalNpcTotalHP()
        {
            int num = 0;
            float num2 = this.GetNormalNpcAverageHP();
            for (int i = 0; i < this.normalNpcSeq.Count; i++)
            {
                num += (int)((float)this.normalNpcSeq[i] * num2);
            }
            return (float)num;
        }
        private float GetNormalNpcCount()
        {
            int num = 0;
            for (int i = 0; i < this.normalNpcSeq.Count; i++)
            {
                num += this.normalNpcSeq[i];
            }
            return (float)num;
        }
        /// <summary>
        /// Experience of one NPC of a type at the current hard level; types not listed throw
        /// InvalidStateException.
        /// </summary>
        private float GetNpcExp(int npcType)
        {
            switch (npcType)
            {
                case 805306624:
                    return (float)NPC_01_Data.apdh(this.aqzq());
                case 805306880:
                    return (float)NPC_10_Data.apdj(this.aqzq());
                case 805307136:
                    return (float)NPC_20_Data.apdu(this.aqzq());
                case 805307392:
                    return (float)NPC_30_Data.apeg(this.aqzq());
                case 805307648:
                    return (float)NPC_40_Data.apfe(this.aqzq());
                case 805307904:
                    return (float)NPC_50_Data.apgf(this.aqzq());
                case 805308160:
                    return (float)NPC_60_Data.apgg(this.aqzq());
                case 805308416:
                    return (float)NPC_70_Data.apgh(this.aqzq());
                case 805308672:
                    return (float)NPC_100_Data.apdi(this.aqzq());
                case 805308928:
                    return (float)NPC_110_Data.apdk(this.aqzq());
                case 805309184:
                    return (float)NPC_120_Data.apdl(this.aqzq());
                case 805309440:
                    return (float)NPC_130_Data.apdm(this.aqzq());
                case 805309696:
                    return (float)NPC_140_Data.apdn(this.aqzq());
                case 805309952:
                    return (float)NPC_150_Data.apdo(this.aqzq());
                case 805310208:
                    return (float)NPC_160_Data.apdp(this.aqzq());
                case 805310464:
                    return (float)NPC_170_Data.apdq(this.aqzq());
                case 805310976:
                    return (float)NPC_190_Data.apds(this.aqzq());
                case 805311232:
                    return (float)NPC_200_Data.apdt(this.aqzq());
                case 805311488:
                    return (float)NPC_210_Data.apdv(this.aqzq());
                case 805311744:
                    return (float)NPC_220_Data.apdw(this.aqzq());
                case 805312000:
                    return (float)NPC_230_Data.apdx(this.aqzq());
                case 805312256:
                    return (float)NPC_240_Data.apdy(this.aqzq());
                case 805312512:
                    return (float)NPC_250_Data.apdz(this.aqzq());
                case 805312768:
                    return (float)NPC_260_Data.apea(this.aqzq());
                case 805313024:
                    return (float)NPC_270_Data.apeb(this.aqzq());
                case 805313280:
                    return (float)NPC_280_Data.apec(this.aqzq());
                case 805313536:
                    return (float)NPC_290_Data.aped(this.aqzq());
                case 805314048:
                    return (float)NPC_310_Data.apeh(this.aqzq());
                case 805314304:
                    return (float)NPC_320_Data.apei(this.aqzq());
                case 805314560:
                    return (float)NPC_330_Data.apej(this.aqzq());
                case 805314816:
                    return (float)NPC_340_Data.apek(this.aqzq());
                case 805315072:
                    return (float)NPC_350_Data.apel(this.aqzq());
                case 805315328:
                    return (float)NPC_360_Data.apem(this.aqzq());
                case 805316608:
                    return (float)NPC_380_Data.apet(this.aqzq());
                case 805316864:
                    return (float)NPC_390_Data.apey(this.aqzq());
                case 805317376:
                    return (float)NPC_410_Data.apff(this.aqzq());
                case 805317632:
                    return (float)NPC_420_Data.foy(this.aqzq());
                case 805317888:
                    return (float)NPC_430_L1_Data.ftk(this.aqzq());
                case 805318144:
                    return (float)NPC_430_L2_Data.fwz(this.aqzq());
                case 805318400:
                    return (float)NPC_440_Data.apfr(this.aqzq());
                case 805318656:
                    return (float)NPC_450_Data.apfs(this.aqzq());
                case 805319680:
                    return (float)NPC_470_Data.gok(this.aqzq());
                case 805319936:
                    return (float)NPC_480_Data.grx(this.aqzq());
                case 806355200:
                    return (float)NPC_80_Data.haz(this.aqzq());
                case 806355456:
                    return (float)NPC_90_Data.heu(this.aqzq());
                case 806362368:
                    return (float)NPC_300_Data.dtw(this.aqzq());
                case 806364160:
                case 806364416:
                case 806364672:
                case 806364928:
                    return 0f;
                case 806365696:
                    return (float)NPC_400_Data.fei(this.aqzq());
                case 806367488:
                case 806367744:
                case 806368000:
                    return 0f;
            }
            throw new InvalidStateException();
        }
        /// <summary>
        /// Weighted average experience, using the same weighting as GetNormalNpcAverageHP.
        /// </summary>
        private float GetNormalNpcAverageExp()
        {
            float num = 0f;
            JSONNode jSONNode = this.levelData["normalNpcTypes"];
            float[] array = new float[jSONNode.Count];
            for (int i = 0; i < jSONNode.Count; i++)
            {
                num += (float)jSONNode[i]["poss"].AsInt;
                array[i] = (float)jSONNode[i]["poss"].AsInt;
            }
            float num2 = 0f;
            for (int i = 0; i < array.Length; i++)
            {
                int npcType = LDUtils.abbh(jSONNode[i]["npcTypeID"].AsInt);
                float num3 = array[i] / num;
                float num4 = this.GetNpcExp(npcType);
                num2 += num4 * num3;
            }
            return num2;
        }
        private float GetNormalNpcTotalExp()
        {
            int num = 0;
            float num2 = this.GetNormalNpcAverageExp();
            for (int i = 0; i < this.normalNpcSeq.Count; i++)
            {
                num += (int)((float)this.normalNpcSeq[i] * num2);
            }
            // Mode 35 multiplies the normal experience by 9.
            if (this.taskMode == 35)
            {
                return (float)num * 9f;
            }
            return (float)num;
        }
        /// <summary>
        /// Each placed elite adds NPCData.cap(type, hard level) times its base experience, or the
        /// base alone when "notElite" is true. One info object is reused only to hold the converted
        /// type.
        /// </summary>
        private float GetEliteNpcTotalExp()
        {
            float num = 0f;
            NpcCreateInfoV3 npcCreateInfoV = new NpcCreateInfoV3();
            for (int i = 0; i < this.eliteNpcSeq.Count; i++)
            {
                if (this.eliteNpcSeq[i] != null)
                {
                    for (int j = 0; j < this.eliteNpcSeq[i].Count; j++)
                    {
                        int num2 = this.eliteNpcSeq[i][j] - 1;
                        JSONNode jSONNode = this.levelData["eliteNpcs"][num2];
                        if (jSONNode != null)
                        {
                            npcCreateInfoV.acnr = LDUtils.abbh(jSONNode["npcTypeID"].AsInt);
                            if (jSONNode["notElite"] == null || !jSONNode["notElite"].AsBool)
                            {
                                num += NPCData.cap(npcCreateInfoV.acnr, this.aqzq()) * this.GetNpcExp(npcCreateInfoV.acnr);
                            }
                            else if (jSONNode["notElite"].AsBool)
                            {
                                num += this.GetNpcExp(npcCreateInfoV.acnr);
                            }
                        }
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Boss experience is read from UniqueNPCData.iwn by each placed boss's uniqueID.
        /// </summary>
        private float GetBossNpcTotalExp()
        {
            float num = 0f;
            int index = 0;
            for (int i = 0; i < this.bossNpcSeq.Count; i++)
            {
                if (this.bossNpcSeq[i] != null)
                {
                    for (int j = 0; j < this.bossNpcSeq[i].Count; j++)
                    {
                        int num2 = this.bossNpcSeq[i][j] - 1;
                        JSONNode jSONNode = this.levelData["bossNpcs"][num2];
                        if (jSONNode != null)
                        {
                            index = jSONNode["uniqueID"].AsInt;
                            num += UniqueNPCData.iwn[index];
                        }
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Loads Level001 to Level088 in turn and logs their statistics. Each load runs the full
        /// constructor, including any common-table reload.
        /// </summary>
        public static void arba()
        {
            for (int i = 1; i <= 88; i++)
            {
                string filename = "Data/Levels/Level" + i.ToString("000");
                LDV3Data lDV3Data = new LDV3Data(filename);
                global::SuperDebug.Log(10, "LDV3Data.load: " + filename);
                lDV3Data.LogLevelStatistics();
            }
        }
        /// <summary>
        /// Counts per level: elites of two fixed types go to bigBossNpcCount, other elites with
        /// attributes to elite, and every boss to smallBoss. Calling arbq here rolls drops again.
        /// </summary>
        private void LogLevelStatistics()
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            int num5 = 0;
            int num6 = 0;
            int num7 = 0;
            int num8 = 0;
            num7 = 0;
            while (num7 < this.numWaves)
            {
                num4 += this.abyv(num7);
                num5 += this.abyw(num7);
                num6 += this.abyx(num7);
                List<NpcCreateInfoV3> list = this.arbq(num7);
                if (list != null)
                {
                    num8 = 0;
                    while (num8 < list.Count)
                    {
                        if (list[num8].acnr == 806355200 || list[num8].acnr == 806355456)
                        {
                            num3++;
                        }
                        else if (list[num8].acnt != null)
                        {
                            if (list[num8].acnt.Count > 0)
                            {
                                num++;
                            }
                        }
                        num8++;
                    }
                }
                list = this.arby(num7);
                if (list != null)
                {
                    num8 = 0;
                    while (num8 < list.Count)
                    {
                        num2++;
                        num8++;
                    }
                }
                num7++;
            }
            global::SuperDebug.Log(10, string.Concat(new object[]
            {
                "LDV3Data.result: elite=",
                num,
                ";smallBoss=",
                num2,
                ";bigBossNpcCount=",
                num3,
                ";thiefNpcCount=",
                num4,
                ";totalEliteCount=",
                num + num2 + num3,
                ";containerCount=",
                num5,
                ";normalNpcCount=",
                num6,
                ";totalHP=",
                this.GetNormalNpcTotalHP()
            }));
        }
        /// <summary>
        /// Adds normal NPCs from one entry. A place from 1 to numWaves adds the count there, with
        /// an optional delay record; otherwise start, range and count spread the count over waves
        /// start to start + range − 1.
        /// </summary>
        private void AddNormalNpcs(JSONNode npcNode)
        {
            bool flag = npcNode.ContainsKey("encounter") && npcNode["encounter"].AsBool;
            int num = (!npcNode.ContainsKey("place")) ? 0 : npcNode["place"].AsInt;
            int asInt = npcNode["count"].AsInt;
            if (num > 0 && num <= this.numWaves)
            {
                this.normalNpcSeq[num - 1] = this.normalNpcSeq[num - 1] + asInt;
                if (npcNode.ContainsKey("delay"))
                {
                    CreateNpcDelay item = new CreateNpcDelay(0, npcNode["count"].AsInt, 0, npcNode["delay"].AsFloat);
                    if (this.npcDelaySeq[num - 1] == null)
                    {
                        this.npcDelaySeq[num - 1] = new List<CreateNpcDelay>();
                    }
                    this.npcDelaySeq[num - 1].Add(item);
                }
            }
            else
            {
                int num2 = (!npcNode.ContainsKey("start")) ? 0 : npcNode["start"].AsInt;
                int num3 = (!npcNode.ContainsKey("range")) ? 0 : npcNode["range"].AsInt;
                if (num3 > 0 && asInt > 0)
                {
                    // The spread must end by the last wave: start + range ≤ numWaves + 1. Example:
                    // 6 waves, start 3 and range 4 give 7 ≤ 7, covering indices 2 to 5.
                    if (num2 > 0 && num2 + num3 <= this.numWaves + 1)
                    {
                        // LDUtils.abbh fills one slot per wave from the count, and ReOrder is
                        // called before PopIdx gives each wave its share.
                        int[] array = new int[num3];
                        LDUtils.abbh(array, 0, num3, asInt);
                        IntCardStack intCardStack = new IntCardStack(array);
                        intCardStack.ReOrder();
                        for (int i = num2 - 1; i < num2 + num3 - 1; i++)
                        {
                            int num4 = intCardStack.PopIdx();
                            this.normalNpcSeq[i] = this.normalNpcSeq[i] + num4;
                            if (flag)
                            {
                                // An encounter entry marks encounterSeq one index before the wave
                                // receiving NPCs, at index i − 1, except that index 0 marks
                                // itself. Example: NPCs at index 4 mark index 3.
                                if (num4 > 0)
                                {
                                    int num5 = i;
                                    if (num5 == 0)
                                    {
                                        num5 = 1;
                                    }
                                    this.encounterSeq[num5 - 1] = this.encounterSeq[num5 - 1] + 1;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Spreads containers like AddNormalNpcs, with the fill chosen by "style": "random" uses
        /// LDUtils.abbh, "linear" uses abbf, "linear_shuffle" uses abbf then ReOrder, and any other
        /// value uses abbg. Only linear_shuffle calls ReOrder here.
        /// </summary>
        private void AddContainers(JSONNode npcNode)
        {
            int asInt = npcNode["start"].AsInt;
            int asInt2 = npcNode["range"].AsInt;
            int asInt3 = npcNode["count"].AsInt;
            if (asInt2 > 0 && asInt3 > 0)
            {
                if (asInt > 0 && asInt + asInt2 <= this.numWaves + 1)
                {
                    int[] array = new int[asInt2];
                    IntCardStack intCardStack;
                    if (npcNode["style"].Value == "random")
                    {
                        LDUtils.abbh(array, 0, asInt2, asInt3);
                        intCardStack = new IntCardStack(array);
                    }
                    else if (npcNode["style"].Value == "linear")
                    {
                        LDUtils.abbf(array, 0, asInt2, asInt3);
                        intCardStack = new IntCardStack(array);
                    }
                    else if (npcNode["style"].Value == "linear_shuffle")
                    {
                        LDUtils.abbf(array, 0, asInt2, asInt3);
                        intCardStack = new IntCardStack(array);
                        intCardStack.ReOrder();
                    }
                    else
                    {
                        LDUtils.abbg(array, 0, asInt2, asInt3);
                        intCardStack = new IntCardStack(array);
                    }
                    for (int i = asInt - 1; i < asInt + asInt2 - 1; i++)
                    {
                        this.containerSeq[i] = this.containerSeq[i] + intCardStack.PopIdx();
                    }
                }
            }
        }
        /// <summary>
        /// Static fires, wide fires and fire lines share one pattern: the count is spread over
        /// start to start + range − 1 with abbh and ReOrder, and the entry is skipped when range or
        /// count is not positive or the span passes the last wave.
        /// </summary>
        private void AddStaticFires(JSONNode npcNode)
        {
            int asInt = npcNode["start"].AsInt;
            int asInt2 = npcNode["range"].AsInt;
            int asInt3 = npcNode["count"].AsInt;
            if (asInt2 > 0 && asInt3 > 0)
            {
                if (asInt > 0 && asInt + asInt2 <= this.numWaves + 1)
                {
                    int[] array = new int[asInt2];
                    LDUtils.abbh(array, 0, asInt2, asInt3);
                    IntCardStack intCardStack = new IntCardStack(array);
                    intCardStack.ReOrder();
                    for (int i = asInt - 1; i < asInt + asInt2 - 1; i++)
                    {
                        this.staticFireSeq[i] = this.staticFireSeq[i] + intCardStack.PopIdx();
                    }
                }
            }
        }
        private void AddWideFires(JSONNode npcNode)
        {
            int asInt = npcNode["start"].AsInt;
            int asInt2 = npcNode["range"].AsInt;
            int asInt3 = npcNode["count"].AsInt;
            if (asInt2 > 0 && asInt3 > 0)
            {
                if (asInt > 0 && asInt + asInt2 <= this.numWaves + 1)
                {
                    int[] array = new int[asInt2];
                    LDUtils.abbh(array, 0, asInt2, asInt3);
                    IntCardStack intCardStack = new IntCardStack(array);
                    intCardStack.ReOrder();
                    for (int i = asInt - 1; i < asInt + asInt2 - 1; i++)
                    {
                        this.wideFireSeq[i] = this.wideFireSeq[i] + intCardStack.PopIdx();
                    }
                }
            }
        }
        private void AddFireLines(JSONNode npcNode)
        {
            int asInt = npcNode["start"].AsInt;
            int asInt2 = npcNode["range"].AsInt;
            int asInt3 = npcNode["count"].AsInt;
            if (asInt2 > 0 && asInt3 > 0)
            {
                if (asInt > 0 && asInt + asInt2 <= this.numWaves + 1)
                {
                    int[] array = new int[asInt2];
                    LDUtils.abbh(array, 0, asInt2, asInt3);
                    IntCardStack intCardStack = new IntCardStack(array);
                    intCardStack.ReOrder();
                    for (int i = asInt - 1; i < asInt + asInt2 - 1; i++)
                    {
                        this.fireLineSeq[i] = this.fireLineSeq[i] + intCardStack.PopIdx();
                    }
                }
            }
        }
        /// <summary>
        /// A placed elite adds its npcDefID once, with delay record kind 1. A spread elite adds the
        /// npcDefID once per unit PopIdx gives a wave, with encounter marks placed as in
        /// AddNormalNpcs.
        /// </summary>
        private void AddEliteNpc(JSONNode npcNode)
        {
            bool flag = npcNode.ContainsKey("encounter") && npcNode["encounter"].AsBool;
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0 && asInt <= this.numWaves)
            {
                if (this.eliteNpcSeq[asInt - 1] == null)
                {
                    this.eliteNpcSeq[asInt - 1] = new List<int>();
                }
                this.eliteNpcSeq[asInt - 1].Add(npcNode["npcDefID"].AsInt);
                if (npcNode.ContainsKey("delay"))
                {
                    CreateNpcDelay item = new CreateNpcDelay(1, 1, npcNode["npcDefID"].AsInt, npcNode["delay"].AsFloat);
                    if (this.npcDelaySeq[asInt - 1] == null)
                    {
                        this.npcDelaySeq[asInt - 1] = new List<CreateNpcDelay>();
                    }
                    this.npcDelaySeq[asInt - 1].Add(item);
                }
            }
            else
            {
                int asInt2 = npcNode["start"].AsInt;
                int asInt3 = npcNode["range"].AsInt;
                int asInt4 = npcNode["count"].AsInt;
                if (asInt3 > 0 && asInt4 > 0)
                {
                    if (asInt2 > 0 && asInt2 + asInt3 <= this.numWaves + 1)
                    {
                        int[] array = new int[asInt3];
                        LDUtils.abbh(array, 0, asInt3, asInt4);
                        IntCardStack intCardStack = new IntCardStack(array);
                        intCardStack.ReOrder();
                        for (int i = asInt2 - 1; i < asInt2 + asInt3 - 1; i++)
                        {
                            int num = intCardStack.PopIdx();
                            for (int j = 0; j < num; j++)
                            {
                                if (this.eliteNpcSeq[i] == null)
                                {
                                    this.eliteNpcSeq[i] = new List<int>();
                                }
                                this.eliteNpcSeq[i].Add(npcNode["npcDefID"].AsInt);
                                if (flag)
                                {
                                    int num2 = i;
                                    if (num2 == 0)
                                    {
                                        num2 = 1;
                                    }
                                    this.encounterSeq[num2 - 1] = this.encounterSeq[num2 - 1] + 1;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same as AddEliteNpc for bosses, with delay record kind 2.
        /// </summary>
        private void AddBossNpc(JSONNode npcNode)
        {
            bool flag = npcNode.ContainsKey("encounter") && npcNode["encounter"].AsBool;
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0 && asInt <= this.numWaves)
            {
                if (this.bossNpcSeq[asInt - 1] == null)
                {
                    this.bossNpcSeq[asInt - 1] = new List<int>();
                }
                this.bossNpcSeq[asInt - 1].Add(npcNode["npcDefID"].AsInt);
                if (npcNode.ContainsKey("delay"))
                {
                    CreateNpcDelay item = new CreateNpcDelay(2, 1, npcNode["npcDefID"].AsInt, npcNode["delay"].AsFloat);
                    if (this.npcDelaySeq[asInt - 1] == null)
                    {
                        this.npcDelaySeq[asInt - 1] = new List<CreateNpcDelay>();
                    }
                    this.npcDelaySeq[asInt - 1].Add(item);
                }
            }
            else
            {
                int asInt2 = npcNode["start"].AsInt;
                int asInt3 = npcNode["range"].AsInt;
                int asInt4 = npcNode["count"].AsInt;
                if (asInt3 > 0 && asInt4 > 0)
                {
                    if (asInt2 > 0 && asInt2 + asInt3 <= this.numWaves + 1)
                    {
                        int[] array = new int[asInt3];
                        LDUtils.abbh(array, 0, asInt3, asInt4);
                        IntCardStack intCardStack = new IntCardStack(array);
                        intCardStack.ReOrder();
                        for (int i = asInt2 - 1; i < asInt2 + asInt3 - 1; i++)
                        {
                            int num = intCardStack.PopIdx();
                            for (int j = 0; j < num; j++)
                            {
                                if (this.bossNpcSeq[i] == null)
                                {
                                    this.bossNpcSeq[i] = new List<int>();
                                }
                                this.bossNpcSeq[i].Add(npcNode["npcDefID"].AsInt);
                                if (flag)
                                {
                                    int num2 = i;
                                    if (num2 == 0)
                                    {
                                        num2 = 1;
                                    }
                                    this.encounterSeq[num2 - 1] = this.encounterSeq[num2 - 1] + 1;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each thief entry adds one at its place; places outside 1 to numWaves are ignored.
        /// </summary>
        private void AddThiefNpc(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0)
            {
                if (asInt <= this.numWaves)
                {
                    this.thiefNpcSeq[asInt - 1] = this.thiefNpcSeq[asInt - 1] + 1;
                }
            }
        }
        /// <summary>
        /// Break and alert flags are set to 1, so repeated entries for one wave have no further
        /// effect.
        /// </summary>
        private void MarkSegmantBreak(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0)
            {
                if (asInt <= this.numWaves)
                {
                    this.segmantBreakSeq[asInt - 1] = 1;
                }
            }
        }
        private void MarkBossAlert(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0)
            {
                if (asInt <= this.numWaves)
                {
                    this.bossAlertSeq[asInt - 1] = 1;
                }
            }
        }
        private void MarkEncounter(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0 && asInt <= this.numWaves)
            {
                this.encounterSeq[asInt - 1] = 1;
            }
        }
        /// <summary>
        /// The id text becomes an object ID through LDUtils.StringToObjectIDUtil. Items are placed
        /// or spread like elites, each unit adding one copy of the ID.
        /// </summary>
        private void AddItems(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            int num = LDUtils.StringToObjectIDUtil(npcNode["id"].Value);
            if (asInt > 0 && asInt <= this.numWaves)
            {
                if (this.itemSeq[asInt - 1] == null)
                {
                    this.itemSeq[asInt - 1] = new List<int>();
                }
                this.itemSeq[asInt - 1].Add(num);
            }
            else
            {
                int asInt2 = npcNode["start"].AsInt;
                int asInt3 = npcNode["range"].AsInt;
                int asInt4 = npcNode["count"].AsInt;
                if (asInt3 > 0 && asInt4 > 0)
                {
                    if (asInt2 > 0 && asInt2 + asInt3 <= this.numWaves + 1)
                    {
                        int[] array = new int[asInt3];
                        LDUtils.abbh(array, 0, asInt3, asInt4);
                        IntCardStack intCardStack = new IntCardStack(array);
                        intCardStack.ReOrder();
                        for (int i = asInt2 - 1; i < asInt2 + asInt3 - 1; i++)
                        {
                            int num2 = intCardStack.PopIdx();
                            for (int j = 0; j < num2; j++)
                            {
                                if (this.itemSeq[i] == null)
                                {
                                    this.itemSeq[i] = new List<int>();
                                }
                                this.itemSeq[i].Add(num);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Run items use "start" as a 0-based wave index (0 to numWaves − 1, with no minus one) and
        /// need a positive patternID. The entry's type goes through LDUtils.abbk.
        /// </summary>
        private void AddRunItem(JSONNode npcNode)
        {
            int asInt = npcNode["start"].AsInt;
            int asInt2 = npcNode["patternID"].AsInt;
            if (asInt >= 0 && asInt < this.numWaves)
            {
                if (asInt2 > 0)
                {
                    if (this.runItemSeq[asInt] == null)
                    {
                        this.runItemSeq[asInt] = new List<RunItemInfo>();
                    }
                    RunItemInfo item = new RunItemInfo(LDUtils.abbk(npcNode["type"]), npcNode["patternID"].AsInt);
                    this.runItemSeq[asInt].Add(item);
                }
            }
        }
        /// <summary>
        /// One scene item per wave at place − 1. A later entry for the same wave replaces the
        /// earlier one, and the place is not range-checked.
        /// </summary>
        private void SetSceneItem(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            this.sceneItemSeq[asInt - 1] = new SceneItemInfo();
            this.sceneItemSeq[asInt - 1].acak = LDUtils.abbj(npcNode["itemName"]);
            this.sceneItemSeq[asInt - 1].acaj = npcNode["rootName"];
            this.sceneItemSeq[asInt - 1].acal = npcNode["startDistance"].AsFloat;
            this.sceneItemSeq[asInt - 1].acam = npcNode["endDistance"].AsFloat;
        }
        /// <summary>
        /// Placed entries add every listed attribute through abbg to that wave, without '|'
        /// splitting. Spread entries pick one alternative per listed entry once and add that same
        /// choice to every wave in the span.
        /// </summary>
        private void AddNormalNpcAttrs(JSONNode npcNode)
        {
            JSONNode jSONNode = npcNode["NormalNpcEliteAttrs"];
            if (npcNode.ContainsKey("place"))
            {
                int asInt = npcNode["place"].AsInt;
                for (int i = 0; i < jSONNode.Count; i++)
                {
                    if (this.normalNpcAttrSeq[asInt - 1] == null)
                    {
                        this.normalNpcAttrSeq[asInt - 1] = new List<int>();
                    }
                    this.normalNpcAttrSeq[asInt - 1].Add(LDUtils.abbg((string)jSONNode[i]));
                }
            }
            else
            {
                int num = (!npcNode.ContainsKey("start")) ? 0 : npcNode["start"].AsInt;
                int num2 = (!npcNode.ContainsKey("range")) ? 0 : npcNode["range"].AsInt;
                // A missing or non-positive range ends the spread path with nothing added.
                if (num2 <= 0)
                {
                    return;
                }
                if (num > 0 && num + num2 <= this.numWaves + 1)
                {
                    if (jSONNode != null)
                    {
                        for (int j = 0; j < jSONNode.Count; j++)
                        {
                            string value = jSONNode[j];
                            string[] array = value.Split(new char[]
                            {
                                '|'
                            });
                            if (array.Length > 0)
                            {
                                int num3 = LDRandom.abaw(0, array.Length);
                                string attrName = array[num3];
                                int num4 = LDUtils.abbg(attrName);
                                for (int k = num - 1; k < num + num2 - 1; k++)
                                {
                                    if (this.normalNpcAttrSeq[k] == null)
                                    {
                                        this.normalNpcAttrSeq[k] = new List<int>();
                                    }
                                    this.normalNpcAttrSeq[k].Add(num4);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Appends the HAUNTED_HOUSE_DROP group node into several shared common drop groups, so
        /// rolls of those groups can land on it.
        /// </summary>
        private void AddHauntedHouseDrops()
        {
            JSONNode drop = LDV3Data.commonData["dropGroups"]["HAUNTED_HOUSE_DROP"];
            LDV3Data.commonData["dropGroups"]["COMMON_GOOD_DROP_2"].Add(drop);
            LDV3Data.commonData["dropGroups"]["COMMON_GOOD_DROP_3"].Add(drop);
            LDV3Data.commonData["dropGroups"]["COMMON_GOOD_DROP_FOR_CONTAINER_LOW"].Add(drop);
            LDV3Data.commonData["dropGroups"]["_T_NORMAL_NPC_COMMON_DROP_CORE"].Add(drop);
            LDV3Data.commonData["dropGroups"]["_T_NORMAL_NPC_COMMON_DROP_CORE_2"].Add(drop);
            LDV3Data.commonData["dropGroups"]["_T_NORMAL_NPC_COMMON_DROP_CORE_2"].Add(drop);
        }
        private void MarkFactionWhiteBase(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0)
            {
                if (asInt <= this.numWaves)
                {
                    this.factionWhiteBaseSeq[asInt - 1] = 1;
                }
            }
        }
        private void MarkFactionBlackBase(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0 && asInt <= this.numWaves)
            {
                this.factionBlackBaseSeq[asInt - 1] = 1;
            }
        }
        /// <summary>
        /// Adds addValue to every wave from place to the end, so entries stack. Example: +2 at
        /// place 5 and +1 at place 8 give +2 on waves 5 to 7 and +3 from wave 8 on.
        /// </summary>
        private void AddHardLevel(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            if (asInt > 0 && asInt <= this.numWaves)
            {
                for (int i = asInt - 1; i < this.numWaves; i++)
                {
                    this.hardLevelAddSeq[i] = this.hardLevelAddSeq[i] + npcNode["addValue"].AsInt;
                }
            }
        }
        /// <summary>
        /// Appends an in-level event built from "params" at place − 1; the place is not
        /// range-checked.
        /// </summary>
        private void AddInLevelEvent(JSONNode npcNode)
        {
            int asInt = npcNode["place"].AsInt;
            InLevelEventInfo item = new InLevelEventInfo(npcNode["params"]);
            if (this.inLevelEventSeq[asInt - 1] == null)
            {
                this.inLevelEventSeq[asInt - 1] = new List<InLevelEventInfo>();
            }
            this.inLevelEventSeq[asInt - 1].Add(item);
        }
        /// <summary>
        /// Drops the shared common table so the next constructor parses it afresh, undoing earlier
        /// in-place edits.
        /// </summary>
        public static void arbg()
        {
            LDV3Data.commonData = null;
        }
        /// <summary>
        /// Merges one encounter into levelData. Its elite and boss definitions are appended, its
        /// npcs entries are appended with npcDefID shifted by the level's existing elite or boss
        /// count, and its rare drops are dealt round-robin into the new definitions'
        /// encounterDrops. An unknown encounterID logs an error and changes nothing.
        /// </summary>
        public void abyr(EncounterData encounter)
        {
            if (!this.encounterNpcData.ContainsKey(encounter.encounterID.ToString()))
            {
                global::SuperDebug.LogError(10, "missing encounter of id:" + encounter.encounterID);
                return;
            }
            JSONNode jSONNode = this.encounterNpcData[encounter.encounterID.ToString()];
            // Counts are taken before appending, so the shift points at the appended definitions.
            // Example: a level with 3 elites turns an encounter's npcDefID 1 into 4, the first
            // appended elite in 1-based numbering.
            int count = this.levelData["eliteNpcs"].Count;
            int count2 = this.levelData["bossNpcs"].Count;
            List<JSONArray> list = new List<JSONArray>();
            for (int i = 0; i < jSONNode["eliteNpcs"].Count; i++)
            {
                JSONNode jSONNode2 = jSONNode["eliteNpcs"][i];
                JSONArray jSONArray = new JSONArray();
                list.Add(jSONArray);
                // Each appended definition gets its own empty encounterDrops array, filled below.
                jSONNode2.Add("encounterDrops", jSONArray);
                this.levelData["eliteNpcs"].Add(jSONNode2);
            }
            for (int i = 0; i < jSONNode["bossNpcs"].Count; i++)
            {
                JSONNode jSONNode3 = jSONNode["bossNpcs"][i];
                JSONArray jSONArray = new JSONArray();
                list.Add(jSONArray);
                jSONNode3.Add("encounterDrops", jSONArray);
                this.levelData["bossNpcs"].Add(jSONNode3);
            }
            for (int i = 0; i < jSONNode["npcs"].Count; i++)
            {
                JSONNode jSONNode4 = jSONNode["npcs"][i];
                if (jSONNode4["type"].Value.Equals("eliteNpc"))
                {
                    jSONNode4["npcDefID"] = new JSONData(jSONNode4["npcDefID"].AsInt + count);
                }
                else
                {
                    if (jSONNode4["type"].Value.Equals("bossNpc"))
                    {
                        jSONNode4["npcDefID"] = new JSONData(jSONNode4["npcDefID"].AsInt + count2);
                    }
                }
                this.levelData["npcs"].Add(jSONNode4);
            }
            // Rare drops are dealt in turn across the new arrays, each storing its position in
            // encounterRareDrops. Example: 2 definitions, 3 drops and 0 earlier drops give the
            // first definition 0 and 2 and the second 1.
            int count3 = this.encounterRareDrops.Count;
            int num = encounter.rareDrops.Length;
            this.encounterRareDrops.AddRange(encounter.rareDrops);
            int num2 = -1;
            for (int i = 0; i < num; i++)
            {
                num2 = (num2 + 1) % list.Count;
                list[num2].Add(new JSONData(count3 + i));
            }
        }
        /// <summary>
        /// Debug dump of the sequences, only when abww is set.
        /// </summary>
        private void LogSequences()
        {
            if (!LDV3Data.abww)
            {
                return;
            }
            global::SuperDebug.Log(10, "normalNpcSeq=" + LDUtils.abbf(this.normalNpcSeq));
            global::SuperDebug.Log(10, "eliteNpcSeq=" + LDUtils.abbf(this.eliteNpcSeq));
            global::SuperDebug.Log(10, "bossNpcSeq=" + LDUtils.abbf(this.bossNpcSeq));
            global::SuperDebug.Log(10, "thiefNpcSeq=" + LDUtils.abbf(this.thiefNpcSeq));
            global::SuperDebug.Log(10, "containerSeq=" + LDUtils.abbf(this.containerSeq));
            global::SuperDebug.Log(10, "segmantBreakSeq=" + LDUtils.abbf(this.segmantBreakSeq));
            global::SuperDebug.Log(10, "bossAlertSeq=" + LDUtils.abbf(this.bossAlertSeq));
            global::SuperDebug.Log(10, "bossAlertSeq=" + LDUtils.abbf(this.encounterSeq));
            global::SuperDebug.Log(10, "constFireSeq=" + LDUtils.abbf(this.staticFireSeq));
            global::SuperDebug.Log(10, "wideFireSeq=" + LDUtils.abbf(this.wideFireSeq));
            global::SuperDebug.Log(10, "fireLineSeq=" + LDUtils.abbf(this.fireLineSeq));
            global::SuperDebug.Log(10, "itemSeq=" + LDUtils.abbf(this.itemSeq));
            global::SuperDebug.Log(10, "normalNpcAttrs=" + LDUtils.abbf(this.normalNpcAttrSeq));
        }
        /// <summary>
        /// Highest 0-based wave index holding any normal, elite or boss NPC; 0 when there are none.
        /// </summary>
        private int GetLastNpcWave()
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            while (num < this.numWaves)
            {
                if (this.normalNpcSeq[num] != 0)
                {
                    num2 = num;
                }
                if (this.eliteNpcSeq[num] != null)
                {
                    num3 = num;
                }
                if (this.bossNpcSeq[num] != null)
                {
                    num4 = num;
                }
                num++;
            }
            return Mathf.Max(new int[]
            {
                num2,
                num3,
                num4
            });
        }
        /// <summary>
        /// For each object in "presetNPCSubclass", keys 0, 1 and 2 receive NORMAL_NPC, ELITE_NPC
        /// and UNIQUE_NPC minus one. Types 380 and 390 pass them with their cooldowns to their data
        /// classes, and other types are ignored.
        /// </summary>
        private void ApplyPresetNpcSubclass()
        {
            JSONNode jSONNode = this.levelData["presetNPCSubclass"];
            for (int i = 0; i < jSONNode.Count; i++)
            {
                JSONClass jSONClass = jSONNode[i].AsObject;
                if (jSONClass != null)
                {
                    Dictionary<int, int> dictionary = new Dictionary<int, int>();
                    dictionary[0] = jSONClass["NORMAL_NPC"].AsInt - 1;
                    dictionary[1] = jSONClass["ELITE_NPC"].AsInt - 1;
                    global::SuperDebug.Log(10, "380 elite preset" + dictionary[1]);
                    dictionary[2] = jSONClass["UNIQUE_NPC"].AsInt - 1;
                    int asInt = jSONClass["npcTypeID"].AsInt;
                    switch (asInt)
                    {
                        case 380:
                            {
                                // The cooldowns default to 2 and 30 when their keys are absent;
                                // type 390 defaults to 10 and 20.
                                float asFloat = (jSONClass["SPRING_COMMON_CD"] == null) ? 2f : jSONClass["SPRING_COMMON_CD"].AsFloat;
                                float asFloat2 = (jSONClass["SPRING_SUPER_COMMON_CD"] == null) ? 30f : jSONClass["SPRING_SUPER_COMMON_CD"].AsFloat;
                                NPC_380_Data.eze(dictionary, asFloat, asFloat2);
                                break;
                            }
                        case 390:
                            {
                                float asFloat3 = (jSONClass["ABUSE_COMMON_CD"] == null) ? 10f : jSONClass["ABUSE_COMMON_CD"].AsFloat;
                                float asFloat4 = (jSONClass["LAVA_BREATH_SUPER_COMMON_CD"] == null) ? 20f : jSONClass["LAVA_BREATH_SUPER_COMMON_CD"].AsFloat;
                                NPC_390_Data.fbr(dictionary, asFloat3, asFloat4);
                                break;
                            }
                    }
                }
            }
        }
    }
}
