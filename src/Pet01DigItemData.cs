/*
 * Pairs an item id with its relative weight for weighted picks.
 */
namespace QuavaVan
{
	public class Pet01DigItemData
	{
		public const int rzx = -1;
		public int rzy;
		public float rzz;

		public Pet01DigItemData(int itemId, float weight)
		{
			rzy = itemId;
			rzz = weight;
		}
	}
}
