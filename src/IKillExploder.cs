/*
 * Exposes two float values and one int, each from a parameterless member.
 */
namespace QuavaVan {
    public interface IKillExploder {
        float __n5e24b50a31417174455a31c1();
        float __nc292bfe6d12ec9a0ff845649();
        int __na768f894220cdae2ac798d95();
    }
}
