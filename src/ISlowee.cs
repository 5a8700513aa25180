/*
 * Takes a duration, ratio and stack count, and returns a float given includeBuff.
 */
namespace QuavaVan {
    public interface ISlowee {
        void __nf1833f8544fdcd7c59e04a15(float duration, float ratio, int stackCount);
        float __nd4ba2394ffbd157c87ffc31a(bool includeBuff);
    }
}
