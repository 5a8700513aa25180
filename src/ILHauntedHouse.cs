namespace QuavaVan {
    /// <summary>
    /// Exposes its SanManager, whether sanity is in play, and the two haunt events that the SanManager
    /// starts (each brings out a ghost).
    /// </summary>
    public interface ILHauntedHouse {
        SanManager __nf54b6bd467e5893e66a69e5e();
        void __n3e6b344042971bc7334681df();
        void __nd68f7bf845d67f3870c38017();
        bool __n662bb6846ad57116d123d130();
    }
}
