/*
 * Declares two parameterless members, each returning a float value to callers.
 */
namespace QuavaVan {
    public interface IPainKissAttacker {
        float __n7e80fcd9a404d52be6cb6a0e();
        float __nb7b0c5dca5a8b7a81780b5e0();
    }
}
