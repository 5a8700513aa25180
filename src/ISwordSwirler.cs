/*
 * Declares one parameterless void member and one member that returns a float.
 */
namespace QuavaVan {
    public interface ISwordSwirler {
        void __n5059b0c73676346c7545770b();
        float __n98b725727c05e2017c618fcf();
    }
}
