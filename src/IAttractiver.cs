namespace QuavaVan
{
	/// <summary>
	/// Supplies a single float value.
	/// </summary>
	public interface IAttractiver
	{
		float getBreakChargingDecayDelay();
	} // interface IAttractiver
} // namespace QuavaVan
