namespace QuavaVan
{
	/// <summary>
	/// Takes a collision and supplies a float.
	/// </summary>
	public interface IIceShielder
	{
		void __nbd6e29718aa3b7dd0d1df56c(ICollision p0);
		float __nd4ea3fc5537ce615543ea44f();
	} // interface IIceShielder
} // namespace QuavaVan
