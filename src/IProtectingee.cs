/*
 * Takes a float duration and ratio through one member and reports protection as a bool.
 */
namespace QuavaVan {
    public interface IProtectingee {
        void __na784a056866de4b77e188393(float duration, float ratio);
        bool IsProtected();
    }
}
