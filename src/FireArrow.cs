/*
 * Flies an NPC's fire arrow along a ballistic arc from its launch point to a ground target and
 * creates a fire area where it lands. The constructor solves the flight time and launch speeds so
 * the arc ends at the target. CheckInteractable steps the arc each tick and calls Explode when the
 * time runs out. Blocking or Terminate end the arrow without a fire area.
 */
using UnityEngine;

namespace QuavaVan {
    public class FireArrow : BaseDynamicObject, IAttackerV2, IBlockee {
        const int kFireArrowEntityID = 536875776;
        const int kInteractBoxColliderID = 1;
        const int kPulseZoneColliderID = 48;



        protected float _targetX;
        protected float _targetZ;
        protected float _speedX;
        protected float _speedZ;

        protected float _flyTime;
        protected float _height;
        protected float _verticalSpeed;

        private float _attackDamage;
        private float _knockBack;
        private BaseNPC _owner;

        bool isDone;

        public FireArrow(GameObject gameObject, float posX, float height, float posZ, float angle, int dir, int targetX, int targetZ, float attackDamage, float knockBack, BaseNPC npc) : base(gameObject, kFireArrowEntityID, posX, posZ, dir, false, false) {
            if(npc.haveShield())
            {
                _transform.localScale *= 1.3f;
            }

            isDone = false;


            _targetX = targetX;
            _targetZ = targetZ;
            _attackDamage = attackDamage;
            _knockBack = knockBack;
            _transform.Find("FireParticle").renderer.materials[0].renderQueue = 3100;
            // Screen y is the depth scaled by CAM_Z_FACTOR_4 plus the height above ground, the
            // same mapping CheckInteractable reapplies each tick.
            _transform.position = new Vector3(posX, posZ * LevelConstants.CAM_Z_FACTOR_4 + height, posZ);
            float distance;
            distance = Mathf.Sqrt((_transform.position.x - _targetX) * (_transform.position.x - _targetX) + (_transform.position.z - _targetZ) * (_transform.position.z - _targetZ));
            _height = height;
            // Flight time comes from height h, the launch angle and ground distance d, with
            // gravity 2000. For h 0, 45 degrees and d 1000 this gives sqrt(2000 / 2000) = 1 s.
            _flyTime = Mathf.Sqrt((2 * _height + 2 * Mathf.Tan(angle * Mathf.Deg2Rad) * distance) / 2000);
            _speedX = (_targetX - _transform.position.x) / _flyTime;
            _speedZ = (_targetZ - _transform.position.z) / _flyTime;

            // Chosen so that h + v·t − 1000·t² is zero at t = flyTime, landing the arrow at ground
            // level. For the example above, v is 1000 and the arc peaks 250 above ground at 0.5 s.
            _verticalSpeed = -_height / _flyTime - -1000 * _flyTime;
            if (targetX > posX) {
                _transform.SetFlipX(-_transform.localScale.z);
            }
            _transform.SetRotationZ(-angle);
            _owner = npc;
        }

        protected override void UpdateView() {
            
        }

        protected void Explode() {
            var enemyList = InteractiveManager.GetCollidingEntities(this, (!_owner.IsEnemy()) ? EntityData.EnemyWithBarrierEntityIDs : EntityData.WhiteFactionEntityIDs, new int[] { kInteractBoxColliderID, kPulseZoneColliderID });
            // The guard means the fire area appears once even if Explode runs again on a later
            // tick, and never for an arrow already blocked or terminated.
            if (!IsToBeRemoved()) {
                NPCFireArea npcFireArea = MonoBasicLevel.levelManager.GetDynamicEntityManager().CreateNPCFireArea((int)_transform.position.x, (int)_transform.position.z, NPCData.Create(MonoBasicLevel.levelManager.GetLevelID()), 5, 220, _owner);
                _transform.Find("FireParticle").particleEmitter.emit = false;
                isDone = true;
            }
        }


        protected override void CheckInteractable() {
            _flyTime -= Time.deltaTime;
            // Returns before moving, so on the landing tick the arrow stays at its last position.
            if (_flyTime < 0) {
                Explode();
                return;
            }
            float lastX, lastY;
            lastX = _transform.position.x;
            lastY = _transform.position.y;
            _transform.position += new Vector3(_speedX * Time.deltaTime, 0f, _speedZ * Time.deltaTime);
            _height += _verticalSpeed * Time.deltaTime;
            // Gravity is applied after the height step, so each tick moves with the vertical speed
            // from the start of that tick.
            _verticalSpeed += -2000 * Time.deltaTime;

            _transform.SetPositionY(_transform.position.z * LevelConstants.CAM_Z_FACTOR_4 + _height);

            float dx = _transform.position.x - lastX;
            float dy = _transform.position.y - lastY;
            // Tilts the arrow to match its on-screen step this tick, so it points along the arc.
            float angle = Mathf.Atan(dy / dx) * Mathf.Rad2Deg;
            _transform.SetRotationZ(-angle);
        }

        public override bool IsToBeRemoved() {
            return isDone;
        }

        public override void ResetGameEntityLogic() {
            base.ResetGameEntityLogic();
        }

        public override void Terminate() {
            isDone = true;
        }

        public override int GetHeight() {
            return 50;
        }

        public AttackData GetAttackData(ICollision icollision) {
            Vector3 a = icollision.GetPosition();
            // Atan2(0, dx) gives 0 when the target is at or right of the arrow and pi when it is
            // left.
            return DataLogicV2.ProcessAttackData(new AttackData(GetOwner(), _attackDamage, IsFacingLeft(), true, _knockBack, Mathf.Atan2(0, a.x - _transform.position.x), 
                AttackData.AttackFeature.Impact, AttackData.AttackType.Immo, AttackData.AttackSource.Default, 
                AttackData.AttackRange.Range2, AttackData.AttackMode.Mode0, AttackData.AttackLevel.MiddleFix));
        }
        public override IEntity GetOwner() {
            return _owner;
        }
        public bool CanBeBlocked() {
            return true;
        }

        public float GetBlockDelay() {
            return 0.2f;
        }
        public void OnBlocked() {
            isDone = true;
        }

        // IBlockee's members under the names the interactions call.
        public bool __n1041c8358b05357711c5ed04() => CanBeBlocked();
        public float __n52ea4c3bb569c1f05997042a() => GetBlockDelay();
        public void __n8193d835eb3a0be71e44c520() => OnBlocked();
    }
}
