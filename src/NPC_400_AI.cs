namespace QuavaVan
{
    /// <summary>
    /// NPC_400's AI. The boss asks whether it is swinging back or blocking (then hits stagger it
    /// less) and shows its spirit at a shape offset.
    /// </summary>
    public class NPC_400_AI : BaseBossAI
    {
        private bool swingingBackOrBlocking;
        private int spiritOffsetX;

        public NPC_400_AI(BaseBoss boss)
            : base(boss)
        {
        }

        public bool IsInSwingBackOrBlock() => swingingBackOrBlocking;

        /// <summary>Shows the spirit at the given x offset of the boss's shape.</summary>
        public void pax(int shapeOffsetX) => spiritOffsetX = shapeOffsetX;

        /// <summary>While the boss acts (state 2) it swings back or blocks.</summary>
        protected override void StateCheck()
        {
            swingingBackOrBlocking = m_BaseBoss.GetBossState() == 2;
        }
    }
}
