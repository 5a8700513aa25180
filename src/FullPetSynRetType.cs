namespace QuavaVan
{
	/// <summary>
	/// Four codes from 0 to 3.
	/// </summary>
	public enum FullPetSynRetType
	{
		adqz = 0,
		adra = 1,
		adrb = 2,
		adrc = 3,
	} // enum FullPetSynRetType
} // namespace QuavaVan
