/*
 * Receives command 268 only, since writing throws. Five ints are read in a fixed order into fields
 * that the getters hand back, with battle and spawn point narrowed to short.
 */
namespace QuavaVan
{
	/// <summary>
	/// The purchased level to enter: its battle, spawn point, the times left and the step reached of
	/// all steps.
	/// </summary>
	public class LevelPurchaseStageReadPacket : BaseNormalPacket
	{
		private int battleId;

		private int spawnPoint;

		private int remainTimes;

		private int currentStep;

		private int totalStep;

		public LevelPurchaseStageReadPacket() : base(268)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// The read order must match the server's byte order; a swapped pair would mix up the
		/// values.
		/// </summary>
		public override void toRPacket(ReadStream stream)
		{
			this.battleId = stream.ReadInt(this.battleId);
			this.spawnPoint = stream.ReadInt(this.spawnPoint);
			this.remainTimes = stream.ReadInt(this.remainTimes);
			this.currentStep = stream.ReadInt(this.currentStep);
			this.totalStep = stream.ReadInt(this.totalStep);
		}

		/// <summary>
		/// The cast keeps only the low 16 bits, so 70000 comes back as 4464.
		/// </summary>
		public short GetBattleId()
		{
			return (short)this.battleId;
		}

		public short GetSpawnPoint()
		{
			return (short)this.spawnPoint;
		}

		public int GetRemainTimes()
		{
			return this.remainTimes;
		}

		public int GetCurrentStep()
		{
			return this.currentStep;
		}

		public int GetTotalStep()
		{
			return this.totalStep;
		}
	}
}
