/*
 * Times the swirl: 1.6s after the start it shows a 1.48s self effect and spawns one swirl, which
 * the boss tracks.
 */
namespace QuavaVan
{
    public class NPC_80_SwirlAction : BaseBossAction
    {
        private float mRemain;

        public NPC_80_SwirlAction(BaseBoss theBoss) : base(theBoss)
        {
        }

        public override void OnStartAction()
        {
            this.mRemain = 1.6f;
        }

        public override void OnUpdateAction()
        {
            if (this.mRemain > 0f)
            {
                this.mRemain -= UnityEngine.Time.deltaTime;
                // Spawns only once, on the frame the timer crosses zero. `StopActionQuick` cancels
                // it before that.
                if (mRemain <= 0f)
                {
                    (this._currentNPC as NPC_80).DoAction_StartSpawnEffectEffect(1.48f);
                    BossElectSwirl swirl = (this._currentNPC as NPC_80).DoAction_StartSpawnBossElectSwirl();
                }
            }
        }

        public override void StopAction()
        {
            // Nothing here.
        }

        public void StopActionQuick()
        {
            mRemain = 0f;
        }
    }
}
