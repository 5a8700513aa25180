/*
 * Two enums: three exchange result codes starting at 1, and two open states.
 */
namespace QuavaVan
{
	public enum BlackMarketExchangeRetType
	{
		adjg = 1,
		adjh = 2,
		adji = 3,
	} // enum BlackMarketExchangeRetType

	public enum BlackMarketOpenStats
	{
		aduo = 0,
		adup = 1,
	}
} // namespace QuavaVan
