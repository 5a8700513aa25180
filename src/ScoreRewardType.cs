namespace QuavaVan {
    /// <summary>
    /// Starts at 1; default(ScoreRewardType) is an unnamed 0.
    /// </summary>
    public enum ScoreRewardType {
        Daily = 1,
        Weekly,
        Monthly,
        Level,
        Arena,
        Event,
        Achievement,
        // The stories' and events' own score rewards, as the rank reward rows take them.
        InsideStory,
        RunRunRun,
        FactionBattle,
        Carnival,
        WorldBoss,
        Manjuu,
    }
}
