/*
 * Loads the FloatingLevelMeta table into two dictionaries, one from config id to item and one from
 * an encoded level-and-layer key to config id, and answers lookups by level id and layer. Callers
 * pass a zero-based floating level, which every lookup raises by 1 before building the key, so the
 * table's floating level column must hold the already-shifted values. Init must run before any
 * lookup. SetLevelMetaData copies a found config's fields into a LevelMetaDataV2.
 */
using System.Collections.Generic;

namespace QuavaVan
{

    public class FloatLevelConfigData
    {

        /// <summary>
        /// Config id to parsed row; Add throws ArgumentException on a repeated config id.
        /// </summary>
        private static Dictionary<int, FloatingLevelItem> _configDict;
        /// <summary>
        /// Key levelID * 10 + floating level to config id, built from the table's raw column 3
        /// values.
        /// </summary>
        private static Dictionary<int, int> _idKeyEidDict;

        /// <summary>
        /// 初始化所有浮动关卡
        /// </summary>
        public static void Init()
        {
            _configDict = new Dictionary<int, FloatingLevelItem>();
            _idKeyEidDict = new Dictionary<int, int>();
            var textAsset = (UnityEngine.TextAsset)AssetBundleData.Load("Data/FloatingLevelMeta");
            var rows = textAsset.text.Split('\n');
            int cellIndex = 0;
            // Stops at the first empty line without trimming, so a line holding only a carriage
            // return still counts as data.
            while (cellIndex < rows.Length)
            {
                if (rows[cellIndex].Length < 1)
                {
                    break;
                }
                cellIndex++;
            }
            // Rows 1 to rowLen lie between the skipped row 0 and the first empty line.
            int rowLen = cellIndex - 1;
            for (var i = 1; i <= rowLen; i++)
            {
                var rowFields = rows[i].Split('\t');

                var configID = int.Parse(rowFields[0]);
                var levelID = int.Parse(rowFields[1]);
                var hardLv = int.Parse(rowFields[2]);
                var floatingLv = int.Parse(rowFields[3]);
                var subID = int.Parse(rowFields[4]);
                var title = rowFields[5];
                var descript = rowFields[6];
                var staminaCost = int.Parse(rowFields[7]);
                // Column 32 holds the hint count and ids start at column 33, so up to four ids fit
                // before the recommended level in column 37.
                var dropHintCount = int.Parse(rowFields[32]);
                var dropHintIDs = new List<int>(dropHintCount);
                var cellOffset = 33;
                for (var j = 0; j < dropHintCount; j++)
                {
                    dropHintIDs.Add(int.Parse(rowFields[cellOffset + j]));
                }

                var recommendedLevel = int.Parse(rowFields[37]);

                var item = new FloatingLevelItem(configID, levelID, hardLv, floatingLv, subID, title, descript,
                    staminaCost, dropHintIDs, recommendedLevel);
                _configDict.Add(configID, item);
                // A second row with the same level and layer makes this Add throw
                // ArgumentException.
                _idKeyEidDict.Add(getEidValue(levelID, floatingLv), configID);
            }
        }

        /// <summary>
        /// 根据bid和层数来动态替换这个LevelMetaData的内容，以使用相应的FloatingLevelConfig
        /// </summary>
        /// <param name="item">LevelMetaData实例.</param>
        /// <param name="floatingLevel">浮动等级. 普通Level时传递0</param>
        /// <remarks>本方法用于旧代码的兼容，它会逐步被废弃掉</remarks>
        public static void SetLevelMetaData(LevelMetaDataV2 item, int floatingLevel)
        {
            // Floating level 0 becomes 1, so level 12 looks up key 121.
            floatingLevel = encodeLevelValue(floatingLevel);
            var eid = getEidValue(item.LevelID, floatingLevel);
            if (!_idKeyEidDict.ContainsKey(eid))
            {
                // Levels without a config are left unchanged.
                return;
            }
            var idKey = _idKeyEidDict[eid];
            var configItem = _configDict[idKey];

            // 这个字段在FloatingLevelMeta中没有,但LevelMetaData使用了
            const int pointCount = 0;

            item.SetDescription(pointCount, configItem.Description);
            item.SetStaminaBase(pointCount, configItem.StaminaCost);
            item.SetHardLevel(pointCount, configItem.HardLevel);

            // 额外注入配置(因为使用该方法的代码已经没有对应的Item类型了，所以包装起来方便使用)
            item.SetTitle(pointCount, configItem.Title);
            item.SetDropHintIDs(pointCount, configItem.DropHintIDs);
            item.SetRecommendedLevel(pointCount, configItem.RecommendedLevel);
        }

        /// <summary>
        /// The sub-mode a layer of a floating level plays in (its config's sub id); 0 when the
        /// layer has no config.
        /// </summary>
        public static int GetLayerMode(int bid, int floatingLevel)
        {
            // Uses the same +1 shift as SetLevelMetaData.
            var eid = getEidValue(bid, encodeLevelValue(floatingLevel));
            if (!_idKeyEidDict.ContainsKey(eid))
            {
                return 0;
            }
            return _configDict[_idKeyEidDict[eid]].SubID;
        }

        /// <summary>
        /// Hard level of a level's layer; when no config exists it logs and returns 10.
        /// </summary>
        public static int OP_GetHardLevel(int bid, int floatingLevel)
        {
            floatingLevel = encodeLevelValue(floatingLevel);
            var eid = getEidValue(bid, floatingLevel);
            if (!_idKeyEidDict.ContainsKey(eid))
            {
                SuperDebug.Log(24, string.Format("Uninitialized floating level,level={0};floatingLevel:{1}", bid, floatingLevel));
                return 10;
            }

            var idKey = _idKeyEidDict[eid];
            var configItem = _configDict[idKey];

            return configItem.HardLevel;
        }



        #region 解决旧代码在外层传入取值为0时的无层级从10开始的问题
        /// <summary>
        /// Example: level 12 with shifted layer 1 gives 121. Keys stay distinct only for shifted
        /// layers 0 to 9, since 12 with 10 and 13 with 0 both give 130.
        /// </summary>
        private static int getEidValue(int levelID, int floatingLevel)
        {
            return levelID * 10 + floatingLevel;
        }


        /// <summary>
        /// 编码层id
        /// </summary>
        /// <returns>The level value.</returns>
        /// <param name="floatingLevel">浮动等级.</param>
        private static int encodeLevelValue(int floatingLevel)
        {
            // Shifts a zero-based layer up by one; the lookups pass getEidValue only shifted
            // values.
            return floatingLevel + 1;
        }
        #endregion

        /// <summary>
        /// Row holder built once in Init; its setters are private, so its fields are fixed after
        /// construction.
        /// </summary>
        private sealed class FloatingLevelItem
        {
            public FloatingLevelItem(int keyID, int levelID, int hardLevel, int floatingLevel, int subID, string title,
                string description, int staminaCost, List<int> dropHintIDs, int recommendedLevel)
            {
                KeyID = keyID;
                LevelID = levelID;
                HardLevel = hardLevel;
                FloatingLevel = floatingLevel;
                SubID = subID;
                Title = title;
                Description = description;
                StaminaCost = staminaCost;
                DropHintIDs = dropHintIDs;
                RecommendedLevel = recommendedLevel;
            }

            public int KeyID { get; private set; }
            public int LevelID { get; private set; }
            public int HardLevel { get; private set; }
            public int FloatingLevel { get; private set; }
            public int SubID { get; private set; }
            public string Title { get; private set; }
            public string Description { get; private set; }
            public int StaminaCost { get; private set; }
            public List<int> DropHintIDs { get; private set; }
            public int RecommendedLevel { get; private set; }
        }

    }

}
