/*
 * Ammo pickup: it runs the shared good pickup, then calls InteractiveManager.apis with code 10. It
 * reports an ammo increase ratio of 0.25.
 */
using UnityEngine;

namespace QuavaVan {
    public class Ammo_01 : BaseAmmo {
        private const int AmmoId = 270598400;

        public Ammo_01(Transform transform, int uid, int dropSubGroupId, int configId) : base(transform, AmmoId, uid, dropSubGroupId, configId) {
        }

        public override void OnPickedUp(BasicPlayer player) {
            base.OnPickedUp(player);
            InteractiveManager.apis(this, player, new int[] { 10 });
        }

        public override float __na8b1b4fe0930de4baff9b552() {
            // 25 / 100 gives 0.25, the value GetAmmoIncreaseRatio returns for this ammo.
            return 25f / 100f;
        }
    }
}
