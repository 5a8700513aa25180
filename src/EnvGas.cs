/*
 * Spawns a timed gas cloud that flashes its skin and, after a one-second warm-up, repeatedly
 * checks for overlap with player bodies. CheckInteractable drives all of the timing. The warm-up
 * gates both the overlap check and the lifetime countdown, and IsToBeRemoved reports the gas once
 * that lifetime runs out. FadeOut and Finish shorten the lifetime from outside.
 */
using UnityEngine;

namespace QuavaVan {
    public class EnvGas : BaseDynamicObject, IAttackerV2, IRemovee {
        const int kGasEntityID = 536872704;
        const int kPlayerBodyEntityID = 1073741824;
        const int kInteractBoxColliderID = 1;
        bool _isDone;
        float _timer;
        float _attackDelay;
        float _attackDamage;
        Flasher _flasher;
        float _fadeTimer;

        public EnvGas(GameObject _gameObject, int posX, int posZ, int direction, float attackDamage, float createdTime) : base(_gameObject, kGasEntityID, posX, posZ, direction, true, false) {
            _attackDamage = attackDamage;
            _attackDelay = 0;
            _isDone = false;
            // One-second warm-up. Until it expires, CheckInteractable returns early, so neither
            // _attackDelay nor _fadeTimer moves.
            _timer = 1;

            _fadeTimer = createdTime;
            _flasher = new Flasher(_transform.Find("Gas/Gas_Skin").renderer as SkinnedMeshRenderer, DynamicObjectData.gasFlashColor, 2, 1000000000, 0, 2, DynamicObjectData.gasBlendColor);
            _flasher.StartFlash(1);
            _flasher.Apply();
        }

        protected override void UpdateView() {
        }

        protected override void CheckInteractable() {
            _timer -= Time.deltaTime;
            if (_timer > 0) return;
            if (_attackDelay >= 0)
                _attackDelay -= Time.deltaTime;
            // With no overlap, the delay stays at or below zero and the check runs every tick. An
            // overlap resets it to 0.5 s, so a touching player is queried every half second.
            if (_attackDelay <= 0) {
                var colliderList = InteractiveManager.GetCollidingEntities(this, new int[] { kPlayerBodyEntityID }, new int[] { kInteractBoxColliderID });
                if (colliderList.Count > 0) {
                    _attackDelay = 0.5f;
                }
            }
            // This countdown only runs after the warm-up, so a gas created with createdTime 3
            // lasts about 4 seconds of ticks.
            _fadeTimer -= Time.deltaTime;
            if (_fadeTimer < 0) {
                _isDone = true;
            }
        }

        public override bool IsToBeRemoved() {
            return _isDone;
        }

        public override void ResetGameEntityLogic() {
            base.ResetGameEntityLogic();
            _flasher.Apply();
        }

        public override int GetWidth() {
            return 250;
        }

        public override int GetHeight() {
            return 250;
        }

        public override float getDecreaseRate() {
            return 1;
        }

        public AttackData GetAttackData(ICollision icollision) {
            return DataLogicV2.ProcessAttackData(new AttackData(GetOwner(),  _attackDamage, !icollision.IsFacingLeft(), false, 0, 0, AttackData.AttackFeature.Normal, AttackData.AttackType.ToPlayer, AttackData.AttackSource.Env, AttackData.AttackRange.Range0, AttackData.AttackMode.Mode0, AttackData.AttackLevel.MiddleFix));
        }
        public void Finish() {
            _isDone = true;
        }

        public void FadeOut() {
            // Zeroing the timer means the first tick past the warm-up drives _fadeTimer negative
            // and ends the gas.
            if (_fadeTimer > 0)
                _fadeTimer = 0;
        }
    }
}
