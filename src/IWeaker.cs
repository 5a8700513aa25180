/*
 * Declares three parameterless members, each returning a float to the caller.
 */
namespace QuavaVan {
    public interface IWeaker {
        float __n57589bce2c19b8f1fe68accf();
        float __nae1a37cd03b1a14adcd21616();
        float __nd164c52bd61f51fbc290533b();
    }
}
