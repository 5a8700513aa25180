namespace QuavaVan {
    /// <summary>
    /// The duration is reported but is not an argument of WeakenWeapon.
    /// </summary>
    public interface IWeaponWeaker {
        float GetWeaponWeakRatio();
        float GetWeaponWeakDuration();

        // The members above under the names the interactions call.
        float __nc66ad816d403836c4ff26046() => GetWeaponWeakRatio();
        float __ne5ac1aa9730d7514b541895e() => GetWeaponWeakDuration();
    }
}
