namespace QuavaVan {
    /// <summary>
    /// Its three getters map onto the KillExplode arguments in the same order.
    /// </summary>
    public interface IKillExploder {
        float GetExplodeDamage();
        float GetExplodeRadius();
        int GetCount();
    }
}
