/*
 * Keeps the fixed service prices and amounts as constants; the static methods below return them
 * unchanged, so each value is set in one place and read either as a constant or through a getter.
 */
namespace QuavaVan
{
    /// <summary>The fixed prices of the game's services, in hard coins unless named otherwise.</summary>
    public class PriceData
    {
        public const int REVIVE_COST = 60;
        public const int STAMINA_CHARGE_COST = 10;
        public const int MARKET_REFRESH_COST = 20;
        public const int PET_SYN_NEEDED_MILEAGE = 100;
        public const int INVITE_CODE_REWARD = 50;
        public const int BADGE_LEVEL_PRICE = 10;
        public const int BADGE_RESET_PRICE_CAP = 500;
        public const int EXPAND_PACK_COST = 10;

        /// <summary>
        /// A getter reads its constant from this class at call time, while a direct use of a const
        /// is copied into the calling assembly when that assembly is compiled.
        /// </summary>
        public static int GetReviveCost() { return REVIVE_COST; }
        public static int GetFreshPrice() { return MARKET_REFRESH_COST; }
        public static int GetPetSynNeededMileage() { return PET_SYN_NEEDED_MILEAGE; }
        public static int GetExpandPackCost() { return EXPAND_PACK_COST; }

        // The names callers use for the members above.
        public static int xoh() { return STAMINA_CHARGE_COST; }
        public static int xol() { return INVITE_CODE_REWARD; }
        public static int xom() { return BADGE_LEVEL_PRICE; }
        public static int xon() { return BADGE_RESET_PRICE_CAP; }
    }
}
