namespace QuavaVan
{
    /// <summary>The phantom bosses' blade skill, with its cooldown, starting timer and range.</summary>
    public class NPC_470_Blade : BaseBossSkill
    {
        public NPC_470_Blade(BaseBoss boss, int index, float cooldown, float timer, float range)
            : base(boss, index, cooldown, timer, range)
        {
        }
    }
}
