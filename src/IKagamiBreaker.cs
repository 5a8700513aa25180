/*
 * Takes an ICollision for a bool check and exposes three float values plus one IEntity, each from
 * its own member.
 */
namespace QuavaVan {
    public interface IKagamiBreaker {
        bool __n67df21b268fabeed13b2f2e4(ICollision collision);
        float __n616ce4aa8a5d46a317c452af();
        float __n9a3fbafcc66820020707730a();
        float __nfe5cd61f2088b17ead633ff8();
        IEntity __n52b8ce9529783f5de541b487();
    }
}
