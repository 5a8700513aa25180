/*
 * Base for ammo goods. It gives them the shared good particle and exposes GetAmmoIncreaseRatio,
 * which forwards to a virtual that each concrete ammo class overrides.
 */
using UnityEngine;

namespace QuavaVan {
    public class BaseAmmo : BaseGood, IIncAmmoer {
        public BaseAmmo(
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

        public virtual float __na8b1b4fe0930de4baff9b552() {
            // The base version throws, so an ammo class without its own override fails as soon as
            // its ratio is read.
            throw new MoleExceptions.InvalidStateException();
        }

        public float GetAmmoIncreaseRatio() {
            return __na8b1b4fe0930de4baff9b552();
        }
    }
}
