namespace QuavaVan {
    /// <summary>
    /// Its chance and ratio map onto MortalStrike(chance, ratio) in order.
    /// </summary>
    public interface IMortalStriker {
        float GetMortalStrikeChance();
        float GetMortalStrikeRatio();

        // The members above under the names the interactions call.
        float __n6bd92ceb13f2f8646af0b964() => GetMortalStrikeChance();
        float __n66806e6bfd5c3974eb85ebbb() => GetMortalStrikeRatio();
    }
}
