/*
 * A healing good. After the base pickup it calls uei with tre and trf when tre is positive and
 * appw() holds. Otherwise it runs the tuz branch, then apis with code 9.
 */
using UnityEngine;
namespace QuavaVan {
    public class Medic_01 : BaseMedic {
        private const int MedicId = 270795008;

        public Medic_01(
            Transform transform, 
            int uid, 
            int dropSubGroupId, 
            int configId) : base(
                transform, 
                MedicId, 
                uid, 
                dropSubGroupId, 
                configId) {
        }

        public override void OnPickedUp(BasicPlayer player) {
            base.OnPickedUp(player);
            if (player.tre.value > 0f) {
                if (player.appw()) {
                    player.uei(player.tre.value, player.trf.value);
                    // Returning here skips the tuz branch and the apis call below.
                    return;
                }
            }
            if (player.tuz.value > 0f) {
                // __n730cf5cef8fe9097fe1f450c gets tuz only when tuz is positive and apnr()
                // exceeds tuy.
                if (player.apnr() > player.tuy.value) {
                    player.__n730cf5cef8fe9097fe1f450c(player.tuz.value);
                }
            }
            InteractiveManager.apis(this, player, new int[] { 9 });
        }

        public override float __n60a74ccd9a3eeb9ee39d0fbd() {
            return 0.2f;
        }

        public override float __ne48ad1d01f74999036479911() {
            return 0f;
        }
    }
}
