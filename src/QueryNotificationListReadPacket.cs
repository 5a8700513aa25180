using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's notifications (command 36): a count, then each notification's id and type, then its
	/// sender, packed index, text and time, in the order of NotificationItemV2's setters.
	/// </summary>
	public class QueryNotificationListReadPacket : BaseNormalPacket
	{
		private List<NotificationItemV2> notifications;

		public QueryNotificationListReadPacket() : base(36)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.notifications = new List<NotificationItemV2>();
			for (int i = 0; i < count; i++)
			{
				int id = stream.ReadInt(0);
				NotificationItemV2 item = new NotificationItemV2(id, stream.ReadByte(0));
				item.SetSenderId(stream.ReadInt(0));
				item.SetPackedIndex(stream.ReadInt(0));
				item.SetText(stream.ReadText());
				item.SetTimestamp(stream.ReadInt(0));
				this.notifications.Add(item);
			}
		}

		public List<NotificationItemV2> GetNotifications()
		{
			return this.notifications;
		}
	}
}
