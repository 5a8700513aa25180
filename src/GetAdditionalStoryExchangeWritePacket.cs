namespace QuavaVan
{
	/// <summary>
	/// Exchanges the item at one index of an additional story's store.
	/// </summary>
	public class GetAdditionalStoryExchangeWritePacket : BaseNormalPacket
	{
		private AdditionalStoryType storyType;

		private int index;

		public GetAdditionalStoryExchangeWritePacket(AdditionalStoryType storyType, int index) : base(316)
		{
			this.storyType = storyType;
			this.index = index;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte((byte)this.storyType);
			stream.WriteInt(this.index);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
