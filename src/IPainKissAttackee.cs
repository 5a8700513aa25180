/*
 * Reports an int pain kiss count and takes an attack given as count and damage.
 */
namespace QuavaVan {
    public interface IPainKissAttackee {
        int GetPainKissCount();
        void PainKissAttack(int count, float damage);
    }
}
