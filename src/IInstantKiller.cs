/*
 * Declares one parameterless member returning a float for implementers to provide.
 */
namespace QuavaVan {
    public interface IInstantKiller {
        float __n9eef1d31f476d5414aeb8817();
    }
}
