namespace QuavaVan
{
	/// <summary>
	/// Takes the award of one task; the reply has the same command.
	/// </summary>
	public class GetTaskAwardPacket : BaseNormalPacket
	{
		private short taskID;

		public GetTaskAwardPacket() : base(303)
		{
		}

		public GetTaskAwardPacket(short taskID) : base(303)
		{
			this.taskID = taskID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteShort(this.taskID);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
