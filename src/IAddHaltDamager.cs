namespace QuavaVan
{
	/// <summary>
	/// Giver and receiver come in pairs. The damager supplies a float and the damagee answers with
	/// a flag.
	/// </summary>
	public interface IAddHaltDamager
	{
		float __n7ca19a2994e0f667ba5e504e();
	} // interface IAddHaltDamager

	public interface IAddHaltDamagee
	{
		bool __na55d69c8253f3bee6326d2ea();
	} // interface IAddHaltDamagee
} // namespace QuavaVan
