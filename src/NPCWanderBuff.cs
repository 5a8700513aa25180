/*
 * Makes an NPC wander by sending a random direction to jql.__ne6ee04203ed8830f5f46564c on every
 * tick and picking a new direction every 1 to 1.5 seconds. End sends Vector3.zero. Ticks where the
 * NPC check __n6deee4c736ca38568070d985 is true are skipped.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCWanderBuff : BaseNPCBuff
    {
        protected Vector3 m_Direction;
        protected float m_Timer;
        protected float m_Duration;

        public NPCWanderBuff(BaseNPC npc, float duration) : base(duration, npc, 21)
        {
            this.m_Duration = duration;
        }

        /// <summary>
        /// This form uses a fixed duration of 1, sets jlr and leaves m_Duration at zero.
        /// </summary>
        public NPCWanderBuff(BaseNPC npc) : base(1f, npc, 21)
        {
            this.jlr = true;
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
            this.m_Timer = 0f;
            this.m_Direction = new Vector3(UnityEngine.Random.value * 200f - 100f, UnityEngine.Random.value * 200f - 100f, UnityEngine.Random.value * 200f - 100f);
        }

        protected override void OnUpdate()
        {
            if (this.jql.__n6deee4c736ca38568070d985())
            {
                return;
            }
            this.m_Timer -= Time.deltaTime;
            // Because Begin sets the timer to zero, the first tick already replaces the direction
            // chosen in Begin.
            if (this.m_Timer < 0f)
            {
                this.m_Timer = 1f + UnityEngine.Random.value / 2f;
                this.m_Direction = new Vector3(UnityEngine.Random.value * 200f - 100f, UnityEngine.Random.value * 200f - 100f, UnityEngine.Random.value * 200f - 100f);
            }
            this.jql.__ne6ee04203ed8830f5f46564c(this.m_Direction);
        }

        public override void End()
        {
            this.jql.__ne6ee04203ed8830f5f46564c(Vector3.zero);
        }

        #endregion
    }
}
