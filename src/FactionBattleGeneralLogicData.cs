/*
 * Holds faction battle constants: each faction's name text id and two tuning values.
 */
using System.Collections.Generic;

using UnityEngine;

using MiniJSON;

namespace QuavaVan
{
    public class FactionBattleGeneralLogicData
    {
        /// <summary>
        /// Faction to the UI text id of its name.
        /// </summary>
        public static Dictionary<FactionID, int> sFactionNameLocalDic = new Dictionary<FactionID, int>()
        {
            {FactionID.FRIENDLY, 14263},
            {FactionID.ENEMY, 14264}
        };
        public const float sHealAnimationSpeedModifier = 0.05f;
        public const float sPercentSpatePointMax = 100.0f;
    }
}
