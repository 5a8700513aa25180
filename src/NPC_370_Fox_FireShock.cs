namespace QuavaVan
{
    /// <summary>The fox bosses' skill: the fire shock, with its cooldown, starting timer and range.</summary>
    public class NPC_370_Fox_FireShock : BaseBossSkill
    {
        public NPC_370_Fox_FireShock(BaseBoss boss, int index, float cooldown, float timer, float range)
            : base(boss, index, cooldown, timer, range)
        {
        }
    }
}
