namespace QuavaVan {
    /// <summary>
    /// Active is 0, the default.
    /// </summary>
    public enum PetUltraSkillType {
        Active,
        Passive,
    }
}
