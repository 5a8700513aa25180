namespace QuavaVan
{
	/// <summary>
	/// Takes two floats.
	/// </summary>
	public interface IImmunityLovee
	{
		void __n34d9ef9208d1b26bc3c7c614(float p0, float p1);
	} // interface IImmunityLovee
} // namespace QuavaVan
