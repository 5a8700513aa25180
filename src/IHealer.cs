namespace QuavaVan
{
	/// <summary>
	/// Two floats.
	/// </summary>
	public interface IHealer
	{
		float __n60a74ccd9a3eeb9ee39d0fbd();
		float __ne48ad1d01f74999036479911();
	} // interface IHealer
} // namespace QuavaVan
