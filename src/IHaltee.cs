namespace QuavaVan
{
	/// <summary>
	/// Takes a float.
	/// </summary>
	public interface IHaltee
	{
		void __nad406961a6518e07ac4e4003(float p0);
		float __n50cff72c8e550546d661ec23(bool p0);
	} // interface IHaltee
} // namespace QuavaVan
