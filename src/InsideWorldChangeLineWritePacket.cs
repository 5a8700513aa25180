namespace QuavaVan
{
	/// <summary>
	/// Changes the world line; the reply has the same command and no body that is read.
	/// </summary>
	public class InsideWorldChangeLineWritePacket : BaseNormalPacket
	{
		private int lineID;

		public InsideWorldChangeLineWritePacket() : base(311)
		{
		}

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
		}
	}
}
