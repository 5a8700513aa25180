namespace QuavaVan {
    /// <summary>
    /// Source of the duration handed to IInvinciblee.SetInvincible.
    /// </summary>
    public interface IInvincibler {
        float GetInvincibleDuration();

        // The members above under the names the interactions call.
        float __nd8f7d74ec3a8f99d48818dd8() => GetInvincibleDuration();
    }
}
