/*
 * Declares three parameterless members returning floats and one that returns an int.
 */
namespace QuavaVan {
    public interface IWeaponSlower {
        float __n7fac881506fcb40e1779538a();
        float __n8f11b05da785e43e713d0377();
        float __nc7b99f1c681eaad2096f54c0();
        int __n0bccb20c1e6954898629a4af();
    }
}
