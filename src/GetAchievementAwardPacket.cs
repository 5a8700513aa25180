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

		/// <summary>The reply names the id whose award was taken.</summary>
		public override void toRPacket(ReadStream stream)
		{
			this.achievementID = stream.ReadShort(0);
		}

		public int GetId()
		{
			return this.achievementID;
		}
	}
}
