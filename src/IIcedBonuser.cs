namespace QuavaVan
{
	/// <summary>
	/// A float and a collision check.
	/// </summary>
	public interface IIcedBonuser
	{
		float __n845865ec5b63c2631b312794();
		bool __n67df21b268fabeed13b2f2e4(ICollision p0);
	} // interface IIcedBonuser
} // namespace QuavaVan
