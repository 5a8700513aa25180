namespace QuavaVan
{
    /// <summary>The kinds of task events the level reports to TaskGeneralLogic.</summary>
    public static class TaskType
    {
        public const int LEVEL = 1;
        public const int KILL = 2;
    }
}
