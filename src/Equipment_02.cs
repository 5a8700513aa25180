/*
 * An equipment good that keeps hp, sp and sht values and a drop chance from creation. On pickup it
 * runs BaseGood's sound and removal, then passes all four to LevelScorer.ahdb.
 */
using UnityEngine;

namespace QuavaVan {
    public class Equipment_02 : BaseEquipment {
        private const int EquipmentId = 270926336;
        /// <summary>
        /// SafeInt wrappers hold the three values, which are read only at pickup. The id has a 1e9
        /// lifetime in BaseGood.
        /// </summary>
        private SafeInt hp;
        private SafeInt sp;
        private SafeInt sht;
        private int dropChance;

        public Equipment_02(Transform transform, int hp, int sp, int sht, int dropChance, int uid, int dropSubGroupId, int configId) : base(transform, EquipmentId, uid, dropSubGroupId, configId) {
            this.hp = new SafeInt(hp);
            this.sp = new SafeInt(sp);
            this.sht = new SafeInt(sht);
            this.dropChance = dropChance;
        }

        public override void OnPickedUp(BasicPlayer player) {
            base.OnPickedUp(player);
            LevelScorer.ahdb(this.hp.value, this.sp.value, this.sht.value, this.dropChance);
        }
    }
}
