/*
 * Writes the edited community in a fixed order, two UTF-8 strings then a byte and an int, and
 * throws when asked to read, since it only goes out.
 */
using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// Makes a community (command 106, answered by 107): its name, declaration, join permission and
	/// badge, as the set-up page edits them.
	/// </summary>
	public class CreateCommunityWritePacket : BaseNormalPacket
	{
		private CommunityEditItem community;

		public CreateCommunityWritePacket(CommunityEditItem community) : this(106, community)
		{
		}

		/// <summary>
		/// A subclass can send this same body under its own command number.
		/// </summary>
		protected CreateCommunityWritePacket(int cmdType, CommunityEditItem community) : base(cmdType)
		{
			this.community = community;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteString(ToData(this.community.GetName()));
			stream.WriteString(ToData(this.community.GetDeclaration()));
			stream.WriteByte((byte)this.community.GetPermissionType());
			stream.WriteInt(this.community.GetApplyMID());
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		private static VAR_DATA_STRING ToData(string text)
		{
			// A null name or declaration goes out as a zero-length string rather than failing in
			// GetBytes.
			byte[] bytes = new UTF8Encoding().GetBytes(text ?? string.Empty);
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			data.SetData(bytes, (short)bytes.Length);
			return data;
		}
	}
}
