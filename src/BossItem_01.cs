/*
 * A boss item good that stores a card count and rarity given at creation. Its pickup adds nothing
 * to BaseBossItem's.
 */
using UnityEngine;
namespace QuavaVan {
    public class BossItem_01 : BaseBossItem {
        /// <summary>
        /// This id is one of BaseGood's cases with a 1e9 lifetime, so the item never expires.
        /// </summary>
        private const int BossItemId = 270663936;
        protected int cardCount;
        protected int cardRare;

        public BossItem_01(
            Transform transform, 
            int cardCount, 
            int cardRare, 
            int uid, 
            int dropSubGroupId, 
            int configId) : base(
                transform, 
                BossItemId, 
                uid, 
                dropSubGroupId, 
                configId) {
            this.cardCount = cardCount;
            this.cardRare = cardRare;
        }

        public override void OnPickedUp(BasicPlayer player) {
            base.OnPickedUp(player);
        }
    }
}
