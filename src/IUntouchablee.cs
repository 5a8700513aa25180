/*
 * Declares one parameterless float member whose value implementers return on request.
 */
namespace QuavaVan {
    public interface IUntouchablee {
        float __ne2c768157fdf9d0fd11f3de2();
    }
}
