namespace QuavaVan
{
	/// <summary>
	/// Two floats and the source entity.
	/// </summary>
	public interface IDeadlyPoisoner
	{
		float GetPoisonDecayRate();
		float GetPoisonStackRatio();
		IEntity __n52b8ce9529783f5de541b487();
	} // interface IDeadlyPoisoner
} // namespace QuavaVan
