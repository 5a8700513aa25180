namespace QuavaVan
{
	/// <summary>
	/// The argument order is int, int, int, float, int, and implementers rely on it.
	/// </summary>
	public interface IBlackFireBuffee
	{
		void __n9fdded952da6a0b5e0b5caa9(int p0, int p1, int p2, float p3, int p4);
	} // interface IBlackFireBuffee
} // namespace QuavaVan
