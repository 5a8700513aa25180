namespace QuavaVan
{
	/// <summary>
	/// Changes the world line.
	/// </summary>
	public class InsideWorldChangeLineWritePacket : BaseNormalPacket
	{
		private int lineID;

		public InsideWorldChangeLineWritePacket(int lineID) : base(311)
		{
			this.lineID = lineID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.lineID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
