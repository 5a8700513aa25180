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
	}
} // namespace QuavaVan
