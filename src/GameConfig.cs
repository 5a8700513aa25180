namespace QuavaVan
{
    /// <summary>Limits and layout values of the equipment box.</summary>
    public class GameConfig
    {
        public const int MAX_POWERUP_MATERIAL_NUMBER = 5;
        public const int MAX_SELECT_TO_SELL_EQUIPMENT_NUMBER = 10;
        public const int DEPICT_HEIGHT = 40;
        public const int SMALLFRAME_ADJUST_X = 0;
    }
}
