using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The reply to filling a pet's sync: its result and the pets as they are after it.
	/// </summary>
	public class FullPetSynReadPacket : BaseNormalPacket
	{
		private byte retCode;

		private List<PetItem> pets;

		public FullPetSynReadPacket() : base(214)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.retCode = stream.ReadByte(this.retCode);
			this.pets = SyncPetPackInfoPacket.ReadPets(stream);
		}

		/// <summary>0 when it went through, else the FullPetSynRetType the server answered.</summary>
		public byte GetRetCode()
		{
			return this.retCode;
		}

		public List<PetItem> GetPets()
		{
			return this.pets;
		}
	}
}
