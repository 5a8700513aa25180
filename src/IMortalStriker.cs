/*
 * Supplies the float chance and the float ratio of a mortal strike.
 */
namespace QuavaVan {
    public interface IMortalStriker {
        float GetMortalStrikeChance();
        float GetMortalStrikeRatio();
    }
}
