namespace QuavaVan
{
	/// <summary>
	/// Takes a float.
	/// </summary>
	public interface IFreezee
	{
		void __ndf5a59a3fc11519aaa5e9566(float p0);
		float __nf9535535516e208e35e9c0e7(bool p0);
	} // interface IFreezee
} // namespace QuavaVan
