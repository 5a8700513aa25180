namespace QuavaVan {
    /// <summary>
    /// ApplyKuuhakuPower takes the collision together with the powerer's ratio.
    /// </summary>
    public interface IKuuhakuPoweree {
        void ApplyKuuhakuPower(ICollision collision, float ratio);

        // The members above under the names the interactions call.
        void __n47104c8d0f0d177fb9d0043f(ICollision collision, float ratio) => ApplyKuuhakuPower(collision, ratio);
    }
}
