namespace QuavaVan
{
	/// <summary>
	/// The player's data as the server keeps it. No caller reads its body; the alert dialog reads
	/// and clears the two values it leaves for the game: the prefs to rewrite and the id of the
	/// account moved to.
	/// </summary>
	public class GetDataReadPacket : BaseNormalPacket
	{
		public static string NEED_REWRITE_PREFS = string.Empty;

		public static string MIGRATE_UID = string.Empty;

		public GetDataReadPacket() : base(317)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
