/*
 * Summons a count for a duration at a ratio, and reports summon resistance with or without buffs.
 */
namespace QuavaVan {
    public interface ISummonee {
        void Summon(int count, float duration, float ratio);
        float GetSummonResistance(bool includeBuff);
    }
}
