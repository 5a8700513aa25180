/*
 * While active, each frame raises the player's combat attack and defence multipliers to at least
 * this buff's values. End sets both back to zero.
 */
using System;

namespace QuavaVan
{
    public class FightingBuff : BasePlayerBuff
    {
        private SafeFloat _atkMultiScale;

        private SafeFloat _defMultiScale;

        public FightingBuff(BasicPlayer player, float atkMultiScale, float defMultiScale, float time) : base(time, player, 15)
        {
            _atkMultiScale = new SafeFloat(atkMultiScale);
            _defMultiScale = new SafeFloat(defMultiScale);
        }

        protected override void OnUpdate()
        {
            // Max keeps a higher value set elsewhere. For example, a buff value of 1.2 against a
            // current 1.5 leaves 1.5, while against 1.0 it gives 1.2.
            player.combatAtkMultiScale.value = System.Math.Max(_atkMultiScale.value, player.combatAtkMultiScale.value);
            player.combatDefMultiScale.value = System.Math.Max(_defMultiScale.value, player.combatDefMultiScale.value);
        }

        public override void End()
        {
            player.combatAtkMultiScale.value = 0f;
            player.combatDefMultiScale.value = 0f;
        }
    }
}
