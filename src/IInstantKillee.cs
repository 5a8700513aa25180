/*
 * Implementers report one float, their instant kill resistance, on request.
 */
namespace QuavaVan {
    public interface IInstantKillee {
        float GetInstantKillResistance();
    }
}
