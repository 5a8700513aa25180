namespace QuavaVan
{
    /// <summary>The kind of progress a level's clear is asked for.</summary>
    public enum ProgressType
    {
        PROGRESS_TYPE_NORMAL = 0,
    }
}
