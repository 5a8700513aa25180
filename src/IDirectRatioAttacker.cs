/*
 * A bool test on an ICollision and two parameterless floats.
 */
namespace QuavaVan
{
	public interface IDirectRatioAttacker
	{
		bool __na37473f76d4814e67eb34285(ICollision p0);
		float __n43f49fdc2a29a7892a8ecf82();
		float __ncbc2e44043c8b5adad4fc1a9();
	} // interface IDirectRatioAttacker
} // namespace QuavaVan
