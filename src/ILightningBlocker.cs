/*
 * Accepts an ICollision through one void member and separately exposes a float.
 */
namespace QuavaVan {
    public interface ILightningBlocker {
        void __n995f369b6790e697e0b4e94c(ICollision collision);
        float __n1fb3b094d8104b358a60785f();
    }
}
