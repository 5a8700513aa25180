namespace QuavaVan {
    /// <summary>
    /// Holds a mutable count that callers read and overwrite directly.
    /// </summary>
    public interface IMindRober {
        int GetMindRobCount();
        void SetMindRobCount(int count);
    }
}
