/*
 * Base for boss item goods. It fixes the shared good particle path and adds nothing to BaseGood's
 * pickup sound and removal.
 */
using UnityEngine;

namespace QuavaVan {
    public class BaseBossItem : BaseGood {
        public BaseBossItem(Transform transform, int staticObjectId, int uid, int dropSubGroupId, int configId) : base(transform, staticObjectId, uid, dropSubGroupId, configId, "Effect/PureParticle/GoodItemParticle") {
        }

        public override void OnPickedUp(BasicPlayer player) {
            base.OnPickedUp(player);
        }
    }
}
