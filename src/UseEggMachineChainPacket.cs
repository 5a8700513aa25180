namespace QuavaVan
{
	/// <summary>
	/// Uses one chain of the egg machine; the reply has the same command: the type and chain as
	/// sent, the result, then each drawn item (its id and level).
	/// </summary>
	public class UseEggMachineChainPacket : BaseNormalPacket
	{
		private byte type;

		private byte chainID;

		private byte retCode;

		private int[] equipIDs;

		private int[] levels;

		public UseEggMachineChainPacket() : base(160)
		{
		}

		public UseEggMachineChainPacket(byte type, byte chainID) : base(160)
		{
			this.type = type;
			this.chainID = chainID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.type);
			stream.WriteByte(this.chainID);
		}

		public override void toRPacket(ReadStream stream)
		{
			this.type = stream.ReadByte(this.type);
			this.chainID = stream.ReadByte(this.chainID);
			this.retCode = stream.ReadByte(this.retCode);
			short count = stream.ReadShort(0);
			this.equipIDs = new int[count];
			this.levels = new int[count];
			for (int i = 0; i < count; i++)
			{
				this.equipIDs[i] = stream.ReadInt(0);
				this.levels[i] = stream.ReadShort(0);
			}
		}

		public byte GetMachineType()
		{
			return this.type;
		}

		/// <summary>0 when the draw went through.</summary>
		public byte GetRetCode()
		{
			return this.retCode;
		}

		/// <summary>The drawn items' ids, in the order they come out of the machine.</summary>
		public int[] GetEquipIDs()
		{
			return this.equipIDs;
		}

		public int[] GetLevels()
		{
			return this.levels;
		}
	}
}
