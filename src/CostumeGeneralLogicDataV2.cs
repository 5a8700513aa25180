/*
 * An empty class with only a default constructor; it holds no data.
 */
namespace QuavaVan
{
	public class CostumeGeneralLogicDataV2
	{
		public CostumeGeneralLogicDataV2()
		{
		}
	}
}
