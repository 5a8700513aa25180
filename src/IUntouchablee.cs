namespace QuavaVan {
    /// <summary>
    /// Here the duration lives on the target side, unlike most pairs.
    /// </summary>
    public interface IUntouchablee {
        float GetUntouchableDuration();
    }
}
