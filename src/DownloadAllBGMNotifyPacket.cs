namespace QuavaVan
{
	/// <summary>
	/// Tells the server that the download of all music began; it has no body.
	/// </summary>
	public class DownloadAllBGMNotifyPacket : BaseNormalPacket
	{
		public DownloadAllBGMNotifyPacket() : base(307)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
