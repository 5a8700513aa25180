using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The passive buffs a level can carry, with the text id of each one's description.
    /// </summary>
    public class PossiveGeneralLogicDataV2
    {
        /// <summary>
        /// Buff id to description text id. No level table with buffs ships (LevelDesignGlobalScript
        /// gives every level buff 0), so no buff has an entry.
        /// </summary>
        public static readonly Dictionary<int, int> POSSIVE_BUFF_2_DESC_DICT = new Dictionary<int, int>();
    }
}
