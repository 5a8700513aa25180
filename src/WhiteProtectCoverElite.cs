/*
 * Marks the protect-cover elite as type 26 with cover state 0, and leaves its behavior to
 * BaseProtectCoverElite.
 */
using UnityEngine;

namespace QuavaVan
{
    public class WhiteProtectCoverElite : BaseProtectCoverElite
    {

        //-----------------------

        public WhiteProtectCoverElite(BaseNPC npc) : base(npc)
        {
            _Type = 26;
            _CoverState = 0;
        }
    }
}
