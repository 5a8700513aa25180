/*
 * Nine level kinds; Normal is zero, so an unset LevelType reads as Normal.
 */
namespace QuavaVan {
    public enum LevelType {
        Normal,
        Elite,
        Boss,
        Infinite,
        WorldBoss,
        PVP,
        Event,
        Tutorial,
        Challenge,
    }
}
