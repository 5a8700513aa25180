/*
 * Times the claw hit: 0.5s after the start it strikes the enemy once, but only if the boss faces
 * the enemy. Stopping quickly clears the timer so the hit is never made.
 */
namespace QuavaVan
{
    // 拍人
    public class NPC_80_ClawAction : BaseBossAction
    {
        private float mRemain;

        public NPC_80_ClawAction(BaseBoss theBoss) : base(theBoss)
        {
        }

        public override void OnStartAction()
        {
            this.mRemain = 0.5f;
        }

        public override void OnUpdateAction()
        {
            // The hit fires on the frame the timer crosses zero. It never fires after the timer
            // reaches zero or after `StopActionQuick`.
            if (this.mRemain > 0.0)
            {
                this.mRemain -= UnityEngine.Time.deltaTime;
                if (mRemain <= 0f)
                {
                    OnAttack();
                }
            }
        }

        private void OnAttack()
        {
            if (!_currentNPC._HasEnemyTarget())
            {
                return;
            }

            IAttackeeV2 target = _currentNPC._Enemy();
            // The x difference from the boss to the target decides the side. Zero counts as facing
            // either way.
            float randAngleRad = target.GetPosition().x - _currentNPC.GetTransform().position.x;
            // 背对NPC不能拍
            if ((randAngleRad <= 0f && _currentNPC._IsToTheLeft()) || (randAngleRad >= 0f && !_currentNPC._IsToTheLeft()))
            {
                (_currentNPC as NPC_80).DoAction_ThrowClawByAI(target);
            }
        }

        public override void StopAction()
        {
            // Nothing here.
        }

        /// <summary>
        /// Zeroing the timer stops the pending hit, because `OnUpdateAction` only ticks positive
        /// values.
        /// </summary>
        public void StopActionQuick()
        {
            mRemain = 0f;
        }
    }
}
