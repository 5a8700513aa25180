namespace QuavaVan {
    public class LevelDesignV3C : LevelDesignSuperV3A {
        public LevelDesignV3C(int levelNumber, int levelVariant, int param3, int param4) : base(levelNumber, levelVariant, param3, param4, 3) {
        }

        /// <summary>
        /// Chains to the four-argument constructor with param3 and param4 both set to zero.
        /// </summary>
        public LevelDesignV3C(int levelNumber, int levelVariant) : this(levelNumber, levelVariant, 0, 0) {
        }

        protected override string GetLevelPath(int levelNumber, int levelVariant) {
            // The custom format "20000" writes a literal 2 and then pads to at least four digits,
            // so level 7 gives "Data/Levels/Level20007".
            return "Data/Levels/Level" + levelNumber.ToString("20000");
        }
    }
}
