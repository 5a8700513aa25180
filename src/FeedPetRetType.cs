namespace QuavaVan
{
	/// <summary>
	/// Effect codes from 0 to 5, separate from the result codes below.
	/// </summary>
	public enum FeedPetEffectType
	{
		adol = 0,
		adom = 1,
		adon = 2,
		adoo = 3,
		adop = 4,
		adoq = 5,
	} // enum FeedPetEffectType

	public enum FeedPetRetType
	{
		adog = 0,
		adoh = 1,
		adoi = 2,
		adoj = 3,
		adok = 4,
	} // enum FeedPetRetType
} // namespace QuavaVan
