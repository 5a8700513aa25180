/*
 * Declares three parameterless members, each returning a float for the implementer.
 */
namespace QuavaVan {
    public interface ILureSetter {
        float __n48986d85f8c0a0601ef7c44a();
        float __n662bb6846ad57116d123d130();
        float __n9bc23741223ce09509d6bc0f();
    }
}
