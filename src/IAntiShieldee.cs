namespace QuavaVan
{
	/// <summary>
	/// Receives attack data and answers a bool check.
	/// </summary>
	public interface IAntiShieldee
	{
		void __nc34a0b4e6f1297c63e046fcd(AttackData p0);
		bool __n31609426297325bdb28c86ab(bool p0);
	} // interface IAntiShieldee
} // namespace QuavaVan
