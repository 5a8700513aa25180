namespace QuavaVan {
    /// <summary>
    /// Its values map one-to-one onto the BreakKagami arguments of IKagamiBreakee.
    /// </summary>
    public interface IKagamiBreaker {
        bool CanBreakKagami(ICollision collision);
        float GetKagamiDelay();
        float GetKagamiDamage();
        float GetKagamiRadius();
        IEntity GetKagamiSource();
    }
}
