namespace QuavaVan
{
	/// <summary>
	/// The apply method takes two floats and a source entity.
	/// </summary>
	public interface IBleedee
	{
		void __ne0c06eba2f471b2fd8b6b4c8(float p0, float p1, IEntity p2);
		float __n29562390b2d654a415390612(bool p0);
	} // interface IBleedee
} // namespace QuavaVan
