namespace QuavaVan
{
	/// <summary>
	/// A pet chip as an item of the player's equipment. The chip's count is kept as its level (as
	/// EquipmentMetaBase keeps every count), and petValue is the id of the pet it is fitted to, 0 when
	/// it is free.
	/// </summary>
	public class PetChipMeta : EquipmentMetaBase
	{
		/// <summary>A chip's unique id holds its base id in its last four digits.</summary>
		private const int BASE_ID_RANGE = 10000;

		private SafeInt petValue;

		/// <summary>A chip's own id is the one its base id names (GetPetIDByMID), as a pet's is.</summary>
		public PetChipMeta(int id, int count, int petValue)
			: base(id, count, gid: GetPetIDByMID(id))
		{
			this.petValue = new SafeInt(petValue);
		}

		public PetChipMeta(PetChipItem item)
			: this(item.GetChipID(), item.GetChipCount(), 0)
		{
		}

		public static int BaseIDSplit(long uniqueId)
		{
			return (int)(uniqueId % BASE_ID_RANGE);
		}

		/// <summary>The equipment id of the chips of the given base id.</summary>
		public static int GetPetIDByMID(int baseId)
		{
			return baseId;
		}

		/// <summary>How many of the chip the player holds: the count itself, 0 for a chip not held (GetLevel
		/// reads a level, never below 1).</summary>
		public int GetPetID()
		{
			return level.value;
		}

		/// <summary>The id of the pet the chip is fitted to, 0 when it is free.</summary>
		public int GetPetLevel()
		{
			return petValue.value;
		}

		/// <summary>1 when the chip is fitted to a pet, else 0.</summary>
		public int yru()
		{
			return petValue.value != 0 ? 1 : 0;
		}

		/// <summary>The chip's count and pet id as shown in texts.</summary>
		public string yrs() { return GetLevel().ToString(); }
		public string yrt() { return GetLevel().ToString(); }
		public string aqau() { return petValue.value.ToString(); }
	}
}
