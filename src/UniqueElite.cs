/*
 * Scales the NPC's attack stats when the elite starts and divides them back out when it is
 * destroyed, leaving the speed multiplier at 1.
 */
using UnityEngine;

namespace QuavaVan
{
    public class UniqueElite : BaseElite
    {
        public UniqueElite(BaseNPC npc, int type ):
            base(npc)
        {
            _Type = 15;
        }

        public override void InitState()
        {
            mBaseNPC.mAttackMulPercent *= 1f;
            // Divided back out in Destroy; for example, 2.0 becomes 0.8 here and returns to 2.0
            // there.
            mBaseNPC.mAttackVariChange *= 0.4f;
            mBaseNPC.mSpeedMulVari = 1f;
        }

        public override void Destroy()
        {
            mBaseNPC.mAttackMulPercent /= 1f;
            mBaseNPC.mAttackVariChange /= 0.4f;
            mBaseNPC.mSpeedMulVari = 1f;
        }

    }
}
