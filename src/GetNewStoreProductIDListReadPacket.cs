namespace QuavaVan
{
	/// <summary>
	/// The store's products when the server changes them, read as GetStoreProductIDListReadPacket
	/// reads them.
	/// </summary>
	public class GetNewStoreProductIDListReadPacket : GetStoreProductIDListReadPacket
	{
		public GetNewStoreProductIDListReadPacket() : base(265)
		{
		}
	}
}
