/*
 * Damages all enemies of the player's side once per second by handing the whole enemy list to
 * InteractiveManager.Attack, with this buff as the IAttackerV2. The buff id is fireColdness cut to
 * an int. The buff removes itself once the player is no longer alive.
 */
using UnityEngine;

namespace QuavaVan
{
    public class FireAuraBuff : BasePlayerBuff, IAttackerV2
    {
        private SafeFloat _baseDamage;

        private SafeInt _fireColdness;

        private float shootTimer;

        private float shootIval = 1f;

        public FireAuraBuff(BasicPlayer player, float baseDamage, float fireColdness) : base(9999999.0f, player, 17)
        {
            _baseDamage = new SafeFloat(baseDamage);
            // The cast truncates, so a fireColdness of 2.9 gives a buff id of 2.
            _fireColdness = new SafeInt((int)fireColdness);
            shootTimer = shootIval;
        }

        protected override void OnUpdate()
        {
            // The timer only counts down while positive. After End zeroes it, no more hits are
            // made; before that, hits land at 1 s, 2 s, 3 s and so on.
            if (shootTimer > 0f)
            {
                shootTimer -= Time.deltaTime;
                if (shootTimer <= 0f)
                {
                    shootTimer = shootIval;
                    InteractiveManager.Attack(this, EntityData.GetAllEnemyList(player.IsAlly()), 1);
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
        }

        public override int GetBuffID()
        {
            return _fireColdness.value;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            // The direction flag is true when the target is left of the player. For example,
            // target x 100 minus player x 150 is -50, which is below 0, so the flag is true.
            return DataLogicV2.GenAttackData(new AttackData(GetAttacker(), _baseDamage.value, target.GetPosition().x - player.GetPosition().x < 0f, false, 0f, 0f, AttackData.AttackFeature.FIRE, AttackData.AttackType.SLASH, AttackData.AttackSource.FIREAURA, AttackData.AttackRange.MIDDLE, AttackData.AttackMode.FIGHT, AttackData.AttackLevel.HEAVY));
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
    }
}
