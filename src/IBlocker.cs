namespace QuavaVan
{
	/// <summary>
	/// The check takes a flag and a float.
	/// </summary>
	public interface IBlocker
	{
		bool __n0473cd25797cf73bdd04c61a(bool p0, float p1);
		void __nf14d0b72b8bd9edd441c881b();
	} // interface IBlocker
} // namespace QuavaVan
