namespace QuavaVan
{
    /// <summary>
    /// What an NPC's animation events tell its logic: whether the clip now playing keeps it from
    /// taking damage, and into how many bars its health bar is cut.
    /// </summary>
    public class NPCAniEvent
    {
        private readonly BaseNPC owner;
        private bool imuneDamage;

        public NPCAniEvent(BaseNPC owner)
        {
            this.owner = owner;
        }

        /// <summary>An animation event marks the frames in which the NPC takes no damage.</summary>
        public void SetImuneDamage(bool imune)
        {
            this.imuneDamage = imune;
        }

        public bool IsImuneDamage()
        {
            return this.imuneDamage;
        }

        public int GetHpBarCount()
        {
            return this.owner.mHpBarNum;
        }
    }
}
