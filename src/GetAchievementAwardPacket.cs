namespace QuavaVan
{
	/// <summary>
	/// Takes the award of one achievement; the reply has the same command.
	/// </summary>
	public class GetAchievementAwardPacket : BaseNormalPacket
	{
		private short achievementID;

		public GetAchievementAwardPacket() : base(302)
		{
		}

		public GetAchievementAwardPacket(short achievementID) : base(302)
		{
			this.achievementID = achievementID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteShort(this.achievementID);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
