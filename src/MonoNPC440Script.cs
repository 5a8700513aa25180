/*
 * Turns animation events into calls on the NPC_440 stored by InitState: the knife throw places a
 * weapon, and the blink attack hides, reappears and lands a heavy hit in separate events.
 * InitState must run before any event fires.
 */
using UnityEngine;
using System;

namespace QuavaVan
{
    public class MonoNPC440Script : MonoBehaviour
    {
        //-------------------

        [NonSerialized]
        private NPC_440 _NPCBaseState;

        //------------------------

        // 初始化引用
        public void InitState(NPC_440 baseNPC)
        {
            _NPCBaseState = baseNPC;
        }

        //------------------------------------------

        public void ThrowKnife()
        {
            _NPCBaseState.PlaceWeapon();
        }

        // 隐身
        public void BlinkAndAttack_Hidden()
        {
            _NPCBaseState.Poof_Disappear();
        }

        public void BlinkAndAttack_Appear()
        {
            _NPCBaseState.Poof_Appear();
        }

        //  重点攻击事件
        public void BlinkAndAttack_Hit()
        {
            _NPCBaseState.DoHeavyHit();
        }

        // 锁定目标
        public void LockTarget()
        {
            // This event ends the skill cast on the NPC; it does not pick a target itself.
            _NPCBaseState.EndCastSkill();
        }
    }
}
