namespace QuavaVan
{
	/// <summary>
	/// Builds attack data and checks a collision.
	/// </summary>
	public interface IIceBreaker
	{
		AttackData __n56b0b5c83946730ecf5ab1ec(ICollision p0);
		bool __n67df21b268fabeed13b2f2e4(ICollision p0);
	} // interface IIceBreaker
} // namespace QuavaVan
