namespace QuavaVan
{
	/// <summary>
	/// Takes the collision and supplies a float.
	/// </summary>
	public interface IBehitSummoner
	{
		void __nc1d6126f82e0c9693fa673c4(ICollision p0);
		float __nac9e61d54eb6967e212c06aa();
	} // interface IBehitSummoner
} // namespace QuavaVan
