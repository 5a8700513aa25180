namespace QuavaVan
{
	/// <summary>
	/// An action plus a float.
	/// </summary>
	public interface IBehitRegener
	{
		void __n6f8fa5feb9d88713c8bae7c3();
		float __nd8f68e8a6cc3911d489ff301();
	} // interface IBehitRegener
} // namespace QuavaVan
