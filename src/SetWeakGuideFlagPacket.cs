namespace QuavaVan
{
	/// <summary>
	/// Sets one flag of the weak guide; the reply has the same command.
	/// </summary>
	public class SetWeakGuideFlagPacket : BaseNormalPacket
	{
		private short flag;

		private byte value;

		public SetWeakGuideFlagPacket() : base(149)
		{
		}

		public SetWeakGuideFlagPacket(short flag, byte value) : base(149)
		{
			this.flag = flag;
			this.value = value;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteShort(this.flag);
			stream.WriteByte(this.value);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
