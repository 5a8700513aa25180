namespace QuavaVan
{
	/// <summary>
	/// Takes three ints.
	/// </summary>
	public interface IIceColdBuffee
	{
		void __necabcf9456f655b8133caeb0(int p0, int p1, int p2);
	} // interface IIceColdBuffee
} // namespace QuavaVan
