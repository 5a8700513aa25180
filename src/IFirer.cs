/*
 * Three parameterless floats and an int, the same int member that IBlackFireBuffer declares.
 */
namespace QuavaVan
{
	public interface IFirer
	{
		float __nb519be874447e0f0a38ee8ec();
		float __n6ba40e04705cb7ccfcaeb378();
		float __nc56cf3565dd36e5ea09e8473();
		int __na768f894220cdae2ac798d95();
	} // interface IFirer
} // namespace QuavaVan
