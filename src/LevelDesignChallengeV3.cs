/*
 * Builds a challenge level from the CLevelAll JSON table. The constructors work out the raw level,
 * drop, hard levels and scene, load the table and pick the row for the raw level, which
 * InitChallengeRow completes from a base row for raw levels above 10000. At stage start,
 * __n36a9e7f1c95b82ffb99743e0 resets the gathered data, enters the free fight, arms a 1500-second
 * loss trigger and hands the row's monster scripts to aaza. Per-stage callbacks read the row's
 * spawnNpcA entries, and SpawnByJsonNode sends each entry to a spawn helper that draws x from a
 * position type and z from agbs() to agbt(). Fire, wide-fire and gas UIDs are kept in lists so the
 * destination callback can remove them before placing server or local rewards, and a placed reward
 * stops the time limit.
 */
namespace QuavaVan
{
    using SimpleJSON;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LevelDesignChallengeV3 : BaseLevelDesignExt
    {
        /// <summary>
        /// Verbosity passed to every SuperDebug.Log call in this class.
        /// </summary>
        private const int LOG_LEVEL = 10;
        /// <summary>
        /// Base of the raw level the fixed-challenge constructor builds: challengeID 1 gives 88888
        /// and challengeID 3 gives 88890. Both are above 10000, so InitChallengeRow fills their
        /// missing keys from rows 78888 and 78890.
        /// </summary>
        private const int FIXED_CHALLENGE_LEVEL_OFFSET = 88888;
        private const int FIXED_CHALLENGE_SCRIPT_B_WAVE_1 = 1;
        private const int FIXED_CHALLENGE_SCRIPT_B_WAVE_2 = 2;
        private const int FIXED_CHALLENGE_SCRIPT_B_WAVE_3 = 3;
        private const int FIXED_CHALLENGE_SCRIPT_B_WAVE_MAX = 4;
        /// <summary>
        /// Key into CLevelAll; taken from the constructor argument unless that argument is -1.
        /// </summary>
        private int _levelRaw;
        /// <summary>
        /// The whole parsed CLevelAll table, keyed by the raw level written as a string.
        /// </summary>
        private JSONNode _rowCLevelAll;
        /// <summary>
        /// Row for _levelRaw, possibly completed from the row 10000 lower. The getters below all
        /// read it, so it must be set before any of them runs.
        /// </summary>
        private JSONNode _rowLevelChallenge;
        /// <summary>
        /// Set to a fixed type just before the local reward is placed.
        /// </summary>
        private int _dropType;
        /// <summary>
        /// Reward ID for the destination, where 0 places no local reward. It may be swapped for
        /// 0xbe1 or 0xbe2 when the LDRandom roll exceeds _dropProp.
        /// </summary>
        private int _dropID;
        private float _dropProp;
        /// <summary>
        /// UIDs returned by the spawners, kept so DeleteAllStaticFire, DeleteAllWideFire and
        /// DeleteAllEnvGas can remove the objects. Super fires go into the fire list together with
        /// plain fires.
        /// </summary>
        private List<int> _EnvFireIDList;
        private List<int> _WideFireIDList;
        private List<int> _EnvGasIDList;
        /// <summary>
        /// Added to the row's hardlevel, unless _staticHardLevel is nonzero, in which case the
        /// static value is used alone.
        /// </summary>
        private int _dynamicHardLevel;
        private int _staticHardLevel;
        /// <summary>
        /// Set from callFromServer; when true, the scene switches to the row's sceneID and both
        /// gold and exp rates drop to 0.1.
        /// </summary>
        private bool _isFixedChallengeVer;
        /// <summary>
        /// Candidate x positions; GetNearestFirePosition returns whichever is closest to the
        /// position from base.__n9652595f37edd08c51dfa265().
        /// </summary>
        private int[] mFireMap = new int[] { 580, 880 };
        /// <summary>
        /// Same value the constructor writes to agbc.
        /// </summary>
        private const int _spawnTimeLimit = -200;
        /// <summary>
        /// 0x92e is 2350, the value the constructor writes to agax and agat.
        /// </summary>
        private const int _limitTime_01 = 0x92e;

        /// <summary>
        /// The order of steps matters. Both hard levels must be set before InitChallengeRow,
        /// because its log line calls __na37473f76d4814e67eb34285. The table must be parsed before
        /// that call too, since the row is read from it.
        /// </summary>
        public LevelDesignChallengeV3(int seed, int groupID, int level, int ontheflyHardLevel, int levelRaw)
        {
            SuperDebug.Log(LOG_LEVEL, "LevelID:" + seed + "  level:" + level);
            int gamemode = PlayerGeneralLogicV2.aqpm();
            // -1 is the sentinel the four-argument constructor passes; it means the raw level is
            // derived from seed, level and game mode.
            if (levelRaw != -1)
            {
                this._levelRaw = levelRaw;
            }
            else
            {
                this._levelRaw = MapGeneralLogicDataV2.xab(seed, level, gamemode);
            }
            this._dropID = MapGeneralLogicDataV2.xaa(seed, level, gamemode);
            this._dropProp = MapGeneralLogicDataV2.wzv(seed, level, gamemode);
            this._dynamicHardLevel = ontheflyHardLevel;
            SuperDebug.Log(LOG_LEVEL, "dropID:" + this._dropID + "  dropPos:" + this._dropProp + " dynamicHardLevel:" + this._dynamicHardLevel + " _levelRaw" + this._levelRaw);
            this._staticHardLevel = MapGeneralLogicDataV2.xad(seed, level, gamemode);
            SuperDebug.Log(LOG_LEVEL, "GetChallengeStaticHardLevel:" + this._staticHardLevel);
            int currentSeed = LevelGeneralLogicV2.znm();
            SuperDebug.Log(LOG_LEVEL, "LD_Challenge seed = " + currentSeed);
            // LDRandom is seeded from LevelGeneralLogicV2.znm(), not from the seed argument. The
            // drop roll in OnSpawnSpawnDestinationDidNotSpawned draws from this generator.
            LDRandom.abav(currentSeed);
            this._EnvGasIDList = new List<int>();
            this._WideFireIDList = new List<int>();
            this._EnvFireIDList = new List<int>();
            string str = "Data/Levels/Challenge/CLevelAll";
            SuperDebug.Log(LOG_LEVEL, "LevelDesignChallengeV3 Loading file :" + str);
            // If aaj's result is not a TextAsset, the as-cast gives null and reading .text on the
            // next line throws.
            TextAsset textAsset = AssetBundleData.aaj(str) as TextAsset;
            this._rowCLevelAll = JSON.Parse(textAsset.text);
            SuperDebug.Log(LOG_LEVEL, string.Empty + str + " loaded. ");
            this.agbe = MapGeneralLogicDataV2.wzv(seed, groupID);
            // agav and agau are the scenes SceneData returns for agbe at this point.
            this.agav = SceneData.GetSceneDown(this.agbe);
            this.agau = SceneData.GetSceneUp(this.agbe);
            this.InitChallengeRow();
            this.agax = this.agat = 0x92e;
            this.agba = 0x92f;
            this.agbb = true;
            this.agbc = -200;
            this.agbd = (this.agbs() + this.agbt()) / 2;
        }

        /// <summary>
        /// Runs the full constructor first, with seed 0x2bd, group 0, level 1 and dynamic hard
        /// level 0. The row, drop and hard levels are therefore already set when the fields below
        /// change.
        /// </summary>
        public LevelDesignChallengeV3(int challengeID, bool callFromServer) : this(0x2bd, 0, 1, 0, FIXED_CHALLENGE_LEVEL_OFFSET + challengeID - 1)
        {
            this._isFixedChallengeVer = callFromServer;
            if (this._isFixedChallengeVer)
            {
                // Replaces the group-derived scene with the row's sceneID; accw can read it
                // because the chained constructor has already filled _rowLevelChallenge.
                this.agbe = this.accw();
            }
            if (this._isFixedChallengeVer)
            {
                this.__nd388221116240aed3ee378a5(0.1f);
                this.__n7ca19a2994e0f667ba5e504e(0.1f);
            }
        }

        public LevelDesignChallengeV3(int seed, int groupID, int level, int ontheflyHardLevel) : this(seed, groupID, level, ontheflyHardLevel, -1)
        {
        }

        /// <summary>
        /// Looks a row up by the level number as a string key, so 88888 reads key "88888".
        /// </summary>
        protected JSONNode GetChallengeRow(int levelIndex)
        {
            return this._rowCLevelAll[string.Empty + levelIndex];
        }

        /// <summary>
        /// Scene ID from the challenge row; for a variant row, InitChallengeRow may have copied it
        /// from the base row.
        /// </summary>
        public int accw() => 
            this._rowLevelChallenge["sceneID"].AsInt;

        /// <summary>
        /// A nonzero static value wins as it stands; otherwise the result is row hardlevel plus the
        /// dynamic level, so row 5 with dynamic 2 gives 7. The result also indexes NPCData.bxk for
        /// fire and gas refresh times, so it must stay within that array.
        /// </summary>
        public override int __na37473f76d4814e67eb34285()
        {
            if (this._staticHardLevel != 0)
            {
                return this._staticHardLevel;
            }
            return this._rowLevelChallenge["hardlevel"].AsInt + this._dynamicHardLevel;
        }

        /// <summary>
        /// stage indexes the row's countdown array directly, so stage 0 reads the first entry.
        /// </summary>
        protected override int GetCountDownTimePerWave(int stage) => 
            this._rowLevelChallenge["countdown"][stage].AsInt;

        /// <summary>
        /// Collects the string values of the row's mscript array in order; they are handed to aaza
        /// when the stage starts.
        /// </summary>
        protected List<string> GetMonsterScripts()
        {
            int count = this._rowLevelChallenge["mscript"].Count;
            List<string> list = new List<string>();
            for (int i = 0; i < count; i++)
            {
                list.Add(this._rowLevelChallenge["mscript"][i].Value);
            }
            return list;
        }

        /// <summary>
        /// Spawns the entries the row lists under spawnNpcA for this stage, keyed by the stage
        /// number as a string. Stage 2 reads spawnNpcA["2"] and passes each entry, in order, to
        /// SpawnByJsonNode.
        /// </summary>
        protected override void OnSpawnNpcDidNotSpawned(int stage)
        {
            SuperDebug.Log(LOG_LEVEL, "SpawnNpcA");
            string key = string.Empty + stage;
            JSONNode node = this._rowLevelChallenge["spawnNpcA"][key];
            for (int i = 0; i < node.Count; i++)
            {
                JSONNode node2 = node[i];
                this.SpawnByJsonNode(node2);
            }
        }

        /// <summary>
        /// Reads one spawn entry and dispatches on its category string; a category not matched
        /// below spawns nothing.
        /// </summary>
        protected void SpawnByJsonNode(JSONNode lineNode)
        {
            SuperDebug.Log(LOG_LEVEL, "SpawnNpcByJsonNode");
            string str = lineNode["category"].Value;
            // npcTypeID is converted through LDUtils.abbh before use.
            int typeID = LDUtils.abbh(lineNode["npcTypeID"].AsInt);
            // The uniqueID field is passed as the chapter argument, which only the smallBossNpc
            // branch uses.
            int chapter = lineNode["uniqueID"].AsInt;
            string positionType = lineNode["positionType"].Value;
            int count = lineNode["count"].AsInt;
            // The position type defaults to 4 and stays 4 for any positionType other than left,
            // right or middle.
            int num5 = 4;
            // multiple is read only by the superFire and wideFire branches.
            int index = lineNode["multiple"].AsInt;
            int num7 = 0;
            int num8 = 0;
            int num9 = 0;
            int num10 = 0;
            string strAttr = lineNode["eliteAttr1"].Value;
            string str7 = lineNode["eliteAttr2"].Value;
            string str8 = lineNode["eliteAttr3"].Value;
            string str9 = lineNode["eliteAttr4"].Value;
            int num11 = lineNode["medic"].AsInt;
            int num12 = lineNode["ammo"].AsInt;
            int num13 = lineNode["empty"].AsInt;
            // hpDownDrop holds the HP ratio per drop and a list of drop names for bossNpc and
            // smallBossNpc. Only MEDIC and AMMO map to an ID; any other name is skipped.
            JSONNode node = lineNode["hpDownDrop"];
            List<int> dropIDs = new List<int>();
            float hpRatio = node["eachDropHP"].AsFloat;
            JSONNode node3 = node["drops"];
            for (int i = 0; i < node3.Count; i++)
            {
                string str10 = node3[i].Value;
                if (str10 == "MEDIC")
                {
                    dropIDs.Add(270795008);
                }
                else if (str10 == "AMMO")
                {
                    dropIDs.Add(270598400);
                }
            }
            SuperDebug.Log(LOG_LEVEL, "SpawnEliteNpc" + strAttr);
            // Each non-empty elite attribute string is converted with LDUtils.abbg. Empty ones
            // stay 0, and the four-attribute elite spawner leaves those out.
            if (strAttr != string.Empty)
            {
                num7 = LDUtils.abbg(strAttr);
            }
            if (str7 != string.Empty)
            {
                num8 = LDUtils.abbg(str7);
            }
            if (str8 != string.Empty)
            {
                num9 = LDUtils.abbg(str8);
            }
            if (str9 != string.Empty)
            {
                num10 = LDUtils.abbg(str9);
            }
            if (positionType == "left")
            {
                num5 = 1;
            }
            else if (positionType == "right")
            {
                num5 = 2;
            }
            else if (positionType == "middle")
            {
                num5 = 3;
            }
            else if (positionType == "all")
            {
                num5 = 4;
            }
            if (str == "normalNpc")
            {
                // A normal NPC with a nonzero first elite attribute spawns as a baby NPC, with
                // that attribute as its babyID.
                if (num7 != 0)
                {
                    this.SpawnBabyNpc(typeID, num5, num7, count);
                }
                else
                {
                    this.SpawnNormalNpc(typeID, num5, count);
                }
            }
            else if (str == "eliteNpc")
            {
                this.SpawnEliteNpcs(typeID, num5, num7, num8, num9, num10, count);
            }
            else if (str == "bossNpc")
            {
                this.SpawnBossNpc(typeID, num5, hpRatio, dropIDs);
            }
            else if (str == "smallBossNpc")
            {
                this.SpawnSmallBossNpc(typeID, chapter, num5, hpRatio, dropIDs, num7, num8, num9, num10);
            }
            else if (str == "container")
            {
                // Passes the entry's medic, ammo and empty fields.
                this.SpawnContainers(num5, num11, num12, num13);
            }
            else if (str == "thief")
            {
                this.SpawnThieves(num5, count);
            }
            else if (str == "gas")
            {
                this.SpawnEnvGas(num5, count);
            }
            else if (str == "fire")
            {
                this.SpawnEnvFire(num5, count);
            }
            else if (str == "superFire")
            {
                // For superFire, count is the number of fires and multiple scales each fire's
                // refresh time.
                this.SpawnSuperFires(num5, count, index);
            }
            else if (str == "wideFire")
            {
                // A multiple of 0 takes the one-argument overload, which uses multiple 1, so 0 and
                // 1 give the same wide fire.
                if (index != 0)
                {
                    this.SpawnWideFire(num5, index);
                }
                else
                {
                    this.SpawnWideFire(num5);
                }
            }
            else if (str == "deleteFire")
            {
                // Removes only UIDs held in _EnvFireIDList, which holds plain and super fires;
                // wide fires and gas stay.
                this.DeleteAllStaticFire();
            }
        }

        /// <summary>
        /// Maps a position type to a random x; Unity's int Random.Range excludes its maximum. Type
        /// 1 gives 200–299, 2 gives 1300–1399, 3 gives 400–1199 and 4 gives 200–1399; any other
        /// value gives a fixed 750.
        /// </summary>
        protected int GetSpawnX(int direction)
        {
            switch (direction)
            {
                case 1:
                    return UnityEngine.Random.Range(200, 300);

                case 2:
                    return UnityEngine.Random.Range(0x514, 0x578);

                case 3:
                    return UnityEngine.Random.Range(400, 0x4b0);

                case 4:
                    return UnityEngine.Random.Range(200, 0x578);
            }
            return 750;
        }

        /// <summary>
        /// Spawns medicCount containers that drop the MEDIC ID and ammoCount that drop the AMMO ID,
        /// then one more container with an empty drop list.
        /// </summary>
        protected void SpawnContainers(int posType, int medicCount, int ammoCount, int emptyCount)
        {
            for (int i = 0; i < medicCount; i++)
            {
                this.SpawnMedicContainer(true, posType);
            }
            for (int j = 0; j < ammoCount; j++)
            {
                this.SpawnAmmoContainer(true, posType);
            }
            this.SpawnAmmoContainer(false, posType);
        }

        /// <summary>
        /// Creates one static object at an x for posType and a z between agbs() and agbt(). isAmmo
        /// adds the AMMO ID to its drops; false leaves the list empty.
        /// </summary>
        protected void SpawnAmmoContainer(bool isAmmo, int posType)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            List<int> dropIDs = new List<int>();
            if (isAmmo)
            {
                dropIDs.Add(270598400);
            }
            this.ExtCreateStaticObject((int) x, (int) temp, dropIDs, true);
        }

        /// <summary>
        /// Mirrors SpawnAmmoContainer, but with the MEDIC ID.
        /// </summary>
        protected void SpawnMedicContainer(bool isMedic, int posType)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            List<int> dropIDs = new List<int>();
            if (isMedic)
            {
                dropIDs.Add(270795008);
            }
            this.ExtCreateStaticObject((int) x, (int) temp, dropIDs, true);
        }

        /// <summary>
        /// Spawns a thief through aaza with a fixed six-entry drop list that mixes 0 with the AMMO
        /// and MEDIC IDs.
        /// </summary>
        protected void SpawnThief(int posType)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            List<int> dropIDs = new List<int> {
                0,
                0,
                270598400,
                0,
                270598400,
                270795008
            };
            this.aaza((int) x, (int) temp, dropIDs);
        }

        protected void SpawnThieves(int posType, int count)
        {
            for (int i = 0; i < count; i++)
            {
                this.SpawnThief(posType);
            }
        }

        /// <summary>
        /// aazd creates the NPC and returns its UID. base.aaza then ties hpRatio and dropIDs to
        /// that UID with an OnTriggerNPCHpRatioDrop delegate bound to this class's aaza.
        /// </summary>
        protected void SpawnBossNpc(int typeID, int posType, float hpRatio, List<int> dropIDs)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            int npcUID = this.aazd(typeID, (int) x, (int) temp, null, null);
            base.aaza(npcUID, hpRatio, dropIDs, new OnTriggerNPCHpRatioDrop(this.aaza));
        }

        protected void SpawnSmallBossNpc(int typeID, int chapter, int posType, float hpRatio, List<int> dropIDs, int attr1, int attr2, int attr3, int attr4)
        {
            SuperDebug.Log(LOG_LEVEL, "SpawnSmallBossNpc");
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            // The attribute list starts with 15, then the nonzero attributes, then as many zeros
            // as entries so far. attr1 3 and attr3 9 give [15, 3, 9, 0, 0, 0].
            List<int> attr = new List<int> { 15 };
            if (attr1 != 0)
            {
                attr.Add(attr1);
            }
            if (attr2 != 0)
            {
                attr.Add(attr2);
            }
            if (attr3 != 0)
            {
                attr.Add(attr3);
            }
            if (attr4 != 0)
            {
                attr.Add(attr4);
            }
            int num3 = attr.Count;
            for (int i = 0; i < num3; i++)
            {
                attr.Add(0);
            }
            // Created with aaza, passing chapter, false and the attribute list; its HP-ratio drop
            // is then set up the same way as the boss's.
            int npcUID = this.aaza(typeID, chapter, (int) x, (int) temp, false, attr, null, null, null, null);
            base.aaza(npcUID, hpRatio, dropIDs, new OnTriggerNPCHpRatioDrop(this.aaza));
        }

        protected void SpawnNormalNpc(int typeID, int posType)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            this.aazd(typeID, (int) x, (int) temp, null, null);
        }

        /// <summary>
        /// Repeats the single spawn index times; zero or a negative count spawns nothing.
        /// </summary>
        protected void SpawnNormalNpc(int typeID, int posType, int index)
        {
            for (int i = 0; i < index; i++)
            {
                this.SpawnNormalNpc(typeID, posType);
            }
        }

        protected void SpawnBabyNpc(int typeID, int posType, int babyID)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            // babyID goes in as the first parameter, followed by 0.
            List<int> parameter = new List<int> { babyID, 0 };
            this.aazd(typeID, (int) x, (int) temp, parameter, null);
        }

        protected void SpawnBabyNpc(int typeID, int posType, int babyID, int index)
        {
            for (int i = 0; i < index; i++)
            {
                this.SpawnBabyNpc(typeID, posType, babyID);
            }
        }

        protected void SpawnEliteNpc(int typeID, int posType)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            // The parameter list is [8, 0], with no attributes.
            List<int> parameter = new List<int> { 8, 0 };
            int npcUID = this.aazd(typeID, (int) x, (int) temp, parameter, null);
        }

        protected void SpawnEliteNpc(int typeID, int posType, int eliteAttr1)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            // The shorter elite overloads list the given attributes, then 8, then as many zeros as
            // entries. eliteAttr1 5 gives [5, 8, 0, 0].
            List<int> parameter = new List<int> { eliteAttr1, 8 };
            int num3 = parameter.Count;
            for (int i = 0; i < num3; i++)
            {
                parameter.Add(0);
            }
            int npcUID = this.aazd(typeID, (int) x, (int) temp, parameter, null);
        }

        protected void SpawnEliteNpc(int typeID, int posType, int eliteAttr1, int eliteAttr2)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            List<int> parameter = new List<int> { eliteAttr1, eliteAttr2, 8 };
            int num3 = parameter.Count;
            for (int i = 0; i < num3; i++)
            {
                parameter.Add(0);
            }
            int npcUID = this.aazd(typeID, (int) x, (int) temp, parameter, null);
        }

        protected void SpawnEliteNpc(int typeID, int posType, int eliteAttr1, int eliteAttr2, int eliteAttr3)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            List<int> parameter = new List<int>();
            parameter.Add(eliteAttr1);
            parameter.Add(eliteAttr2);
            parameter.Add(eliteAttr3);
            parameter.Add(8);
            int num3 = parameter.Count;
            for (int i = 0; i < num3; i++)
            {
                parameter.Add(0);
            }
            int npcUID = this.aazd(typeID, (int) x, (int) temp, parameter, null);
        }

        /// <summary>
        /// This overload leaves out zero attributes before adding 8. Attributes 5, 0, 7, 0 give [5,
        /// 7, 8, 0, 0, 0], and all zeros give [8, 0].
        /// </summary>
        protected void SpawnEliteNpc(int typeID, int posType, int eliteAttr1, int eliteAttr2, int eliteAttr3, int eliteAttr4)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            List<int> parameter = new List<int>();
            if (eliteAttr1 != 0)
            {
                parameter.Add(eliteAttr1);
            }
            if (eliteAttr2 != 0)
            {
                parameter.Add(eliteAttr2);
            }
            if (eliteAttr3 != 0)
            {
                parameter.Add(eliteAttr3);
            }
            if (eliteAttr4 != 0)
            {
                parameter.Add(eliteAttr4);
            }
            parameter.Add(8);
            int num3 = parameter.Count;
            for (int i = 0; i < num3; i++)
            {
                parameter.Add(0);
            }
            int npcUID = this.aazd(typeID, (int) x, (int) temp, parameter, null);
        }

        /// <summary>
        /// SpawnByJsonNode reaches only this four-attribute form, so absent attributes are dropped
        /// rather than sent as 0.
        /// </summary>
        protected void SpawnEliteNpcs(int typeID, int posType, int eliteAttr1, int eliteAttr2, int eliteAttr3, int eliteAttr4, int index)
        {
            for (int i = 0; i < index; i++)
            {
                this.SpawnEliteNpc(typeID, posType, eliteAttr1, eliteAttr2, eliteAttr3, eliteAttr4);
            }
        }

        /// <summary>
        /// Creates a static object with a null drop list, unlike the empty list that
        /// SpawnAmmoContainer(false, ...) passes.
        /// </summary>
        protected void SpawnEmptyContainer(int posType)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            this.ExtCreateStaticObject((int) x, (int) temp, null, true);
        }

        protected void SpawnEmptyContainers(int posType, int index)
        {
            for (int i = 0; i < index; i++)
            {
                this.SpawnEmptyContainer(posType);
            }
        }

        protected void SpawnEnvGas(int posType)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            // The refresh time is three times NPCData.bxk at the current hard level. The UID comes
            // from the returned object's __nce43ee4403938454977cd110() and is kept for
            // DeleteAllEnvGas.
            int nPCUID = this.agbm((int) x, (int) temp, 3f * NPCData.bxk[this.__na37473f76d4814e67eb34285()]).__nce43ee4403938454977cd110();
            this._EnvGasIDList.Add(nPCUID);
        }

        protected void SpawnEnvGas(int posType, int index)
        {
            for (int i = 0; i < index; i++)
            {
                this.SpawnEnvGas(posType);
            }
        }

        protected void SpawnEnvFire(int posType)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            // Same timing as gas: a bxk of 1.5 at the hard level gives a refresh time of 4.5.
            float refreshTime = 3f * NPCData.bxk[this.__na37473f76d4814e67eb34285()];
            int nPCUID = this.arka((int) x, (int) temp, refreshTime).__nce43ee4403938454977cd110();
            this._EnvFireIDList.Add(nPCUID);
        }

        protected void SpawnEnvFire(int posType, int index)
        {
            for (int i = 0; i < index; i++)
            {
                this.SpawnEnvFire(posType);
            }
        }

        protected void SpawnWideFire(int posType)
        {
            this.SpawnWideFire(posType, 1);
        }

        /// <summary>
        /// A wide fire takes only an x, with scale 5 and no random move. Its refresh time scales
        /// with multiple, so multiple 2 with bxk 1.5 gives 9.
        /// </summary>
        protected void SpawnWideFire(int posType, int multiple)
        {
            float num = this.GetSpawnX(posType);
            float scale = 5f;
            float randomMoveRange = 0f;
            float refreshTime = multiple * 3f * NPCData.bxk[this.__na37473f76d4814e67eb34285()];
            int nPCUID = this.agbm((int) num, refreshTime, scale, randomMoveRange).__nce43ee4403938454977cd110();
            this._WideFireIDList.Add(nPCUID);
        }

        /// <summary>
        /// Also removes super fires, because they share this list.
        /// </summary>
        protected void DeleteAllStaticFire()
        {
            SuperDebug.Log(LOG_LEVEL, "DeleteAllStaticFire");
            for (int i = 0; i < this._EnvFireIDList.Count; i++)
            {
                base.agbn(this._EnvFireIDList[i]);
            }
        }

        protected void DeleteAllEnvGas()
        {
            SuperDebug.Log(LOG_LEVEL, "DeleteAllEnvGas");
            for (int i = 0; i < this._EnvGasIDList.Count; i++)
            {
                base.arjy(this._EnvGasIDList[i]);
            }
        }

        protected void DeleteAllWideFire()
        {
            SuperDebug.Log(LOG_LEVEL, "DeleteAllWideFire");
            for (int i = 0; i < this._WideFireIDList.Count; i++)
            {
                base.agbo(this._WideFireIDList[i]);
            }
            // Clearing the list keeps a later call from passing the same UIDs to base.agbo again.
            this._WideFireIDList.Clear();
        }

        /// <summary>
        /// A super fire differs from a plain fire only by the multiple on its refresh time, and
        /// shares _EnvFireIDList with plain fires.
        /// </summary>
        protected void SpawnSuperFire(int posType, int multiple)
        {
            float num = this.agbs();
            float num2 = this.agbt();
            float temp = UnityEngine.Random.Range(num, num2);
            float x = this.GetSpawnX(posType);
            float refreshTime = multiple * 3f * NPCData.bxk[this.__na37473f76d4814e67eb34285()];
            int nPCUID = this.arka((int) x, (int) temp, refreshTime).__nce43ee4403938454977cd110();
            this._EnvFireIDList.Add(nPCUID);
        }

        protected void SpawnSuperFires(int posType, int time, int multiple)
        {
            for (int i = 0; i < time; i++)
            {
                this.SpawnSuperFire(posType, multiple);
            }
        }

        private void SetupTimeLimit()
        {
            // 0x5dc is 1500 seconds before the stage is lost.
            this.__n167fa3bd837a7c1db48f1fdd(0x5dc);
        }

        /// <summary>
        /// Called once a reward is placed: the time limit is removed first, then the go arrow
        /// shows.
        /// </summary>
        public void acdm()
        {
            this.__n6cd1a1a840a03e7e590161f9();
            this.__n39ba007e4f3123afdea23f20();
        }

        /// <summary>
        /// The reward spot is at x 1700, with z halfway between agbs() and agbt(); 100 and 400 give
        /// z 250.
        /// </summary>
        public Vector3 arch()
        {
            Vector3 zero = Vector3.zero;
            float num = this.agbs();
            float num2 = this.agbt();
            zero.z = (num * 0.5f) + (num2 * 0.5f);
            zero.x = 1700f;
            return zero;
        }

        /// <summary>
        /// At the destination, every fire and gas object is removed first, and then rewards are
        /// placed. Server rewards from LevelGeneralLogicV2 are placed when present; otherwise the
        /// local _dropID is rolled.
        /// </summary>
        protected override void OnSpawnSpawnDestinationDidNotSpawned(int stage)
        {
            this.DeleteAllStaticFire();
            this.DeleteAllWideFire();
            this.DeleteAllEnvGas();
            // Default position for the final agbm call when no reward is placed.
            Vector3 vector = this.GetNearestFirePosition();
            // aqhs() and aqif() are indexed together with aqib(), so each needs at least as many
            // entries.
            int count = LevelGeneralLogicV2.aqib().Length;
            bool flag = false;
            if (count > 0)
            {
                vector = this.arch();
                Vector3 vector3 = vector;
                // Rewards are stacked 80 apart in z around the reward spot. A mid z of 250 with 3
                // rewards gives a start of 370, so the rewards sit at 370, 290 and 210.
                int num3 = (int) (vector.z + (((double) count) / 2.0 * 80.0));
                for (int i = 0; i < count; i++)
                {
                    vector3.z = num3 - (80 * i);
                    SuperDebug.Log(LOG_LEVEL, "GetDropIDFromServer" + vector3.z);
                    MonoBasicLevel.levelManager.arnq().ahiq(vector3, LevelGeneralLogicV2.aqhs()[i], LevelGeneralLogicV2.aqib()[i], LevelGeneralLogicV2.aqif()[i]);
                }
                flag = true;
            }
            else
            {
                if (this._dropID != 0)
                {
                    // With probability 1 - _dropProp the drop is replaced: by 0xbe2 if a second
                    // roll falls below 0.2, otherwise by 0xbe1. A _dropID of 0 skips both rolls.
                    if (LDRandom.Value() > this._dropProp)
                    {
                        if (LDRandom.Value() < 0.2)
                        {
                            this._dropID = 0xbe2;
                        }
                        else
                        {
                            this._dropID = 0xbe1;
                        }
                    }
                }
            }
            // Server rewards use their own types, and _dropID is not cleared, so a nonzero value
            // also places a local drop, of the local drop type.
            this._dropType = 270926080;
            if (this._dropID != 0)
            {
                vector = this.arch();
                // The local reward is placed at the reward spot with 1 as the last argument.
                int num2 = MonoBasicLevel.levelManager.arnq().ahiq(vector, this._dropType, this._dropID, 1);
                flag = true;
            }
            // Any placed reward stops the time limit and shows the go arrow.
            if (flag)
            {
                this.acdm();
            }
            // Object 272695552 is placed 300 past vector's x. After a reward that gives x 2000 at
            // the reward spot; otherwise it sits beside the nearest fire position.
            int num4 = this.agbm(272695552, ((int) vector.x) + 300, (int) vector.z);
        }

        /// <summary>
        /// z is fixed 70% of the way from agbs() to agbt(), so 100 and 400 give 310. x is the
        /// mFireMap entry closest in the x–z plane to base.__n9652595f37edd08c51dfa265(), and a tie
        /// keeps the earlier entry because the comparison is strict. A point at x 700 picks 580,
        /// which is 120 away, over 880, which is 180 away.
        /// </summary>
        protected Vector3 GetNearestFirePosition()
        {
            float num = this.agbs();
            float num2 = this.agbt();
            Vector3 pos = base.__n9652595f37edd08c51dfa265();
            Vector3 vector2 = Vector3.zero;
            float num3 = 9999999f;
            int num4 = 0;
            vector2.z = (num2 * 0.7f) + (num * 0.3f);
            for (int i = 0; i < this.mFireMap.Length; i++)
            {
                vector2.x = this.mFireMap[i];
                float num6 = Mathf.Sqrt(((vector2.x - pos.x) * (vector2.x - pos.x)) + ((vector2.z - pos.z) * (vector2.z - pos.z)));
                if (num6 < num3)
                {
                    num3 = num6;
                    num4 = i;
                }
            }
            vector2.x = this.mFireMap[num4];
            return vector2;
        }

        /// <summary>
        /// The loss limit is armed before the monster scripts are handed to aaza.
        /// </summary>
        public override void __n36a9e7f1c95b82ffb99743e0()
        {
            base.__n36a9e7f1c95b82ffb99743e0();
            this.InitGatheredData();
            this.__n6c166939bbd94a6b63f83d11();
            this.SetupTimeLimit();
            this.aaza(this.GetMonsterScripts());
        }

        public override void __nffe679bb831c95b67dc17819()
        {
            base.__nffe679bb831c95b67dc17819();
        }

        /// <summary>
        /// Each stage start replaces any earlier gathered data with a new object.
        /// </summary>
        private void InitGatheredData()
        {
            this.aaxi = new LevelDesignGatheredData();
            this.aaxi.abbq = 0;
            this.aaxi.abbr = this._levelRaw;
            this.aaxi.abbs = 50;
        }

        private void InitChallengeRow()
        {
            this._rowLevelChallenge = this.GetChallengeRow(this._levelRaw);
            // Raw levels above 10000 are variants: any of the five keys missing from a variant's
            // row is copied from the row 10000 lower, so 88888 inherits from 78888. Keys the
            // variant already has keep their own values.
            if (this._levelRaw > 0x2710)
            {
                JSONNode node = this.GetChallengeRow(this._levelRaw - 0x2710);
                string[] strArray = new string[] { "hardlevel", "mscript", "countdown", "spawnNpcA", "sceneID" };
                for (int i = 0; i < strArray.Length; i++)
                {
                    string str = strArray[i];
                    if (!this._rowLevelChallenge.ContainsKey(str))
                    {
                        this._rowLevelChallenge[str] = node[str];
                    }
                }
            }
            SuperDebug.Log(LOG_LEVEL, "v3 clvl, init;  _levelRaw=" + this._levelRaw + ", _hardLvl = " + this.__na37473f76d4814e67eb34285());
        }

        /// <summary>
        /// Both getters pass aqhr(), the level one above znl(), and the current game mode.
        /// </summary>
        public override int __nbeead77994cf573341ec17b5() => 
            MapGeneralLogicDataV2.wzy(LevelGeneralLogicV2.aqhr(), LevelGeneralLogicV2.znl() + 1, PlayerGeneralLogicV2.aqpm());

        public override int __n9d1e0e2d9459d06523ad13e2() => 
            MapGeneralLogicDataV2.wzz(LevelGeneralLogicV2.aqhr(), LevelGeneralLogicV2.znl() + 1, PlayerGeneralLogicV2.aqpm());

        public override float __n7fac881506fcb40e1779538a() => 
            0f;

        public override int __n83891d7fe85c33e52c8b4e58() => 
            0;

        public override int __n77adfc95029e73b173f60e55() => 
            0x30;

        #region The challenge's rates, time limit and end

        // The time limit's trigger, kept so that the end of the challenge can take it away.
        private TimeTrigger _timeLimitTrigger;

        /// <summary>
        /// The stage's gold rate and exp rate (agbj and agbk, as the patch rule of LevelDesignV3B
        /// sets them); a server-run fixed challenge pays a tenth.
        /// </summary>
        private void __nd388221116240aed3ee378a5(float goldRate)
        {
            this.agbj = goldRate;
        }

        /// <summary>
        /// Called with 0.1 from the fixed-challenge constructor, like the gold-rate setter.
        /// </summary>
        private void __n7ca19a2994e0f667ba5e504e(float expRate)
        {
            this.agbk = expRate;
        }

        /// <summary>
        /// The challenge enters its free fight with the first stage's countdown before its
        /// monster scripts run.
        /// </summary>
        private void __n6c166939bbd94a6b63f83d11()
        {
            this.ExtSetupPlayerAndEnterFreeFight();
        }

        /// <summary>
        /// The stage is lost once the level clock has run the given seconds.
        /// </summary>
        private void __n167fa3bd837a7c1db48f1fdd(int seconds)
        {
            this._timeLimitTrigger = this.AddTriggerAfterTime(seconds, () => this.SetLevelResult(false));
        }

        /// <summary>
        /// The reward stands: the time limit no longer runs.
        /// </summary>
        private void __n6cd1a1a840a03e7e590161f9()
        {
            // The null check makes a second call do nothing once the trigger has been removed, and
            // also covers a call made before the limit is armed.
            if (this._timeLimitTrigger != null)
            {
                this.DeleteTimeTriggerAt(this._timeLimitTrigger);
                this._timeLimitTrigger = null;
            }
        }

        /// <summary>
        /// The go arrow points the player on to the reward and the destination.
        /// </summary>
        private void __n39ba007e4f3123afdea23f20()
        {
            MonoBasicLevel.levelManager.arnj().TriggerGoArrow();
        }

        #endregion
    }
}
