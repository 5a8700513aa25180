/*
 * Checks a float chance for a bool, exposes a second bool, an int and two floats, and accepts an
 * ISummonee.
 */
namespace QuavaVan {
    public interface ISummoner {
        bool __n18950c8fb8da7e567b5db7cd(float chance);
        bool __n433b4a8a8f6146424ec91f28();
        int __na768f894220cdae2ac798d95();
        float __n0c296b7a09a3625de8b2f018();
        float __n2981239c2245de27d531e29c();
        void __n488dd18b3472bf98987028cf(ISummonee summonee);
    }
}
