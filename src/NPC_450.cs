using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>The knife thrower's second kind: the same events and knives under its own type.</summary>
    public class NPC_450 : NPC_440
    {
        public NPC_450(GameObject prefab, int x, int y, bool isFacingLeft, int instanceId, List<int> toKillSelectors, List<int> toKillParams, List<int> predefinedSkills, List<int> customPosX, List<int> customPosY, bool hpBar, bool customBuff, int extraSetting)
            : base(805318656, prefab, x, y, isFacingLeft, instanceId, toKillSelectors, toKillParams, predefinedSkills, customPosX, customPosY, hpBar, customBuff, extraSetting)
        {
        }
    }
}
