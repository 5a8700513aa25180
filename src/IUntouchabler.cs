namespace QuavaVan {
    /// <summary>
    /// BecomeUntouchable takes no duration; the duration comes from IUntouchablee.
    /// </summary>
    public interface IUntouchabler {
        void BecomeUntouchable();
        float GetUntouchableRatio();
    }
}
