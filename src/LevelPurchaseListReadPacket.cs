using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The ids of the levels that may be bought.
	/// </summary>
	public class LevelPurchaseListReadPacket : BaseNormalPacket
	{
		private List<int> canBePurchasedLevels;

		public LevelPurchaseListReadPacket() : base(270)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.canBePurchasedLevels = new List<int>();
			for (int i = 0; i < count; i++)
				this.canBePurchasedLevels.Add(stream.ReadInt(0));
		}

		public List<int> GetCanBePurchasedLevels()
		{
			return this.canBePurchasedLevels;
		}
	}
}
