/*
 * Builds AttackData from a float ratio and an ICollision, and reports the attack ratio.
 */
namespace QuavaVan {
    public interface IRatioAttacker {
        AttackData __nafd335e41d3bbca938bfd9e1(float ratio, ICollision collision);
        float GetAttackRatio();
    }
}
