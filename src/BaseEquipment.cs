/*
 * Base for equipment goods. It fixes the shared good particle path and keeps BaseGood's pickup, so
 * each equipment class adds its effect after calling this one.
 */
using UnityEngine;
namespace QuavaVan {
    public class BaseEquipment : BaseGood {
        public BaseEquipment(
            Transform transform, 
            int staticObjectId, 
            int uid, 
            int dropSubGroupId, 
            int configId) : base(
                transform, 
                staticObjectId, 
                uid, 
                dropSubGroupId, 
                configId, 
                "Effect/PureParticle/GoodItemParticle") {
        }

        public override void OnPickedUp(BasicPlayer player) {
            base.OnPickedUp(player);
        }
    }
}
