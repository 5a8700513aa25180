namespace QuavaVan {
    /// <summary>
    /// Damage, radius and a count; the count semantics are set by implementers.
    /// </summary>
    public interface IThunderer {
        float GetThunderDamage();
        float GetThunderRadius();
        int GetCount();
    }
}
