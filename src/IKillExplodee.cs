namespace QuavaVan {
    /// <summary>
    /// KillExplode takes the damage, radius and count an IKillExploder reports.
    /// </summary>
    public interface IKillExplodee {
        void KillExplode(float damage, float radius, int count);

        // The members above under the names the interactions call.
        void __n781460f019e0c639245bc12d(float damage, float radius, int count) => KillExplode(damage, radius, count);
    }
}
