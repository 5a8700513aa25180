/*
 * Receives a float duration and a float ratio through one void member.
 */
namespace QuavaVan {
    public interface ILightFieldee {
        void __n54468dbf4fa476a33fda4626(float duration, float ratio);
    }
}
