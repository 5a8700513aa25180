/*
 * Declares one parameterless void member and one member returning a float value.
 */
namespace QuavaVan {
    public interface IUntouchabler {
        void __nef1708e06b58a105cc216557();
        float __n1e25235fe1b652a304ba64ec();
    }
}
