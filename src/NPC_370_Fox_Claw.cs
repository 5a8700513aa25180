namespace QuavaVan
{
    /// <summary>The fox bosses' skill: the claw strike, with its cooldown, starting timer and range.</summary>
    public class NPC_370_Fox_Claw : BaseBossSkill
    {
        public NPC_370_Fox_Claw(BaseBoss boss, int index, float cooldown, float timer, float range)
            : base(boss, index, cooldown, timer, range)
        {
        }
    }
}
