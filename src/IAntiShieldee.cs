namespace QuavaVan
{
	/// <summary>
	/// Receives attack data and answers a bool check.
	/// </summary>
	public interface IAntiShieldee
	{
		void DamageShield(AttackData p0);
		bool IsShieldBlocking(bool p0);
	} // interface IAntiShieldee
} // namespace QuavaVan
