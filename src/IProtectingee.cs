namespace QuavaVan {
    /// <summary>
    /// Protect takes the duration and ratio an IProtectinger reports.
    /// </summary>
    public interface IProtectingee {
        void Protect(float duration, float ratio);
        bool IsProtected();
    }
}
