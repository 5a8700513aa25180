/*
 * Receives one float amount through a single void member, returning nothing.
 */
namespace QuavaVan {
    public interface ISanHitee {
        void __n7845cbb5ec4799754c2dc06c(float amount);
    }
}
