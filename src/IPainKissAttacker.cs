namespace QuavaVan {
    /// <summary>
    /// Supplies damage for PainKissAttack; its duration is not a parameter of that call.
    /// </summary>
    public interface IPainKissAttacker {
        float GetPainKissDamage();
        float GetPainKissDuration();
    }
}
