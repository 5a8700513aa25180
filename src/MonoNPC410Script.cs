/*
 * Relays two animation events to the NPC_410 stored by InitState: DoShoot and DoReplicate each
 * call the method of the same name on it, so InitState has to run before either event fires.
 */
using UnityEngine;
using System;

namespace QuavaVan
{
    // 怪物的动画事件关联类
    public class MonoNPC410Script : MonoBehaviour
    {
        // 关联对象
        [NonSerialized]
        private NPC_410 _NPCBaseState;

        //---------------

        // 初始化引用
        public void InitState(NPC_410 baseNPC)
        {
            _NPCBaseState = baseNPC;
        }

        //--------------------- Ani Event

        public void DoShoot() {
            _NPCBaseState.DoShoot();
        }

        public void DoReplicate() {
            _NPCBaseState.DoReplicate();
        }
    }
}
