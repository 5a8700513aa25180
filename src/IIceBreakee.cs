namespace QuavaVan
{
	/// <summary>
	/// Takes the collision with attack data, and has a flag.
	/// </summary>
	public interface IIceBreakee
	{
		void __n5c6037e17112ad2502ced33a(ICollision p0, AttackData p1);
		bool __n988af319139bfea146ca2abd();
	} // interface IIceBreakee
} // namespace QuavaVan
