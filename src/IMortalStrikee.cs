/*
 * Receives a float chance and a float ratio through one void member.
 */
namespace QuavaVan {
    public interface IMortalStrikee {
        void __n0d95dedc99951bc847fe9999(float chance, float ratio);
    }
}
