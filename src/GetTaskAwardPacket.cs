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

		/// <summary>The reply names the id whose award was taken.</summary>
		public override void toRPacket(ReadStream stream)
		{
			this.taskID = stream.ReadShort(0);
		}

		public int GetId()
		{
			return this.taskID;
		}
	}
}
