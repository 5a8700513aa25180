/*
 * A money good whose payout depends on the scene. After the base pickup it maps the level
 * manager's scene id with StaticObjectData.apgr and passes the result to ahda with the player.
 */
using UnityEngine;

namespace QuavaVan {
    public class Money_01 : BaseMoney {
        private const int MoneyId = 270860544;

        public Money_01(Transform transform, int uid, int dropSubGroupId, int configId) : base(transform, MoneyId, uid, dropSubGroupId, configId) {
        }

        public override void OnPickedUp(BasicPlayer player) {
            base.OnPickedUp(player);
            {
                int sceneId = MonoBasicLevel.levelManager.aroz();
                MonoBasicLevel.levelManager.arne().ahda(
                    StaticObjectData.apgr(sceneId), 
                    true, 
                    player);
            }
        }
    }
}
