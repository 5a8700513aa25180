/*
 * Three exchange states, numbered 0 to 2 in declaration order.
 */
namespace QuavaVan
{
	public enum ExchangeStatus
	{
		adsa = 0,
		adsb = 1,
		adsc = 2,
	}
} // namespace QuavaVan
