/*
 * Receives one float amount through a single void member with no result.
 */
namespace QuavaVan {
    public interface ISanHealthee {
        void __n0bc113ed7cda3d8c3e1f05e8(float amount);
    }
}
