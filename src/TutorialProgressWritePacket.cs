/*
 * Sends the tutorial progress reached as command 312; the packet only goes out, so reading one
 * throws.
 */
namespace QuavaVan
{
	/// <summary>
	/// The tutorial progress reached.
	/// </summary>
	public class TutorialProgressWritePacket : BaseNormalPacket
	{
		private int progress;

		public TutorialProgressWritePacket(int progress) : base(312)
		{
			this.progress = progress;
		}

		public override void toSPacket(WriteStream stream)
		{
			// The whole body is one int.
			stream.WriteInt(this.progress);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
