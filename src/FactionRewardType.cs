namespace QuavaVan
{
	/// <summary>
	/// Starts at 1, so 0 matches no member.
	/// </summary>
	public enum FactionRewardType
	{
		adpm = 1,
		adpn = 2,
		adpo = 3,
		adpp = 4,
		// The names callers use, in the order the reward request lists them: the winners' and
		// losers' rank rewards, then their contribution rewards. The score tab shows the
		// contribution rewards, the winner tab the rank rewards.
		WIN_RANK = adpm,
		LOSE_RANK = adpn,
		WIN_CONTRIB = adpo,
		LOSE_CONTRIB = adpp,
		ScoreReward = WIN_CONTRIB,
		WinnerReward = WIN_RANK,
	}
} // namespace QuavaVan
