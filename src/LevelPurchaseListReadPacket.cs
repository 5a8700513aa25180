using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The levels that may be bought: for each, its entity id, enter point, hard and soft coin
	/// prices and the VIP level it needs.
	/// </summary>
	public class LevelPurchaseListReadPacket : BaseNormalPacket
	{
		private List<CanBePurchasedLevelMeta> canBePurchasedLevels;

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
			this.canBePurchasedLevels = new List<CanBePurchasedLevelMeta>();
			for (int i = 0; i < count; i++)
				this.canBePurchasedLevels.Add(new CanBePurchasedLevelMeta(stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0)));
		}

		public List<CanBePurchasedLevelMeta> GetCanBePurchasedLevels()
		{
			return this.canBePurchasedLevels;
		}
	}
}
