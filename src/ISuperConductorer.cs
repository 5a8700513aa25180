/*
 * Declares a single parameterless void member and nothing else for implementers.
 */
namespace QuavaVan {
    public interface ISuperConductorer {
        void __nff195b3d9f51c9bacaeff317();
    }
}
