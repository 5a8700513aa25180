/*
 * Four members: an int from an int, then an int, a bool and a float.
 */
namespace QuavaVan
{
	public interface IController
	{
		int __nbd4fc42a21f1f860a1030e6e(int p0);
		int __nca358758f6d27e6cf4527293();
		bool __n452ba1ddef80246c48be7690();
		float __ne77b9a9ae9e30b0dbdb6f510();
	} // interface IController
} // namespace QuavaVan
