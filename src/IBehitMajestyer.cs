namespace QuavaVan
{
	/// <summary>
	/// A single float.
	/// </summary>
	public interface IBehitMajestyer
	{
		float __n6d7b54f0ec7443b5090dc85a();
	} // interface IBehitMajestyer
} // namespace QuavaVan
