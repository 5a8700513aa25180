/*
 * Heals its NPC by a fixed percentage of HP each time a timer runs out. The first heal comes after
 * a randomly scaled interval and later heals follow at the full interval, and nothing happens
 * while the NPC is dead.
 */
using UnityEngine;
using System;

namespace QuavaVan
{
    public class TimeRecoverElite : BaseElite
    {

        private float _ResTime;
        private float _ResPercent;

        public TimeRecoverElite(BaseNPC npc):
            base(npc)
        {
            _Type = 44;
        }

        public override void InitState()
        {
            _ResTime = EliteSkillData.TIME_REC_DATA_REC_INTERVAL * UnityEngine.Random.Range(mRandomMin, mRandomMax);
            _ResPercent = EliteSkillData.TIME_REC_DATA_COUNT_PERCENT;
        }

        public override void Update()
        {
            if (!mCanUpdate)
                return;

            base.Update();

            if (!mBaseNPC.IsAlive())
                return;

            _ResTime -= Time.deltaTime;
            if(_ResTime < 0)
            {
                // The false argument is passed through to RecoverPercentHP unchanged.
                mBaseNPC.RecoverPercentHP(_ResPercent, false);
                _ResTime = EliteSkillData.TIME_REC_DATA_REC_INTERVAL;
            }

        }

    }
}
