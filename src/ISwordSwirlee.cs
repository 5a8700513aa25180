/*
 * Declares one parameterless member returning a float for implementers to supply.
 */
namespace QuavaVan {
    public interface ISwordSwirlee {
        float __n575c6426fbb4ffcb5b4dc32f();
    }
}
