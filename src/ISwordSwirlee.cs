namespace QuavaVan {
    /// <summary>
    /// Target side; reports the damage value.
    /// </summary>
    public interface ISwordSwirlee {
        float GetSwordSwirlDamage();
    }
}
