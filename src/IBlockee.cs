namespace QuavaVan
{
	/// <summary>
	/// A flag, a float and an action.
	/// </summary>
	public interface IBlockee
	{
		bool __n1041c8358b05357711c5ed04();
		float __n52ea4c3bb569c1f05997042a();
		void __n8193d835eb3a0be71e44c520();
	} // interface IBlockee
} // namespace QuavaVan
