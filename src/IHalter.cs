namespace QuavaVan
{
	/// <summary>
	/// Two floats and a float check.
	/// </summary>
	public interface IHalter
	{
		float __ned84881810218c8698a054fd();
		float __nbe6554d953b60391e44550af();
		bool __nd388221116240aed3ee378a5(float p0);
	} // interface IHalter
} // namespace QuavaVan
