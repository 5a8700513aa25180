using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>The second boss of the NPC_80 kind: the same actions under its own type.</summary>
    public class NPC_90 : NPC_80
    {
        public NPC_90(GameObject theNPCPrefab, int npcId, int weaponId, bool born, int sublevelId, List<int> list1, List<int> list2, List<int> list3, List<int> list4, List<int> list5, bool canRotAppearance, bool hasNeighBorLink, int aiType)
            : base(806355456, theNPCPrefab, npcId, weaponId, born, sublevelId, list1, list2, list3, list4, list5, canRotAppearance, hasNeighBorLink, aiType)
        {
        }
    }
}
