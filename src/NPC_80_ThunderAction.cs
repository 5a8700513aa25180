/*
 * Runs the thunder barrage. After 2s it shows an 11.6s self effect. From 1.6s on, it drops one
 * bomb about every 0.2s at a random point around the enemy, or around the boss if there is no
 * enemy, until the bomb count runs out. Setting the count to zero through `StopActionQuick` ends
 * the barrage at once.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_80_ThunderAction : BaseBossAction
    {
        private float mWaitTime;
        private float mOneWarningWaitTime;
        private float mThunderWarningRemain;
        /// <summary>
        /// Bombs left to drop. Zero or less stops every update, including the pending effect.
        /// </summary>
        private int mBombCountRemain;

        public NPC_80_ThunderAction(BaseBoss theBoss) : base(theBoss)
        {
        }

        public override void OnStartAction()
        {
            this.mWaitTime = 2f;
            this.mOneWarningWaitTime = 1.6f;
            this.mThunderWarningRemain = 0.2f;
            // About 150 bombs at 0.2s each take roughly 30s, for as long as the action keeps being
            // updated.
            this.mBombCountRemain = 150;
        }

        public override void OnUpdateAction()
        {
            if (mBombCountRemain <= 0)
            {
                return;
            }
            if (this.mWaitTime > 0f)
            {
                this.mWaitTime -= UnityEngine.Time.deltaTime;
                if (mWaitTime <= 0f)
                {
                    (this._currentNPC as NPC_80).DoAction_StartSpawnEffectEffect(11.6f);
                }
            }

            if (this.mOneWarningWaitTime > 0f)
            {
                this.mOneWarningWaitTime -= UnityEngine.Time.deltaTime;
            }

            // 开始造成伤害
            if (this.mOneWarningWaitTime <= 0f)
            {
                this.mThunderWarningRemain -= UnityEngine.Time.deltaTime;
                if (this.mThunderWarningRemain < 0f)
                {
                    this._CreateOneAnti();
                    this.mThunderWarningRemain = 0.2f;
                    this.mBombCountRemain--;
                }
            }
        }

        public override void StopAction()
        {
            // Nothing here.
        }

        private void _CreateOneAnti()
        {
            // 随机位置
            float randAngleRad;
            float targetPosX;
            float targetPosZ;
            // Aims at the enemy's position, or at the boss's own position when there is no enemy.
            Vector3 target = (!_currentNPC._HasEnemyTarget()) ? _currentNPC.GetTransform().position : _currentNPC._Enemy().GetPosition();
            // Picks a random angle and a radius from 10 to 500 units, and retries until the z
            // value is inside the level's min and max z. The x value is not bounded.
            while (true)
            {
                randAngleRad = 2 * UnityEngine.Random.value * 3.1415926535897931f;
                var randGalaxy = 10 + UnityEngine.Random.value * 490f;
                targetPosX = target.x + Mathf.Cos(randAngleRad) * randGalaxy;
                targetPosZ = target.z + Mathf.Sin(randAngleRad) * randGalaxy;
                if (targetPosZ <= MonoBasicLevel.levelManager.GetMaxZ() && targetPosZ >= MonoBasicLevel.levelManager.GetMinZ())
                {
                    break;
                }
            }
            (this._currentNPC as NPC_80).DoAction_SpawnBomb((int)targetPosX, (int)targetPosZ);
        }

        /// <summary>
        /// Zeroing the count stops all later bombs and the pending effect on the next update.
        /// </summary>
        public void StopActionQuick()
        {
            mBombCountRemain = 0;
        }
    }
}
