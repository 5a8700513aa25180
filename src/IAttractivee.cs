namespace QuavaVan
{
	/// <summary>
	/// Called with the collision that applies the effect.
	/// </summary>
	public interface IAttractivee
	{
		void __nb54c26f3f5dd6a451639c64c(ICollision p0);
	} // interface IAttractivee
} // namespace QuavaVan
