namespace QuavaVan {
    /// <summary>
    /// The target tracks its own count and reports it through GetPainKissCount.
    /// </summary>
    public interface IPainKissAttackee {
        int GetPainKissCount();
        void PainKissAttack(int count, float damage);

        // The members above under the names the interactions call.
        int __n8553b42f632bfb7fa1f436ce() => GetPainKissCount();
        void __n69987d9dbeb0371cd9e95af4(int count, float damage) => PainKissAttack(count, damage);
    }
}
