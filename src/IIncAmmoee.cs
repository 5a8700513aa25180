/*
 * Receives a single float ratio through one void member, returning nothing.
 */
namespace QuavaVan {
    public interface IIncAmmoee {
        void __n730cf5cef8fe9097fe1f450c(float ratio);
    }
}
