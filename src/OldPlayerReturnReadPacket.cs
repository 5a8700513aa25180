using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The returning-player event (command 274): its status (0 off, 1 on, 2 ended), then a count and the
	/// ids of the steps the player has taken, as OldPlayerReturnGeneralLogic keeps them.
	/// </summary>
	public class OldPlayerReturnReadPacket : BaseNormalPacket
	{
		private byte activityStatus;

		private List<int> returnStepIDs;

		public OldPlayerReturnReadPacket() : base(274)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.activityStatus = stream.ReadByte(0);
			short count = stream.ReadShort(0);
			this.returnStepIDs = new List<int>();
			for (int i = 0; i < count; i++)
				this.returnStepIDs.Add(stream.ReadInt(0));
		}

		public byte GetActivityStatus()
		{
			return this.activityStatus;
		}

		public List<int> GetReturnStepIds()
		{
			return this.returnStepIDs;
		}
	}
}
