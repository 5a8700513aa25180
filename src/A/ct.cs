/*
 * An enum of six consecutive codes, 0 through 5.
 */
namespace A
{
	internal enum ct
	{
		afaq = 0,
		afar = 1,
		afas = 2,
		afat = 3,
		afau = 4,
		afav = 5,
	}
} // namespace A
