using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The players the player has blocked (command 28): a count, then their ids.
	/// </summary>
	public class BlackListReadPacket : BaseNormalPacket
	{
		private List<int> playerIDs;

		public BlackListReadPacket() : base(28)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.playerIDs = new List<int>();
			for (int i = 0; i < count; i++)
				this.playerIDs.Add(stream.ReadInt(0));
		}

		public List<int> GetPlayerIds()
		{
			return this.playerIDs;
		}
	}
}
