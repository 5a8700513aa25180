namespace QuavaVan {
    /// <summary>
    /// AbuseWeapon takes the duration and ratio an IWeaponAbuser reports.
    /// </summary>
    public interface IWeaponAbusee {
        void AbuseWeapon(float duration, float ratio);
    }
}
