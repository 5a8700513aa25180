namespace QuavaVan {
    /// <summary>
    /// Holds a mutable count that callers read and overwrite directly.
    /// </summary>
    public interface IMindRober {
        int GetMindRobCount();
        void SetMindRobCount(int count);

        // The members above under the names the interactions call.
        int __ncc3b39181a7b3677e834cc35() => GetMindRobCount();
        void __n86cf384458ee22739ac999ee(int count) => SetMindRobCount(count);
        void SetMindSourceID(int count) => SetMindRobCount(count);
    }
}
