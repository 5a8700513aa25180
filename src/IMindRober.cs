namespace QuavaVan {
    /// <summary>
    /// Holds a mutable count that callers read and overwrite directly.
    /// </summary>
    public interface IMindRober {
        int GetMindRobCount();
        void SetMindRobCount(int count);

        // The members above under the names the interactions call.
        void SetMindSourceID(int count) => SetMindRobCount(count);
    }
}
