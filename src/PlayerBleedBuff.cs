/*
 * Every second, until jyz.apos() returns true, passes jyz an AttackData with no attacker and
 * damage equal to jyz.tmb.value times jyz.apni(), through __nccbc7e295b64b8522d1a9776.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PlayerBleedBuff : BasePlayerBuff
    {
        protected const float BLEED_CD = 1f;

        protected float mBleedTimer;

        public PlayerBleedBuff(BasicPlayer player) : base(10000000f, player, 19)
        {
            mBleedTimer = 1f;
        }

        protected override void OnUpdate()
        {
            if (jyz.apos())
            {
                __n68aa2e2ee5dff96e3355e6c7();
                return;
            }

            mBleedTimer -= Time.deltaTime;
            if (mBleedTimer < 0f)
            {
                // The reset is to a full second, so any overshoot below zero is dropped.
                mBleedTimer = 1f;
                // The direction flag is the opposite of jyz.__n1f18d650d205d71d934c3646(), and the
                // data is passed through DataLogicV2.abif.
                bool flag = jyz.__nccbc7e295b64b8522d1a9776(this, DataLogicV2.abif(new AttackData(null,
                    jyz.tmb.value * jyz.apni(), !jyz.__n1f18d650d205d71d934c3646(), false, 0f, 0f,
                    AttackData.AttackFeature.Default, AttackData.AttackType.D, AttackData.AttackSource.Battle,
                    AttackData.AttackRange.D, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal)));
            }
        }
    }
}
