/*
 * Takes an ICollision with AttackData for a bool result, exposes a float and a bool, and has one
 * void member.
 */
namespace QuavaVan {
    public interface IRatioAttackee {
        bool __nccbc7e295b64b8522d1a9776(ICollision collision, AttackData attackData);
        float __nd243d708714f4b44c7bcd4db();
        bool __n9b72cde5046c103643401df8();
        void __nd7fc808ff16cc2c88d1d4116();
    }
}
