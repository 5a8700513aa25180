/*
 * A pooled coin with no pickup sound or floating particle. It turns the shared shadow into its own
 * child copy and returns itself to its pool instead of becoming Removed. A pickup adds one through
 * the level scorer and plays a money sound.
 */
using UnityEngine;

namespace QuavaVan {
    public class Run_Coin_01 : BaseGood {
        private const int RunCoinId = 270991616;
        private ObjectPool<Run_Coin_01> pool;

        public Run_Coin_01(Transform transform, int uid, int dropSubGroupId, int configId, ObjectPool<Run_Coin_01> pool) : base(transform, RunCoinId, uid, dropSubGroupId, configId, null) {
            this.pool = pool;
            // A copy of the shadow's object sits under the coin at local zero and moves with it.
            // The shared shadow is then released.
            if (shadow != null) {
                GameObject prefab = shadow.__n2b4c342f5433ebe591a1da77().gameObject;
                GameObject particle = (GameObject)Object.Instantiate(prefab);
                particle.transform.parent = vvy;
                particle.transform.localPosition = Vector3.zero;
                shadow.zf();
                shadow = null;
            }
        }

        public override string GetSoundPath() {
            // This runs inside BaseGood's constructor, and the empty path means no pickup sound is
            // made.
            return string.Empty;
        }

        public override void OnPickedUp(BasicPlayer player) {
            if (player == null || !player.__ne7cf46a078fed4fafd0b5e3a()) {
                return;
            }
            if (player.uca()) {
                // This is read before base.OnPickedUp, whose Disappear parks the coin.
                player.uar(this.__nbd4fc42a21f1f860a1030e6e());
            }
            base.OnPickedUp(player);
            LevelScorer levelScorer = MonoBasicLevel.levelManager.arne();
            levelScorer.ahdb(1);
            AudioManager audioManager = MonoBasicLevel.levelManager.arny();
            audioManager.agva("Audio/Sound/Item/Money", false, true);
        }

        public override bool __ne7cf46a078fed4fafd0b5e3a() {
            return base.__ne7cf46a078fed4fafd0b5e3a() && this.vvy.position.z != -10000f;
        }

        public override void Disappear() {
            Vector3 vector = this.__nbd4fc42a21f1f860a1030e6e();
            // The value -10000 marks a parked coin, so a parked coin is not added to the pool
            // twice.
            if (vector.z == -10000f) {
                return;
            }
            this.pool.AddObject(this);
            // Base Disappear is not called, so vwa never becomes Removed for a coin.
            vwg(0, -10000);
        }
        
        public override int __nca358758f6d27e6cf4527293() {
            int score = base.__nca358758f6d27e6cf4527293();
            BasicPlayer basicPlayer = MonoBasicLevel.levelManager.arnk();
            if (basicPlayer != null) {
                if (basicPlayer.__ne7cf46a078fed4fafd0b5e3a()) {
                    if (basicPlayer.uca()) {
                        // While uca holds, the reach is replaced by 650, and tud is then added on
                        // top.
                        score = 650;
                    }
                    if (basicPlayer.tud.value > 0f) {
                        // Example: base reach 120 becomes 650 while uca holds, and tud 30.7 adds
                        // 30 after truncation, for 680.
                        score += (int)basicPlayer.tud.value;
                    }
                }
            }
            return score;
        }
    }
}
