namespace QuavaVan
{
	/// <summary>
	/// An item of a running stage: the item id and the 1-based pattern that places its copies.
	/// </summary>
	public class RunItemInfo
	{
		public int itemID;

		public int patternID;

		public RunItemInfo(int itemID, int patternID)
		{
			this.itemID = itemID;
			this.patternID = patternID;
		}
	}
}
