/*
 * Writes command 221 as the rank kind in one byte, then a short count and each id as an int;
 * FetchRankInfoReadPacket (222) reads the reply.
 */
namespace QuavaVan
{
	/// <summary>
	/// Asks for one kind of rank of the players given.
	/// </summary>
	public class FetchRankInfoWritePacket : BaseNormalPacket
	{
		private RankInfoType type;

		private int[] ids;

		public FetchRankInfoWritePacket(RankInfoType type, int[] ids) : base(221)
		{
			this.type = type;
			this.ids = ids;
		}

		public override void toSPacket(WriteStream stream)
		{
			// The byte cast keeps only the low eight bits of the enum value.
			stream.WriteByte((byte)this.type);
			stream.WriteShort((short)this.ids.Length);
			for (int i = 0; i < this.ids.Length; i++)
				stream.WriteInt(this.ids[i]);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
