namespace QuavaVan
{
	/// <summary>
	/// Both methods take an amount and a flag.
	/// </summary>
	public interface IHealee
	{
		void __ne8546cc76760ca144478fd5a(float p0, bool p1);
		void __n951a5261ad98036aba4de65a(float p0, bool p1);
	} // interface IHealee
} // namespace QuavaVan
