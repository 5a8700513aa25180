/*
 * Takes a duration and ratio, reports weakened as a bool, and returns a float given includeBuff.
 */
namespace QuavaVan {
    public interface IWeakee {
        void __n16fdec6a5a7d083d56c1b1c8(float duration, float ratio);
        bool IsWeakened();
        float __ndd6af8bada4675afa01944c6(bool includeBuff);
    }
}
