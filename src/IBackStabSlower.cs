/*
 * One bool and three float members, none taking parameters.
 */
namespace QuavaVan
{
	public interface IBackStabSlower
	{
		bool __nfd43c46a32827174ded67c66();
		float __n5ed9f33e4b004682e03bed14();
		float __nbc5959f43bc6e47175374b67();
		float __n678feb3f747a2d2f550e9442();
	} // interface IBackStabSlower
} // namespace QuavaVan
