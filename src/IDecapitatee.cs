namespace QuavaVan
{
	/// <summary>
	/// Two floats.
	/// </summary>
	public interface IDecapitatee
	{
		float __ne049042885f55a69bb497828();
		float __nd243d708714f4b44c7bcd4db();
	} // interface IDecapitatee
} // namespace QuavaVan
