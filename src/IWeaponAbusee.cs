/*
 * Receives a float duration and a float ratio through one void member.
 */
namespace QuavaVan {
    public interface IWeaponAbusee {
        void __n0dd16990a6bfdafcbce408f4(float duration, float ratio);
    }
}
