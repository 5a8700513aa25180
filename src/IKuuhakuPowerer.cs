/*
 * Declares two parameterless members, each returning a float, for implementers.
 */
namespace QuavaVan {
    public interface IKuuhakuPowerer {
        float __n119ff5c74427f49a44cb3fac();
        float __nab2491c3b754d3ba49e93fb0();
    }
}
