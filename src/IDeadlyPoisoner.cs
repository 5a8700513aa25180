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

		// The poison's two values under the names InteractiveManager calls.
		float __n59de9659aa68ef0274f5b310() => GetPoisonDecayRate();
		float __n323b730f87b4e7cc0948351a() => GetPoisonStackRatio();
	} // interface IDeadlyPoisoner
} // namespace QuavaVan
