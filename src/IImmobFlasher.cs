/*
 * Two floats, a bool, a parameterless action, and the IEntity member that IEntity and IBleeder
 * also declare.
 */
namespace QuavaVan
{
	public interface IImmobFlasher
	{
		float __na12871fee210fb8619291eae();
		float __nf94d7226f46fe9ddfec9f135();
		bool __n4e354948009000152409650b();
		void __n4a095b18e3bbcbddb68389e0();
		IEntity __n52b8ce9529783f5de541b487();
	} // interface IImmobFlasher
} // namespace QuavaVan
