namespace QuavaVan
{
	/// <summary>
	/// The answer to an emblem equipped (command 208): its result, 0 when done, and the emblem's id, as
	/// SetEquipedEmblemWritePacket named it.
	/// </summary>
	public class SetEquipedEmblemReadPacket : BaseNormalPacket
	{
		private byte result;

		private int emblemID;

		public SetEquipedEmblemReadPacket() : base(208)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.ReadByte(0);
			this.emblemID = stream.ReadInt(0);
		}

		public byte GetResult()
		{
			return this.result;
		}

		public int GetEmblemId()
		{
			return this.emblemID;
		}
	}
}
