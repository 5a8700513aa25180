namespace QuavaVan
{
	/// <summary>
	/// Uses the egg machine of the tier given (1 low to 4 VIP); the reply has the same command: the
	/// tier, the result, then each drawn item (its id and level).
	/// </summary>
	public class UseEggMachinePacket : BaseNormalPacket
	{
		private byte useTimes;

		private byte retCode;

		private int[] equipIDs;

		private int[] levels;

		public UseEggMachinePacket() : base(63)
		{
		}

		public UseEggMachinePacket(byte useTimes) : base(63)
		{
			this.useTimes = useTimes;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.useTimes);
		}

		public override void toRPacket(ReadStream stream)
		{
			this.useTimes = stream.ReadByte(this.useTimes);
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

		/// <summary>The machine tier the draw was made at, as sent.</summary>
		public byte GetUseTimes()
		{
			return this.useTimes;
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
