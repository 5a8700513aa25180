/*
 * Declares one parameterless member returning a float for implementers to provide.
 */
namespace QuavaVan {
    public interface ITransformer {
        float __n26c02866b1827f1ba1448496();
    }
}
