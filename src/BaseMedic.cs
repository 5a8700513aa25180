/*
 * Base for healing goods. It fixes the shared good particle path and requires two float values
 * from each subclass, which Medic_01 sets to 0.2 and 0.
 */
using UnityEngine;

namespace QuavaVan {
    public abstract class BaseMedic : BaseGood, IHealer {
        public BaseMedic(Transform transform, int staticObjectId, int uid, int dropSubGroupId, int configId) : base(transform, staticObjectId, uid, dropSubGroupId, configId, "Effect/PureParticle/GoodItemParticle") {
        }

        public override void OnPickedUp(BasicPlayer player) {
            base.OnPickedUp(player);
        }

        public abstract float __n60a74ccd9a3eeb9ee39d0fbd();

        public abstract float __ne48ad1d01f74999036479911();
    }
}
