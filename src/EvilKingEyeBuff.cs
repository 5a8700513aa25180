/*
 * Runs a lock-and-strike cycle on the player. Each time the shoot timer runs out, OnUpdate picks a
 * random enemy from the level's enemy manager and locks it. When Attack is called, it hits the
 * locked enemy once, then restarts the timer and drops the lock. SetLockedEnemy clears the old
 * NPC's mark before marking the new one, so at most one NPC carries this buff's mark. As an
 * IAttackerV2 it builds attack data with the player as attacker. Attack, End and Destroy all drop
 * the lock.
 */
using UnityEngine;

namespace QuavaVan
{
    public class EvilKingEyeBuff : BasePlayerBuff, IAttackerV2
    {
        private float shootTimer;

        private SafeFloat _shootInterval;

        private BaseNPC _lockedEnemy;

        /// <summary>
        /// The very large base duration is passed where other buffs pass their lasting time. The
        /// timer starts at one full interval, so the first lock comes one interval after the first
        /// updates.
        /// </summary>
        public EvilKingEyeBuff(BasicPlayer player, float shootInterval) : base(9999999.0f, player, 18)
        {
            _shootInterval = new SafeFloat(shootInterval);
            shootTimer = _shootInterval.value;
        }

        protected override void OnUpdate()
        {
            // The countdown only runs while the timer is positive, so once End sets it to zero, no
            // further lock is picked. Example: with an interval of 3, a lock is picked at 3 s and
            // again every 3 s unless Attack resets the timer.
            if (shootTimer > 0f)
            {
                shootTimer -= Time.deltaTime;
                if (shootTimer <= 0f)
                {
                    shootTimer = _shootInterval.value;
                    SetLockedEnemy(GetReachableEnemy());
                }
            }

            if (player.IsAlive() == false)
            {
                Remove();
            }
        }

        public override void End()
        {
            shootTimer = 0f;
            SetLockedEnemy(null);
        }

        public void Attack()
        {
            // The hit is skipped if nothing is locked, the target is dead or it is already being
            // hit. The timer reset and unlock below still run in every case.
            if (_lockedEnemy != null && _lockedEnemy.IsAlive() && _lockedEnemy.IsBeingHit() == false)
            {
                InteractiveManager.Attack(this, _lockedEnemy, 1);
            }

            shootTimer = _shootInterval.value;
            SetLockedEnemy(null);
        }

        private void SetLockedEnemy(BaseNPC nextEnemy)
        {
            // The old target's mark is cleared first, so switching targets or passing null never
            // leaves two marked NPCs.
            if (_lockedEnemy != null)
            {
                _lockedEnemy.ClearLockMark();
            }

            _lockedEnemy = nextEnemy;
            if (_lockedEnemy != null)
            {
                _lockedEnemy.SetLockMark();
            }
        }

        public BaseNPC GetReachableEnemy()
        {
            return MonoBasicLevel.levelManager.GetEnemyManager().GetRandomLivingCanHitFarwayNPC();
        }

        public BaseNPC GetLockedEnemy()
        {
            return _lockedEnemy;
        }

        public override int GetBuffID()
        {
            return 999999;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            IEntity attacker = GetAttacker();
            // The direction flag is the inverse of the target's facing. The damage scale is 1 and
            // the level is LIGHT.
            return DataLogicV2.GenAttackData(new AttackData(attacker, 1f, target.IsFacingLeft() == false, false, 0f, 0f, AttackData.AttackFeature.NORMAL, AttackData.AttackType.FLOATED, AttackData.AttackSource.EVILKING, AttackData.AttackRange.MIDDLE, AttackData.AttackMode.FIGHT, AttackData.AttackLevel.LIGHT));
        }

        int IAttackerV2.__n2b4c342f5433ebe591a1da77() { return GetAttackPerspective(); }

        public int GetAttackPerspective()
        {
            return player.GetAttackPerspective();
        }

        public IEntity GetAttacker()
        {
            return player;
        }

        public override void Destroy()
        {
            shootTimer = _shootInterval.value;
            SetLockedEnemy(null);
        }
    }
}
