/*
 * Runs a kill explosion from a float damage, a float radius and an int count.
 */
namespace QuavaVan {
    public interface IKillExplodee {
        void KillExplode(float damage, float radius, int count);
    }
}
