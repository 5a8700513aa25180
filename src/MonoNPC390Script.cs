/*
 * Forwards the LavaBreath animation event to the NPC_390 stored by InitState, as an auto attack,
 * so InitState must run before that event can fire.
 */
using UnityEngine;
using System;

namespace QuavaVan
{
    // 地形天气类怪怪物的动画事件关联类
    public class MonoNPC390Script : MonoBehaviour
    {
        // 关联对象
        [NonSerialized]
        private NPC_390 _NPCBaseState;

        //---------------

        // 初始化引用
        public void InitState(NPC_390 baseNPC)
        {
            _NPCBaseState = baseNPC;
        }

        //--------------------- Ani Event

        public void LavaBreath()
        {
            _NPCBaseState.DoAutoAttack();
        }


    }
}
