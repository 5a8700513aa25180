namespace QuavaVan {
    /// <summary>
    /// GetLureResistance with includeBuff set to false excludes buff contributions.
    /// </summary>
    public interface ILureSettee {
        void SetLure(float duration, float ratio);
        float GetLureResistance(bool includeBuff);

        // The members above under the names the interactions call.
        void __n1e663005acad0bb6b5e951ce(float duration, float ratio) => SetLure(duration, ratio);
        float __n31bf9e1978b6a90511a0b7c3(bool includeBuff) => GetLureResistance(includeBuff);
    }
}
