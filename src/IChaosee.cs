namespace QuavaVan
{
	/// <summary>
	/// Takes a float.
	/// </summary>
	public interface IChaosee
	{
		void __n216aad30ea7f64d1050f8268(float p0);
	} // interface IChaosee
} // namespace QuavaVan
