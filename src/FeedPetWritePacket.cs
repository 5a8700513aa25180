/*
 * Writes command 215 as the pet's GUID, then a short count and each item id as an int; reading
 * throws, and FeedPetReadPacket (216) reads the reply.
 */
namespace QuavaVan
{
	/// <summary>
	/// Feeds one pet with the items given.
	/// </summary>
	public class FeedPetWritePacket : BaseNormalPacket
	{
		private int petGUID;

		private int[] itemIDs;

		public FeedPetWritePacket(int petGUID, int[] itemIDs) : base(215)
		{
			this.petGUID = petGUID;
			this.itemIDs = itemIDs;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.petGUID);
			// The count goes out as a short, followed by exactly that many ints.
			stream.WriteShort((short)this.itemIDs.Length);
			for (int i = 0; i < this.itemIDs.Length; i++)
				stream.WriteInt(this.itemIDs[i]);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
