/*
 * Freezes an NPC while a condition holds. Begin calls jql.__n48a107005a3501ec9657e995 and sends
 * NPCData.bxh plus the value 4 to apja().qfj. End sends an array built the same way to qfi.
 * OnUpdate calls __n68aa2e2ee5dff96e3355e6c7 as soon as jql.__ne7cf46a078fed4fafd0b5e3a returns
 * false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPCTimeStopBuff : BaseNPCBuff
    {
        public NPCTimeStopBuff(BaseNPC npc, float duration, bool mayKill) : base(duration, npc, 71)
        {
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
            this.jql.__n48a107005a3501ec9657e995();
            if (this.jql.apja() != null)
            {
                // Copying into a new list keeps the Add from touching NPCData.bxh.
                List<int> list = new List<int>(NPCData.bxh.ToArray());
                list.Add(4);
                this.jql.apja().qfj(list.ToArray());
            }
        }

        protected override void OnUpdate()
        {
            if (!this.jql.__ne7cf46a078fed4fafd0b5e3a())
            {
                this.__n68aa2e2ee5dff96e3355e6c7();
                return;
            }
        }

        public override void End()
        {
            if (this.jql.apja() != null)
            {
                List<int> list = new List<int>(NPCData.bxh.ToArray());
                list.Add(4);
                this.jql.apja().qfi(list.ToArray());
            }
        }

        #endregion
    }
}
