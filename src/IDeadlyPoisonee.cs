namespace QuavaVan
{
	/// <summary>
	/// Two floats and a source entity.
	/// </summary>
	public interface IDeadlyPoisonee
	{
		void __n373f49926f195fbfd091394b(float p0, float p1, IEntity p2);
	} // interface IDeadlyPoisonee
} // namespace QuavaVan
