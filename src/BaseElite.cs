namespace QuavaVan
{
    /// <summary>
    /// An elite modifier on an NPC. InitState sets it up, Update runs each frame while mCanUpdate
    /// holds, and Destroy takes its changes back. A random factor between mRandomMin and mRandomMax
    /// spreads the first timed action of elites spawned together.
    /// </summary>
    public class BaseElite
    {
        protected BaseNPC mBaseNPC;
        protected int _Type;
        protected bool mCanUpdate = true;
        protected float mRandomMin = 0.5f;
        protected float mRandomMax = 1.5f;

        public BaseElite(BaseNPC npc)
        {
            mBaseNPC = npc;
        }

        public virtual void InitState()
        {
        }

        /// <summary>Sets the range of the random start factor (the level's elite start range).</summary>
        public void __neb276f7a3082b165e4ebb968(float[] range)
        {
            mRandomMin = range[0];
            mRandomMax = range[1];
        }

        /// <summary>Stops updating once the NPC is gone.</summary>
        public virtual void Update()
        {
            if (mBaseNPC == null || !mBaseNPC.IsAlive())
                mCanUpdate = false;
        }

        public virtual void Destroy()
        {
        }
    }
}
