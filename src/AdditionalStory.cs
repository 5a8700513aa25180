namespace QuavaVan
{
	/// <summary>
	/// A value type, so copies are independent. The PetItem and string fields still point to shared
	/// objects.
	/// </summary>
	public struct AdditionalStoryPlayerInfo
	{
		public int adsi;
		public short adsj;
		public byte adsk;
		public int adsl;
		public int adsm;
		public int adsn;
		public short adso;
		public short adsp;
		public short adsq;
		public PetItem adsr;
		public string adss;
		public string adst;
	} // struct AdditionalStoryPlayerInfo

	/// <summary>
	/// Starts at 0, so a default value equals adrx.
	/// </summary>
	public enum AdditionalStoryType
	{
		adrx = 0,
		adry = 1,
		adrz = 2,
		// The store that the haunted house's coins buy from (exchange place 3).
		ARCADE_STORE = adry,
		// The haunted house's own story, whose coins that store takes (exchange tab 3).
		HauntedHouse = adry,
		// The run-run-run story, listed on the map before the haunted house.
		RunRunRun = adrx,
	}
} // namespace QuavaVan
