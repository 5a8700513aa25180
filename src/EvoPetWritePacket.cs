/*
 * Writes command 217, whose body is only the one int given; the reply is read by EvoPetReadPacket,
 * command 218.
 */
namespace QuavaVan
{
	/// <summary>
	/// Evolves one pet.
	/// </summary>
	public class EvoPetWritePacket : BaseNormalPacket
	{
		private int param;

		public EvoPetWritePacket(int param) : base(217)
		{
			this.param = param;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.param);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
