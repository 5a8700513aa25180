namespace QuavaVan {
    /// <summary>
    /// Has no paired target interface here; a count is supplied alongside the other values.
    /// </summary>
    public interface IWeaponSlower {
        float GetWeaponSlowDuration();
        float GetWeaponSlowRatio();
        float GetWeaponSlowChance();
        int GetWeaponSlowCount();
    }
}
