/*
 * Receives a float duration and a float ratio through one void member.
 */
namespace QuavaVan {
    public interface IStimulatee {
        void __n101e92e312f838d36a0367f8(float duration, float ratio);
    }
}
