using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's friends, which the server sends as command 40 after login and whenever the list
	/// changes: a count, then each friend in the order of FriendItemV2's setters.
	/// </summary>
	public class QueryFriendListReadPacket : BaseNormalPacket
	{
		private List<FriendItemV2> friends;

		public QueryFriendListReadPacket() : base(40)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.friends = new List<FriendItemV2>();
			for (int i = 0; i < count; i++)
				this.friends.Add(QueryFriendListReadPacket.ReadFriend(stream));
		}

		public List<FriendItemV2> GetFriends()
		{
			return this.friends;
		}

		/// <summary>
		/// One player as FriendItemV2 holds it: id, stage, last active time, nickname, level, emblem,
		/// favourite flag, score, then a count of equipment slots, each its slot, base id and level.
		/// </summary>
		public static FriendItemV2 ReadFriend(ReadStream stream)
		{
			FriendItemV2 friend = new FriendItemV2(stream.ReadInt(0));
			// The reply carries no comment (the detail dialog's leader line): none, not a null the dialog reads.
			friend.SetComment(string.Empty);
			friend.SetStage(stream.ReadInt(0));
			friend.SetLastActiveTime(stream.ReadInt(0));
			friend.SetNickname(stream.ReadText());
			friend.SetLevel(stream.ReadInt(0));
			friend.SetEmblemId(stream.ReadInt(0));
			friend.SetIsFavorite(stream.ReadByte(0) != 0);
			friend.SetScore(stream.ReadInt(0));
			byte slots = stream.ReadByte(0);
			for (int i = 0; i < slots; i++)
			{
				byte slot = stream.ReadByte(0);
				int baseID = stream.ReadInt(0);
				friend.SetEquipmentSlot(slot, baseID, stream.ReadInt(0));
			}
			return friend;
		}
	}
}
