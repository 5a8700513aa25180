/*
 * Exposes two parameterless members, each returning a float, for implementers to supply.
 */
namespace QuavaVan {
    public interface IIncubatorer {
        float __n2bc88c94aea0ca2beb655111();
        float __n7a45afc107896daa762b4939();
    }
}
