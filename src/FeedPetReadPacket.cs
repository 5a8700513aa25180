using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The reply to feeding a pet: its result, the bonus the feeding rolled (FeedPetEffectType 0 to
	/// 5) and its value, and the pets as they are after it.
	/// </summary>
	public class FeedPetReadPacket : BaseNormalPacket
	{
		private byte retCode;

		private FeedPetEffectType effectType;

		private int effectValue;

		private List<PetItem> pets;

		public FeedPetReadPacket() : base(216)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.retCode = stream.ReadByte(this.retCode);
			this.effectType = (FeedPetEffectType)stream.ReadByte((byte)0);
			this.effectValue = stream.ReadInt(this.effectValue);
			this.pets = SyncPetPackInfoPacket.ReadPets(stream);
		}

		/// <summary>0 when it went through, else the FeedPetRetType the server answered.</summary>
		public byte GetRetCode()
		{
			return this.retCode;
		}

		public FeedPetEffectType GetEffectType()
		{
			return this.effectType;
		}

		public int GetEffectValue()
		{
			return this.effectValue;
		}

		public List<PetItem> GetPets()
		{
			return this.pets;
		}
	}
}
