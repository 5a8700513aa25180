/*
 * Exposes two float values and one int, each from a parameterless member.
 */
namespace QuavaVan {
    public interface IThunderer {
        float __n8e15300c2135fcc9ce567a25();
        float __nf918ca3d6b45b2043d35560a();
        int __na768f894220cdae2ac798d95();
    }
}
