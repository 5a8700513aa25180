/*
 * Declares three parameterless members that each return a float value.
 */
namespace QuavaVan {
    public interface IImmunityLover {
        float __n7a53cc5deb60512f3dacacc7();
        float __na352b1a99ea9f8e7a2db9014();
        float __nb7586d310e5efb1b7d10a917();
    }
}
