using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The community chat's history (command 156): a count, then each message as the community chat
	/// message reads one (the sayer's id, then the message with its time stamp).
	/// </summary>
	public class SyncCommunityHistoryChatReadPacket : BaseNormalPacket
	{
		private List<int> yids;

		private List<string> messages;

		public SyncCommunityHistoryChatReadPacket() : base(156)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.yids = new List<int>();
			this.messages = new List<string>();
			for (int i = 0; i < count; i++)
			{
				this.yids.Add(stream.ReadInt(0));
				this.messages.Add(stream.ReadText());
			}
		}

		public List<int> GetYIDs()
		{
			return this.yids;
		}

		public List<string> GetMessages()
		{
			return this.messages;
		}
	}
}
