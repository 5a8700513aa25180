/*
 * Sends command 99, whose body is one int: the difficulty passed to the constructor.
 */
namespace QuavaVan
{
	/// <summary>
	/// Takes the stage bonus of one difficulty.
	/// </summary>
	public class SyncStageBonusWritePacket : BaseNormalPacket
	{
		private int difficulty;

		public SyncStageBonusWritePacket(int difficulty) : base(99)
		{
			this.difficulty = difficulty;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.difficulty);
		}

		public override void toRPacket(ReadStream stream)
		{
			// This packet only goes out, so reading one is an invalid state.
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
