namespace QuavaVan
{
	/// <summary>
	/// Base of every packet: its type, the head fields read back from a received frame, and the body
	/// that each packet writes and reads in one fixed order.
	/// </summary>
	public abstract class BaseNormalPacket
	{
		/// <summary>The packet type, the command number of the head.</summary>
		public short adhh;

		/// <summary>The frame length read from the head of a received packet.</summary>
		public int aept;

		/// <summary>The check value read from the head of a received packet.</summary>
		public long aeqb;

		protected int m_uWorkType;

		protected BaseNormalPacket(int type)
		{
			this.adhh = (short)type;
		}

		public abstract void toSPacket(WriteStream stream);

		public abstract void toRPacket(ReadStream stream);

		/// <summary>
		/// Writes the head with its length and check left zero, then the body; GeneralPackage fills
		/// the length in afterwards and the sender the check.
		/// </summary>
		public void adhi(WriteStream stream)
		{
			stream.WriteShort(0);
			stream.WriteShort(this.adhh);
			stream.WriteInt(this.m_uWorkType);
			stream.WriteInt(ProtocolHead.aeqc);
			stream.WriteLong(0L);
			this.toSPacket(stream);
		}

		public void adhi(ReadStream stream)
		{
			this.aept = (ushort)stream.ReadShort(0);
			this.adhh = stream.ReadShort(0);
			this.m_uWorkType = stream.ReadInt(0);
			stream.ReadInt(0);
			this.aeqb = stream.ReadLong(0L);
			this.toRPacket(stream);
		}
	}
}
