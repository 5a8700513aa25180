/*
 * Carries one played level's statistics as public fields that the constructor fills in one step,
 * each argument stored as given with no check or conversion.
 */
namespace QuavaVan
{
	/// <summary>
	/// The statistics of one played level that the collector packs for the finish packet.
	/// </summary>
	public class LevelDataCollect
	{
		public int dstHalf;

		public int dstFull;

		public int battleCount;

		public short[] energyConsumed;

		public short[] maxBurstByPlayers;

		public int[] avatarHurtLocations;

		public short[] avatarHurtCounts;

		public int[] avatarHealLocations;

		public short[] avatarHealCounts;

		public int totalDamage;

		public int totalHeal;

		public int healCount;

		public int maxHeal;

		public int maxAvatarSkillCD;

		public LevelDataCollect(int dstHalf, int dstFull, int battleCount, short[] energyConsumed, short[] maxBurstByPlayers, int[] avatarHurtLocations, short[] avatarHurtCounts, int[] avatarHealLocations, short[] avatarHealCounts, int totalDamage, int totalHeal, int healCount, int maxHeal, int maxAvatarSkillCD)
		{
			// No argument is validated, so null arrays pass through and surface only when a reader
			// uses them.
			this.dstHalf = dstHalf;
			this.dstFull = dstFull;
			this.battleCount = battleCount;
			// The arrays are kept by reference, not copied, so a change the caller makes to one
			// after construction shows up here too.
			this.energyConsumed = energyConsumed;
			this.maxBurstByPlayers = maxBurstByPlayers;
			this.avatarHurtLocations = avatarHurtLocations;
			this.avatarHurtCounts = avatarHurtCounts;
			this.avatarHealLocations = avatarHealLocations;
			this.avatarHealCounts = avatarHealCounts;
			this.totalDamage = totalDamage;
			this.totalHeal = totalHeal;
			this.healCount = healCount;
			this.maxHeal = maxHeal;
			this.maxAvatarSkillCD = maxAvatarSkillCD;
		}
	}
}
