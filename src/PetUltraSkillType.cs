namespace QuavaVan {
    /// <summary>
    /// Active is 0, the default.
    /// </summary>
    public enum PetUltraSkillType {
        Active,
        Passive,
        // The kinds the pet and explorer logic name: a general's ultra skill, whose first normal
        // slot is its battery count, and one that raises chip drops.
        GENERAL,
        CHIP_DROP_UP,
    }
}
