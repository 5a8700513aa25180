/*
 * Gives a shield that ends in two ways. TakeHit wears down an XPer health value built from
 * argValue, and AbsorbDamage spends the buff's own remaining time as a damage pool. Either way,
 * reaching the limit calls __n68aa2e2ee5dff96e3355e6c7.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PNPCInvincibleBuff : BaseBuff
    {
        private XPer m_ShieldHealth;
        private bool m_IgnoreHits;
        protected Transform m_EffectTransform;

        public PNPCInvincibleBuff(Transform targetTrans, float argValue, float duration, bool mayKill = false) : base(duration, 66)
        {
            this.m_ShieldHealth = new XPer(argValue, false, new System.Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
            this.m_IgnoreHits = mayKill;
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
        }

        protected override void OnUpdate()
        {
        }

        public override void End()
        {
        }

        #endregion

        public void TakeHit(float atkEff)
        {
            // When the buff is constructed with mayKill true, hits leave the shield health
            // untouched.
            if (this.m_IgnoreHits)
            {
                return;
            }
            this.m_ShieldHealth.acpn(atkEff);
            if (this.m_ShieldHealth.arek())
            {
                this.__n68aa2e2ee5dff96e3355e6c7();
            }
        }

        public void AbsorbDamage(float realDmg)
        {
            // For example, 5 seconds left and 2 damage leaves 3, while 6 damage gives -1 and ends
            // the buff.
            float num = this.GetRemainingTime() - realDmg;
            this.SetDuration(num);
            if (num <= 0f)
            {
                this.__n68aa2e2ee5dff96e3355e6c7();
            }
        }
    }
}
