namespace QuavaVan {
    /// <summary>
    /// Starts at 1, so 0 is no named member.
    /// </summary>
    public enum RankInfoType {
        Level = 1,
        Power,
        Arena,
        Friend,
        Guild,
        Event,
        // The boards the reward and rank pages ask the server for.
        REWARD_INFO,
        BattleRank,
        RunRunRun,
        rank,
        WorldBossRewardList,
    }
}
