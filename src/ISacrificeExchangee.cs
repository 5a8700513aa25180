namespace QuavaVan {
    /// <summary>
    /// SacrificeExchange receives only the collision; no amount is passed.
    /// </summary>
    public interface ISacrificeExchangee {
        void SacrificeExchange(ICollision collision);

        // The members above under the names the interactions call.
        void __n226a3b139e7a2a44e03394f9(ICollision collision) => SacrificeExchange(collision);
    }
}
