/*
 * Four parameterless floats, as many as IDeathBlessee's one method takes.
 */
namespace QuavaVan
{
	public interface IDeathBlesser
	{
		float __nc04b5bb1a5b2eb3e9cd48054();
		float __n51b05cecae8a29507731d305();
		float __ne3e334b9572c1ffaa6f92aee();
		float __nd8d49878aeab94df9b338b1d();
	} // interface IDeathBlesser
} // namespace QuavaVan
