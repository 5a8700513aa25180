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
		// The power-up animation's bonus labels P001..P005 for codes 1..5; 0 shows none.
		None = adol,
		SmallBonus = adom,
		MediumBonus = adon,
		LargeBonus = adoo,
		HugeBonus = adop,
		SuperBonus = adoq,
		// The kind of feeding the power-up result page plays: exp, sync, skill or ultra skill.
		FeedExp,
		FeedSYN,
		FeedSkill,
		FeedUltraSkill,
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
