/*
 * Sets jql.oct to m_HardSkinValue on every tick for the duration and back to 0 at End. A tick
 * where __n6deee4c736ca38568070d985 is true calls __n68aa2e2ee5dff96e3355e6c7 instead.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PNPCHardSkinBuff : BaseNPCBuff
    {
        protected float m_HardSkinValue;
        protected Transform m_EffectTransform;

        public PNPCHardSkinBuff(BaseNPC npc, float value, float duration) : base(duration, npc, 65)
        {
            this.m_HardSkinValue = value;
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
        }

        protected override void OnUpdate()
        {
            if (this.jql.__n6deee4c736ca38568070d985())
            {
                this.__n68aa2e2ee5dff96e3355e6c7();
                return;
            }
            // The value is reapplied on each tick rather than set once in Begin, which is empty.
            this.jql.oct = this.m_HardSkinValue;
        }

        public override void End()
        {
            this.jql.oct = 0f;
        }

        #endregion
    }
}
