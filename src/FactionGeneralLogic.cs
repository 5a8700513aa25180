using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A faction battle level's view of the opposing faction's shared HP: it starts at that
    /// faction's share of the points in percent (as the bases' HP bars show it) and each hit on its
    /// base takes the damage off, down to 0.
    /// </summary>
    public class FactionGeneralLogic
    {
        private SafeFloat curHp;

        public FactionGeneralLogic()
        {
            this.curHp = new SafeFloat(FactionBattleGeneralLogic.GetFactionItemPercent(FactionBattleGeneralLogic.GetTargetFactionId()));
        }

        public void DecreaseCurHp(float damage)
        {
            this.curHp.value = Mathf.Max(0f, this.curHp.value - damage);
        }

        public float GetCurHp()
        {
            return this.curHp.value;
        }
    }
}
