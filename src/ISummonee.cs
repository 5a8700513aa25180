namespace QuavaVan {
    /// <summary>
    /// Summon takes a count, duration and ratio; resistance can include or exclude buffs.
    /// </summary>
    public interface ISummonee {
        void Summon(int count, float duration, float ratio);
        float GetSummonResistance(bool includeBuff);

        // The members above under the names the interactions call.
        void __n63b8c59f34145c43420b9c35(int count, float duration, float ratio) => Summon(count, duration, ratio);
        float __n376992cb6aa2daf180edb573(bool includeBuff) => GetSummonResistance(includeBuff);
    }
}
