namespace QuavaVan
{
	/// <summary>The states a pet's animator shows: being born, idling, its two skills and its special skill.</summary>
	public enum PetState
	{
		Birth,
		Idle,
		Skill_1,
		Skill_2,
		Skill_SP,
	}
}
