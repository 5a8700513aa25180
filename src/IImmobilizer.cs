/*
 * Two floats, a bool test on a float, and an IEntity.
 */
namespace QuavaVan
{
	public interface IImmobilizer
	{
		float __nf54b6bd467e5893e66a69e5e();
		float __n3e6b344042971bc7334681df();
		bool __nd68f7bf845d67f3870c38017(float p0);
		IEntity __n52b8ce9529783f5de541b487();
	} // interface IImmobilizer
} // namespace QuavaVan
