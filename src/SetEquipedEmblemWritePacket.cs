/*
 * Builds the request that equips an emblem (command 207): the emblem's id as one int.
 * SetEquipedEmblemReadPacket (command 208) carries the answer.
 */
namespace QuavaVan
{
	/// <summary>
	/// Equips one emblem.
	/// </summary>
	public class SetEquipedEmblemWritePacket : BaseNormalPacket
	{
		private int emblemID;

		public SetEquipedEmblemWritePacket(int emblemID) : base(207)
		{
			this.emblemID = emblemID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.emblemID);
		}

		/// <summary>
		/// Send-only, so reading one throws.
		/// </summary>
		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
