/*
 * Forwards the SpoutingSpring animation event to the NPC_380 stored by InitState, as an auto
 * attack, so InitState must run before that event can fire.
 */
using UnityEngine;
using System;

namespace QuavaVan
{
    // 地形天气类怪怪物的动画事件关联类
    public class MonoNPC380Script : MonoBehaviour
    {
        // 关联对象
        [NonSerialized]
        private NPC_380 _NPCBaseState;

        //---------------

        // 初始化引用
        public void InitState(NPC_380 baseNPC)
        {
            _NPCBaseState = baseNPC;
        }

        //--------------------- Ani Event

        public void SpoutingSpring()
        {
            _NPCBaseState.DoAutoAttack();
        }

    }
}
