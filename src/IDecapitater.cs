/*
 * Two bool queries, a float, and a parameterless void action.
 */
namespace QuavaVan
{
	public interface IDecapitater
	{
		bool __ne16f1596201850fd4a63680b();
		float __n08914aef826f83b4857f8943();
		bool __n1e2eadba7fb98449151906ce();
		void __nb80d00ff2021d295c1d7ac48();
	} // interface IDecapitater
} // namespace QuavaVan
