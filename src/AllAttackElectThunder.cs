/*
 * Variant of BossElectThunder that changes only ReadyToHit, which searches the enemy layers for
 * collisions and passes 1 and 4 as filter values.
 */
using UnityEngine;

namespace QuavaVan
{
    public class AllAttackElectThunder : BossElectThunder
    {
        public AllAttackElectThunder(GameObject model, int hitTime, int x, int y, float theta, float decayRate, float startFadeTime) : base(model, hitTime, x, y, theta, decayRate, startFadeTime)
        {
        }

        protected override void ReadyToHit()
        {
            InteractiveManager.GetCollisionsWith(this, EntityData.ENEMY_LAYERS, new int[] { 1, 4 });
        }
    }
}
