namespace QuavaVan
{
	/// <summary>The states a pet's animator shows: being born, idling, its two skills and its special skill;
	/// each is the state code BasePet's frame steps by (idling is its run state, where the pet follows).</summary>
	public enum PetState
	{
		Birth = BasePet.STATE_BORN,
		Idle = BasePet.STATE_RUN,
		Skill_1 = BasePet.STATE_ATTACK_1,
		Skill_2 = BasePet.STATE_ATTACK_2,
		Skill_SP = BasePet.STATE_SUPER,
	}
}
