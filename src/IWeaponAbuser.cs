namespace QuavaVan {
    /// <summary>
    /// Source of the duration and ratio passed to IWeaponAbusee.AbuseWeapon.
    /// </summary>
    public interface IWeaponAbuser {
        float GetWeaponAbuseDuration();
        float GetWeaponAbuseRatio();

        // The members above under the names the interactions call.
        float __n616238c9d028757231fda4af() => GetWeaponAbuseDuration();
        float __ncf8435d55f37385edef46d09() => GetWeaponAbuseRatio();
    }
}
