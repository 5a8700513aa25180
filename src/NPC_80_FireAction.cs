/*
 * Times the galaxy throw: the start shows a 0.6s self effect, and 1s later the boss throws once
 * and shows a 0.65s effect.
 */
namespace QuavaVan
{
    // 扔galaxy
    public class NPC_80_FireAction : BaseBossAction
    {
        //待机残留时间
        private float mRemain;

        public NPC_80_FireAction(BaseBoss theNpc) : base(theNpc)
        {
        }

        //决定时间
        public override void OnStartAction()
        {
            this.mRemain = 1f;
            (this._currentNPC as NPC_80).DoAction_StartSpawnEffectEffect(0.6f);
        }

        //更新技能时间
        public override void OnUpdateAction()
        {
            // Throws once, on the frame the timer crosses zero. After that the timer stays
            // non-positive until the next start.
            if (this.mRemain > 0f)
            {
                this.mRemain -= UnityEngine.Time.deltaTime;
                if (mRemain <= 0f)
                {
                    (this._currentNPC as NPC_80).DoAction_ThrowGalaxy();
                    (this._currentNPC as NPC_80).DoAction_StartSpawnEffectEffect(0.65f);
                }
            }
        }

        public override void StopAction()
        {
            // Nothing here.
        }

        // 停止计时
        public void StopActionQuick()
        {
            // A zero timer means the pending throw never happens.
            mRemain = 0f;
        }
    }
}
