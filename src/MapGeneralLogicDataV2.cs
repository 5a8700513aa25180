using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The map screen's data: the static level table (Data/LevelMetaData: level, type, name text,
    /// map, difficulty, name key, position on the map and stamina cost), the maps (Data/MapData: map id, name
    /// and view path), the player levels that open each map, the server's level id offsets per
    /// difficulty slot and the level states the server sends. Maps below 100 are the normal maps,
    /// one page each; maps 100 to 199 are the special maps, paged in file order. Both tables are
    /// tab separated with a header row, like the player level table.
    /// </summary>
    public class MapGeneralLogicDataV2
    {
        public const string LEVEL_ASSET_NAME = "Data/LevelMetaData";
        public const string MAP_ASSET_NAME = "Data/MapData";

        /// <summary>The map screen's kinds of map, in the order MapGeneralLogicV2.aqlu numbers them.</summary>
        public enum MapIndexType
        {
            SELECT_LEVEL_MAP = 0,
            NORMAL_MAP = 1,
            SPECIAL_MAP = 2,
            INSIDE_WORLD_MAP = 3,
            RUN_RUN_RUN_MAP = 4,
            FACTION_BATTLE_MAP = 5,
            HAUNTED_HOUSE_MAP = 6,
            DEEP_SEA_MAP = 7,
            PURCHASE_LEVEL_MAP = 8,
            CARNIVAL_MAP = 9,
        }

        // The player level each map opens at. The game's values do not ship; every map is open
        // from level 1.
        public const int NEEDED_LEVEL_OF_RED_CLIFF = 1;
        public const int NEEDED_LEVEL_OF_PURCHASE_LEVEL = 1;
        public const int NEEDED_LEVEL_OF_HAUNTED_HOUSE = 1;
        public const int NEEDED_LEVEL_OF_PRELUDE_STAGE = 1;
        public const int NEEDED_LEVEL_OF_ADDITIONAL_STORY_1 = 1;
        public const int NEEDED_LEVEL_OF_GUIDE_LINE_0 = 1;
        public const int NEEDED_LEVEL_OF_DEEPSEA = 1;
        /// <summary>The value of PlayerGeneralLogicV2.aqpm() below which a map is masked.</summary>
        public const int wyx = 1;

        /// <summary>
        /// Offsets of the server's level ids, one per difficulty slot: the server names slot i of
        /// level n as n + wzp[i].
        /// </summary>
        public static readonly int[] wzp = new int[] { 0, 10000, 20000 };
        /// <summary>Per-rank multiplier of a level's cost in its reward (MapGeneralLogicV2.zqo).</summary>
        public static readonly int[] wzu = new int[] { 0, 1, 2, 3 };
        /// <summary>Infinite floors below wzi[i] show icon wzh[i]; higher floors show the last.</summary>
        public static readonly int[] wzi = new int[] { 10, 20, 30, 40 };
        public static readonly int[] wzh = new int[] { 0, 1, 2, 3 };
        /// <summary>Where the two PvP buttons sit on the PvP map (x, y).</summary>
        public static readonly float[] wzt = new float[] { 400f, 736f };
        public static readonly float[] wzs = new float[] { 320f, 320f };
        /// <summary>Gold and exp rates of a level under the patch rule (LevelGeneralLogicV2.GetCurrentDifficultyLevel() == 1).</summary>
        public static SafeFloat wzq = new SafeFloat(1f);
        public static SafeFloat wzr = new SafeFloat(1f);
        /// <summary>The extra drop chance and rate of the patch rule; none.</summary>
        public static SafeFloat drop_trigger = new SafeFloat(0f);
        public static SafeFloat drop_rate = new SafeFloat(0f);

        public static Dictionary<int, LevelMetaDataV2> AllLevelMeta;
        public static Dictionary<int, string> MapPaths;
        public static Dictionary<int, string> MapNames;
        public static Dictionary<int, StageData> stage_map;
        /// <summary>The normal maps' names by page from 0, and their paths and titles by page from 1.</summary>
        public static List<string> MapNameConfig;
        public static Dictionary<int, string> MapPathConfig;
        public static Dictionary<int, string> MapTitleConfig;
        /// <summary>The special maps' ids, page 1 first.</summary>
        public static List<int> SpecialMapConfig;
        /// <summary>The levels of the map last asked for by GetCurLevelIndexInMap.</summary>
        public static List<LevelMetaDataV2> LevelsInMapList = new List<LevelMetaDataV2>();

        static MapGeneralLogicDataV2()
        {
            wzv();
        }

        // The names callers use for the tables above: the static level table, the view paths
        // (the carnival and community maps among them) and the names.
        public static Dictionary<int, LevelMetaDataV2> wyu { get { return AllLevelMeta; } }
        public static Dictionary<int, string> MapViewPathts { get { return MapPaths; } }
        public static Dictionary<int, string> wyr { get { return MapPaths; } }
        public static Dictionary<int, string> wys { get { return MapNames; } }
        public static Dictionary<int, string> wyt { get { return MapNames; } }

        /// <summary>Reads the level and map tables.</summary>
        public static void wzv()
        {
            AllLevelMeta = new Dictionary<int, LevelMetaDataV2>();
            foreach (string[] fields in ReadTable(LEVEL_ASSET_NAME))
            {
                int level = int.Parse(fields[0]);
                AllLevelMeta[level] = new LevelMetaDataV2(level, int.Parse(fields[1]), int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], new Vector2(float.Parse(fields[6], CultureInfo.InvariantCulture), float.Parse(fields[7], CultureInfo.InvariantCulture)));
                // The stamina a level costs in its first slot (MapGeneralLogicV2.CalculateLevelHPMaxNormalEvent reads it).
                if (fields.Length > 8)
                {
                    AllLevelMeta[level].SetStaminaBase(0, int.Parse(fields[8]));
                }
            }
            MapPaths = new Dictionary<int, string>();
            MapNames = new Dictionary<int, string>();
            stage_map = new Dictionary<int, StageData>();
            MapNameConfig = new List<string>();
            MapPathConfig = new Dictionary<int, string>();
            MapTitleConfig = new Dictionary<int, string>();
            SpecialMapConfig = new List<int>();
            foreach (string[] fields in ReadTable(MAP_ASSET_NAME))
            {
                int map = int.Parse(fields[0]);
                MapNames[map] = fields[1];
                MapPaths[map] = fields[2];
                stage_map[map] = new StageData(map);
                if (map < 100)
                {
                    MapNameConfig.Add(fields[1]);
                    MapPathConfig[MapNameConfig.Count] = fields[2];
                    MapTitleConfig[MapNameConfig.Count] = fields[1];
                }
                else if (map < 200)
                {
                    SpecialMapConfig.Add(map);
                }
            }
        }

        private static List<string[]> ReadTable(string assetName)
        {
            TextAsset asset = AssetBundleData.aaj(assetName) as TextAsset;
            List<string[]> rows = new List<string[]>();
            string[] lines = asset.text.Split(new char[] { '\n' });
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Trim().Length > 0)
                {
                    rows.Add(line.Split(new char[] { '\t' }));
                }
            }
            return rows;
        }

        public static int GetMapCount()
        {
            return MapNameConfig.Count;
        }

        /// <summary>The page of a special map, from 1; a map that is no special map gives page 1.</summary>
        public static int wzv(int mapId)
        {
            int index = SpecialMapConfig.IndexOf(mapId);
            return (index < 0) ? 1 : index + 1;
        }

        /// <summary>The special map on a page from 1; pages past either end give the nearest map.</summary>
        public static int wzw(int page)
        {
            return SpecialMapConfig[Mathf.Clamp(page - 1, 0, SpecialMapConfig.Count - 1)];
        }

        /// <summary>
        /// The difficulty slot of a level id as the server sends it: the last slot whose offset in
        /// wzp the id reaches.
        /// </summary>
        public static int xai(int serverLevelId)
        {
            int slot = 0;
            for (int i = 1; i < wzp.Length; i++)
            {
                if (serverLevelId >= wzp[i])
                {
                    slot = i;
                }
            }
            return slot;
        }

        /// <summary>
        /// A community level's state from the server as a level status: 0 (not opened) stays
        /// locked (0), any other state is open (2).
        /// </summary>
        public static int wzv(byte state)
        {
            return (state == 0) ? 0 : 2;
        }

        /// <summary>
        /// A faction level's state as a level status, in the order of FactionLevelStatus: locked
        /// (0), open (2), cleared (3), closed (5). The states carry no other names to read them by.
        /// </summary>
        public static int wzv(FactionLevelStatus status)
        {
            switch (status)
            {
                case FactionLevelStatus.yvv:
                    return 0;
                case FactionLevelStatus.yvw:
                    return 2;
                case FactionLevelStatus.yvx:
                    return 3;
                default:
                    return 5;
            }
        }

        /// <summary>
        /// The scene of a stage group. The per-group scene table does not ship; each group plays
        /// in the scene of its own number.
        /// </summary>
        public static int wzv(int seed, int groupID)
        {
            return groupID;
        }

        // A stage's row, hard level, drop and win bonuses by map, stage and the player's rank.
        // The stage tables do not ship: the row is the stage's (stages count from 1), the hard
        // level is the stage number, and there is no drop and no bonus.
        public static int xab(int mapId, int stageIndex, int rank)
        {
            return Mathf.Max(0, stageIndex - 1);
        }

        public static int xad(int mapId, int stageIndex, int rank)
        {
            return Mathf.Max(1, stageIndex);
        }

        public static int xaa(int mapId, int stageIndex, int rank)
        {
            return 0;
        }

        public static float wzv(int mapId, int stageIndex, int rank)
        {
            return 0f;
        }

        /// <summary>The exp a win adds.</summary>
        public static int wzy(int mapId, int stageIndex, int rank)
        {
            return 0;
        }

        /// <summary>The gold a win adds.</summary>
        public static int wzz(int mapId, int stageIndex, int rank)
        {
            return 0;
        }

        /// <summary>
        /// Fills LevelsInMapList with the map's levels, by id, and gives the place (from 1) of
        /// the first level not yet passed (no score in slot 0); with all passed, the last.
        /// </summary>
        public static int GetCurLevelIndexInMap(int mapId)
        {
            LevelsInMapList = new List<LevelMetaDataV2>();
            Dictionary<int, LevelMetaDataV2> levels = MapGeneralLogicV2.GetMetaDataDict() ?? AllLevelMeta;
            List<int> ids = new List<int>(levels.Keys);
            ids.Sort();
            foreach (int id in ids)
            {
                if (levels[id] != null && levels[id].zhk() == mapId)
                {
                    LevelsInMapList.Add(levels[id]);
                }
            }
            for (int i = 0; i < LevelsInMapList.Count; i++)
            {
                if (LevelsInMapList[i].GetWinCount(0) <= 0)
                {
                    return i + 1;
                }
            }
            return LevelsInMapList.Count;
        }

        /// <summary>
        /// The view of the boss map (0x6c): one for the boss's normal form, another ("_B") for the
        /// other forms.
        /// </summary>
        public static string GetCurLevelIndexInMap(bool otherForm)
        {
            return otherForm ? MapPaths[0x6c] + "_B" : MapPaths[0x6c];
        }

        /// <summary>The prelude map (0x6b) grows a view for each level it holds.</summary>
        public static string GetPreludeStageMapPath(int levelCount)
        {
            return MapPaths[0x6b] + "_" + levelCount;
        }

        /// <summary>The map templates the loading screen shows: the realm's and the barrier's, where set.</summary>
        public static List<int> GetMapTemplateIDs(int realmTemplateID, int barrierTemplateID)
        {
            List<int> ids = new List<int>();
            if (realmTemplateID > 0)
            {
                ids.Add(realmTemplateID);
            }
            if (barrierTemplateID > 0 && barrierTemplateID != realmTemplateID)
            {
                ids.Add(barrierTemplateID);
            }
            return ids;
        }

        /// <summary>
        /// Whether a main-story step follows a level's progress within the chapter the player
        /// reached: the steps are the player level table's rows, so one follows while the next
        /// progress is below the chapter.
        /// </summary>
        public static bool HasNextLevel(int levelId, int nextProgress, int chapter)
        {
            return AllLevelMeta.ContainsKey(levelId) && nextProgress >= 1 && nextProgress < chapter && nextProgress < PlayerGeneralLogicDataV2.AllPlayerLevelData.Count;
        }

        /// <summary>The main-story step (a row of the player level table) of the level's next progress.</summary>
        public static int GetNextLevelMainStoryProgressIdx(int levelId, int nextProgress, int chapter)
        {
            return Mathf.Clamp(nextProgress, 1, chapter);
        }

        /// <summary>
        /// The challenges a rapid-fire level (type 50) gives at a step. Its config does not ship;
        /// every step gives one.
        /// </summary>
        public static int GetRapidFireLevelStatusByLevelConfig(int levelId, int step, int legacyStatus)
        {
            return 1;
        }

        /// <summary>
        /// The UVs of a cell (from 0) of a map icon sheet: 210 cells, 15 a row and 14 rows,
        /// counted from the top left; the corners in the order of FriendGeneralLogicDataV2's icons
        /// (bottom left, top right, bottom right, top left).
        /// </summary>
        public static Vector2[] apsj(int cell, int textureWidth, int textureHeight)
        {
            float cellWidth = 1f / 15f;
            float cellHeight = 1f / 14f;
            int column = cell % 15;
            int row = cell / 15;
            return new Vector2[]
            {
                new Vector2(column * cellWidth, 1f - (row + 1) * cellHeight),
                new Vector2((column + 1) * cellWidth, 1f - row * cellHeight),
                new Vector2((column + 1) * cellWidth, 1f - (row + 1) * cellHeight),
                new Vector2(column * cellWidth, 1f - row * cellHeight),
            };
        }

        /// <summary>A map's stage: its category (the map id) and its levels' type and names.</summary>
        public class StageData
        {
            private readonly int mapId;

            public StageData(int mapId)
            {
                this.mapId = mapId;
            }

            public int GetStageCategory()
            {
                return this.mapId;
            }

            /// <summary>The type of the map's first level; 0 for a map with none.</summary>
            public int GetStageType()
            {
                int first = int.MaxValue;
                int type = 0;
                foreach (LevelMetaDataV2 level in AllLevelMeta.Values)
                {
                    if (level != null && level.zhk() == this.mapId && level.zhh() < first)
                    {
                        first = level.zhh();
                        type = level.zhi();
                    }
                }
                return type;
            }

            /// <summary>
            /// The id of the map's index-th boss (from 0), its levels taken in id order; a boss is
            /// the level it is fought in. 0 past the last.
            /// </summary>
            public int GetBossIDList(int index)
            {
                List<int> ids = new List<int>();
                foreach (KeyValuePair<int, LevelMetaDataV2> level in AllLevelMeta)
                {
                    if (level.Value != null && level.Value.zhk() == this.mapId)
                    {
                        ids.Add(level.Key);
                    }
                }
                ids.Sort();
                return index < ids.Count ? ids[index] : 0;
            }

            public string GetLevelName(int levelId)
            {
                LevelMetaDataV2 level;
                if (AllLevelMeta.TryGetValue(levelId, out level) && level != null)
                {
                    return "TEXT" + level.zhj();
                }
                return string.Empty;
            }
        }
    }
}
