namespace QuavaVan
{
	/// <summary>
	/// A single float.
	/// </summary>
	public interface IIceShieldee
	{
		float __n75046585de3d1d05fdf793a3();
	} // interface IIceShieldee
} // namespace QuavaVan
