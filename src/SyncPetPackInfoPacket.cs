using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The server's sync of the pet bag: whether it is the whole bag or only the changes, the pets
	/// (as PetItem reads them) and the pet chips (id and count).
	/// </summary>
	public class SyncPetPackInfoPacket : BaseNormalPacket
	{
		private PetPackSyncType syncType;

		private List<PetItem> pets;

		private List<PetChipItem> chips;

		public SyncPetPackInfoPacket() : base(210)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.syncType = (PetPackSyncType)stream.ReadByte((byte)0);
			this.pets = SyncPetPackInfoPacket.ReadPets(stream);
			short count = stream.ReadShort(0);
			this.chips = new List<PetChipItem>();
			for (int i = 0; i < count; i++)
				this.chips.Add(new PetChipItem(stream.ReadInt(0), stream.ReadInt(0)));
		}

		/// <summary>A count, then that many pets; the pet replies carry the pets they changed so.</summary>
		internal static List<PetItem> ReadPets(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			List<PetItem> list = new List<PetItem>();
			for (int i = 0; i < count; i++)
				list.Add(PetItem.fromReadStream(stream));
			return list;
		}

		public PetPackSyncType GetSyncType()
		{
			return this.syncType;
		}

		public List<PetItem> GetPets()
		{
			return this.pets;
		}

		public List<PetChipItem> GetChips()
		{
			return this.chips;
		}
	}
}
