/*
 * Performs a sacrifice exchange for the given ICollision, returning no result.
 */
namespace QuavaVan {
    public interface ISacrificeExchangee {
        void SacrificeExchange(ICollision collision);
    }
}
