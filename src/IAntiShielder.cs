namespace QuavaVan
{
	/// <summary>
	/// Builds AttackData for a given collision.
	/// </summary>
	public interface IAntiShielder
	{
		float __n0dcf836e8c7001d0faf4a4b2();
		AttackData __nfbc5bc32805d29f815000497(ICollision p0);
	} // interface IAntiShielder
} // namespace QuavaVan
