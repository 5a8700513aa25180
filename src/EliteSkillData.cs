namespace QuavaVan
{
    /// <summary>Tuning of the elite skills and of the NPC bombs and throws they use.</summary>
    public static class EliteSkillData
    {
        public const float ATK_STRENGTHEN_FACTOR = 1.5f;
        public const float RANGE_SHORT = 150f;
        public const int BLINK_SCALE = 1;
        public const float BLINK_FREQUENCY = 0.5f;

        // Throw elite: a burst of THROW_ONCE_NUM throws every THROW_INTERVAL seconds, one every
        // THROW_INTERVAL_TIME seconds, landing between the min and max distance.
        public const float THROW_INTERVAL = 6f;
        public const float THROW_INTERVAL_TIME = 0.3f;
        public const int THROW_ONCE_NUM = 3;
        public const float THROW_MIN_INTERVAL = 200f;
        public const float THROW_MAX_INTERVAL = 600f;

        public const float TIME_FURY_ELITE_DATA_ATT_ADD_VALUE = 0.1f;
        public const float TIME_FURY_ELITE_DATA_RES_ADD_VALUE = 0.05f;
        public const float TIME_FURY_ELITE_DATA_SKILL_INTERVAL = 10f;

        public const float TIME_REC_DATA_REC_INTERVAL = 5f;
        public const float TIME_REC_DATA_COUNT_PERCENT = 0.05f;

        private const float BombMaxBase = 60f;
        private const float BombMinBase = 20f;
        private const float ThrowMaxBase = 40f;
        private const float ThrowMinBase = 15f;
        private const float PerLevel = 0.1f;

        /// <summary>Largest bomb damage at a level (at the centre).</summary>
        public static float qkl(int level) => BombMaxBase * (1f + PerLevel * level);

        /// <summary>Smallest bomb damage at a level (at the rim).</summary>
        public static float qkm(int level) => BombMinBase * (1f + PerLevel * level);

        /// <summary>Largest throw damage at a level.</summary>
        public static float qkn(int level) => ThrowMaxBase * (1f + PerLevel * level);

        /// <summary>Smallest throw damage at a level.</summary>
        public static float qko(int level) => ThrowMinBase * (1f + PerLevel * level);
    }
}
