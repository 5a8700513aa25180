/*
 * Stage 2 is another pass-through subclass. Its constructor hands all arguments to NPC_460_Base
 * unchanged, and the base sets the stats, initializes the boss and connects its event script.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>Stage 2 of the engine world boss.</summary>
    public class NPC_460_Stage2 : NPC_460_Base
    {
        public NPC_460_Stage2(int npcType, GameObject prefab, int x, int y, bool isFacingLeft, int instanceId, List<int> toKillSelectors, List<int> toKillParams, List<int> predefinedSkills, List<int> customPosX, List<int> customPosY, bool hpBar, bool customBuff, int extraSetting)
            : base(npcType, prefab, x, y, isFacingLeft, instanceId, toKillSelectors, toKillParams, predefinedSkills, customPosX, customPosY, hpBar, customBuff, extraSetting)
        {
        }
    }
}
