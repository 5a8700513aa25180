namespace QuavaVan
{
    /// <summary>
    /// Battle enumerations the guides compare against. A level difficulty is the index of a
    /// level's slot (MapGeneralLogicDataV2.wzp gives one server id offset per slot).
    /// </summary>
    public class BattleEnum
    {
        public enum LevelDifficulty
        {
            EASY,
            MEDIUM,
            HARD,
            VERY_HARD,
            ABYSS,
        }
    }
}
