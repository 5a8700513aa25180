namespace QuavaVan
{
    /// <summary>
    /// The player's hit package. Each time the NPC manager creates an NPC it recounts here how
    /// often the field was thin (fewer than 4 living NPCs) or heavy (more than 5).
    /// </summary>
    public class HittedPackage
    {
        private int lowKillCount;
        private int heavyKillCount;

        public void RecalcLowKillCount()
        {
            this.lowKillCount++;
        }

        public void RecalcHeavyKillCount()
        {
            this.heavyKillCount++;
        }
    }
}
