namespace QuavaVan {
    /// <summary>
    /// SetInvincible takes the duration an IInvincibler reports; IsInvincible reports the current
    /// state.
    /// </summary>
    public interface IInvinciblee {
        void SetInvincible(float duration);
        bool IsInvincible();

        // The members above under the names the interactions call.
        void __n6e708a45221ae89ebdacccf4(float duration) => SetInvincible(duration);
    }
}
