/*
 * Reports one bool state and accepts a float duration with a canBreak flag.
 */
namespace QuavaVan {
    public interface IImprisonee {
        bool __nd2b626dae0c97499d0cc2bdc();
        void __n57a811f1ed181bb2fd2786c1(float duration, bool canBreak);
    }
}
