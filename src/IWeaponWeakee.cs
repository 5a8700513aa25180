namespace QuavaVan {
    /// <summary>
    /// WeakenWeapon takes only a ratio; the weaker's duration is not passed.
    /// </summary>
    public interface IWeaponWeakee {
        void WeakenWeapon(float ratio);
    }
}
