namespace QuavaVan
{
	/// <summary>
	/// Changes the player's community's settings (command 123, answered by 124): its name,
	/// declaration, join permission and badge, written as a community is made.
	/// </summary>
	public class SetupCommunityWritePacket : CreateCommunityWritePacket
	{
		public SetupCommunityWritePacket(CommunityEditItem community) : base(123, community)
		{
		}
	}
}
