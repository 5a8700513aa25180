/*
 * Serializes the achievements made in a level as command 309. The packet is only sent, and reading
 * it throws.
 */
namespace QuavaVan
{
	/// <summary>
	/// The achievements made in a level: each id with its progress.
	/// </summary>
	public class InLevelAchievementPacket : BaseNormalPacket
	{
		private short[] ids;

		private int[] values;

		public InLevelAchievementPacket(short[] ids, int[] values) : base(309)
		{
			this.ids = ids;
			this.values = values;
		}

		public override void toSPacket(WriteStream stream)
		{
			// Each array goes out with its own short count in front, ids as shorts, then values as
			// ints: ids {3, 7} with values {10, 20} write 2, 3, 7, 2, 10, 20.
			stream.WriteShort((short)this.ids.Length);
			for (int i = 0; i < this.ids.Length; i++)
				stream.WriteShort(this.ids[i]);
			stream.WriteShort((short)this.values.Length);
			for (int i = 0; i < this.values.Length; i++)
				stream.WriteInt(this.values[i]);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
